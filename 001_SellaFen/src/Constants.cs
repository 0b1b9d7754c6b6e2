/*
 * Gathers the app's fixed values in one static class: web addresses and OAuth endpoints, help and
 * validation text, numeric codes for answer types and registration steps, and the string keys used
 * for stored settings, profile fields and analytics events. Nothing here runs logic. Other code
 * reads these members by name, so changing a value here changes every place that compares against
 * it or sends it. Most members are const and are copied into calling code when it is compiled. The
 * static string fields and the two college lists are read at run time and can be reassigned from
 * anywhere.
 */
using System;
using System.Collections.ObjectModel;
using SellaFen.Models;
using Xamarin.Forms;

namespace SellaFen
{
    /// <summary>
    /// Being static, the class cannot be instantiated, and only one copy of each field, including
    /// the two college lists, exists for the whole app.
    /// </summary>
    public static class Constants
    {
        #region Links
        /// <summary>
        /// Backing storage for NearYouCollegeList. It is public as well, so code can bypass the
        /// property. Like any static reference field it is null until something assigns a
        /// collection, so readers must allow for null before the first load.
        /// </summary>
        public static ObservableCollection<NearYouCollege> m_NearYouCollegeList;
        /// <summary>
        /// Backing storage for SuggestedCollegeList, with the same public access and the same null
        /// start as the field above.
        /// </summary>
        public static ObservableCollection<SuggestedCollege> m_SuggestedCollegeList;
        /// <summary>
        /// Web pages the app can open. As const strings they are fixed at compile time, so an edit
        /// only reaches other assemblies after they are rebuilt.
        /// </summary>
        public const string URL_TERMS_OF_SERVICE = "https://www.sellafen.example/Home/Terms";
        public const string URL_PRIVACY_POLICY = "https://www.sellafen.example/Home/Privacy";
        public const string URL_STUDENT_LOAN = "https://www.sellafen.example/page/student-loan-options/";
        public const string URL_FEEDBACK = "https://www.sellafen.example/Feedback/GeneralFeedback";
        public const string URL_FULLCALCULATOR = "https://www.sellafen.example/Scenario/Full";
        /// <summary>
        /// Unlike the const entries around it, this and the other static string fields below are
        /// ordinary fields. Any code may overwrite them at run time, and readers see the latest
        /// value.
        /// </summary>
        public static string GOOGLE_CLIENT_ID_IOS = "YOUR_GOOGLE_CLIENT_ID_IOS";
        public static string GOOGLE_CLIENT_ID_ANDROID = "YOUR_GOOGLE_CLIENT_ID_ANDROID";
        public const string OAUTH_FACEBOOK_ID = "YOUR_FACEBOOK_APP_ID";
        public const string HOCKEYAPP_ID = "YOUR_HOCKEYAPP_ID";
        public const string MIXPANEL_TOKEN = "YOUR_MIXPANEL_TOKEN";
        public static string FIREBASE_PROJECT_ID = "YOUR_FIREBASE_PROJECT_ID";
        public static string FIREBASE_STORAGE_BUCKET = "YOUR_FIREBASE_STORAGE_BUCKET";
        public static string FIREBASE_GCM_SENDER_ID = "YOUR_FIREBASE_GCM_SENDER_ID";
        public static string FIREBASE_API_KEY = "YOUR_FIREBASE_API_KEY";
        public static string FIREBASE_IOS_APP_ID = "YOUR_FIREBASE_IOS_APP_ID";
        public static string FIREBASE_ANDROID_APP_ID = "YOUR_FIREBASE_ANDROID_APP_ID";
        /// <summary>
        /// Two OAuth 2.0 scopes in one string. The standard separates scopes with a single space,
        /// so the value must be sent as is, not split apart or joined with commas.
        /// </summary>
        public static string GOOGLE_SCOPE = "https://www.googleapis.com/auth/userinfo.profile https://www.googleapis.com/auth/userinfo.email";
        /// <summary>
        /// The authorization endpoint, where the user signs in. The token endpoint on the next line
        /// exchanges the returned code for an access token, and the user-info address is then
        /// called with that token.
        /// </summary>
        public static string GOOGLE_AUTHORIZE_URL = "https://accounts.google.com/o/oauth2/auth";
        public static string GOOGLE_ACCESS_TOKEN_URL = "https://accounts.google.com/o/oauth2/token";
        public static string GOOGLE_USER_INFO_URL = "https://www.googleapis.com/oauth2/v2/userinfo";
        public static string GOOGLE_REDIRECT_URL = "https://meta.discourse.org/auth/google_oauth2/callback";
        #endregion

