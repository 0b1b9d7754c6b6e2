// Stand-in for the app's own backend server, which is not available: a small working replacement
// (ASP.NET Core minimal APIs) serving the REST routes the app calls under "/api/" (Tools.url_endpoint)
// and its OData-style queries under "/odata/" (Tools.url_endpoint_oData), from an in-memory store and
// the small made-up data files in data/ (see Store.cs); the figures come from Finance.cs.
//
// - Run: `dotnet run --project stubs/Server [-- --port N]`; the port comes from --port, else the
//   SELLAFEN_SERVER_PORT variable, else 5080; it listens on localhost only. In-process (tests, the
//   Android host): BackendServer.Start(port = 0) listens on 127.0.0.1 (0 = a free port) and returns
//   the base address ("http://127.0.0.1:54321/"); BackendServer.Stop() stops it.
// - User GUIDs are answered as quoted JSON strings ("0f8fad5b-d9cb-469f-a165-70867728950e"). Session
//   tokens are 48 lower-case hex characters (URL-safe) living Store.TokenSeconds (3600 s); they are read
//   from the query parameter Authorization (any case) or the Authorization header ("Bearer " optional).
//   Routes the app always calls with its token answer 401 for a missing or expired one (never 403).
// - Credentials and other values are read, by name and in any case, from the JSON body, the query
//   string or the request headers (rest_client sends its extra arguments as the headers username,
//   password, userId, firstName, lastName).
// - Sign-in stand-ins: a Facebook token "fb-<email>" and a Google token "google-<email>" identify that
//   email. GET /facebook/me?access_token=.. and GET /google/userinfo?access_token=.. answer the profile
//   of the account registered for that token (when none is: the test account SELLAFEN_FACEBOOK_ACCOUNT or
//   SELLAFEN_GOOGLE_ACCOUNT with that email, else one made from the email), standing for Facebook Graph
//   "me" and Google's userinfo.
// - Errors: a non-200 status with {"ErrorMessage": "...", "Message": "..."} (Error_Response); the OData
//   routes and configure/acceptTermsOfService answer {"error": {"code": n, "message": "..."}}.
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;

namespace SellaFen.Server
{
	public static class BackendServer
	{
		static WebApplication _app;

		// The running server's data (accounts and the rest), for tests to read.
		public static Store Store { get; private set; }

		public static void Main(string[] args)
		{
			var i = Array.IndexOf(args, "--port");
			var port = i >= 0 && i + 1 < args.Length ? int.Parse(args[i + 1])
				: int.TryParse(Environment.GetEnvironmentVariable("SELLAFEN_SERVER_PORT"), out var p) ? p : 5080;
			var app = Build(port, true);
			Console.WriteLine($"SellaFen backend stand-in: http://localhost:{port}/");
			app.Run();
		}

		public static string Start(int port = 0)
		{
			_app = Build(port, false);
			_app.StartAsync().GetAwaiter().GetResult();
			var address = _app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();
			return address.TrimEnd('/') + "/";
		}

		public static void Stop()
		{
			if (_app == null) return;
			_app.StopAsync().GetAwaiter().GetResult();
			_app.DisposeAsync().AsTask().GetAwaiter().GetResult();
			_app = null;
		}

		static WebApplication Build(int port, bool log)
		{
			var dir = Path.GetDirectoryName(typeof(BackendServer).Assembly.Location);
			var builder = WebApplication.CreateBuilder(new WebApplicationOptions { ContentRootPath = dir });
			if (!log) builder.Logging.ClearProviders();
			builder.WebHost.UseUrls(port == 0 ? "http://127.0.0.1:0" : $"http://localhost:{port}");
			var app = builder.Build();
			// one request at a time: the store is plain collections
			var gate = new SemaphoreSlim(1);
			app.Use(async (ctx, next) => {
				await gate.WaitAsync();
				try { await next(); } finally { gate.Release(); }
			});
			Api.Map(app, Store = new Store(Path.Combine(dir, "data")));
			return app;
		}
	}
}
