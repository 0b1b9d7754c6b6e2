using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using MonkeyCache.FileStore;
using SellaFen.Data;
using SellaFen.Models;
using SellaFen.Server;
using Xunit;

namespace SellaFen.Tests
{
    // The backend replacement through the app's own client code (GlobalMethod and Tools, as the pages call them).
    public class BackendClientTests : IDisposable
    {
        readonly string phone = Path.Combine(Path.GetTempPath(), "sellafen-client-" + Guid.NewGuid().ToString("N"));
        readonly string phoneBefore = Environment.GetEnvironmentVariable("SELLAFEN_PHONE_DIR");
        readonly string backendBefore = Environment.GetEnvironmentVariable("SELLAFEN_BACKEND");

        public BackendClientTests()
        {
            Environment.SetEnvironmentVariable("SELLAFEN_PHONE_DIR", phone);
            Environment.SetEnvironmentVariable("SELLAFEN_BACKEND", BackendServer.Start(0));
            Barrel.ApplicationId = "com.sellafen.app";
            Tools.token = null;
        }

        public void Dispose()
        {
            BackendServer.Stop();
            Environment.SetEnvironmentVariable("SELLAFEN_BACKEND", backendBefore);
            Environment.SetEnvironmentVariable("SELLAFEN_PHONE_DIR", phoneBefore);
            if (Directory.Exists(phone))
                Directory.Delete(phone, true);
        }

        [Fact]
        public async Task Sign_up_sign_in_save_a_scenario_read_it_back_and_find_colleges_by_zip()
        {
            var account = new { FirstName = "Ada", LastName = "Lane", Email = "ada@example.com", Password = "secret1" };
            var signup = await Tools.rest_client(Tools.url_endpoint + "account/register", "POST", null, null, null, null, null, account);
            Assert.Equal(200, signup.status_code);

            Assert.False(await GlobalMethod.CallLoginUserGuid(account.Email, "wrong"));
            Assert.True(await GlobalMethod.CallLoginUserGuid(account.Email, account.Password));
            Assert.Equal(signup.response_body.Trim('"'), Tools.default_UserGuid);

            var saved = await GlobalMethod.ExecuteScenario(new { HighSchoolGraduatingClassYear = 2027, StudentPermanentZipcode = "90007", LastRegistrationStep = 1300 });
            Assert.Equal(200, saved.status_code);
            var details = Tools.deserialize_json<UserDetails>((await Tools.rest_client(Tools.url_endpoint + "account/getUserDetails/" + Tools.default_UserGuid, "GET")).response_body);
            Assert.Equal(2027, details.HighSchoolGraduatingClassYear);
            Assert.Equal("90007", details.StudentPermanentZipcode);
            Assert.Equal(1300, details.LastRegistrationStep);

            var near = await GlobalMethod.GetNearCollegesForUser(Tools.default_UserGuid, "90007");
            Assert.Contains(near.value, c => c.SchoolName == "Pacific Coast University" && c.NetPrice > 0);
        }
    }
}