        #region tooltips
        /// <summary>
        /// The TOOLTIP_ strings are display text, each named after the input it explains. Spacing
        /// and punctuation inside them show up exactly as written.
        /// </summary>
        public const string TOOLTIP_DEBTBURDEN = "Our estimation of how much student loan debt will be incurred after graduation from particular colleges.  To learn more about how we estimate debt burden, log into www.sellafen.example.";
        public const string TOOLTIP_HIGHSCHOOL = "Student's high school";
        public const string TOOLTIP_GRADYEAR = "The year the student graduated or will graduate from high school.";
        public const string TOOLTIP_Majors = "Search for majors you're interested in.";
        public const string TOOLTIP_BirthDate = "Select the student's birth date.";
        public const string TOOLTIP_LEADGEN = "SellaFen offers a free service that connects you with colleges, universities, education options, scholarship and financial aid opportunities customized for you. For more information, check out our Terms of Service and Privacy Policy.";
        public const string TOOLTIP_GPA = "Select weighted if the student's GPA is based on a scale other than 4.0 (i.e., a 5.0 scale with AP courses, a 100 scale, etc).";
        public const string TOOLTIP_GPAUNWEIGHTED = "The student's expected final high school GPA, unweighted on a 4.0 scale.";
        public const string TOOLTIP_GPAMAXWEIGHTED = "The scale size for the student's weighted GPA (i.e. 5 for a 5.0 scale, 4 for a 4.0 scale).";
        public const string TOOLTIP_WEIGHTEDGPA = "The scale size for the student's weighted GPA (i.e. 5 for a 5.0 scale, 4 for a 4.0 scale).";
        public const string TOOLTIP_TESTTYPE = "College entrance exam";
        public const string TOOLTIP_TESTACT = "The student's composite score on the ACT exam. (36 maximum).";
        public const string TOOLTIP_TESTSAT = "The student's SAT combined math and reading/writing scores (maximum 1600).";
        public const string TITLE_HELP = "Help";
        public const string TITLE_HELP_LOAN = "Help with student loans";

