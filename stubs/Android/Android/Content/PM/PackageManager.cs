// Stand-in for Mono.Android's Android.Content.PM.PackageManager: the package info of this app,
// from its AndroidManifest.xml.
namespace Android.Content.PM
{
	public class PackageManager : Java.Lang.Object
	{
		internal PackageManager ()
		{
		}

		public PackageInfo GetPackageInfo (string packageName, PackageInfoFlags flags)
		{
			var manifest = AndroidManifest.Read ();
			return new PackageInfo { PackageName = manifest.Package, VersionName = manifest.VersionName, VersionCode = manifest.VersionCode };
		}
	}
}
