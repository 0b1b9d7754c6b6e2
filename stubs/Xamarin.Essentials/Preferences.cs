// Stand-in for Xamarin.Essentials' Preferences: values kept as files in the phone's "Preferences" folder.
using System.IO;

namespace Xamarin.Essentials
{
    public static class Preferences
    {
        public static bool Get(string key, bool defaultValue)
        {
            var value = PhoneFolder.Read("Preferences", key);
            return value == null ? defaultValue : bool.Parse(value);
        }

        public static void Set(string key, bool value)
        {
            File.WriteAllText(PhoneFolder.KeyPath("Preferences", key), value.ToString());
        }
    }
}