        public const string TOOLTIP_STUDENT_INCOME = "The approximate annual adjusted gross income of the student, if any (including wages, salaries, tips, business and farm income, and commissions). This may be on the student's W-2 forms or Form 1040 / 1040A / 1040EZ.";
        public const string TOOLTIP_STUDENT_ASSET = "The approximate total value of the combined assets of the student. Include cash, investments, 529 plans owned by the student (this is rare), and property. Do not include your primary residence, retirement funds, or annuities.";
        public const string TOOLTIP_PARENT_WORKING = "The number of parents in the student's household who are employed. For a student with divorced or never-married parents, count only the custodial parent and his/her spouse if applicable.";
        public const string TOOLTIP_PARENT_MARITALSTATUS = "Select the parent's marital status. Married includes married / remarried / separated but living together. Single includes widowed / divorced / separated but living apart.";
        public const string TOOLTIP_PARENT_INCOME = "The approximate annual, combined adjusted gross income of parents (including wages, salaries, tips, business and farm income, and commissions.) This may be on the parents' W-2 forms or Form 1040 / 1040A / 1040 EZ. For a student with divorced or never-married parents, count only the income of the custodial parent and his/her spouse if applicable.";
        public const string TOOLTIP_PARENT_ASSET = "The approximate total value of the combined assets of the student's parents. Include cash, investments, 529 plans owned by the parents (this is the usual case), and property. Do not include the parent's primary residence, retirement funds or annuities. For a student with divorced or never-married parents, count only the assets of the custodial parent and his/her spouse if applicable.";
        public const string TOOLTIP_FAMILYCOUNT = "The number of people living in the household (including the student).";
        public const string TOOLTIP_FAMILYCONTRIBUTION = "The amount (excluding loans) that the student and family can afford to pay out of pocket per year for college.";
        public const string TOOLTIP_ENROLLEDCOUNT = "Select the number of the student's family members that will be enrolled at least half-time in a college or university (including the student, but excluding parents).";
        public const string TOOLTIP_RESIDENCYLOCATION = "The student's legal state of residence.";
        public const string TOOLTIP_ZIPCODE = "Student's Zip Code.";
        public const string TOOLTIP_GENDER = "Student's Gender.";
        /// <summary>
        /// Uses \n\n to put a blank line between the three choices it describes. These match
        /// INT_FINANCIALDETAIL_LEVEL_LIMITED, _KNOWNEFC and _NONE below.
        /// </summary>
        public const string TOOLTIP_FINANCIALDETAILLEVEL = "Limited – Enter income and asset data to get a more accurate estimate of college costs. (5 questions)\n\nKnown EFC – I am a U.S. citizen or eligible non-U.S. citizen and have already completed the FAFSA and know my Expected Family Contribution.\n\nNone - Calculate net prices using default data for your family size.";
        public const string TOOLTIP_KNOWNEFC_STUDENT = "I am a U.S. citizen or eligible non-U.S. citizen and have already completed the FAFSA and know my Expected Family Contribution.";
        public const string TOOLTIP_KNOWNEFC_PARENT = "If the student a U.S. citizen or eligible non-U.S. citizen who has already completed the FAFSA, enter the Expected Family Contribution.";
        public const string TOOLTIP_CITIZENSHIP = "Student's citizenship status.";
        /// <summary>
        /// The quotation marks inside are escaped with backslashes so the whole text stays one C#
        /// string literal.
        /// </summary>
        public const string TOOLTIP_SCHOLARSHIPS = "Our estimates help you find excellent college value, generally without extra work or scholarship applications.  When most people hear \"scholarships\", they think of additional applications and essays.  These represent only 13% of the scholarship and grant money available and are usually competitive, with only a few percent of applicants actually winning a scholarship.  SellaFen's Scholarship Calculator focuses on the 87% of the available \"gift\" money available from institutions.";
        public const string MESSAGE_ADDEDTOFAVORITE = "Successfully added!";
        /* Financial Data tool tips */
        public const string MESSAGE_FINANCIALDATA = "Many colleges award scholarships and grants based both on financial need and on academic merit. We analyze your financial circumstances and academic credentials when estimating your scholarship aid at each college to give you our most accurate estimate of the actual price you would pay to attend a particular college or university.";
        public const string TOOLTIP_EFC = "Expected Family Contribution (EFC) is the amount of money the U.S. government would expect the family to pay per year for this student. Our estimate should closely match the EFC from the FAFSA.";

        #endregion

        #region Constants
        public const string PAYSCALE_URL = "http://payscale.com";
        /// <summary>
        /// The three in-app addresses share one custom scheme and differ only in the part after it.
        /// Code that recognizes them must match these exact strings.
        /// </summary>
        public const string INAPPURL_CHANGELOCATION = "scholarship://changelocation";
        public const string INAPPURL_REGISTER = "scholarship://register";
        public const string INAPPURL_PROFILE = "scholarship://profile";

        /// <summary>
        /// Kept as text rather than a number, so it can be placed into a string as is. Any
        /// arithmetic needs a parse first. The unit is not stated here.
        /// </summary>
        public const string LOCATION_RADIUS = "75";

        /// <summary>
        /// A sentinel that pairs with AUTOESTIMATE_TEXT: choosing that caption yields -1 instead of
        /// a real answer. Because it is negative, it cannot collide with a count or amount of zero
        /// or more.
        /// </summary>
        public const int AUTOESTIMATE_VALUE = -1;
        public const string AUTOESTIMATE_TEXT = "I don't know. Estimate for me";

        /// <summary>
        /// GPA type codes: 0 is weighted, 1 is unweighted. Because weighted is 0, an int that was
        /// never set (which defaults to 0) reads as weighted.
        /// </summary>
        public const int INT_GPATYPE_WEIGHTED = 0;
        public const int INT_GPATYPE_UNWEIGHTED = 1;
        /// <summary>
        /// The top of the unweighted scale. It matches the 4.0 scale named in
        /// TOOLTIP_GPAUNWEIGHTED, and both must change together.
        /// </summary>
        public const double GPA_UNWEIGHTED_MAX = 4.0;

