/*
 * Tests how GlobalMethod.ExecuteRequest handles error statuses, using a local HTTP server that
 * plays back a fixed script of responses. A 403 is retried and other errors become a
 * RestResponseException. Get points the SELLAFEN_BACKEND environment variable at the server and
 * resets Tools.RetryAuthorizationCount before each call. The server's request count then shows how
 * many attempts were made. xUnit builds a new instance for each test and disposes it afterwards,
 * so Dispose puts back the variable's value as it was when the instance was built.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using SellaFen.Data;
using SellaFen.Data.Exceptions;
using Xunit;

namespace SellaFen.Tests
{
    public class ExecuteRequestTests : IDisposable
    {
        /// <summary>
        /// Captured before any test changes it. If it was unset this is null, and restoring null
        /// removes the variable again.
        /// </summary>
        readonly string _backend = Environment.GetEnvironmentVariable("SELLAFEN_BACKEND");

        public void Dispose() => Environment.SetEnvironmentVariable("SELLAFEN_BACKEND", _backend);

        /// <summary>
        /// A localhost server that answers each request with the next (status, body) of a script,
        /// repeating the last one, and counts the requests.
        /// </summary>
        sealed class ScriptedServer : IDisposable
        {
            readonly HttpListener _listener = new HttpListener();
            readonly (int Status, string Body)[] _script;
            public int Requests;

            public ScriptedServer(params (int, string)[] script)
            {
                _script = script;
                // Binding a listener to port 0 makes the OS choose a free port. It is read and
                // released so that HttpListener can take it.
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                BaseAddress = $"http://127.0.0.1:{port}/";
                _listener.Prefixes.Add(BaseAddress);
                _listener.Start();
                // Serve runs in the background without being awaited, so the constructor returns
                // as soon as the listener is started.
                Task.Run(Serve);
            }

            public string BaseAddress { get; }

            async Task Serve()
            {
                while (_listener.IsListening)
                {
                    HttpListenerContext context;
                    // Once Dispose closes the listener, GetContextAsync throws, and returning here
                    // ends the loop.
                    try { context = await _listener.GetContextAsync(); }
                    catch (Exception) { return; }
                    // Interlocked.Increment returns the new count, so the n-th request uses index
                    // n-1, capped at the last entry. With a two-entry script, requests 1, 2 and 3
                    // use indexes 0, 1 and 1.
                    var answer = _script[Math.Min(Interlocked.Increment(ref Requests) - 1, _script.Length - 1)];
                    context.Response.StatusCode = answer.Status;
                    var bytes = Encoding.UTF8.GetBytes(answer.Body);
                    await context.Response.OutputStream.WriteAsync(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
            }

            public void Dispose() => _listener.Close();
        }

        static Task<T> Get<T>(ScriptedServer server)
        {
            Environment.SetEnvironmentVariable("SELLAFEN_BACKEND", server.BaseAddress);
            // Resetting the counter keeps an earlier test's retries from counting against this
            // call.
            Tools.RetryAuthorizationCount = 0;
            return GlobalMethod.ExecuteRequest<T>("util/sample", false);
        }

        [Fact]
        public async Task A_403_is_retried_and_after_four_retries_ends_in_the_retry_limit_error()
        {
            // One 403 and then a 200 take two requests, and the retry counter is back at 0
            // afterwards.
            using (var server = new ScriptedServer((403, ""), (200, "\"answered\"")))
            {
                Assert.Equal("answered", await Get<string>(server));
                Assert.Equal(2, server.Requests);
                Assert.Equal(0, Tools.RetryAuthorizationCount);
            }

            // A server that always answers 403 sees five requests, the first plus four retries,
            // before the limit error. The counter is still reset to 0.
            using (var server = new ScriptedServer((403, "")))
            {
                var error = await Assert.ThrowsAsync<RestResponseException>(() => Get<string>(server));
                Assert.Equal("Authorization retry limit reached", error.Message);
                Assert.Equal(5, server.Requests);
                Assert.Equal(0, Tools.RetryAuthorizationCount);
            }
        }

        /// <summary>
        /// The 500 case has no message to compare, so only the exception type and the request count
        /// are checked.
        /// </summary>
        [Theory]
        [InlineData(400, "{\"ErrorMessage\":\"Email already registered\"}", "Email already registered")]
        [InlineData(500, "", null)]
        public async Task Another_error_status_throws_with_the_message_of_its_error_body(int status, string body, string message)
        {
            using (var server = new ScriptedServer((status, body)))
            {
                var error = await Assert.ThrowsAsync<RestResponseException>(() => Get<string>(server));
                if (message != null)
                {
                    Assert.Equal(message, error.Message);
                }
                // Statuses other than 403 are never retried, so exactly one request is made.
                Assert.Equal(1, server.Requests);
            }
        }
    }
}
