// Stand-in for MonkeyCache.FileStore's Barrel: a cache of JSON entries with an expiry, one file per key
// in a folder named by ApplicationId under the phone's storage folder (SELLAFEN_PHONE_DIR).
using System;
using System.IO;
using Newtonsoft.Json;

namespace MonkeyCache.FileStore
{
    public class Barrel
    {
        static Barrel instance;

        public static string ApplicationId { get; set; }

        public static Barrel Current => instance ?? (instance = new Barrel());

        public void Add<T>(string key, T data, TimeSpan expireIn)
        {
            var entry = new Entry
            {
                ExpirationDate = DateTime.UtcNow.Add(expireIn),
                Contents = JsonConvert.SerializeObject(data)
            };
            File.WriteAllText(EntryPath(key), JsonConvert.SerializeObject(entry));
        }

        /// <summary>
        /// The stored data whether or not it has expired; default when the key was never added.
        /// </summary>
        public T Get<T>(string key)
        {
            var path = EntryPath(key);
            if (!File.Exists(path))
                return default(T);
            var entry = JsonConvert.DeserializeObject<Entry>(File.ReadAllText(path));
            return JsonConvert.DeserializeObject<T>(entry.Contents);
        }

        public void Empty(params string[] key)
        {
            foreach (var k in key)
                File.Delete(EntryPath(k));
        }

        public void EmptyExpired()
        {
            foreach (var path in Directory.GetFiles(CacheFolder()))
            {
                var entry = JsonConvert.DeserializeObject<Entry>(File.ReadAllText(path));
                if (entry.ExpirationDate < DateTime.UtcNow)
                    File.Delete(path);
            }
        }

        static string CacheFolder()
        {
            var phone_dir = Environment.GetEnvironmentVariable("SELLAFEN_PHONE_DIR");
            if (string.IsNullOrEmpty(phone_dir))
                phone_dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SellaFenPhone");
            return Directory.CreateDirectory(Path.Combine(phone_dir, ApplicationId)).FullName;
        }

        static string EntryPath(string key)
        {
            return Path.Combine(CacheFolder(), Uri.EscapeDataString(key));
        }

        class Entry
        {
            public DateTime ExpirationDate { get; set; }
            public string Contents { get; set; }
        }
    }
}