        /// <summary>
        /// Exam codes 0 to 3. BOTH is its own code, not a mix of ACT and SAT, so a test for
        /// equality with ACT alone will not match a student who chose BOTH.
        /// </summary>
        public const int INT_TESTSCORETYPE_ACT = 0;
        public const int INT_TESTSCORETYPE_SAT = 1;
        public const int INT_TESTSCORETYPE_BOTH = 2;
        public const int INT_TESTSCORETYPE_NONE = 3;

        /// <summary>
        /// Financial detail codes. Their numbers do not follow the order of the choices in
        /// TOOLTIP_FINANCIALDETAILLEVEL: KNOWNEFC is 3, after FULL at 2.
        /// </summary>
        public const int INT_FINANCIALDETAIL_LEVEL_NONE = 0;
        public const int INT_FINANCIALDETAIL_LEVEL_LIMITED = 1;
        public const int INT_FINANCIALDETAIL_LEVEL_FULL = 2;
        public const int INT_FINANCIALDETAIL_LEVEL_KNOWNEFC = 3;

        /// <summary>
        /// Keys under which account and push-token values are stored. Each must stay distinct.
        /// Renaming one makes values saved under the old key unreachable.
        /// </summary>
        public const string RES_KEY_USERNAME = "resKeyUserName";
        public const string RES_KEY_ACCTYPE = "resKeyAccountType";
        public const string RES_KEY_PASSWORD = "resKeyUserPassword";
        public const string RES_KEY_ACCTOKEN = "resKeyAccountToken";
        /// <summary>
        /// The cached token and the registered token have separate keys, so both values can be kept
        /// side by side and compared.
        /// </summary>
        public const string RES_KEY_CACHEDAPNTOKEN = "resKeyAPNToken";
        public const string RES_KEY_REGISTERED_APNTOKEN = "resKeyAPNTokenRegistered";
        public const string RES_KEY_REGISTERED_USERID = "resKeyAPNUserIdRegistered";
        public const string RES_KEY_APNTOKENDATA = "resKeyAPNTokenData";

        /// <summary>
        /// The two account-type values. Strings compared against them must match exactly, including
        /// case.
        /// </summary>
        public const string ACCOUNTTYPE_FB = "AccountTypeFacebook";
        public const string ACCOUNTTYPE_EMAIL = "AccountTypeEmail";

        /// <summary>
        /// Relative API routes, written with no leading slash and no host.
        /// </summary>
        public const string API_ROUTE_USERINFO = "account/display";
        public const string API_ROUTE_APNREG = "apn/register";

        /// <summary>
        /// The highest SAT score, the same 1600 stated in TOOLTIP_TESTSAT. That text is a literal,
        /// so changing one means changing the other.
        /// </summary>
        public const int SATSCORE_1600_LIMIT = 1600;

        /// <summary>
        /// A fixed count of 15. It is not calculated from the step codes below.
        /// </summary>
        public const int REGISTRATION_STEPS = 15;

        public const int VIEWTAG_FOOTER = 300;

        public const string NOT_AVAILABLE = "N/A";
        #endregion

        #region Registration

