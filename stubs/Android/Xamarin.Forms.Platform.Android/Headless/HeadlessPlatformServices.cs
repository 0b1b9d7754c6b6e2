// Stand-in for the Xamarin.Forms Android platform services: the main thread is the headless main looper,
// addresses handed to the phone are recorded, sizes are plain numbers of a phone screen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
	class HeadlessPlatformServices : IPlatformServices
	{
		public string RuntimePlatform => Device.Android;

		public bool IsInvokeRequired => !HeadlessPlatform.MainLooper.IsMainThread;

		/// <summary>
		/// Always Light here, while Xamarin.Forms on Android reads the phone's night-mode setting.
		/// </summary>
		public OSAppTheme RequestedTheme => OSAppTheme.Light;

		public void BeginInvokeOnMainThread(Action action) => HeadlessPlatform.MainLooper.Post(action);

		public Ticker CreateTicker() => new HeadlessTicker();

		public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

		public string GetHash(string input) => GetMD5Hash(input);

		public string GetMD5Hash(string input)
		{
			using (var md5 = MD5.Create())
				return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(input))).Replace("-", "").ToLowerInvariant();
		}

		// Android's text sizes in dp.
		public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
		{
			switch (size)
			{
				case NamedSize.Micro: return 10;
				case NamedSize.Small: return 14;
				case NamedSize.Medium: return 17;
				case NamedSize.Large: return 22;
				case NamedSize.Body: return 16;
				case NamedSize.Caption: return 12;
				case NamedSize.Header: return 96;
				case NamedSize.Subtitle: return 16;
				case NamedSize.Title: return 24;
				default: return 14;
			}
		}

		public Color GetNamedColor(string name) => Color.Default;

		public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
		{
			using (var client = new HttpClient())
				return new MemoryStream(await client.GetByteArrayAsync(uri));
		}

		public IIsolatedStorageFile GetUserStoreForApplication() => new HeadlessIsolatedStorage();

		/// <summary>
		/// Only records the address here, while Xamarin.Forms on Android starts a view intent for
		/// it.
		/// </summary>
		public void OpenUriAction(Uri uri)
		{
			lock (HeadlessPlatform.OpenedUris)
				HeadlessPlatform.OpenedUris.Add(uri);
		}

		public void StartTimer(TimeSpan interval, Func<bool> callback)
		{
			Timer timer = null;
			timer = new Timer(_ => HeadlessPlatform.MainLooper.Post(() =>
			{
				if (callback())
					timer.Change(interval, Timeout.InfiniteTimeSpan);
				else
					timer.Dispose();
			}), null, interval, Timeout.InfiniteTimeSpan);
		}

		public void QuitApplication() { }

		/// <summary>
		/// Every view gets a fixed 40 x 20 whatever the constraints, where Xamarin.Forms measures
		/// the native view.
		/// </summary>
		public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(new Size(40, 20));
	}

	// Animation frames every 16 ms, on the main looper.
	class HeadlessTicker : Ticker
	{
		Timer timer;

		protected override void EnableTimer()
		{
			timer = new Timer(_ => HeadlessPlatform.MainLooper.Post(() => SendSignals()), null, 16, 16);
		}

		protected override void DisableTimer()
		{
			timer?.Dispose();
			timer = null;
		}
	}

	// A phone of 411 x 731 dp at 2.625 px per dp (1080 x 1920 px), held upright.
	class HeadlessDeviceInfo : DeviceInfo
	{
		public HeadlessDeviceInfo()
		{
			CurrentOrientation = DeviceOrientation.Portrait;
		}

		public override Size PixelScreenSize => new Size(1080, 1920);

		public override Size ScaledScreenSize => new Size(411, 731);

		public override double ScalingFactor => 2.625;
	}

	class HeadlessSystemResources : ISystemResourcesProvider
	{
		public IResourceDictionary GetSystemResources() => new ResourceDictionary();
	}
}
