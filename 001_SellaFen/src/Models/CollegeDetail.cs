/*
 * Maps one college record from JSON through Newtonsoft attributes: identity, fit scores,
 * enrollment counts, acceptance odds, prices, aid and loan amounts, debt figures and address. The
 * get-only properties at the end derive display strings from the stored fields, so they are
 * computed on every read. Nullable numbers stay null when the JSON value is null or absent.
 * Non-nullable ones such as GiftAid or TotalDebtAtGraduation keep 0 when the key is missing.
 */
using System;
using Newtonsoft.Json;

namespace SellaFen.Models
{
    public class CollegeDetail
    {
        [JsonProperty("collegeId")]
        public int CollegeId { get; set; }

        [JsonProperty("collegeName")]
        public string CollegeName { get; set; }

        [JsonProperty("collegeNameSuffix")]
        public string CollegeNameSuffix { get; set; }

        /// <summary>
        /// The JSON key WebAddress differs from the property name WebAddr, so serialized output
        /// uses the attribute's key.
        /// </summary>
        [JsonProperty("WebAddress")]
        public string WebAddr { get; set; }

        [JsonProperty("modelRankingFit")]
        public double ModelRankingFit { get; set; }

        [JsonProperty("academicFit")]
        public double AcademicFit { get; set; }

        [JsonProperty("manuallyAddedSchool")]
        public int ManuallyAddedSchool { get; set; }

        [JsonProperty("numberUndergraduateStudents")]
        public int NumberUndergraduateStudents { get; set; }

        [JsonProperty("numberGraduateStudents")]
        public int NumberGraduateStudents { get; set; }

        [JsonProperty("totalNumberStudents")]
        public int TotalNumberStudents { get; set; }

        [JsonProperty("acceptanceOdds")]
        public double? AcceptanceOdds { get; set; }

        [JsonProperty("acceptanceLikelihoodLevel")]
        public string AcceptanceLikelihoodLevel { get; set; }

        [JsonProperty("collegeApplicationCategorization")]
        public string CollegeApplicationCategorization { get; set; }

        [JsonProperty("payscaleGraduatesBachelorRank")]
        public int? PayscaleGraduatesBachelorRank { get; set; }

        [JsonProperty("payscaleGraduatesBachelorMedianPayEarly")]
        public double? PayscaleGraduatesBachelorMedianPayEarly { get; set; }

        [JsonProperty("payscaleGraduatesBachelorMedianPayMid")]
        public double? PayscaleGraduatesBachelorMedianPayMid { get; set; }

        [JsonProperty("collegeTypeCarnegie")]
        public string CollegeTypeCarnegie { get; set; }

        [JsonProperty("highestDegreeOffered")]
        public string HighestDegreeOffered { get; set; }

        [JsonProperty("collegeLocale")]
        public string CollegeLocale { get; set; }

        [JsonProperty("collegeType")]
        public string CollegeType { get; set; }

        [JsonProperty("modelNetPrice")]
        public int? ModelNetPrice { get; set; }

        [JsonProperty("stickerPrice")]
        public int? StickerPrice { get; set; }

        [JsonProperty("monthlyPayment")]
        public double MonthlyPayment { get; set; }

        [JsonProperty("isInState")]
        public bool? IsInState { get; set; }

        [JsonProperty("parentContribution")]
        public int? ParentContribution { get; set; }

        [JsonProperty("studentContribution")]
        public int? StudentContribution { get; set; }

        [JsonProperty("workStudy")]
        public int? WorkStudy { get; set; }

        [JsonProperty("stateGrants")]
        public int? StateGrants { get; set; }

        [JsonProperty("pellGrants")]
        public int? PellGrants { get; set; }

        [JsonProperty("schoolGrants")]
        public int? SchoolGrants { get; set; }

        [JsonProperty("ptherGrants")]
        public int OtherGrants { get; set; }

        [JsonProperty("meritScholarships")]
        public int? MeritScholarships { get; set; }

        [JsonProperty("perkinsLoan")]
        public int? PerkinsLoan { get; set; }

        [JsonProperty("fedSubLoan")]
        public int? FedSubLoan { get; set; }

        [JsonProperty("fedUnsubLoan")]
        public int? FedUnsubLoan { get; set; }

        [JsonProperty("otherLoans")]
        public int? OtherLoans { get; set; }

        [JsonProperty("totalDebtAtGraduation")]
        public int TotalDebtAtGraduation { get; set; }

        [JsonProperty("giftAid")]
        public int GiftAid { get; set; }

        [JsonProperty("debtBurden")]
        public string DebtBurden { get; set; }

        [JsonProperty("estimatedStartingSalary")]
        public string EstimatedStartingSalary { get; set; }

        [JsonProperty("pmtPctOfIncome")]
        public double PmtPctOfIncome { get; set; }

        [JsonProperty("debtBurdenTooltip")]
        public string DebtBurdenTooltip { get; set; }

        [JsonProperty("address")]
        public string Address { get; set; }

        [JsonProperty("addressCity")]
        public string AddressCity { get; set; }

        [JsonProperty("addressState")]
        public string AddressState { get; set; }

        [JsonProperty("addressZip")]
        public string AddressZip { get; set; }

        /// <summary>
        /// Joins address, city, state and zip as "A C, S Z" and then strips outer spaces and
        /// commas. With every part null, " , " becomes "," and then "", which gives "Not
        /// Available". With only city Austin, state TX and zip 78701 set, the result is "Austin, TX
        /// 78701".
        /// </summary>
        public string CampusLocation
        {
            get
            {
                string campusLocation = string.Format("{0} {1}, {2} {3}", Address, AddressCity, AddressState, AddressZip);
                campusLocation = campusLocation.Trim();
                // Trim(',') removes only leading or trailing commas, so the comma between city and
                // state survives.
                campusLocation = campusLocation.Trim(',');
                if (string.IsNullOrEmpty(campusLocation.Trim()))
                {
                    return "Not Available";
                }
                else
                {
                    return campusLocation;
                }

            }
        }

        public string TotalNumberStudentsConverted
        {
            get
            {
                // The n0 format uses the current culture's group separator and no decimals, for
                // example 12345 shows as "12,345" under en-US.
                return string.Format("{0:n0}", TotalNumberStudents);
            }
        }

        public string NumberUndergraduateStudentsConverted
        {
            get
            {
                return string.Format("{0:n0}", NumberUndergraduateStudents);
            }
        }

        public string NumberGraduateStudentsConverted
        {
            get
            {
                return string.Format("{0:n0}", NumberGraduateStudents);
            }
        }

        public string AcceptanceLikelihoodLevelConverted
        {
            get
            {
                // Turns underscores into spaces for display. A null level throws
                // NullReferenceException.
                return AcceptanceLikelihoodLevel.Replace("_", " ");
            }

        }

        public string CollegeApplicationCategorizationConverted
        {
            get
            {
                // Same underscore-to-space conversion as the likelihood level, with the same null
                // precondition.
                return CollegeApplicationCategorization.Replace("_", " ");
            }
            
        }

        public string CollegeDisplayName
        {
            get
            {
                // Trim drops the trailing space left when the suffix is null or empty, so "Foo"
                // with no suffix gives "Foo".
                return string.Format("{0} {1}", CollegeName, CollegeNameSuffix).Trim();
            }
        }

        public double AcademicFitPercentage
        {
            get
            {
                // Scales the stored fit down by 100, so 85 becomes 0.85, which a P0 format would
                // show as 85%.
                return AcademicFit / 100.0;
            }
        }
    }
}
