// Stand-in for Mono.Android's Android.Util.Log: writes to the console, in logcat's "I/tag: message"
// form.
using System;

namespace Android.Util
{
	public static class Log
	{
		public static int Info (string tag, string msg)
		{
			return Write ('I', tag, msg);
		}

		public static int Error (string tag, string msg)
		{
			return Write ('E', tag, msg);
		}

		static int Write (char priority, string tag, string msg)
		{
			var line = priority + "/" + tag + ": " + msg;
			Console.WriteLine (line);
			return line.Length;
		}
	}
}
