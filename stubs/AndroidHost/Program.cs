// Stand-in for the phone, as a console program: starts the app, prints its screen, and reads the user's
// commands from the standard input until "quit" or the end of the input.
using System;

namespace SellaFen.AndroidHost
{
	public static class Program
	{
		public static int Main()
		{
			var host = new AndroidHostApp();
			try
			{
				host.Start();
				Console.Write(Settled(host));
				string line;
				while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
				{
					if (line.Trim().Length == 0)
						continue;
					try
					{
						host.Command(line);
						Console.Write(Settled(host));
					}
					catch (HostException e)
					{
						Console.WriteLine("! " + e.Message);
					}
					catch (FormatException e)
					{
						Console.WriteLine("! " + e.Message);
					}
				}
				host.Stop();
				return 0;
			}
			catch (HostException e)
			{
				Console.WriteLine("! " + e.Message);
				return 1;
			}
			catch (InvalidOperationException e) when (host.Crash != null)
			{
				Console.WriteLine("The app crashed: " + e.InnerException?.Message);
				return 1;
			}
		}

		// The screen once the app is idle and shows no loading text (or after 30 seconds).
		static string Settled(AndroidHostApp host)
		{
			try { return host.WaitFor(screen => !screen.Contains("loading: "), TimeSpan.FromSeconds(30)); }
			catch (TimeoutException) { return host.Screen(); }
		}
	}
}
