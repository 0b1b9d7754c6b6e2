using System.Reflection;
using SellaFen.Data;
using SellaFen.Forms.Views.Details;
using SellaFen.Models;

namespace SellaFen.Tests
{
    // A start of the app on a phone is a new process: what an earlier session of this test process left in the
    // app's static memory (the signed-in user, the location, the intro shown once per process) is set back.
    static class AppProcess
    {
        public static void Reset()
        {
            Tools.token = Tools.default_UserGuid = Tools.default_username = Tools.default_password = Tools.email = null;
            Tools.FB_AccessToken = Tools.Google_AccessToken = Tools.Apple_AccessToken = null;
            Tools.PostalCode = string.Empty;
            Tools.LoggedInPostalCode = null;
            Tools.curr_coordinates = new Coordinates();
            Tools.LastRegistrationStep = 0;
            Tools.SuggestedCollegeDetailResponse = Tools.StickerPriceResponse = null;
            typeof(DiscoverDetailsView).GetField("_isFirstPageView", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
        }
    }
}
