/*
 * Writes app messages to the Android log at info or error level, using "SellaFen.Droid" as the tag
 * when none is given or the given tag is null.
 */
using SellaFen.Services;

namespace SellaFen.Droid.Services
{
    public class AndroidLogService : ILogService
    {
        private string _tag = "SellaFen.Droid";

        public void Log(string message)
        {
            Log(message, _tag);
        }

        public void Log(string message, string tag)
        {
            Android.Util.Log.Info(tag ?? _tag, message);
        }

        public void LogError(string message)
        {
            LogError(message, _tag);
        }

        public void LogError(string message, string tag)
        {
            Android.Util.Log.Error(tag ?? _tag, message);
        }
    }
}
