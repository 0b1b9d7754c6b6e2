// Stand-in for the app's backend: its routes (see BackendServer.cs for the conventions). Response
// property names are those of the app's models that read them.
using System.Globalization;
using System.Net;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using static SellaFen.Server.Finance;

namespace SellaFen.Server
{
	public static class Api
	{
		static readonly JsonSerializerOptions Opts = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
		const StringComparison NoCase = StringComparison.OrdinalIgnoreCase;

		static IResult Json(object o, int status = 200) => Results.Text(JsonSerializer.Serialize(o, Opts), "application/json", Encoding.UTF8, status);
		static IResult Error(int status, string message) => Json(new { ErrorMessage = message, Message = message }, status);
		static IResult ODataError(int status, string message) => Json(new { error = new { code = status, message } }, status);
		static IResult TokenAnswer(Store s, Account a) => Json(new { Token = s.IssueToken(a), SecondsUntilExpiration = Store.TokenSeconds });

		static async Task<JsonNode> Body(HttpContext c)
		{
			var text = await new StreamReader(c.Request.Body).ReadToEndAsync();
			if (string.IsNullOrWhiteSpace(text)) return new JsonObject();
			try { return JsonNode.Parse(text) ?? new JsonObject(); }
			catch (JsonException) { return JsonValue.Create(text); }
		}

		// The first of the names found in the JSON body, the query string or the headers (any case).
		static string Arg(HttpContext c, JsonNode body, params string[] names)
		{
			foreach (var n in names) {
				if (body is JsonObject o && o.FirstOrDefault(p => string.Equals(p.Key, n, NoCase)).Value is JsonValue v)
					return v.TryGetValue(out string s) ? s : v.ToJsonString();
				if (c.Request.Query.TryGetValue(n, out var q) && !string.IsNullOrEmpty(q)) return q[0];
				if (c.Request.Headers.TryGetValue(n, out var h) && !string.IsNullOrEmpty(h)) return WebUtility.UrlDecode(h[0]);
			}
			return null;
		}

		// A bare JSON string or raw text, else the first string member of an object.
		static string FirstString(JsonNode body) => body is JsonValue v ? (v.TryGetValue(out string s) ? s : v.ToJsonString())
			: (body as JsonObject)?.Select(p => p.Value as JsonValue).FirstOrDefault(p => p != null && p.TryGetValue(out string _))?.GetValue<string>();

		static string TokenOf(HttpContext c)
		{
			string t = c.Request.Query["Authorization"];
			if (string.IsNullOrEmpty(t)) t = c.Request.Headers.Authorization;
			return t != null && t.StartsWith("Bearer ", NoCase) ? t.Substring(7) : t;
		}

		// For the routes the app always calls with its token.
		static IResult Denied(HttpContext c, Store s) => s.TokenUser(TokenOf(c)) == null ? Error(401, "Authorization has been denied for this request.") : null;

		static string BaseUrl(HttpContext c) => $"{c.Request.Scheme}://{c.Request.Host}/";

		static double? Number(string s) => double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out var d) ? d : null;

		// ---- sign-in stand-ins' tokens: "fb-<email>", "google-<email>"

		static string TokenEmail(string provider, string token)
		{
			var prefix = string.Equals(provider, "google", NoCase) ? "google-" : "fb-";
			return token != null && token.Length > prefix.Length && token.StartsWith(prefix, NoCase) ? token.Substring(prefix.Length) : null;
		}

		static Account Social(Store s, string provider, string token)
		{
			var email = TokenEmail(provider, token);
			return email == null ? null : s.Accounts.FirstOrDefault(a => string.Equals(string.Equals(provider, "google", NoCase) ? a.Google : a.Facebook, email, NoCase));
		}