        // UI
        public const int REGISTRATION_STEP_USERTYPE = 1100;
        /// <summary>
        /// Step codes for the registration screens. Values rise in steps of 50 or 100, which leaves
        /// unused numbers between steps: GENDER's 1150 sits between USERTYPE's 1100 and ZIP's 1200.
        /// </summary>
        public const int REGISTRATION_STEP_GENDER = 1150;
        public const int REGISTRATION_STEP_ZIP = 1200;
        public const int REGISTRATION_STEP_RESIDENCY = 1300;
        public const int REGISTRATION_STEP_HIGHSCHOOL = 1400;
        public const int REGISTRATION_STEP_GRADYEAR = 1500;
        public const int REGISTRATION_STEP_MAJOR = 1550;
        public const int REGISTRATION_STEP_GPA = 1600;
        public const int REGISTRATION_STEP_TESTSCORE = 1700;
        /// <summary>
        /// At 2099 this step falls just below FAMILYCOUNT at 2100, ahead of every other
        /// family-block code.
        /// </summary>
        public const int REGISTRATION_STEP_FINANCIALDETAILLEVEL = 2099;
        public const int REGISTRATION_STEP_FAMILYCOUNT = 2100;
        public const int REGISTRATION_STEP_FRESHMENCOUNT = 2200;
        public const int REGISTRATION_STEP_MARITALSTATUS = 2300;
        public const int REGISTRATION_STEP_WORKINGPARENTS = 2400;
        public const int REGISTRATION_STEP_CITIZENSHIP = 2450;
        public const int REGISTRATION_STEP_PARENTINCOME = 2500;
        public const int REGISTRATION_STEP_STUDENTINCOME = 2600;
        public const int REGISTRATION_STEP_CONTRIBUTION = 2700;
        /// <summary>
        /// Declared last, yet 2110 falls numerically between FAMILYCOUNT (2100) and FRESHMENCOUNT
        /// (2200). Anything that orders steps by value places it there, not at the end.
        /// </summary>
        public const int REGISTRATION_STEP_KNOWNEFC = 2110;

        /// <summary>
        /// START at 1000 is below every step code. LAST_STUDENT equals TESTSCORE (1700) and
        /// LAST_FAMILY equals CONTRIBUTION (2700), so adding a step after either of those means
        /// updating these bounds too.
        /// </summary>
        public const int REGISTRATION_STEP_START = 1000;
        public const int REGISTRATION_STEP_LAST_STUDENT = 1700;
        public const int REGISTRATION_STEP_LAST_FAMILY = 2700;
        /// <summary>
        /// The completion codes (12000, 13000 and 50000) sit far above the highest step code, 2700.
        /// They cannot collide with a step added inside the current numbering.
        /// </summary>
        public const int REGISTRATION_STEP_COMPLETE_STUDENT = 12000;
        public const int REGISTRATION_STEP_COMPLETE_FAMILY = 13000;
        public const int REGISTRATION_STEP_COMPLETE = 50000;

        /// <summary>
        /// Wraps m_NearYouCollegeList with no extra logic. Reads and writes through the field or
        /// this property reach the same storage, which is shared across the whole app.
        /// </summary>
        public static ObservableCollection<NearYouCollege> NearYouCollegeList { get => m_NearYouCollegeList; set => m_NearYouCollegeList = value; }
        /// <summary>
        /// The same plain wrapper, around m_SuggestedCollegeList.
        /// </summary>
        public static ObservableCollection<SuggestedCollege> SuggestedCollegeList { get => m_SuggestedCollegeList; set => m_SuggestedCollegeList = value; }

        // APP
        public const string FIELD_REGISTER_TYPE = "RegisterType";
        /// <summary>
        /// Profile field names, passed around as strings. A mismatch in spelling or case with the
        /// code that reads them fails at run time, not at compile time.
        /// </summary>
        public const string FIELD_HIGHSCHOOL_ID = "HighSchoolId";
        public const string FIELD_HIGHSCHOOL = "HighSchool";
        public const string FIELD_HIGHSCHOOL_GRADYEAR = "HighSchoolGradYear";
        public const string FIELD_STUDENTISFEMALE = "StudentIsFemale";
        public const string FIELD_StudentBirthday = "StudentBirthday";
        public const string FIELD_Majors = "Majors";
        public const string FIELD_ADDRESS = "Address";
        public const string FIELD_ADDRESS_CITY = "AddressCity";
        public const string FIELD_ADDRESS_STATE = "AddressState";
        public const string FIELD_ADDRESS_ZIPCODE = "AddressZipCode";
        public const string FIELD_GPA_TYPE = "GPAType";
        public const string FIELD_GPA_MAXWEIGHTED = "GPAMaxWeighted";
        public const string FIELD_GPA_WEIGHTED = "GPAWeighted";
        public const string FIELD_GPA_UNWEIGHTED = "GPAUnweighted";
        public const string FIELD_TESTTYPE = "TestScoreType";
        public const string FIELD_TEST_SAT = "TestScoreSAT";
        public const string FIELD_TEST_ACT = "TestScoreAct";
        public const string FIELD_FINANCIALDETAIL_LEVEL = "FinancialDetailLevel";
        public const string FIELD_FAMILY_COUNT = "NumberInFamily";
        public const string FIELD_FAMILY_ENROLLEDCOUNT = "NumberInCollege";
        public const string FIELD_WORKINGPARENTS = "NumberofWorkingParents";
        public const string FIELD_MARITAL_STATUS = "ParentMaritalStatus";
        public const string FIELD_CITIZENSHIP = "Citizenship";
        public const string FIELD_PARENT_INCOME = "ParentTotalIncome";
        public const string FIELD_PARENT_ASSET = "ParentTotalAssets";
        public const string FIELD_STUDENT_INCOME = "StudentTotalIncome";
        public const string FIELD_STUDENT_ASSET = "StudentTotalAssets";
        public const string FIELD_FAMILY_CONTRIBUTION = "FamilyStatedMaximumPossibleContribution";
        public const string FIELD_LEADGEN = "OptInLeadGen";

