// Stand-in for Xamarin.Essentials' SecureStorage: values kept as files in the phone's "SecureStorage"
// folder (the phone's keystore encryption is not reproduced).
using System.IO;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class SecureStorage
    {
        public static Task<string> GetAsync(string key)
        {
            return Task.FromResult(PhoneFolder.Read("SecureStorage", key));
        }

        public static bool Remove(string key)
        {
            var path = PhoneFolder.KeyPath("SecureStorage", key);
            if (!File.Exists(path))
                return false;
            File.Delete(path);
            return true;
        }
    }
}
