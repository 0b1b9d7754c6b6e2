// Stand-in for the installed package's manifest: reads package, android:versionName and
// android:versionCode from the AndroidManifest.xml in the program's folder
// (AppDomain.CurrentDomain.BaseDirectory), each time it is asked.
using System;
using System.IO;
using System.Xml.Linq;

namespace Android.Content.PM
{
	internal class AndroidManifest
	{
		static readonly XNamespace android = "http://schemas.android.com/apk/res/android";

		public string Package { get; private set; }

		public string VersionName { get; private set; }

		public int VersionCode { get; private set; }

		public static AndroidManifest Read ()
		{
			var root = XDocument.Load (Path.Combine (AppDomain.CurrentDomain.BaseDirectory, "AndroidManifest.xml")).Root;
			return new AndroidManifest {
				Package = (string) root.Attribute ("package"),
				VersionName = (string) root.Attribute (android + "versionName"),
				VersionCode = (int) root.Attribute (android + "versionCode"),
			};
		}
	}
}
