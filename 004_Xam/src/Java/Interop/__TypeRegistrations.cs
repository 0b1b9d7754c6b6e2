/*
 * Registers two Java package prefixes with TypeManager, each paired with a function that maps a
 * Java class name to a managed Type. Each function builds its package's table of
 * "JavaName:ManagedName" strings on first call, keeps it in a static field, and resolves the
 * managed name through Type.GetType.
 */
using System;
using Android.Runtime;

namespace Java.Interop {
	internal class __TypeRegistrations {
		static string[] package_com_mixpanel_android_mpmetrics_mappings;
		static string[] package_com_mixpanel_android_util_mappings;
		public static void RegisterPackages ()
		{
			// The package array and the converter array are positional pairs, so reordering one
			// without the other would send lookups for a package to the wrong table.
			TypeManager.RegisterPackages (new string[] { "com/mixpanel/android/mpmetrics", "com/mixpanel/android/util", },
					new Converter<string, Type> [] {
						Lookup_com_mixpanel_android_mpmetrics_package,
						Lookup_com_mixpanel_android_util_package,
					});
		}

		/// <summary>
		/// Returns null when the table has no entry for the Java name, and also when Type.GetType
		/// cannot load the managed name it finds.
		/// </summary>
		static Type Lookup (string [] mappings, string javaType)
		{
			var t = TypeManager.LookupTypeMapping (mappings, javaType);
			if (t == null)
				return null;
			return Type.GetType (t);
		}

		static Type Lookup_com_mixpanel_android_mpmetrics_package (string klass)
		{
			// The table stays null until the first lookup for this package, then is reused by
			// later calls.
			if (package_com_mixpanel_android_mpmetrics_mappings == null) {
				package_com_mixpanel_android_mpmetrics_mappings = new string[] {
					"com/mixpanel/android/mpmetrics/AutomaticEvents:Xam.Plugin.Mixpanel.Android.MPMetrics.AutomaticEvents",
					"com/mixpanel/android/mpmetrics/ExceptionHandler:Xam.Plugin.Mixpanel.Android.MPMetrics.ExceptionHandler",
					"com/mixpanel/android/mpmetrics/MPConfig:Xam.Plugin.Mixpanel.Android.MPMetrics.MPConfig",
					"com/mixpanel/android/mpmetrics/MixpanelAPI:Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI",
				};
			}
			return Lookup (package_com_mixpanel_android_mpmetrics_mappings, klass);
		}

		static Type Lookup_com_mixpanel_android_util_package (string klass)
		{
			if (package_com_mixpanel_android_util_mappings == null) {
				package_com_mixpanel_android_util_mappings = new string[] {
					"com/mixpanel/android/util/LegacyVersionUtils:Xam.Plugin.Mixpanel.Android.Util.LegacyVersionUtils",
					"com/mixpanel/android/util/MPConstants:Xam.Plugin.Mixpanel.Android.Util.MPConstants",
					"com/mixpanel/android/util/MPConstants$URL:Xam.Plugin.Mixpanel.Android.Util.MPConstants/URL",
					"com/mixpanel/android/util/MPLog:Xam.Plugin.Mixpanel.Android.Util.MPLog",
				};
			}
			return Lookup (package_com_mixpanel_android_util_mappings, klass);
		}
	}
}
