/*
 * Routes all log and error messages to the console, with no distinction between the two.
 */
using System;

namespace SellaFen.Services
{
    public class GenericLogService : ILogService
    {
        public void Log(string message)
        {
            Console.WriteLine(message);
        }

        public void Log(string message, string tag)
        {
            // Console.WriteLine treats message as a composite format string and tag as its
            // argument, so tag appears only where message contains {0}.
            Console.WriteLine(message, tag);
        }

        public void LogError(string message)
        {
            Console.WriteLine(message);
        }

        public void LogError(string message, string tag)
        {
            Console.WriteLine(message, tag);
        }
    }
}