        // ANALYTIC
        public const string ANALYTIC_REGISTRATION_ENTERINFO = "STEP_ACCOUNT_CREATED";
        public const string ANALYTIC_REGISTRATION_USERTYPE = "STEP_REGISTRATION_USERTYPE";
        public const string ANALYTIC_REGISTRATION_ADDRESS = "STEP_REGISTRATION_ADDRESS";
        public const string ANALYTIC_REGISTRATION_HIGHSCHOOL = "STEP_REGISTRATION_HIGHSCHOOL";
        public const string ANALYTIC_REGISTRATION_Majors = "STEP_REGISTRATION_HIGHSCHOOL_Majors";
        public const string ANALYTIC_REGISTRATION_GRADYEAR = "STEP_REGISTRATION_HIGHSCHOOL_GRADYEAR";
        public const string ANALYTIC_REGISTRATION_GPA = "STEP_REGISTRATION_GPA";
        public const string ANALYTIC_REGISTRATION_TESTSCORE = "STEP_REGISTRATION_TESTSCORE";
        public const string ANALYTIC_REGISTRATION_FINANCIALDETAILLEVEL = "STEP_REGISTRATION_FINANCIALDETAILLEVEL";
        public const string ANALYTIC_REGISTRATION_FAMILYCOUNT = "STEP_REGISTRATION_FAMILYCOUNT";
        public const string ANALYTIC_REGISTRATION_ENROLLEDCOUNT = "STEP_REGISTRATION_ENROLLEDCOUNT";
        public const string ANALYTIC_REGISTRATION_MARITALSTATUS = "STEP_REGISTRATION_MARITALSTATUS";
        public const string ANALYTIC_REGISTRATION_WORKINGPARENTS = "STEP_REGISTRATION_WORKINGPARENTS";
        public const string ANALYTIC_REGISTRATION_CITIZENSHIP = "STEP_REGISTRATION_CITIZENSHIP";
        public const string ANALYTIC_REGISTRATION_PARENTTOTALINCOME = "STEP_REGISTRATION_PARENTINCOME";
        public const string ANALYTIC_REGISTRATION_STUDENTINCOME = "STEP_REGISTRATION_STUDENTINCOME";
        public const string ANALYTIC_REGISTRATION_CONTRIBUTION = "STEP_REGISTRATION_FAMILYCONTRIBUTION";
        public const string ANALYTIC_REGISTRATION_LEADGEN = "STEP_REGISTRATION_LEADGEN";
        #endregion

        #region AMPLITUDE KEYS
        // EXTRA
        public const string FIELD_FIRST_NAME = "$first_name";
        /// <summary>
        /// The leading $ is part of each of these keys, unlike the FIELD_ names above, and must be
        /// kept.
        /// </summary>
        public const string FIELD_LAST_NAME = "$last_name";
        public const string FIELD_EMAIL = "$email";
        public const string FIELD_USERNAME = "$username";
        public const string FIELD_DATE_CREATED = "$created";
        public const string FIELD_GUID = "$guid";

        // COLLEGE
        public const string FIELD_FAV_COLLEGES = "FavoriteCollege";
        /// <summary>
        /// Paired events for adding and removing a college, with the matching field name
        /// FIELD_FAV_COLLEGES just above.
        /// </summary>
        public const string ANALYTIC_EVENT_ADDCOLLEGE = "ADD_COLLEGE";
        public const string ANALYTIC_EVENT_REMOVECOLLEGE = "REMOVE_COLLEGE";

