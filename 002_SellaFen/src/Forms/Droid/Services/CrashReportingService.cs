using System;
using Android.Util;
using SellaFen.Forms.Services;

namespace SellaFen.Forms.Droid.Services
{
    /// <summary>
    /// Reports the exceptions the app catches to the Android log, once enabled.
    /// </summary>
    public class CrashReportingService : ICrashReportingService
    {
        private const string Tag = "SellaFen.CrashReport";
        private bool _enabled;

        public void Enable()
        {
            _enabled = true;
        }

        public void SendException(Exception exception)
        {
            if (_enabled)
                Log.Error(Tag, exception.ToString());
        }
    }
}
