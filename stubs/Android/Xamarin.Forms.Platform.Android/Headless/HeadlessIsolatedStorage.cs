// Stand-in for the app's isolated storage on Android (Forms' image cache keeps its files there):
// a folder "files" under the phone's storage folder (SELLAFEN_PHONE_DIR), read at each use.
using System;
using System.IO;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
	class HeadlessIsolatedStorage : IIsolatedStorageFile
	{
		static string Full(string path)
		{
			var phone_dir = Environment.GetEnvironmentVariable("SELLAFEN_PHONE_DIR");
			if (string.IsNullOrEmpty(phone_dir))
				phone_dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SellaFenPhone");
			return Path.Combine(phone_dir, "files", path);
		}

		public Task CreateDirectoryAsync(string path)
		{
			Directory.CreateDirectory(Full(path));
			return Task.CompletedTask;
		}

		public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));

		public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));

		public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTime(Full(path))));

		public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => Task.FromResult<Stream>(new FileStream(Full(path), mode, access));

		public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) => Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
	}
}