        // PROFILE
        public const string ANALYTIC_EVENT_UPDATEPROFILE = "UPDATE_PROFILE";

        // ACCOUNT
        public const string ANALYTIC_EVENT_LOGIN = "LOGIN";
        public const string ANALYTIC_EVENT_SIGNUP = "SignUp";
        /// <summary>
        /// The HTTP 409 Conflict status as an int. It compares directly with an HttpStatusCode
        /// value cast to int.
        /// </summary>
        public const int STATUSCODE_CONFLICT = 409;
        #endregion

        #region Rating
        /// <summary>
        /// Two rating thresholds, 13 and 3. The running counts and limits they apply to are stored
        /// under the RES_KEY_EVENTCOUNT through RES_KEY_USAGELIMIT_TORATE keys below.
        /// </summary>
        public const int RATING_EVENTLIMIT = 13;
        public const int RATING_EVENTLIMIT_EXCEEDED = 3;
        public const string NOTIFICATION_AZURE_CONNECTIONSTRING = "Endpoint=sb://YOUR_NAMESPACE.servicebus.windows.net/;SharedAccessKeyName=YOUR_ACCESS_POLICY;SharedAccessKey=YOUR_SHARED_ACCESS_KEY";
        public const string NOTIFICATION_GCM_SENDERID = "YOUR_GCM_SENDER_ID";
        public const string NOTIFICATION_AZURE_HUBPATH = "npcnotificationhub";
        public const string NOTIFICATION_TITLE = "Scholarship Calculator";
        public const string NOTIFICATION_DEFAULT_TAG = "NonLoggedInUsers";

        /// <summary>
        /// The message for the rule that enrolled members may not outnumber the family. Both counts
        /// include the student, so with a family of 4, an enrolled count of 4 is allowed and 5
        /// breaks the rule.
        /// </summary>
        public const string VALIDATION_NUMINCOLLEGE = "Number of people in college must not exceed the number of people in the family.";
        public const string VALIDATION_KNOWNEFC = "Enter Expected Family Contribution.";
        public const string VALIDATION_PARENT_INCOME = "Please select parent income.";
        public const string VALIDATION_PARENT_ASSETS = "Please select parent assets.";
        public const string VALIDATION_STUDENT_INCOME = "Please select student income.";
        public const string VALIDATION_STUDENT_ASSETS = "Please select student assets.";
        public const string VALIDATION_NUMINFAMILY = "Please select number of people in the family.";
        public const string VALIDATION_NUMINCOLLEGE_REQUIRED = "Please select enrolled family members (including the student).";
        public const string VALIDATION_MARITALSTATUS = "Please select Marital Status.";
        public const string VALIDATION_WORKINGPARENTS = "PPlease select number of working parents.";

        /// <summary>
        /// Keys for the rating prompt's stored state and the hub registration id. Renaming any of
        /// them loses whatever was stored under the old name.
        /// </summary>
        public const string RES_KEY_HASRATED = "CRHasRatedApp";
        public const string RES_KEY_EVENTCOUNT = "CREventCount";
        public const string RES_KEY_USAGECOUNT = "CRUsageCount";
        public const string RES_KEY_EVENTLIMIT_TORATE = "CREventLimitToRate";
        public const string RES_KEY_USAGELIMIT_TORATE = "CRUsageLimitToRate";
        public const string RES_KEY_HUB_REGID = "AzureHubRegistrationId";
        public const string BRANCHIO_KEY = "YOUR_BRANCHIO_KEY";

