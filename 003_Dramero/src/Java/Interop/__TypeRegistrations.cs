/*
 * Maps Java class names in one package to managed binding types, so the runtime can find the C#
 * type for a Java class. RegisterPackages registers the package prefix with its lookup function,
 * and the mapping table is built on the first lookup.
 */
using System;
using Android.Runtime;

namespace Java.Interop {
	internal partial class __TypeRegistrations {
		/// <summary>
		/// Null until the first lookup fills it.
		/// </summary>
		static string[] package_com_dramero_spinnerdatepicker_mappings;
		public static void RegisterPackages ()
		{
			TypeManager.RegisterPackages (
					new[] {
							"com/dramero/spinnerdatepicker",
					},
					new Converter<string, global::System.Type>[] {
							lookup_com_dramero_spinnerdatepicker_package,
					}
			);
		}

		static global::System.Type Lookup (string[] mappings, string javaType)
		{
			// Returns null when javaType has no entry. The managed name carries no assembly part,
			// so Type.GetType searches only the calling assembly and the core library.
			var type = Android.Runtime.TypeManager.LookupTypeMapping (mappings, javaType);
			if (type == null)
				return null;
			return global::System.Type.GetType (type);
		}

		static global::System.Type lookup_com_dramero_spinnerdatepicker_package (string klass)
		{
			if (package_com_dramero_spinnerdatepicker_mappings == null)
				package_com_dramero_spinnerdatepicker_mappings = new string[]{
					"com/dramero/spinnerdatepicker/CommonDateUtils:Dramero.SpinnerDatePicker.CommonDateUtils",
					"com/dramero/spinnerdatepicker/DatePicker:Dramero.SpinnerDatePicker.DatePicker",
					"com/dramero/spinnerdatepicker/DatePickerDialog:Dramero.SpinnerDatePicker.DatePickerDialog",
					"com/dramero/spinnerdatepicker/DateUtils:Dramero.SpinnerDatePicker.DateUtils",
					"com/dramero/spinnerdatepicker/ICU:Dramero.SpinnerDatePicker.ICU",
					"com/dramero/spinnerdatepicker/NumberPickers:Dramero.SpinnerDatePicker.NumberPickers",
					"com/dramero/spinnerdatepicker/SpinnerDatePickerDialogBuilder:Dramero.SpinnerDatePicker.SpinnerDatePickerDialogBuilder",
					"com/dramero/spinnerdatepicker/TwoDigitFormatter:Dramero.SpinnerDatePicker.TwoDigitFormatter",
				};
			return Lookup (package_com_dramero_spinnerdatepicker_mappings, klass);
		}
	}
}