		// The names of the account registered for the token, else of any account with that email, else of the provider's
		// test account with that email (SELLAFEN_FACEBOOK_ACCOUNT / SELLAFEN_GOOGLE_ACCOUNT, "email,First,Last"), else made from the email.
		static (string First, string Last) Names(Store s, string provider, string token)
		{
			var email = TokenEmail(provider, token);
			var a = Social(s, provider, token) ?? s.ByLogin(email);
			if (a != null) return (a.FirstName ?? "", a.LastName ?? "");
			var test = Environment.GetEnvironmentVariable(string.Equals(provider, "google", NoCase) ? "SELLAFEN_GOOGLE_ACCOUNT" : "SELLAFEN_FACEBOOK_ACCOUNT")?.Split(',').Select(p => p.Trim()).ToArray();
			if (test != null && test.Length >= 3 && string.Equals(test[0], email, NoCase)) return (test[1], test[2]);
			var parts = email.Split('@')[0].Split('.', '_', '-').Where(p => p.Length > 0).Select(p => char.ToUpper(p[0]) + p.Substring(1)).ToList();
			return (parts.FirstOrDefault() ?? "", string.Join(" ", parts.Skip(1)));
		}

		// A provider's numeric user id, the same for an email every time.
		static string ProviderId(string provider, string email)
		{
			ulong h = 14695981039346656037;
			foreach (var ch in provider + ":" + email.ToLowerInvariant()) h = (h ^ ch) * 1099511628211;
			return (h % 1000000000000000).ToString(CultureInfo.InvariantCulture);
		}

		// ---- the scenario record (UserDetails)

		static readonly string[] IntFields = { "TaxExemptionCount", "NumInCollege", "Citizenship", "ParentMaritalStatusCode", "NumberofWorkingParents",
			"ParentTotalIncome", "ParentTotalAssets", "StudentTotalIncome", "StudentTotalAssets", "FinancialDetailLevel", "KnownEFC",
			"FamilyStatedMaximumPossibleContribution", "HighSchoolId", "HighSchoolGraduatingClassYear", "GpaType", "TestScoreType", "TestScoreAct", "TestScoreSatCombined" };
		static readonly string[] NumFields = { "GpaMaxWeighted", "GpaWeighted", "GpaUnweighted" };
		static readonly string[] BoolFields = { "StudentIsFemale", "TestScoreSat2400Scale" };
		static readonly string[] StrFields = { "StudentResidencyLocation", "StudentPermanentZipcode", "Address", "City", "MajorIds", "StudentBirthday" };

