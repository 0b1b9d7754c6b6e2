/*
 * Gathers the values for one suggested college into a single mutable object with only
 * auto-properties and no logic. It nests Ic, NetPriceVersusIncome, NetPriceRankings and
 * DemographicModel from the scorecard classes alongside Hd, ComparableColleges,
 * ComparableCollegesNearby, EstimatesForComparableCollegesNearby and AllowedInputLevels, all of
 * them null until assigned. Figures that read as derived, such as rates and estimates, are plain
 * stored values, so the code that fills the object decides them.
 */
namespace SellaFen
{
    public class SuggestedCollegeDetail
    {
        public int id { get; set; }

        public Hd Hd { get; set; }

        public Ic Ic { get; set; }

        public object Sfa { get; set; }

        public object Npc { get; set; }

        public NetPriceVersusIncome NetPriceVersusIncome { get; set; }

        public object ScoreCard { get; set; }

        public object GradRateValue { get; set; }

        /// <summary>
        /// The SAT and ACT estimates are three independent doubles each. Nothing requires the 25
        /// value to sit at or below the average or the 75 value, so consumers should not assume any
        /// ordering.
        /// </summary>
        public double EstimatedSAT { get; set; }

        public double EstimatedSAT25 { get; set; }

        public double EstimatedSAT75 { get; set; }

        /// <summary>
        /// Acceptance and yield rates are stored as given, with no range check and no computation
        /// from Ic's counts, so whatever code fills them sets their scale, whether fraction or
        /// percent.
        /// </summary>
        public double AcceptanceRateTotal { get; set; }

        public double AcceptanceRateMale { get; set; }

        public double AcceptanceRateFemale { get; set; }

        public double YieldRateOverall { get; set; }

        public double YieldRateMale { get; set; }

        public double YieldRateFemale { get; set; }

        public double EstimatedAverageACT { get; set; }

        public double EstimatedACT25 { get; set; }

        public double EstimatedACT75 { get; set; }

        public double ModelRankingFit { get; set; }

        public double ModelRankingFitExcludingCosts { get; set; }

        public double AcademicFit { get; set; }

        /// <summary>
        /// Several results, such as ZScoreFitTestsAndGrades and AcceptanceOdds, are typed object,
        /// so they can hold any value and must be type-checked before use.
        /// </summary>
        public object ZScoreFitTestsAndGrades { get; set; }

        public object AcceptanceOdds { get; set; }

        public double NationalRate { get; set; }

        public object InstitutionalRate { get; set; }

        public double ConvertedValue { get; set; }

        public int NumberGraduateStudents { get; set; }

        public int NumberGraduateStudentsMale { get; set; }

        public int NumberGraduateStudentsFemale { get; set; }

        public int NumberUndergraduateStudents { get; set; }

        public int NumberUndergraduateStudentsMale { get; set; }

        public int NumberUndergraduateStudentsFemale { get; set; }

        /// <summary>
        /// NumberTotalStudents is its own field, not a sum of the graduate and undergraduate
        /// counts, and the male and female counts are likewise not tied to their totals.
        /// </summary>
        public int NumberTotalStudents { get; set; }

        public int RowsPerPage { get; set; }

        public int ManuallyAddedSchool { get; set; }

        public int FamilyStatedMaximumPossibleContribution { get; set; }

        public int ShoppingSheetSchoolId { get; set; }

        public int FirstYear { get; set; }

        public int MilesForNearbyColleges { get; set; }

        public int AwardLevel { get; set; }

        public int Endowment { get; set; }

        public int EndowmentPerStudent { get; set; }

        public int DebtBurden { get; set; }

        public int AcceptanceLikelihoodLevel { get; set; }

        public int CollegeApplicationCategorization { get; set; }

        public int InputLevel { get; set; }

        public bool IsPreferredCollege { get; set; }

        public bool Applying { get; set; }

        public bool bSortDirection { get; set; }

        public bool ShowHints { get; set; }

        public bool HideHighDebtBurdenOnShoppingSheet { get; set; }

        public bool ShowCostsForLowerPricedComparableColleges { get; set; }

        public bool ShowLeadGenerationFeature { get; set; }

        public object ReferrerController { get; set; }

        public object ReferrerAction { get; set; }

        public object ViewPartName { get; set; }

        public object PieDataString { get; set; }

        public object InstitutionalRateText { get; set; }

        public string StudentResidencyLocation { get; set; }

        public object LogoImagePath { get; set; }

        public object SecondYear { get; set; }

        public NetPriceRankings NetPriceRankings { get; set; }

        public DemographicModel DemographicModel { get; set; }

        public ComparableColleges ComparableColleges { get; set; }

        public ComparableCollegesNearby ComparableCollegesNearby { get; set; }

        public object ComparableCollegesDisplay { get; set; }

        public object Rankings { get; set; }

        public EstimatesForComparableCollegesNearby EstimatesForComparableCollegesNearby { get; set; }

        public AllowedInputLevels AllowedInputLevels { get; set; }

        public object ListofInstitutionAwards { get; set; }

        public bool EnableFavorites { get; set; }

        public bool EnableBack { get; set; }

        public object ReferrerUrl { get; set; }

        public bool IsReferrerFromSearch { get; set; }

        public bool ShowUserScore { get; set; }

        public object TitleSpin { get; set; }

        public object Description { get; set; }

        public bool EnableRankings { get; set; }

        public bool EnableSocialMedia { get; set; }

        public object CurrentDetailsPage { get; set; }

        public bool ShowUserPreference { get; set; }

        /// <summary>
        /// ModelNetPrice is a non-nullable int that defaults to 0, so it cannot itself mark an
        /// absent price. IsModelPriceNull is a separate bool, and nothing sets or checks one from
        /// the other.
        /// </summary>
        public bool IsModelPriceNull { get; set; }

        public int ModelNetPrice { get; set; }

        public int StickerPrice { get; set; }

        /// <summary>
        /// IsInState and the contribution, grant and loan fields below are object-typed, so numbers
        /// and other values alike can be stored, and readers must cast them.
        /// </summary>
        public object IsInState { get; set; }

        public object ParentContribution { get; set; }

        public object StudentContribution { get; set; }

        public object WorkStudy { get; set; }

        public object StateGrants { get; set; }

        public object PellGrants { get; set; }

        public object SchoolGrants { get; set; }

        public object OtherGrants { get; set; }

        public object MeritScholarships { get; set; }

        public object PerkinsLoan { get; set; }

        public object FedSubLoan { get; set; }

        public object FedUnsubLoan { get; set; }

        public object OtherLoans { get; set; }
    }
}
