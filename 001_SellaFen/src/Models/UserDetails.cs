/*
 * A data holder with no logic. Nearly every member is nullable, so a field the account has not
 * answered stays null instead of becoming zero or false.
 */
using System;

namespace SellaFen.Models
{
    /// <summary>
    /// The stored student and family details of an account (account/getUserDetails, account/calculateEFC).
    /// </summary>
    public class UserDetails
    {
        public int LastRegistrationStep { get; set; }

        public int? TaxExemptionCount { get; set; }

        public int? NumInCollege { get; set; }

        public int? ParentMaritalStatusCode { get; set; }

        public int? NumberofWorkingParents { get; set; }

        public int? Citizenship { get; set; }

        public int? ParentTotalIncome { get; set; }

        public int? ParentTotalAssets { get; set; }

        public int? StudentTotalIncome { get; set; }

        public int? StudentTotalAssets { get; set; }

        /// <summary>
        /// A short? here, while Tools keeps the same level as int?, so assigning from Tools needs
        /// an explicit cast.
        /// </summary>
        public short? FinancialDetailLevel { get; set; }

        public int? KnownEFC { get; set; }

        public int? FamilyStatedMaximumPossibleContribution { get; set; }

        public int? CalcExpectedFamilyContributionFm { get; set; }

        public string StudentResidencyLocation { get; set; }

        /// <summary>
        /// The residence step saves its zip as AddressZipCode and the graduation step saves
        /// HighSchoolGradYear, names that differ from this model's members.
        /// </summary>
        public string StudentPermanentZipcode { get; set; }

        public string Address { get; set; }

        public string City { get; set; }

        public DateTime? StudentBirthday { get; set; }

        public bool? StudentIsFemale { get; set; }

        public int? HighSchoolId { get; set; }

        public int? HighSchoolGraduatingClassYear { get; set; }

        public int? GpaType { get; set; }

        public double? GpaMaxWeighted { get; set; }

        public double? GpaWeighted { get; set; }

        public double? GpaUnweighted { get; set; }

        public int? TestScoreType { get; set; }

        public int? TestScoreAct { get; set; }

        public int? TestScoreSatCombined { get; set; }

        public bool? TestScoreSat2400Scale { get; set; }

        /// <summary>
        /// The majors step sends its comma-joined ids under MajorId, a different name from this
        /// member.
        /// </summary>
        public string MajorIds { get; set; }
    }
}
