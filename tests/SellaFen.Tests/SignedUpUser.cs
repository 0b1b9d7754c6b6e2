using System;
using SellaFen.AndroidHost;
using SellaFen.Data;
using SellaFen.Server;

namespace SellaFen.Tests
{
    // Preconditions for the signed-in jobs: a user made through the app's sign-up page, and answers saved through the app's client code.
    static class SignedUpUser
    {
        public const string Email = "ann.lee@example.org";

        // First start, the intro closed, menu "Create Account", the form sent; ends on Discover, signed in.
        public static AndroidHostApp SignUp(HostSession phone)
        {
            var app = Flows.StartToDiscover(phone);
            Flows.SignUp(phone, Email, "Secret123!");
            app.Back();
            phone.WaitFor(s => s.StartsWith("== [menu] Discover"));
            return app;
        }

        // The student and family answers of the questionnaires, saved as the app saves them.
        public static void SaveAnswers()
        {
            GlobalMethod.ExecuteRequest<object>("configure/scenario/" + Tools.default_UserGuid, new
            {
                StudentBirthday = new DateTime(2006, 5, 1),
                StudentIsFemale = true,
                Address = "1 Main St",
                AddressCity = "Los Angeles",
                AddressZipCode = "90012",
                AddressState = "CA",
                HighSchoolId = 5001,
                HighSchoolGradYear = 2024,
                GPAType = 1,
                GPAUnweighted = 3.5,
                TestScoreType = 0,
                TestScoreAct = 28,
                FinancialDetailLevel = 3,
                KnownEFC = 12000,
                ParentTotalIncome = 48000,
                ParentTotalAssets = 10000,
                StudentTotalIncome = 2500,
                StudentTotalAssets = 0,
                TaxExemptionCount = 4,
                NumInCollege = 1,
                ParentMaritalStatusCode = 1,
                NumberofWorkingParents = 2,
                Citizenship = 1,
                completestep = 50000
            }, false, true).GetAwaiter().GetResult();
        }

        public static Account Stored => Flows.Account(Email);
    }
}
