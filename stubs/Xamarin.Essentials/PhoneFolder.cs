// Stand-in for the phone's app storage behind Xamarin.Essentials' stores: a subfolder of the phone's
// storage folder (SELLAFEN_PHONE_DIR), with one file per key.
using System;
using System.IO;

namespace Xamarin.Essentials
{
    static class PhoneFolder
    {
        public static string KeyPath(string store, string key)
        {
            var phone_dir = Environment.GetEnvironmentVariable("SELLAFEN_PHONE_DIR");
            if (string.IsNullOrEmpty(phone_dir))
                phone_dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SellaFenPhone");
            var folder = Directory.CreateDirectory(Path.Combine(phone_dir, store)).FullName;
            return Path.Combine(folder, Uri.EscapeDataString(key));
        }

        public static string Read(string store, string key)
        {
            var path = KeyPath(store, key);
            return File.Exists(path) ? File.ReadAllText(path) : null;
        }
    }
}
