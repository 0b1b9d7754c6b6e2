using System;
using System.IO;
using System.Reflection;
using SellaFen.AndroidHost;

namespace SellaFen.Tests
{
    // The app on the Android host with a phone of its own (a fresh storage folder), for the job tests.
    public sealed class HostSession : IDisposable
    {
        public static readonly TimeSpan Timeout = TimeSpan.FromSeconds(30);

        readonly string phone = Path.Combine(Path.GetTempPath(), "sellafen-phone-" + Guid.NewGuid().ToString("N"));
        readonly string before = Environment.GetEnvironmentVariable("SELLAFEN_PHONE_DIR");

        public AndroidHostApp App { get; private set; }

        public HostSession()
        {
            Environment.SetEnvironmentVariable("SELLAFEN_PHONE_DIR", phone);
            // A fresh phone runs the app in a new process: the intro carousel's once-per-process flag starts anew.
            typeof(SellaFen.Forms.Views.Details.DiscoverDetailsView).GetField("_isFirstPageView", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
        }

        // Starts the app as the phone does; a later call after Stop is a later start on the same phone.
        public AndroidHostApp Start()
        {
            AppProcess.Reset();
            App = new AndroidHostApp();
            App.Start();
            return App;
        }

        public string WaitFor(Func<string, bool> onScreen) => App.WaitFor(onScreen, Timeout);

        public void Stop()
        {
            App?.Stop();
            App = null;
        }

        public void Dispose()
        {
            try { Stop(); } catch (InvalidOperationException) { }
            Environment.SetEnvironmentVariable("SELLAFEN_PHONE_DIR", before);
            if (Directory.Exists(phone))
                Directory.Delete(phone, true);
        }
    }
}
