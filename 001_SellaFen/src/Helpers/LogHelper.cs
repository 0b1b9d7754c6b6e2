using System;

namespace SellaFen.Helpers
{
    /// <summary>
    /// Writes log lines to the console; Log also reads as an extension (message.Log()).
    /// </summary>
    public static class LogHelper
    {
        public static void Log(this string message)
        {
            Console.WriteLine(message);
        }

        public static void Log(this string message, string tag)
        {
            Console.WriteLine(tag + ": " + message);
        }
    }
}
