// Stand-in for the app's isolated storage on Android (Forms keeps its image cache there): files in the
// folder "files" under the phone's storage folder (SELLAFEN_PHONE_DIR), read when the store is opened.
using System;
using System.IO;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
	class HeadlessIsolatedStorage : IIsolatedStorageFile
	{
		readonly string root;

		public HeadlessIsolatedStorage()
		{
			var phone_dir = Environment.GetEnvironmentVariable("SELLAFEN_PHONE_DIR");
			if (string.IsNullOrEmpty(phone_dir))
				phone_dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SellaFenPhone");
			root = Path.Combine(phone_dir, "files");
			Directory.CreateDirectory(root);
		}

		string Full(string path) => Path.Combine(root, path);

		public Task CreateDirectoryAsync(string path)
		{
			Directory.CreateDirectory(Full(path));
			return Task.CompletedTask;
		}

		public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));

		public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));

		public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));

		public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) =>
			Task.FromResult<Stream>(new FileStream(Full(path), mode, access));

		public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) =>
			Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
	}
}
