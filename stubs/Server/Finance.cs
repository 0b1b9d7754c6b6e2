// Stand-in for the app's backend: the figures it computes. The real methodology (federal EFC, each
// college's aid policy, admission models) is out of reach, so each figure comes from one plain
// formula below, and every route uses these same functions, so all screens agree:
//   EFC          = parent part / number in college + student part, where
//                  parent part  = 25% of (parent income - allowance) + 5% of parent assets,
//                  allowance    = 20,000 + 4,500 per family member past two,
//                  student part = 50% of (student income - 7,000) + 20% of student assets;
//                  a known EFC (financial detail level 3) is taken as given.
//   scholarship  = the college's aid share x (sticker price - EFC), rounded to tens, never below 0.
//   net price    = sticker price - scholarship.
//   debt         = 4 years x the part of the net price left after family contribution and work-study,
//                  taken as loans; monthly payment over 10 years at 5%.
using System.Globalization;
using System.Text.Json.Nodes;

namespace SellaFen.Server
{
	public static class Finance
	{
		// A stored scenario value read as the given type (null when not set).
		public static JsonNode Get(Account a, string field) => a != null && a.Details.TryGetValue(field, out var n) ? n : null;

		public static double? Num(Account a, string field)
		{
			var n = Get(a, field) as JsonValue;
			if (n == null) return null;
			if (n.TryGetValue(out double d)) return d;
			if (n.TryGetValue(out string s) && double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return d;
			return null;
		}

		public static int? Int(Account a, string field) => Num(a, field) is double d ? (int)Math.Round(d) : null;

		public static string Str(Account a, string field) => Get(a, field) is JsonValue v && v.TryGetValue(out string s) ? s : Get(a, field)?.ToJsonString();

		public static bool? Bool(Account a, string field)
		{
			var v = Get(a, field) as JsonValue;
			if (v == null) return null;
			if (v.TryGetValue(out bool b)) return b;
			return v.TryGetValue(out string s) && bool.TryParse(s, out b) ? b : null;
		}

		// Incomes and assets assumed for a family of this size when the user asks to have them estimated.
		public static (int ParentIncome, int ParentAssets, int StudentIncome, int StudentAssets) Defaults(int size) =>
			(45000 + 7500 * Math.Max(0, size - 2), 15000 + 5000 * Math.Max(0, size - 2), 2000, 500);

		public static (int Parent, int Student) Efc(int size, int inCollege, int parentIncome, int parentAssets, int studentIncome, int studentAssets)
		{
			var allowance = 20000 + 4500 * Math.Max(0, size - 2);
			var parent = (Math.Max(0, parentIncome - allowance) * 0.25 + parentAssets * 0.05) / Math.Max(1, inCollege);
			var student = Math.Max(0, studentIncome - 7000) * 0.5 + studentAssets * 0.2;
			return ((int)Math.Round(parent), (int)Math.Round(student));
		}

		// The user's EFC from the stored profile; a user without one (or not logged in) counts as the default family of four.
		public static (int Parent, int Student) UserEfc(Account a)
		{
			var level = Int(a, "FinancialDetailLevel");
			if (level == 3 && Int(a, "KnownEFC") is int known) return (known, 0);
			var size = Int(a, "TaxExemptionCount") ?? 4;
			var d = Defaults(size);
			if (level == 0) return Efc(size, Int(a, "NumInCollege") ?? 1, d.ParentIncome, d.ParentAssets, d.StudentIncome, d.StudentAssets);
			return Efc(size, Int(a, "NumInCollege") ?? 1, Int(a, "ParentTotalIncome") ?? d.ParentIncome, Int(a, "ParentTotalAssets") ?? d.ParentAssets,
				Int(a, "StudentTotalIncome") ?? d.StudentIncome, Int(a, "StudentTotalAssets") ?? d.StudentAssets);
		}

		public static int Total((int Parent, int Student) efc) => efc.Parent + efc.Student;

		public static int Scholarship(College c, int efc) => (int)(Math.Round(Math.Max(0, c.Sticker - efc) * c.AidShare / 10) * 10);

		public static int NetPrice(College c, int efc) => c.Sticker - Scholarship(c, efc);

		public static double Miles(double lat1, double lon1, double lat2, double lon2)
		{
			double R = 3958.8, r = Math.PI / 180;
			var h = Math.Pow(Math.Sin((lat2 - lat1) * r / 2), 2) + Math.Cos(lat1 * r) * Math.Cos(lat2 * r) * Math.Pow(Math.Sin((lon2 - lon1) * r / 2), 2);
			return 2 * R * Math.Asin(Math.Min(1, Math.Sqrt(h)));
		}

		// The student's scores on the 1600 SAT scale and a 4.0 GPA, when given.
		public static double? Sat(Account a)
		{
			var type = Int(a, "TestScoreType");
			if (type != 0 && type != 3 && Num(a, "TestScoreSatCombined") is double sat) return Bool(a, "TestScoreSat2400Scale") == true ? sat * 1600 / 2400 : sat;
			if (type != 1 && type != 3 && Num(a, "TestScoreAct") is double act) return 400 + (act - 1) * 1200 / 35;
			return null;
		}

		public static double? Gpa(Account a) =>
			Num(a, "GpaUnweighted") ?? (Num(a, "GpaWeighted") is double w ? w / (Num(a, "GpaMaxWeighted") ?? 5) * 4 : null);

		// Academic fit (0-100) and admission odds (a fraction) from the student's scores against the college's medians.
		public static (double Fit, double Odds) Fit(College c, Account a)
		{
			double fit = 100, odds = c.AdmitRate;
			var sat = Sat(a);
			var gpa = Gpa(a);
			if (sat == null && gpa == null) return (50, c.AdmitRate);
			if (sat is double s) { fit -= Math.Abs(s - c.SatMedian) / 6; odds += (s - c.SatMedian) / 800; }
			if (gpa is double g) { fit -= Math.Abs(g - c.GpaMedian) * 30; odds += (g - c.GpaMedian) / 4; }
			return (Math.Round(Math.Clamp(fit, 0, 100), 1), Math.Round(Math.Clamp(odds, 0.02, 0.98), 2));
		}

		public static string Categorization(double odds) =>
			odds >= 0.85 ? "Safety" : odds >= 0.7 ? "Near_Safety" : odds >= 0.45 ? "Match" : odds >= 0.2 ? "Reach" : "Huge_Reach";

		public static string Likelihood(double odds) =>
			odds >= 0.8 ? "Very_Likely" : odds >= 0.6 ? "Likely" : odds >= 0.4 ? "Possible" : odds >= 0.2 ? "Unlikely" : "Very_Unlikely";

		// One year's net price split into what pays for it, then the debt those loans add up to.
		public static Dictionary<string, object> Breakdown(College c, Account a)
		{
			var efc = UserEfc(a);
			var grant = Scholarship(c, Total(efc));
			var net = c.Sticker - grant;
			var parent = Math.Min(net, efc.Parent);
			var student = Math.Min(net - parent, efc.Student);
			var rest = net - parent - student;
			var workStudy = Math.Min(rest, 2000); rest -= workStudy;
			var fedSub = Math.Min(rest, 3500); rest -= fedSub;
			var fedUnsub = Math.Min(rest, 2000); rest -= fedUnsub;
			var debt = 4 * (fedSub + fedUnsub + rest);
			double r = 0.05 / 12, monthly = Math.Round(debt * r / (1 - Math.Pow(1 + r, -120)), 2);
			var pct = Math.Round(monthly * 12 / c.SalaryEarly, 3);
			var inState = Str(a, "StudentResidencyLocation") is string st ? string.Equals(st, c.State, StringComparison.OrdinalIgnoreCase) : (bool?)null;
			var pell = Math.Min(grant, Math.Max(0, 6000 - Total(efc)));
			var state = inState == true && c.Type == "Public" ? Math.Min(grant - pell, 2000) : 0;
			var fit = Fit(c, a);
			var merit = (int)Math.Round((grant - pell - state) * fit.Fit / 400);
			return new Dictionary<string, object> {
				["modelNetPrice"] = net, ["stickerPrice"] = c.Sticker, ["giftAid"] = grant, ["isInState"] = inState,
				["parentContribution"] = parent, ["studentContribution"] = student, ["workStudy"] = workStudy,
				["pellGrants"] = pell, ["stateGrants"] = state, ["meritScholarships"] = merit, ["schoolGrants"] = grant - pell - state - merit, ["ptherGrants"] = 0,
				["perkinsLoan"] = 0, ["fedSubLoan"] = fedSub, ["fedUnsubLoan"] = fedUnsub, ["otherLoans"] = rest,
				["totalDebtAtGraduation"] = debt, ["monthlyPayment"] = monthly, ["pmtPctOfIncome"] = pct,
				["debtBurden"] = pct < 0.08 ? "Low" : pct < 0.15 ? "Medium" : "High",
				["debtBurdenTooltip"] = FormattableString.Invariant($"Your estimated loan payment of ${monthly:N0} a month is {pct * 100:0}% of the estimated starting salary of ${c.SalaryEarly:N0}. Under 8% is a low debt burden, 8% to 15% medium, above 15% high."),
				["estimatedStartingSalary"] = c.SalaryEarly.ToString(CultureInfo.InvariantCulture),
				["modelRankingFit"] = fit.Fit, ["academicFit"] = fit.Fit, ["acceptanceOdds"] = fit.Odds,
				["acceptanceLikelihoodLevel"] = Likelihood(fit.Odds), ["collegeApplicationCategorization"] = Categorization(fit.Odds)
			};
		}
	}
}
