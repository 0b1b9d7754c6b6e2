// Stand-in for Xamarin.Essentials' AppInfo: the package name from the app's AndroidManifest.xml beside
// the program, and the app's settings page handed to the phone as a "package:" address.
using System;
using System.IO;
using System.Xml.Linq;
using Xamarin.Forms;

namespace Xamarin.Essentials
{
    public static class AppInfo
    {
        public static string PackageName =>
            XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AndroidManifest.xml")).Root.Attribute("package").Value;

        public static void ShowSettingsUI()
        {
            Device.OpenUri(new Uri("package:" + PackageName));
        }
    }
}
