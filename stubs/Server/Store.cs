// Stand-in for the app's backend: its data. The static tables and the existing accounts come from the
// small made-up files in data/ (tab-separated, first line names the columns); new accounts, tokens,
// scenario records, favourites, feedback and device registrations live in memory only and are gone
// when it stops.
using System.Globalization;
using System.Security.Cryptography;
using System.Text.Json.Nodes;

namespace SellaFen.Server
{
	public class College
	{
		public int Id, Sticker, Undergrad, Grad, SatMedian, SalaryEarly, SalaryMid, PayRank;
		public string Name, Suffix, Address, City, State, Zip, Type, Carnegie, Locale, Degree, Web;
		public double Lat, Lon, AdmitRate, GpaMedian, AidShare;
	}

	public class ZipCode
	{
		public string Zip, City, State;
		public double Lat, Lon;
		public bool Largest;
	}

	public class HighSchool
	{
		public int Id, Clicks;
		public string Name, City, State, Zip;
		public double Lat, Lon;
	}

	public class Major
	{
		public string Cip, Name, CollegeIds;
		public int Clicks;
	}

	public class Account
	{
		public int Id;
		public string Guid, FirstName, LastName, Email, UserName, Password, RegisterType = "Student";
		public bool Newsletter;
		public int TermsVersion = Store.TermsVersion; // the version of the terms of service the user accepted
		public bool UpdatedTermsOfService => TermsVersion == Store.TermsVersion;
		public bool? OptInLeadgen;
		public string Facebook, Google; // the sign-in identities: the email a provider token names
		// the scenario record, keyed by UserDetails field names
		public Dictionary<string, JsonNode> Details = new Dictionary<string, JsonNode>(StringComparer.OrdinalIgnoreCase);
		public HashSet<int> Favorites = new HashSet<int>();
		public List<string> Devices = new List<string>();
	}

	public class Store
	{
		public const int TokenSeconds = 3600;
		public const int TermsVersion = 2; // the current terms of service

		public List<College> Colleges;
		public List<ZipCode> Zips;
		public List<HighSchool> HighSchools;
		public List<Major> Majors;
		public List<Dictionary<string, string>> PickLists, Ads;

		public List<Account> Accounts = new List<Account>();
		public Dictionary<string, (Account user, DateTime expires)> Tokens = new Dictionary<string, (Account, DateTime)>();
		public List<JsonNode> Feedback = new List<JsonNode>();

		public Store(string dir)
		{
			Colleges = Tsv(dir, "colleges.tsv").Select(r => new College {
				Id = I(r["Id"]), Name = r["Name"], Suffix = r["Suffix"], Address = r["Address"], City = r["City"], State = r["State"],
				Zip = r["Zip"], Lat = D(r["Lat"]), Lon = D(r["Lon"]), Type = r["Type"], Carnegie = r["Carnegie"], Locale = r["Locale"],
				Degree = r["Degree"], Web = r["Web"], Sticker = I(r["Sticker"]), Undergrad = I(r["Undergrad"]), Grad = I(r["Grad"]),
				AdmitRate = D(r["AdmitRate"]), SatMedian = I(r["SatMedian"]), GpaMedian = D(r["GpaMedian"]), AidShare = D(r["AidShare"]),
				SalaryEarly = I(r["SalaryEarly"]), SalaryMid = I(r["SalaryMid"]), PayRank = I(r["PayRank"])
			}).ToList();
			Zips = Tsv(dir, "zipcodes.tsv").Select(r => new ZipCode {
				Zip = r["Zip"], City = r["City"], State = r["State"], Lat = D(r["Lat"]), Lon = D(r["Lon"]), Largest = r["Largest"] == "1"
			}).ToList();
			HighSchools = Tsv(dir, "highschools.tsv").Select(r => new HighSchool {
				Id = I(r["Id"]), Name = r["Name"], City = r["City"], State = r["State"], Zip = r["Zip"], Lat = D(r["Lat"]), Lon = D(r["Lon"]), Clicks = I(r["Clicks"])
			}).ToList();
			Majors = Tsv(dir, "majors.tsv").Select(r => new Major {
				Cip = r["Cip"], Name = r["Name"], Clicks = I(r["Clicks"]), CollegeIds = r["CollegeIds"].Replace(' ', ',')
			}).ToList();
			PickLists = Tsv(dir, "picklists.tsv");
			Ads = Tsv(dir, "ads.tsv");
			foreach (var r in Tsv(dir, "accounts.tsv")) {
				var a = NewAccount(r["FirstName"], r["LastName"], r["Email"]);
				a.UserName = r["UserName"];
				a.Password = r["Password"];
				a.TermsVersion = I(r["TermsVersion"]);
			}
		}

		static List<Dictionary<string, string>> Tsv(string dir, string file)
		{
			var lines = File.ReadAllLines(Path.Combine(dir, file)).Where(l => l.Trim().Length > 0).ToList();
			var head = lines[0].Split('\t');
			return lines.Skip(1).Select(l => {
				var f = l.Split('\t');
				return head.Select((h, i) => (h, v: i < f.Length ? f[i] : "")).ToDictionary(p => p.h, p => p.v);
			}).ToList();
		}

		static int I(string s) => int.Parse(s, CultureInfo.InvariantCulture);
		static double D(string s) => double.Parse(s, CultureInfo.InvariantCulture);

		public Account NewAccount(string firstName, string lastName, string email)
		{
			var a = new Account { Id = Accounts.Count + 1, Guid = System.Guid.NewGuid().ToString(), FirstName = firstName, LastName = lastName, Email = email, UserName = email };
			Accounts.Add(a);
			return a;
		}

		public Account ByGuid(string guid) => Accounts.FirstOrDefault(a => string.Equals(a.Guid, guid?.Trim('\'', '"'), StringComparison.OrdinalIgnoreCase));

		public Account ByLogin(string name) => string.IsNullOrEmpty(name) ? null : Accounts.FirstOrDefault(a =>
			string.Equals(a.Email, name, StringComparison.OrdinalIgnoreCase) || string.Equals(a.UserName, name, StringComparison.OrdinalIgnoreCase));

		// A new token: 48 hex characters, so it is URL-safe as sent raw in query strings.
		public string IssueToken(Account a)
		{
			var token = Convert.ToHexString(RandomNumberGenerator.GetBytes(24)).ToLowerInvariant();
			Tokens[token] = (a, DateTime.UtcNow.AddSeconds(TokenSeconds));
			return token;
		}

		public Account TokenUser(string token) =>
			token != null && Tokens.TryGetValue(token, out var t) && t.expires > DateTime.UtcNow ? t.user : null;

		public ZipCode FindZip(string zip)
		{
			if (string.IsNullOrWhiteSpace(zip)) return null;
			zip = zip.Trim();
			// exact, else the first known zip sharing its first three digits (the table is small)
			return Zips.FirstOrDefault(z => z.Zip == zip) ?? (zip.Length >= 3 ? Zips.FirstOrDefault(z => z.Zip.StartsWith(zip.Substring(0, 3))) : null);
		}

		public ZipCode NearestZip(double lat, double lon) => Zips.OrderBy(z => Finance.Miles(lat, lon, z.Lat, z.Lon)).First();
	}
}