		// Keys the app posts under other names than the UserDetails fields they fill.
		static readonly Dictionary<string, string> Aliases = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
			["step"] = "LastRegistrationStep", ["completestep"] = "LastRegistrationStep", ["userCitizenship"] = "Citizenship",
			["AddressCity"] = "City", ["AddressZipCode"] = "StudentPermanentZipcode", ["AddressState"] = "StudentResidencyLocation",
			["HighSchoolGradYear"] = "HighSchoolGraduatingClassYear", ["TestScoreSAT"] = "TestScoreSatCombined",
			["TestScoreSat2400"] = "TestScoreSat2400Scale", ["MajorId"] = "MajorIds"
		};

		static Dictionary<string, object> Details(Account a)
		{
			var d = new Dictionary<string, object>();
			foreach (var f in IntFields) d[f] = Int(a, f);
			foreach (var f in NumFields) d[f] = Num(a, f);
			foreach (var f in BoolFields) d[f] = Bool(a, f);
			foreach (var f in StrFields) d[f] = Str(a, f);
			d["LastRegistrationStep"] = Int(a, "LastRegistrationStep") ?? 0;
			return d;
		}

		// Present keys replace the stored values (null clears).
		static void Merge(Account a, JsonObject body)
		{
			foreach (var (key, value) in body) {
				var field = Aliases.TryGetValue(key, out var f) ? f : key;
				if (string.Equals(field, "OptInLeadGen", NoCase)) {
					a.OptInLeadgen = value is JsonValue b && b.TryGetValue(out bool optIn) ? optIn : null;
					continue;
				}
				if (string.Equals(field, "RegisterType", NoCase)) {
					a.RegisterType = value?.GetValue<string>() ?? a.RegisterType;
					continue;
				}
				a.Details[field] = value?.DeepClone();
			}
		}

		static object Profile(Account a) => new { id = a.Id, a.FirstName, a.LastName, a.Newsletter, IsAdmin = false, ShowHints = true, AutoSave = true,
			providerUserKey = a.Guid, a.UserName, a.Email, a.UpdatedTermsOfService, a.RegisterType, a.OptInLeadgen };

		// ---- college lists

		static bool? InState(Account a, College c) => Str(a, "StudentResidencyLocation") is string st ? string.Equals(st, c.State, NoCase) : null;

		static object SuggestedList(Store s, Account a, bool favorites, (double Lat, double Lon)? from, string baseUrl)
		{
			var efc = Total(UserEfc(a));
			var list = s.Colleges.Where(c => a.Favorites.Contains(c.Id));
			if (!favorites) {
				var majors = (Str(a, "MajorIds") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
				var offering = s.Majors.Where(m => majors.Contains(m.Cip)).SelectMany(m => m.CollegeIds.Split(',')).Select(int.Parse).ToHashSet();
				list = s.Colleges.OrderByDescending(c => Fit(c, a).Fit + (offering.Contains(c.Id) ? 15 : 0) + (InState(a, c) == true ? 10 : 0) - NetPrice(c, efc) / 5000.0)
					.ThenBy(c => c.Name).Take(20).Union(list);
			}
			return new {
				value = list.Select(c => new {
					CollegeId = c.Id, CollegeName = c.Name, CollegeNameSuffix = c.Suffix, ModelNetPrice = NetPrice(c, efc), StickerPrice = c.Sticker,
					ScholarshipGrant = Scholarship(c, efc), GiftAid = Scholarship(c, efc),
					Distance = from is var (lat, lon) ? Math.Round(Miles(lat, lon, c.Lat, c.Lon), 1) : (double?)null,
					SchoolCity = c.City, SchoolState = c.State, IsInState = InState(a, c), ManuallyAddedSchool = a.Favorites.Contains(c.Id) ? 1 : 0,
					ImageUrl = $"{baseUrl}images/{c.Id}.png"
				}).ToList()
			};
		}

		static IResult Near(Store s, Account a, double lat, double lon, ZipCode user, string userZip, double radius)
		{
			int efc = Total(UserEfc(a)), typical = Total(UserEfc(null));
			var list = s.Colleges.Select(c => (c, miles: Miles(lat, lon, c.Lat, c.Lon))).Where(x => x.miles <= radius).OrderBy(x => x.miles).Select(x => new {
				UnitId = x.c.Id, SchoolName = x.c.Name, SchoolNameSuffix = x.c.Suffix, SchoolAddress = x.c.Address, SchoolCity = x.c.City, SchoolState = x.c.State,
				SchoolZip = x.c.Zip, Latitude = x.c.Lat, Longitude = x.c.Lon, NetPrice = NetPrice(x.c, efc), ScholarshipGrant = Scholarship(x.c, efc),
				AverageScholarshipGrant = Scholarship(x.c, typical), GiftAid = Scholarship(x.c, efc), Distance = Math.Round(x.miles, 1), IsInState = InState(a, x.c),
				ManuallyAddedSchool = a != null && a.Favorites.Contains(x.c.Id) ? 1 : 0, UserZipCode = userZip, UserCity = user.City, UserState = user.State
			}).ToList();
			return Json(new { value = list });
		}

		static object SchoolName(HighSchool h) => new { TextResult = $"{h.Name} ({h.City}, {h.State})", IdentifierField = h.Id.ToString(CultureInfo.InvariantCulture), ImageUrl = (string)null, h.Clicks };

		static object MajorList(IEnumerable<Major> majors) => new {
			id = "majors",
			values = majors.Select(m => new { id = m.Cip, CollegeCount = m.CollegeIds.Split(',').Length, m.CollegeIds, TextResult = m.Name, m.Clicks, IdentifierField = m.Cip }).ToList()
		};

		// "Name(Key=1,Other='text')": the function name and its arguments, quotes removed. A piece with no "=" is
		// the decimal part of a number written with a decimal comma by the phone's culture.
		static (string Name, Dictionary<string, string> Args) ParseCall(string text)
		{
			var args = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			var open = text.IndexOf('(');
			if (open < 0) return (text, args);
			var close = text.LastIndexOf(')');
			var inner = text.Substring(open + 1, (close > open ? close : text.Length) - open - 1);
			var parts = new List<string>();
			var cur = new StringBuilder();
			var quoted = false;
			foreach (var ch in inner) {
				// A quote doubled inside a quoted value, the way OData escapes it, flips quoting
				// twice and stays doubled in the value, while OData reads it as one quote.
				if (ch == '\'') quoted = !quoted;
				if (ch == ',' && !quoted) { parts.Add(cur.ToString()); cur.Clear(); } else cur.Append(ch);
			}
			parts.Add(cur.ToString());
			string last = null;
			foreach (var p in parts) {
				var eq = p.IndexOf('=');
				if (eq < 0) { if (last != null) args[last] += "." + p.Trim(); continue; }
				last = p.Substring(0, eq).Trim();
				args[last] = p.Substring(eq + 1).Trim();
			}
			return (text.Substring(0, open), args.ToDictionary(p => p.Key, p => p.Value.Trim('\''), StringComparer.OrdinalIgnoreCase));
		}

		public static void Map(WebApplication app, Store s)
		{
			// ---- auth and tokens

			app.MapPost("/api/auth/headerTokenWithExpiration", async (HttpContext c) => {
				var b = await Body(c);
				var a = s.ByLogin(Arg(c, b, "Email", "Username"));
				var password = Arg(c, b, "Password");
				return a == null || a.Password == null || a.Password != password ? Error(401, "Invalid username or password.") : TokenAnswer(s, a);
			});
			app.MapPost("/api/auth/getUserGuidByUserEmail", async (HttpContext c) => {
				var a = s.ByLogin(Arg(c, await Body(c), "UserEmail"));
				return a == null ? Error(404, "Email address does not exist") : Json(a.Guid);
			});
			app.MapGet("/api/auth/getUserGuidByUserEmail/{email}", (string email) =>
				s.ByLogin(email) is Account a ? Json(a.Guid) : Error(404, "Email address does not exist"));
			// the user name and the token come concatenated
			app.MapGet("/api/auth/getUserGuId/{nameAndToken}", (string nameAndToken) => {
				var token = s.Tokens.Keys.FirstOrDefault(t => nameAndToken.EndsWith(t) && s.TokenUser(t) != null);
				var a = token == null ? null : s.TokenUser(token);
				return a == null || s.ByLogin(nameAndToken.Substring(0, nameAndToken.Length - token.Length)) != a ? Error(404, "Unknown user name or token") : Json(a.Guid);
			});
			app.MapGet("/api/auth/getTokenByFBWithExpiration", (HttpContext c) =>
				Social(s, "facebook", c.Request.Query["fbToken"]) is Account a ? TokenAnswer(s, a) : Error(403, "Facebook account is not registered"));
			app.MapGet("/api/auth/getTokenByGoogleWithExpiration", (HttpContext c) =>
				Social(s, "google", c.Request.Query["googleToken"]) is Account a ? TokenAnswer(s, a) : Error(403, "Google account is not registered"));
			app.MapGet("/api/auth/getUserGuIdByFBToken", (HttpContext c) =>
				Denied(c, s) ?? (Social(s, "facebook", c.Request.Query["fbToken"]) is Account a ? Json(a.Guid) : Error(404, "Facebook account is not registered")));

			// ---- accounts

			app.MapPost("/api/account/register", async (HttpContext c) => {
				var b = await Body(c);
				string first = Arg(c, b, "FirstName"), last = Arg(c, b, "LastName"), email = Arg(c, b, "Email"), password = Arg(c, b, "Password");
				if (string.IsNullOrWhiteSpace(first) || string.IsNullOrWhiteSpace(last) || string.IsNullOrWhiteSpace(email) || string.IsNullOrEmpty(password))
					return Error(400, "First name, last name, email and password are required.");
				if (s.ByLogin(email) != null) return Error(400, "Email is already associated with an account.");
				var a = s.NewAccount(first, last, email.Trim());
				a.Password = password;
				return Json(a.Guid);
			});
			app.MapGet("/api/account/display/{guid}", (HttpContext c, string guid) =>
				Denied(c, s) ?? (s.ByGuid(guid) is Account a ? Json(Profile(a)) : Error(404, "Unknown user")));
			app.MapGet("/api/account/getUserDetails/{guid}", (string guid) =>
				s.ByGuid(guid) is Account a ? Json(Details(a)) : Error(404, "Unknown user"));
			app.MapPost("/api/account/update", async (HttpContext c) => {
				var b = await Body(c);
				var a = s.ByGuid(Arg(c, b, "providerUserKey"));
				if (a == null) return Error(404, "Unknown user");
				var email = Arg(c, b, "Email");
				if (string.IsNullOrWhiteSpace(email)) return Error(400, "Email is required.");
				if (s.ByLogin(email) is Account other && other != a) return Error(400, "Email is already associated with an account.");
				a.FirstName = Arg(c, b, "FirstName") ?? a.FirstName;
				a.LastName = Arg(c, b, "LastName") ?? a.LastName;
				a.Email = email;
				a.UserName = Arg(c, b, "UserName") ?? a.UserName;
				a.Newsletter = Arg(c, b, "Newsletter") == "true";
				a.OptInLeadgen = bool.TryParse(Arg(c, b, "OptInLeadgen"), out var optIn) ? optIn : a.OptInLeadgen;
				return Json(Profile(a));
			});
			// the EFC for the posted family figures (not stored); "estimate for me" answers the assumed incomes too
			app.MapPost("/api/account/calculateEFC/{guid}", async (HttpContext c, string guid) => {
				var a = s.ByGuid(guid);
				if (a == null) return Error(404, "Unknown user");
				if (await Body(c) is not JsonObject b) return Error(400, "The family figures are missing.");
				var what = new Account();
				foreach (var (k, v) in a.Details) what.Details[k] = v?.DeepClone();
				Merge(what, b);
				var d = Details(what);
				if (Int(what, "FinancialDetailLevel") is 0 or null) {
					var e = Defaults(Int(what, "TaxExemptionCount") ?? 4);
					(d["ParentTotalIncome"], d["ParentTotalAssets"], d["StudentTotalIncome"], d["StudentTotalAssets"]) = (e.ParentIncome, e.ParentAssets, e.StudentIncome, e.StudentAssets);
				}
				d["CalcExpectedFamilyContributionFm"] = Total(UserEfc(what));
				return Json(d);
			});
			app.MapGet("/api/account/isAccessTokenRegistered", (HttpContext c) => {
				string provider = c.Request.Query["provider"], token = c.Request.Query["accessToken"];
				var email = TokenEmail(provider, token);
				if (email == null) return Error(400, "Unknown provider token");
				return Social(s, provider, token) != null ? Json(true) : s.ByLogin(email) != null ? Json("DuplicateEmail") : Json(false);
			});
			app.MapPost("/api/account/createSocialAccount", async (HttpContext c) => {
				var b = await Body(c);
				var token = Arg(c, b, "providerToken");
				var tokenEmail = TokenEmail("facebook", token);
				if (tokenEmail == null) return Error(400, "A Facebook providerToken is required.");
				if (Social(s, "facebook", token) != null) return Error(400, "This Facebook account is already registered.");
				var email = Arg(c, b, "Email", "EmailAddress") ?? tokenEmail;
				if (s.ByLogin(email) != null) return Error(400, "Email is already associated with an account.");
				var a = s.NewAccount(Arg(c, b, "FirstName"), Arg(c, b, "LastName"), email);
				a.Facebook = tokenEmail;
				return Json(a.Guid);
			});
			app.MapPost("/api/account/createSocialAccountUsingToken", async (HttpContext c) => {
				var b = await Body(c);
				var token = Arg(c, b, "AccessToken");
				var email = TokenEmail("google", token);
				if (email == null) return Error(400, "A Google AccessToken is required.");
				if (Social(s, "google", token) != null) return Error(400, "This Google account is already registered.");
				if (s.ByLogin(email) != null) return Error(400, "Email is already associated with an account.");
				var names = Names(s, "google", token);
				var a = s.NewAccount(names.First, names.Last, email);
				a.Google = email;
				return Json(a.Guid);
			});

			// ---- scenario and terms

			app.MapPost("/api/configure/scenario/{guid}", async (HttpContext c, string guid) => {
				var a = s.ByGuid(guid);
				if (a == null) return Json(new { ErrorMessage = "Unknown user", Message = "Unknown user", StatusMsg = "Unknown user" }, 404);
				if (await Body(c) is not JsonObject b) return Json(new { ErrorMessage = "No values posted", Message = "No values posted", StatusMsg = "No values posted" }, 400);
				Merge(a, b);
				return Json(true);
			});
			app.MapGet("/api/configure/acceptTermsOfService/{guid}", (string guid) => {
				var a = s.ByGuid(guid);
				if (a == null) return ODataError(404, "Unknown user");
				a.TermsVersion = Store.TermsVersion;
				return Json(true);
			});
			app.MapGet("/api/configure/outdatedTermsOfService/{guid}", (HttpContext c, string guid) =>
				Denied(c, s) ?? (s.ByGuid(guid) is Account a ? Json(!a.UpdatedTermsOfService) : Error(404, "Unknown user")));

			// ---- pick lists and lookups

			app.MapGet("/api/util/pickList/{name}", (HttpContext c, string name) => {
				if (Denied(c, s) is IResult denied) return denied;
				var names = s.PickLists.Select(r => r["List"]).Distinct().ToList();
				var index = names.FindIndex(n => string.Equals(n, name, NoCase));
				if (index < 0) return Error(404, "Unknown pick list " + name);
				return Json(new { id = index + 1, values = s.PickLists.Where(r => r["List"] == names[index]).Select(r => new { Text = r["Text"], Value = r["Value"] }).ToList() });
			});
			app.MapPost("/api/util/FindMajors", async (HttpContext c) => {
				var b = await Body(c);
				var text = Arg(c, b, "Name") ?? "";
				var added = (Arg(c, b, "AddedMajors") ?? "").Split(',', StringSplitOptions.TrimEntries);
				return Denied(c, s) ?? Json(MajorList(s.Majors.Where(m => m.Name.Contains(text.Trim(), NoCase) && !added.Contains(m.Cip))));
			});
			app.MapPost("/api/util/FindMajorsByCipCodes", async (HttpContext c) => {
				var ids = (FirstString(await Body(c)) ?? "").Split(',', StringSplitOptions.TrimEntries);
				return Denied(c, s) ?? Json(MajorList(s.Majors.Where(m => ids.Contains(m.Cip))));
			});
			app.MapGet("/api/util/FindStateByZipCode/{zip}", (HttpContext c, string zip) => Denied(c, s) ?? Json(s.FindZip(zip)?.State ?? ""));
			app.MapGet("/api/util/FindZipCodeForLargestCityInState/{state}", (HttpContext c, string state) =>
				Denied(c, s) ?? (s.Zips.Where(z => string.Equals(z.State, state, NoCase)).OrderByDescending(z => z.Largest).FirstOrDefault() is ZipCode z
					? Json(z.Zip) : Error(404, "No zip code known for " + state)));

			// ---- college details, favourites, ads

			app.MapGet("/api/reports/details/{id}", (HttpContext c, int id) => {
				var college = s.Colleges.FirstOrDefault(x => x.Id == id);
				if (college == null) return Error(404, "Unknown college");
				var a = s.ByGuid(c.Request.Query["guid"]);
				var d = Breakdown(college, a);
				d["collegeId"] = college.Id; d["collegeName"] = college.Name; d["collegeNameSuffix"] = college.Suffix; d["WebAddress"] = college.Web;
				d["manuallyAddedSchool"] = a != null && a.Favorites.Contains(id) ? 1 : 0;
				d["numberUndergraduateStudents"] = college.Undergrad; d["numberGraduateStudents"] = college.Grad; d["totalNumberStudents"] = college.Undergrad + college.Grad;
				d["payscaleGraduatesBachelorRank"] = college.PayRank; d["payscaleGraduatesBachelorMedianPayEarly"] = college.SalaryEarly;
				d["payscaleGraduatesBachelorMedianPayMid"] = college.SalaryMid; d["collegeTypeCarnegie"] = college.Carnegie;
				d["highestDegreeOffered"] = college.Degree; d["collegeLocale"] = college.Locale; d["collegeType"] = college.Type;
				d["address"] = college.Address; d["addressCity"] = college.City; d["addressState"] = college.State; d["addressZip"] = college.Zip;
				return Json(d);
			});
			foreach (var add in new[] { true, false })
				app.MapGet(add ? "/api/util/favorite/{id}" : "/api/util/unfavorite/{id}", (HttpContext c, int id) => {
					if (Denied(c, s) is IResult denied) return denied;
					var a = s.ByGuid(c.Request.Query["userGuid"]) ?? s.TokenUser(TokenOf(c));
					if (a == null) return Error(404, "Unknown user");
					if (s.Colleges.All(x => x.Id != id)) return Error(404, "Unknown college");
					if (add) a.Favorites.Add(id); else a.Favorites.Remove(id);
					return Json(true);
				});
			app.MapGet("/api/service/ads", (HttpContext c) => Denied(c, s) ?? Json(new {
				values = s.Ads.Select(r => new {
					Id = r["Id"], ImageUrl = r["ImageUrl"].Length > 0 ? BaseUrl(c) + r["ImageUrl"] : null, Text = r["Text"], LinkText = r["LinkText"], LinkUrl = r["LinkUrl"],
					AdType = r["AdType"], Group = new { values = r["Group"].Split(',') }, ShowPercentage = Number(r["ShowPercentage"]) ?? 0
				}).ToList()
			}));

			// ---- feedback, device registration

			app.MapPost("/api/feedback/app", async (HttpContext c) => {
				var b = await Body(c);
				if (string.IsNullOrWhiteSpace(Arg(c, b, "Details"))) return Error(400, "Details are required.");
				s.Feedback.Add(b);
				return Json(true);
			});
			app.MapPost("/api/apn/register", async (HttpContext c) => {
				var b = await Body(c);
				if (Denied(c, s) is IResult denied) return denied;
				var a = s.ByGuid(Arg(c, b, "UserId")) ?? s.TokenUser(TokenOf(c));
				var device = Arg(c, b, "Token");
				if (string.IsNullOrEmpty(device)) return Error(400, "Token is required.");
				if (!a.Devices.Contains(device)) a.Devices.Add(device);
				return Json("OK");
			});

			// ---- OData-style queries: Name(Key=value,...) in the path

			app.MapMethods("/odata/{**call}", new[] { "GET", "POST" }, async (HttpContext c) => {
				var (name, args) = ParseCall(c.Request.Path.Value.Substring("/odata/".Length));
				string Val(string key) => args.TryGetValue(key, out var v) ? v : null;
				var baseUrl = BaseUrl(c);
				switch (name.ToLowerInvariant()) {
					case "resultsreportlocation":
					case "resultsadd": {
						var a = s.ByGuid(Val("Guid") ?? Val("UserGuid"));
						if (a == null) return ODataError(404, "Unknown user");
						var favorites = string.Equals(Val("Favorites"), "true", NoCase);
						(double, double)? from = null;
						if (name.Equals("ResultsAdd", NoCase)) {
							if (!int.TryParse(Val("CollegeId"), out var id) || s.Colleges.All(x => x.Id != id)) return ODataError(404, "Unknown college");
							a.Favorites.Add(id);
						}
						else if (Number(Val("Lat")) is double lat && Number(Val("Lon")) is double lon && (lat != 0 || lon != 0)) from = (lat, lon);
						if (from == null && s.FindZip(name.Equals("ResultsAdd", NoCase) ? Str(a, "StudentPermanentZipcode") : Val("Zip")) is ZipCode z) from = (z.Lat, z.Lon);
						return Json(SuggestedList(s, a, favorites, from, baseUrl));
					}
					case "findcollegesbyname": {
						var text = (FirstString(await Body(c)) ?? "").Trim();
						var found = text.Length == 0 ? new List<College>() : s.Colleges.Where(x => $"{x.Name} {x.Suffix}".Contains(text, NoCase)).OrderBy(x => x.Name).Take(25).ToList();
						return Json(new { value = found.Select(x => new { TextResult = $"{x.Name} {x.Suffix}".Trim() + $" ({x.City}, {x.State})", IdentifierField = x.Id.ToString(CultureInfo.InvariantCulture), ImageUrl = $"{baseUrl}images/{x.Id}.png", Clicks = 0 }).ToList() });
					}
					case "findhighschoolsbyname": {
						var b = await Body(c);
						var text = (Arg(c, b, "Name") ?? "").Trim();
						(double Lat, double Lon)? from = Number(Arg(c, b, "lat")) is double lat && Number(Arg(c, b, "lng")) is double lng ? (lat, lng)
							: s.FindZip(Arg(c, b, "PostalCode")) is ZipCode z ? (z.Lat, z.Lon) : null;
						var found = s.HighSchools.Where(h => h.Name.Contains(text, NoCase))
							.OrderBy(h => from is var (la, lo) ? Miles(la, lo, h.Lat, h.Lon) : 0).ThenBy(h => h.Name).Take(25);
						return Json(new { value = found.Select(SchoolName).ToList() });
					}
					case "findhighschoolnamebyid":
						return s.HighSchools.FirstOrDefault(h => h.Id.ToString(CultureInfo.InvariantCulture) == Val("Id")) is HighSchool hs ? Json(SchoolName(hs)) : ODataError(404, "Unknown high school");
					case "findcollegebycoord":
					case "findcollegebycoordnonloggedin":
					case "findcollegesbyzip":
					case "findcollegesbyzipnonloggedin": {
						Account a = null;
						if (!name.EndsWith("NonLoggedIn", NoCase) && (a = s.ByGuid(Val("Guid"))) == null) return ODataError(404, "Unknown user");
						var radius = Number(Val("Radius")) ?? 75;
						if (name.Contains("Zip", NoCase)) {
							var zip = s.FindZip(Val("Zip"));
							return zip == null ? ODataError(404, $"The zip code {Val("Zip")} is not known.") : Near(s, a, zip.Lat, zip.Lon, zip, Val("Zip"), radius);
						}
						if (Number(Val("Lat")) is not double lat || Number(Val("Lon")) is not double lon) return ODataError(400, "Lat and Lon are required.");
						var near = s.NearestZip(lat, lon);
						return Near(s, a, lat, lon, near, near.Zip, radius);
					}
				}
				return ODataError(404, "Unknown function " + name);
			});

			// ---- the sign-in providers' profile lookups (stand-ins for Facebook Graph "me" and Google userinfo)

			app.MapGet("/facebook/me", (HttpContext c) => {
				string token = c.Request.Query["access_token"], email = TokenEmail("facebook", token);
				if (email == null) return Json(new { error = new { message = "Invalid OAuth access token.", type = "OAuthException", code = 190 } }, 400);
				var (first, last) = Names(s, "facebook", token);
				// The id is derived from the email by ProviderId, where Facebook assigns its own.
				return Json(new { id = ProviderId("facebook", email), email, first_name = first, last_name = last, name = $"{first} {last}".Trim() });
			});
			// Any token of the form "google-<email>" is accepted without asking Google.
			app.MapGet("/google/userinfo", (HttpContext c) => {
				string token = c.Request.Query["access_token"], email = TokenEmail("google", token);
				if (email == null) return Json(new { error = new { code = 401, message = "Invalid Credentials" } }, 401);
				var (first, last) = Names(s, "google", token);
				// The picture is one fixed image on this server for every user, unlike Google's,
				// which is the user's own photo.
				return Json(new { id = ProviderId("google", email), email, name = $"{first} {last}".Trim(), given_name = first, family_name = last, picture = BaseUrl(c) + "images/avatar.png" });
			});
		}
	}
}