        public const string MESSAGE_NORESULTS = "No matching colleges found.";
        public const string MESSAGE_NORESULTS_ZIP = "No matching colleges found for your zip code.";
        public const string MESSAGE_NORESULTS_LOCATION = "No matching colleges found for your location.";
        /// <summary>
        /// The upper bound for a known expected family contribution. MESSAGE_KNOWNEFC_MAX spells
        /// out the same limit as $300,000 in literal text, so both must change together.
        /// </summary>
        public const int KNOWNEFC_MAX = 300000;
        public const string MESSAGE_KNOWNEFC = "Please enter expected family contribution.";
        public const string MESSAGE_KNOWNEFC_MAX = "Expected family contribution cannot exceed $300,000";
        public const string CAPTION_KNOWNEFC = "Expected Family Contribution";
        public const string GENDER_MALE = "Male";
        public const string GENDER_FEMALE = "Female";
        public const string STATE_OTHER = "OTHER";
        public const string ERROR_UNEXPECTED = "Unexpected error.";
        public const string OAUTH_FACEBOOK_NAME = "SellaFen";
        /// <summary>
        /// Keys for values carried inside a notification: the message, a second welcome message, an
        /// external-target flag and the target address.
        /// </summary>
        public const string NOTIFICATION_EXTRA_MSG = "message";
        public const string NOTIFICATION_EXTRA_MSG_SEC = "welcome_message";
        public const string NOTIFICATION_EXTRA_ISEXT = "is_external_target";
        public const string NOTIFICATION_EXTRA_TARGET_URL = "target_url";
        public const string ANSWER_NO = "No";
        public const string ANSWER_YES = "Yes";

        #region LeadGeneration
        public const string TOOLTIP_NEWSLETTER = "Join thousands of students & parents learning about finding the right college, admissions secrets, scholarships, financial aid, and more.";
        public const string AD_COST_LOANS = "CostLoan";
        /// <summary>
        /// The two ad type strings, lowercase with underscores. Values compared against them must
        /// use the same spelling.
        /// </summary>
        public const string ADTYPE_IMAGE_ONLY = "image_only";
        public const string ADTYPE_IMAGE_WITH_TEXT = "image_text";
        public const string APPSFLYER_DEVKEY = "YOUR_APPSFLYER_DEVKEY";
        public const string FIELD_ACCOUNT_TYPE = "UserAccountType";
        /// <summary>
        /// These settings keys have the same text as ANALYTIC_APPSFLYER_MEDIA and
        /// ANALYTIC_APPSFLYER_TRANSID below. They are separate constants, though, so editing one
        /// leaves the other unchanged.
        /// </summary>
        public const string RES_KEY_AF_MEDIA = "AppsFlyerMedia";
        public const string RES_KEY_AF_CAMPAIGN = "AppsFlyerCampaign";
        public const string RES_KEY_AF_TRANSID = "AppsFlyerTransId";
        public const string MEDIASOURCE_TAPJOY = "tapjoy_int";
        #endregion

        #region AMPLITUDE
        /// <summary>
        /// Analytics property and event names for registration. Two of them repeat the text of the
        /// RES_KEY_AF_ keys above.
        /// </summary>
        public const string ANALYTIC_REGISTRATION_USERID = "RegisteredUserId";
        public const string ANALYTIC_APPSFLYER_TRANSID = "AppsFlyerTransId";
        public const string ANALYTIC_APPSFLYER_MEDIA = "AppsFlyerMedia";
        public const string ANALYTIC_EVENT_SIGNUP_AF = "AppsFlyerRegisterSuccess";
        #endregion

        public const string APPLE_APPID = "YOUR_APPLE_APP_ID";


        /// <summary>
        /// Lowercase provider names. They differ from the ACCOUNTTYPE_ values above, so comparing a
        /// provider name with an account-type value never matches, even for the same sign-in kind.
        /// </summary>
        public const string PROVIDER_FB = "facebook";
        public const string PROVIDER_GG = "google";

        /// <summary>
        /// Keys for social sign-up data. Google has keys for both account info and an access token,
        /// Facebook only for an access token, and Apple only for account info.
        /// </summary>
        public const string SIGNUP_SOCIAL_GOOGLE_APP_PROPERTIES = "GoogleUserAccountInfoForReg";
        public const string SIGNUP_SOCIAL_GOOGLE_ACCESSTOKEN_APP_PROPERTIES = "GoogleUserAccessTokenForReg";
        public const string SIGNUP_SOCIAL_APPLE_APP_PROPERTIES = "AppleUserAccountInfoForReg";
        public const string SIGNUP_SOCIAL_FACEBOOK_APP_ACCESS_TOKEN = "FacebookAccessTokenForReg";
        #endregion
    }
}
