using System;
using System.IO;
using SellaFen.AndroidHost;
using SellaFen.Server;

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
            // One backend for the session, so a later start of the app finds the accounts made before.
            string server = BackendServer.Start();
            Environment.SetEnvironmentVariable("SELLAFEN_BACKEND", server);
            Environment.SetEnvironmentVariable("SELLAFEN_FACEBOOK_GRAPH", server + "facebook/");
            Environment.SetEnvironmentVariable("SELLAFEN_GOOGLE_USERINFO", server + "google/userinfo");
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
            BackendServer.Stop();
            foreach (string name in new[] { "SELLAFEN_BACKEND", "SELLAFEN_FACEBOOK_GRAPH", "SELLAFEN_GOOGLE_USERINFO" })
                Environment.SetEnvironmentVariable(name, null);
            if (Directory.Exists(phone))
                Directory.Delete(phone, true);
        }
    }
}
