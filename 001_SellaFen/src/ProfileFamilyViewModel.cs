/*
 * Keeps the family and finance answers of a user profile as nullable numbers, turns them into
 * display text through select lists, tracks edits against the loaded profile, asks the server for
 * an estimated family contribution, and saves the answers. UpdateData raises IsFirstLoad and calls
 * FillUserDetails, which loads the lists and then copies the stored UserDetails into the
 * properties. Afterwards each tracked setter calls CheckDataChanged, which compares every field
 * with UserDetails and raises DataChanged when the result flips. Setting FinancialDetailLevel
 * starts CalculateEFC, which fills the Estimated* values at the none level or
 * ExpectedFamilyContribution at the limited level. Update validates the answers, posts a payload
 * shaped by the level, and then reloads the profile.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using SellaFen.Models;
using SellaFen.ViewModels;
using Xamarin.Forms;
using SellaFen.Helpers;
using Acr.UserDialogs;
using SellaFen.Data.Exceptions;

namespace SellaFen
{
    /// <summary>
    /// Several members come from ProfileBaseViewModel: UserDetails, IsFirstLoad, DialogService,
    /// RetrieveDetails, RetrieveData and ShowViewModel. UserDetails is the stored snapshot that
    /// every change check compares against, so it must be set before edits can count as changes.
    /// </summary>
    public class ProfileFamilyViewModel : ProfileBaseViewModel
    {
        /// <summary>
        /// Starts with an empty handler, so raising it never needs a null check. The argument is
        /// the new HasDataChanged value, and only CheckDataChanged raises it, when that value
        /// actually flips.
        /// </summary>
        public event EventHandler<bool> DataChanged = (a, b) => { };

        /// <summary>
        /// Raised on every assignment of FinancialDetailLevel, even when the value is the same. The
        /// short level is widened to int, or null when no level is set.
        /// </summary>
        public event EventHandler<int?> FinancialDetailLevelChanged = (a, b) => { };


        /// <summary>
        /// These names are passed to ValidateField. Validate(string) acts only on PROP_NUMENROLLED
        /// and PROP_TAXEXEMPTION, so passing PROP_KNOWNEFC runs no check.
        /// </summary>
        public const String PROP_TAXEXEMPTION = "TaxExemptionCount";
        public const String PROP_NUMENROLLED = "NumInCollege";
        public const String PROP_KNOWNEFC = "KnownEFC";

        /// <summary>
        /// Family size as a number. It is matched against People.PeopleNumber for display, and
        /// Validate checks that it is at least NumInCollege.
        /// </summary>
        private int? _taxExemptionCount;
        private int? _numInCollege;
        /// <summary>
        /// A code from 0 to 5 that ParentMaritalStatusText turns into a fixed word. Any other value
        /// shows as empty text.
        /// </summary>
        private int? _parentMaritalStatusCode;
        private int? _numberofWorkingParents;
        private int? _citizenship;

        /// <summary>
        /// The four income and asset amounts hold numbers that are looked up by their decimal
        /// string in the item Value of the matching select list.
        /// </summary>
        private int? _parentsTotalIncome;
        private int? _parentsTotalAssests;
        private int? _studentTotalIncome;
        private int? _studentTotalAssests;
        /// <summary>
        /// Never holds Constants.AUTOESTIMATE_VALUE, because the property setter stores null in its
        /// place.
        /// </summary>
        private int? _familyStatedMaximumPossibleContribution;

        /// <summary>
        /// Needed only by IsFinancialDataValidForAutoEFCCalculation. An empty or null value blocks
        /// the estimate at the none level.
        /// </summary>
        private string _studentResidencyLocation;
        private int? _expectedFamilyContribution;
        /// <summary>
        /// A short that the code compares with four constants: NONE, LIMITED, KNOWNEFC and FULL.
        /// These decide which fields are validated, sent and estimated.
        /// </summary>
        private short? _financialDetailLevel;
        private int? _knownEFC;

        /// <summary>
        /// Filled only by CalculateEFC when the level is NONE, from the server's reply. No setter
        /// here triggers change tracking.
        /// </summary>
        private int? _estimatedParentIncome;
        private int? _estimatedParentAssets;
        private int? _estimatedStudentIncome;
        private int? _estimatedStudentAssets;
        private int? _estimatedEFC;

        /// <summary>
        /// The result of the last CheckDataChanged run. FillUserDetails and Update also reset it to
        /// false directly, which does not raise DataChanged.
        /// </summary>
        private bool _hasDataChanged;

        /// <summary>
        /// Starts as an empty collection rather than null, so the Count check in LoadSelectionList
        /// is what fills it.
        /// </summary>
        private ObservableCollection<SelectListItem> _financialDetailLevels = new ObservableCollection<SelectListItem>();
        /// <summary>
        /// Starts as a blank item, so the getter does not return null before the user picks a
        /// level.
        /// </summary>
        private SelectListItem _financialDetailLevelItem = new SelectListItem();

        /// <summary>
        /// People entries pair a PeopleNumber with display Text. Both TaxExemptionCount and
        /// NumInCollege look up their text here.
        /// </summary>
        private ObservableCollection<People> peopleList = new ObservableCollection<People>();
        private People people;

        private ObservableCollection<SelectListItem> _workingParentSelectList = new ObservableCollection<SelectListItem>();

        private ObservableCollection<ParentMaritalStatus> parentMaritalStatusList = new ObservableCollection<ParentMaritalStatus>();
        private ParentMaritalStatus parentMaritalStatusClass;

        private ParentIncome parentIncome;
        /// <summary>
        /// This list and the later ones start as null until LoadSelectionList or a Get*SelectList
        /// method fills them. Until then the GetCurrent* lookups return null.
        /// </summary>
        private ObservableCollection<ParentIncome> _parentIncomesList;

        private Assets _parentAssets;
        private ObservableCollection<Assets> _assetList;

        private StudentIncome studentIncome;
        private ObservableCollection<StudentIncome> _studentIncomes;
        private ObservableCollection<SelectListItem> _studentAssets;

        private ObservableCollection<SelectListItem> _contributionSelectList;

        private ObservableCollection<SelectListItem> _citizenshipSelectList;

        /// <summary>
        /// The lists load only for a signed-in user. The lambda is async void, so its own try
        /// catches a failure while the lists load; the constructor does not wait for the lists.
        /// </summary>
        public ProfileFamilyViewModel() : base()
        {
            // Nothing is loaded for a signed-out user. UpdateData and FillUserDetails check
            // sign-in again later.
            if (GlobalMethod.IsLoggedIn())
            {
                Action act = async () =>
                {
                    try
                    {
                        await LoadSelectionList();
                    }
                    catch (Exception exception)
                    {
                        ExceptionHandler.Handle(exception);
                    }
                };
                // The lambda runs synchronously until its first incomplete await, and then the
                // constructor returns.
                act();
            }
        }

        /// <summary>
        /// The setter calls CheckDataChanged, which does nothing while IsFirstLoad is true or
        /// UserDetails is null. Changes made during loading are therefore never flagged.
        /// </summary>
        public int? TaxExemptionCount
        {
            get
            {
                return _taxExemptionCount;
            }
            set
            {
                _taxExemptionCount = value;
                CheckDataChanged();
            }
        }
        /// <summary>
        /// Takes the first PeopleList entry whose PeopleNumber equals the count. For example, a
        /// count of 4 shows the Text of the entry numbered 4. No match gives an empty string.
        /// </summary>
        public string TaxExemptionCountText
        {
            get
            {
                var item = PeopleList.Where((item) => item.PeopleNumber == TaxExemptionCount).FirstOrDefault();
                if (item != null)
                {
                    return item.Text;
                }
                return string.Empty;
            }
        }
        public int? NumInCollege
        {
            get
            {
                return _numInCollege;
            }
            set
            {
                _numInCollege = value;
                CheckDataChanged();
            }
        }
        /// <summary>
        /// Uses the same PeopleList as TaxExemptionCountText, so both pickers share one set of
        /// entries and labels.
        /// </summary>
        public string NumInCollegeText
        {
            get
            {
                var item = PeopleList.Where((item) => item.PeopleNumber == NumInCollege).FirstOrDefault();
                if (item != null)
                {
                    return item.Text;
                }

                return string.Empty;
            }
        }
        public int? ParentMaritalStatusCode
        {
            get
            {
                return _parentMaritalStatusCode;
            }
            set
            {
                _parentMaritalStatusCode = value;
                CheckDataChanged();
            }
        }
        /// <summary>
        /// Uses a fixed switch and not ParentMaritalStatusList. Codes outside 0 to 5, or a null
        /// code, give an empty string.
        /// </summary>
        public string ParentMaritalStatusText
        {
            get
            {
                if (ParentMaritalStatusCode.HasValue)
                {
                    switch (ParentMaritalStatusCode.Value)
                    {
                        case 0: return "Single";
                        case 1: return "Married";
                        case 2: return "Divorced";
                        case 3: return "Separated";
                        case 4: return "Widowed";
                        case 5: return "Remarried";
                    }
                }
                return string.Empty;
            }
        }
        public int? NumberOfWorkingParents
        {
            get
            {
                return _numberofWorkingParents;
            }
            set
            {
                _numberofWorkingParents = value;
                CheckDataChanged();
            }
        }
        /// <summary>
        /// Compares the count's decimal string with each item Value; for example, 2 matches the
        /// item whose Value is "2". SingleOrDefault throws InvalidOperationException if two items
        /// share that Value.
        /// </summary>
        public string NumberOfWorkingParentsText
        {
            get
            {
                if (NumberOfWorkingParents.HasValue)
                {
                    var item = WorkingParentSelectList.Where(m => NumberOfWorkingParents.Value.ToString().Equals(m.Value)).SingleOrDefault();
                    if (item != null)
                    {
                        return item.Text;
                    }
                }

                return string.Empty;
            }
        }

        public int? Citizenship
        {
            get
            {
                return _citizenship;
            }
            set
            {
                _citizenship = value;
                CheckDataChanged();
            }
        }
        /// <summary>
        /// Uses the same string match as the working-parent text, against CitizenshipSelectList. A
        /// null citizenship value gives an empty string without touching the list.
        /// </summary>
        public string CitizenshipText
        {
            get
            {
                if (Citizenship.HasValue)
                {
                    var item = CitizenshipSelectList.Where(m => Citizenship.Value.ToString().Equals(m.Value)).SingleOrDefault();
                    if (item != null)
                    {
                        return item.Text;
                    }
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// This and the next three amount setters call CheckDataChanged, so picking an income or
        /// asset bracket can flip HasDataChanged.
        /// </summary>
        public int? ParentTotalIncome
        {
            get { return _parentsTotalIncome; }
            set
            {
                _parentsTotalIncome = value;
                CheckDataChanged();
            }
        }

        public int? ParentTotalAssets
        {
            get { return _parentsTotalAssests; }
            set
            {
                _parentsTotalAssests = value;
                CheckDataChanged();
            }
        }

        public int? StudentTotalIncome
        {
            get { return _studentTotalIncome; }
            set
            {
                _studentTotalIncome = value;
                CheckDataChanged();
            }
        }

        public int? StudentTotalAssets
        {
            get { return _studentTotalAssests; }
            set
            {
                _studentTotalAssests = value;
                CheckDataChanged();
            }
        }
        /// <summary>
        /// Maps the auto-estimate sentinel to null on the way in. The setter does not call
        /// CheckDataChanged, so setting only this value leaves HasDataChanged as it was until
        /// another tracked setter runs.
        /// </summary>
        public int? FamilyStatedMaximumPossibleContribution
        {
            get { return _familyStatedMaximumPossibleContribution; }
            set
            {
                _familyStatedMaximumPossibleContribution = (value == Constants.AUTOESTIMATE_VALUE) ? null : value;
            }
        }

        /// <summary>
        /// The "C0" format gives currency with no decimal places under GlobalMethod.CultureUS;
        /// under en-US rules, 52000 becomes "$52,000". A null amount gives an empty string.
        /// </summary>
        public string ParentTotalIncomeFormatted
        {
            get
            {
                if (ParentTotalIncome.HasValue)
                {
                    return string.Format(GlobalMethod.CultureUS, "{0:C0}", ParentTotalIncome);
                }

                return string.Empty;
            }
        }
        public string ParentTotalAssetsFormatted
        {
            get
            {
                if (ParentTotalAssets.HasValue)
                {
                    return string.Format(GlobalMethod.CultureUS, "{0:C0}", ParentTotalAssets);
                }

                return string.Empty;
            }
        }
        /// <summary>
        /// Unlike the parent amounts, the student amounts show the Text of the matching
        /// StudentIncomes item rather than a formatted number. A value that matches no item shows
        /// as empty text.
        /// </summary>
        public string StudentTotalIncomeFormatted
        {
            get
            {
                if (StudentTotalIncome.HasValue)
                {
                    var item = StudentIncomes.Where(m => m.Value.Equals(StudentTotalIncome.Value.ToString())).SingleOrDefault();
                    if (item != null)
                    {
                        return item.Text;
                    }
                }

                return string.Empty;
            }
        }
        /// <summary>
        /// Writes a log line on every read, whether or not a match is found, so frequent bindings
        /// produce frequent log entries.
        /// </summary>
        public string StudentTotalAssetsFormatted
        {
            get
            {
                if (StudentTotalAssets.HasValue)
                {
                    var item = StudentAssets.Where(m => m.Value.Equals(StudentTotalAssets.Value.ToString())).SingleOrDefault();
                    if (item != null)
                    {
                        LogHelper.Log("student asset :" + item.Text);
                        return item.Text;
                    }
                }
                LogHelper.Log("empty student asset");
                return string.Empty;
            }
        }

        /// <summary>
        /// Any case with no matching list item shows the auto-estimate wording. This covers a null
        /// value (including the sentinel, which the setter stores as null), an unloaded list, or a
        /// value not in the list.
        /// </summary>
        public string FamilyStatedMaximumPossibleContributionFormatted
        {
            get
            {
                var item = GetCurrentFamilyStatedMaximumPossibleContribution();
                if (item != null)
                {
                    return item.Text;
                }
                return "I don't know. Estimate for me";
            }
        }

        /// <summary>
        /// No change tracking here. Editing residency alone does not set HasDataChanged, and the
        /// value is not part of any save payload.
        /// </summary>
        public string StudentResidencyLocation
        {
            get
            {
                return _studentResidencyLocation;
            }
            set
            {
                _studentResidencyLocation = value;
            }
        }

        /// <summary>
        /// Filled by CalculateEFC at the LIMITED level. CreateUpdateProfileParam sends it as the
        /// contribution when the stated value equals the auto-estimate sentinel.
        /// </summary>
        public int? ExpectedFamilyContribution
        {
            get
            {
                return _expectedFamilyContribution;
            }
            set
            {
                _expectedFamilyContribution = value;
            }
        }
        /// <summary>
        /// Shows "N/A" instead of an empty string when no estimate has been returned yet.
        /// </summary>
        public string ExpectedFamilyContributionText
        {
            get
            {
                if (ExpectedFamilyContribution.HasValue)
                {
                    return string.Format(GlobalMethod.CultureUS, "{0:C0}", ExpectedFamilyContribution);
                }

                return "N/A";
            }
        }

        /// <summary>
        /// The Estimated* properties are plain holders for server output. Their *Text versions
        /// format with C0 and show an empty string when null.
        /// </summary>
        public int? EstimatedParentIncome
        {
            get
            {
                return _estimatedParentIncome;
            }
            set
            {
                _estimatedParentIncome = value;
            }
        }

        public string EstimatedParentIncomeText
        {
            get
            {
                if (EstimatedParentIncome.HasValue)
                {
                    return string.Format(GlobalMethod.CultureUS, "{0:C0}", EstimatedParentIncome);
                }

                return string.Empty;
            }
        }

        public int? EstimatedParentAssets
        {
            get
            {
                return _estimatedParentAssets;
            }
            set
            {
                _estimatedParentAssets = value;
            }
        }

        public string EstimatedParentAssetsText
        {
            get
            {
                if (EstimatedParentAssets.HasValue)
                {
                    return string.Format(GlobalMethod.CultureUS, "{0:C0}", EstimatedParentAssets);
                }

                return string.Empty;
            }
        }

        public int? EstimatedStudentIncome
        {
            get
            {
                return _estimatedStudentIncome;
            }
            set
            {
                _estimatedStudentIncome = value;
            }
        }

        public string EstimatedStudentIncomeText
        {
            get
            {
                if (EstimatedStudentIncome.HasValue)
                {
                    return string.Format(GlobalMethod.CultureUS, "{0:C0}", EstimatedStudentIncome);
                }

                return string.Empty;
            }
        }

        public int? EstimatedStudentAssets
        {
            get
            {
                return _estimatedStudentAssets;
            }
            set
            {
                _estimatedStudentAssets = value;
            }
        }

        public string EstimatedStudentAssetsText
        {
            get
            {
                if (EstimatedStudentAssets.HasValue)
                {
                    return string.Format(GlobalMethod.CultureUS, "{0:C0}", EstimatedStudentAssets);
                }

                return string.Empty;
            }
        }

        public int? EstimatedEFC
        {
            get
            {
                return _estimatedEFC;
            }
            set
            {
                _estimatedEFC = value;
            }
        }

        public string EstimatedEFCText
        {
            get
            {
                if (EstimatedEFC.HasValue)
                {
                    return string.Format(GlobalMethod.CultureUS, "{0:C0}", EstimatedEFC);
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Needs residency, family size, marital status and working parents. NumInCollege and
        /// Citizenship are not checked, so a null NumInCollege still passes and is sent as null.
        /// </summary>
        public bool IsFinancialDataValidForAutoEFCCalculation
        {
            get
            {
                if (string.IsNullOrEmpty(StudentResidencyLocation)) return false;

                if (!TaxExemptionCount.HasValue) return false;

                if (!ParentMaritalStatusCode.HasValue) return false;

                if (!NumberOfWorkingParents.HasValue) return false;

                return true;
            }
        }

        /// <summary>
        /// Adds the four income and asset amounts to the auto-estimate checks. All eight must be
        /// present before a limited estimate is requested.
        /// </summary>
        public bool IsFinancialDataValidForQuickEFCCalculation
        {
            get
            {
                if (!ParentTotalIncome.HasValue) return false;

                if (!ParentTotalAssets.HasValue) return false;

                if (!StudentTotalIncome.HasValue) return false;

                if (!StudentTotalAssets.HasValue) return false;

                return IsFinancialDataValidForAutoEFCCalculation;
            }
        }

        /// <summary>
        /// Setting this directly raises no event. Callers that reset it rely on the next
        /// CheckDataChanged to compare against false.
        /// </summary>
        public bool HasDataChanged
        {
            get
            {
                return _hasDataChanged;
            }
            set
            {
                _hasDataChanged = value;
            }
        }

        public ObservableCollection<SelectListItem> FinancialDetailLevels
        {
            get
            {
                return _financialDetailLevels;
            }
            set
            {
                _financialDetailLevels = value;
            }
        }
        /// <summary>
        /// An item with an empty Value leaves FinancialDetailLevel unchanged, so picking a blank
        /// placeholder does not trigger an estimate.
        /// </summary>
        public SelectListItem FinancialDetailLevelItem
        {
            get { return _financialDetailLevelItem; }
            set
            {
                _financialDetailLevelItem = value;

                if (!string.IsNullOrEmpty(_financialDetailLevelItem.Value))
                {
                    // Convert.ToInt16 parses the item Value; for example, "2" becomes 2. A
                    // non-numeric Value throws FormatException, and a number outside the short
                    // range throws OverflowException.
                    FinancialDetailLevel = Convert.ToInt16(_financialDetailLevelItem.Value);
                }
            }
        }

        public short? FinancialDetailLevel
        {
            get
            {
                return _financialDetailLevel;
            }
            // Each assignment raises the event, checks for changes and starts CalculateEFC without
            // waiting for it. An exception from the estimate, such as a session error, goes to
            // ExceptionHandler. FillUserDetails sets the level and then waits on its own
            // CalculateEFC call, so loading can send two requests.
            set
            {
                _financialDetailLevel = value;
                FinancialDetailLevelChanged(this, FinancialDetailLevel.HasValue ? (int)FinancialDetailLevel : (int?)null);
                CheckDataChanged();

                Action act = async () =>
                {
                    try
                    {
                        await CalculateEFC();
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.Handle(ex);
                    }
                };
                act();
            }
        }

        /// <summary>
        /// Matches the level's string form against FinancialDetailLevels values. It shows "Select"
        /// when the level is null or no item matches.
        /// </summary>
        public string FinancialDetailLevelText
        {
            get
            {
                string result = "Select";

                if (FinancialDetailLevel.HasValue)
                {
                    var item = FinancialDetailLevels.Where(item => item.Value.Equals(FinancialDetailLevel.ToString())).FirstOrDefault();
                    if (item != null)
                    {
                        result = item.Text;
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// A null level is not equal to FULL, so the option also shows when no level has been
        /// chosen.
        /// </summary>
        public bool ShowFinancialDetailOption
        {
            get
            {
                return FinancialDetailLevel != Constants.INT_FINANCIALDETAIL_LEVEL_FULL;
            }
        }

        /// <summary>
        /// False when the level is null. Unlike ShowFinancialDetailOption, the null case is handled
        /// explicitly here.
        /// </summary>
        public bool ShowFinancialDetailFullMessage
        {
            get
            {
                if (FinancialDetailLevel.HasValue)
                {
                    return FinancialDetailLevel.Value == Constants.INT_FINANCIALDETAIL_LEVEL_FULL;
                }

                return false;
            }
        }

        /// <summary>
        /// This and the next three properties read FinancialDetailLevel.Value directly. They
        /// require a level to be set, because reading Value of a null level throws
        /// InvalidOperationException.
        /// </summary>
        public bool ShowFamilyInfo
        {
            get
            {
                return FinancialDetailLevel.Value != Constants.INT_FINANCIALDETAIL_LEVEL_KNOWNEFC;
            }
        }

        public bool ShowFamilyFinancial
        {
            get
            {
                return FinancialDetailLevel.Value == Constants.INT_FINANCIALDETAIL_LEVEL_LIMITED;
            }
        }

        public bool ShowKnownEFC
        {
            get
            {
                return FinancialDetailLevel.Value == Constants.INT_FINANCIALDETAIL_LEVEL_KNOWNEFC;
            }
        }

        public bool ShowNoneFinancial
        {
            get
            {
                return FinancialDetailLevel.Value == Constants.INT_FINANCIALDETAIL_LEVEL_NONE;
            }
        }

        public int? KnownEFC
        {
            get
            {
                return _knownEFC;
            }
            set
            {
                _knownEFC = value;
                CheckDataChanged();
            }
        }
        /// <summary>
        /// The getter returns an empty string for null, since Nullable ToString gives "" when there
        /// is no value.
        /// </summary>
        public string KnownEFCText
        {
            get
            { 
                return this.KnownEFC.ToString(); 
            }
            set
            {
                // Clearing the field clears KnownEFC, which feeds change tracking and the required
                // check in Validate.
                if (string.IsNullOrEmpty(value))
                {
                    this.KnownEFC = null;
                    return;
                }

                int efcResult;
                // int.TryParse with default styles accepts "1500" and surrounding spaces but
                // rejects "1,500" or "$1500". A rejected entry keeps the previous KnownEFC instead
                // of clearing it.
                if (int.TryParse(value, out efcResult))
                {
                    this.KnownEFC = efcResult;
                }
            }
        }

        /// <summary>
        /// Each read builds a new Command. The same holds for every tooltip command below.
        /// </summary>
        public ICommand TooltipFinancialDetailCommand {
            get {
                return new Command(ShowTooltipFinancialDetailLevel);
            }
        }

        private void ShowTooltipFinancialDetailLevel()
        {
            DialogService.Alert("Limited – Enter income and asset data to get a more accurate estimate of college costs. (5 questions)\n\nKnown EFC – I am a U.S. citizen or eligible non-U.S. citizen and have already completed the FAFSA and know my Expected Family Contribution.\n\nNone - Calculate net prices using default data for your family size.", "Help", "Close");
        }

        public ICommand TooltipKnownEFCCommand {
            get {
                return new Command(ShowTooltipKnownEFC);
            }
        }

        private void ShowTooltipKnownEFC()
        {
            // Only the exact string "Student" gets first-person wording. Any other user type,
            // including null, gets the wording written for someone other than the student.
            if(Data.Tools.userType == "Student")
            {
                DialogService.Alert("I am a U.S. citizen or eligible non-U.S. citizen and have already completed the FAFSA and know my Expected Family Contribution.", "Help", "Close");
            }
            else
            {
                DialogService.Alert("If the student a U.S. citizen or eligible non-U.S. citizen who has already completed the FAFSA, enter the Expected Family Contribution.", "Help", "Close");
            }
        }

        public ICommand TooltipFamilyCountCommand {
            get {
                return new Command(ShowTooltipFamilyCount);
            }
        }

        private void ShowTooltipFamilyCount()
        {
            DialogService.Alert("The number of people living in the household (including the student).", "Help", "Close");
        }

        public ICommand TooltipEnrolledCountCommand {
            get {
                return new Command(ShowTooltipEnrolledCount);
            }
        }

        private void ShowTooltipEnrolledCount()
        {
            DialogService.Alert("Select the number of the student's family members that will be enrolled at least half-time in a college or university (including the student, but excluding parents).", "Help", "Close");
        }

        public ICommand TooltipMaritalStatusCommand {
            get {
                return new Command(ShowTooltipMaritalStatus);
            }
        }

        private void ShowTooltipMaritalStatus()
        {
            DialogService.Alert("Select the parent's marital status. Married includes married / remarried / separated but living together. Single includes widowed / divorced / separated but living apart.", "Help", "Close");
        }

        public ICommand TooltipWorkingParentsCommand {
            get {
                return new Command(ShowTooltipWorkingParents);
            }
        }

        private void ShowTooltipWorkingParents()
        {
            DialogService.Alert("The number of parents in the student's household who are employed. For a student with divorced or never-married parents, count only the custodial parent and his/her spouse if applicable.", "Help", "Close");
        }

        public ICommand TooltipCitizenshipCommand {
            get {
                return new Command(ShowTooltipCitizenship);
            }
        }

        private void ShowTooltipCitizenship()
        {
            DialogService.Alert("Student's citizenship status.", "Help", "Close");
        }

        public ICommand TooltipParentIncomeCommand {
            get {
                return new Command(ShowTooltipParentIncome);
            }
        }

        private void ShowTooltipParentIncome()
        {
            DialogService.Alert("The approximate annual, combined adjusted gross income of parents (including wages, salaries, tips, business and farm income, and commissions.) This may be on the parents' W-2 forms or Form 1040 / 1040A / 1040 EZ. For a student with divorced or never-married parents, count only the income of the custodial parent and his/her spouse if applicable.", "Help", "Close");
        }

        public ICommand TooltipParentAssetCommand {
            get {
                return new Command(ShowTooltipParentAsset);
            }
        }

        private void ShowTooltipParentAsset()
        {
            DialogService.Alert("The approximate total value of the combined assets of the student's parents. Include cash, investments, 529 plans owned by the parents (this is the usual case), and property. Do not include the parent's primary residence, retirement funds or annuities. For a student with divorced or never-married parents, count only the assets of the custodial parent and his/her spouse if applicable.", "Help", "Close");
        }

        public ICommand TooltipStudentIncomeCommand {
            get {
                return new Command(ShowTooltipStudentIncome);
            }
        }

        private void ShowTooltipStudentIncome()
        {
            DialogService.Alert("The approximate annual adjusted gross income of the student, if any (including wages, salaries, tips, business and farm income, and commissions). This may be on the student's W-2 forms or Form 1040 / 1040A / 1040EZ.", "Help", "Close");
        }

        public ICommand TooltipStudentAssetCommand {
            get {
                return new Command(ShowTooltipStudentAsset);
            }
        }

        private void ShowTooltipStudentAsset()
        {
            DialogService.Alert("The approximate total value of the combined assets of the student. Include cash, investments, 529 plans owned by the student (this is rare), and property. Do not include your primary residence, retirement funds, or annuities.", "Help", "Close");
        }

        public ICommand TooltipStatedFamilyContributionCommand {
            get {
                return new Command(ShowTooltipStatedFamilyContribution);
            }
        }

        private void ShowTooltipStatedFamilyContribution()
        {
            DialogService.Alert("The amount (excluding loans) that the student and family can afford to pay out of pocket per year for college.", "Help", "Close");
        }

        public ICommand TooltipEFCCommand {
            get {
                return new Command(ShowTooltipEFC);
            }
        }

        private void ShowTooltipEFC()
        {
            DialogService.Alert("Expected Family Contribution (EFC) is the amount of money the U.S. government would expect the family to pay per year for this student. Our estimate should closely match the EFC from the FAFSA.", "Help", "Close");
        }

        public ICommand FinancialMessageCommand
        {
            get { return new Command(ExecuteFinancialMessage); }
        }

        private void ExecuteFinancialMessage()
        {
            DialogService.Alert("Many colleges award scholarships and grants based both on financial need and on academic merit. We analyze your financial circumstances and academic credentials when estimating your scholarship aid at each college to give you our most accurate estimate of the actual price you would pay to attend a particular college or university.", null, "Close");
        }

        /// <summary>
        /// IsFirstLoad is raised before the copy so the setters skip CheckDataChanged. A null
        /// userDetails skips filling, and the flag is still cleared afterwards.
        /// </summary>
        public override async Task UpdateData(UserDetails userDetails)
        {
            IsFirstLoad = true;

            this.UserDetails = userDetails;

            if (this.UserDetails != null)
            {
                await FillUserDetails();
            }

            IsFirstLoad = false;
        }

        /// <summary>
        /// Lists are loaded before any field is copied, because the text properties and the
        /// contribution snapping depend on them. Every exception is caught and only its stack trace
        /// is logged, so a failed load leaves the fields partly copied. When the user is signed out
        /// nothing is copied and only HasDataChanged is reset.
        /// </summary>
        protected override async Task FillUserDetails()
        {
            if (GlobalMethod.IsLoggedIn())
            {
                try
                {
                    await LoadSelectionList();

                    StudentResidencyLocation = UserDetails.StudentResidencyLocation;
                
                    Citizenship = UserDetails.Citizenship;

                    TaxExemptionCount = UserDetails.TaxExemptionCount;

                    NumInCollege = UserDetails.NumInCollege;

                    ParentMaritalStatusCode = UserDetails.ParentMaritalStatusCode;

                    NumberOfWorkingParents = UserDetails.NumberofWorkingParents;

                    ParentTotalIncome = UserDetails.ParentTotalIncome;

                    ParentTotalAssets = UserDetails.ParentTotalAssets;

                    StudentTotalIncome = UserDetails.StudentTotalIncome;

                    StudentTotalAssets = UserDetails.StudentTotalAssets;

                    // Assigning the level raises FinancialDetailLevelChanged and starts an
                    // unawaited estimate at this point, before KnownEFC and the contribution have
                    // been copied.
                    FinancialDetailLevel = UserDetails.FinancialDetailLevel;

                    KnownEFC = UserDetails.KnownEFC;

                    // The stored amount is replaced by the value that SelectListHelper picks from
                    // ContributionSelectList. A pick equal to the auto-estimate sentinel ends up
                    // as null through the setter, and a null stored amount leaves the previous
                    // value in place.
                    if (UserDetails.FamilyStatedMaximumPossibleContribution.HasValue)
                        FamilyStatedMaximumPossibleContribution = SelectListHelper.FindClosestValueFromSelectList(ContributionSelectList, (int)UserDetails.FamilyStatedMaximumPossibleContribution);

                    // Runs after every field is copied, so this estimate sees the full loaded
                    // data. If it throws, the catch below logs it and HasDataChanged is still
                    // reset.
                    await CalculateEFC();
                }
                catch (Exception ex)
                {
                    LogHelper.Log(ex.StackTrace);
                }
            }

            HasDataChanged = false;
        }

        /// <summary>
        /// Builds the URL by joining the endpoint, picklistName and the user guid with no
        /// separator. A null response or a non-success status returns an empty string. A failed
        /// token refresh throws UnauthorizedAccessException, which is logged and rethrown unchanged
        /// by "throw;".
        /// </summary>
        public async Task<String> GetUserDetail(string picklistName)
        {
            string strResponse = String.Empty;
            try
            {
                Data.Tools.callFromService = "BindStateList";

                if(!await GlobalMethod.UpdateAuthorizationToken())
                {
                    throw new UnauthorizedAccessException("Authentication failed.");
                }

                var response = await Data.Tools.rest_client(Data.Tools.url_endpoint + picklistName + Data.Tools.default_UserGuid, "GET");
                if (response != null)
                {
                    if (response.status_code == Data.Tools.successfull_api)
                    {
                        strResponse = response.response_body;
                        return strResponse;                        
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.Log(ex.Message);
                throw;
            }

            return strResponse;
        }

        /// <summary>
        /// Each read gives a new Command bound to Update.
        /// </summary>
        public ICommand UpdateCommand { get { return new Command(Update); } }
        /// <summary>
        /// async void, called from UpdateCommand. All errors are handled here and the caller is
        /// never told of them. A ValidateException from Validate shows its message to the user,
        /// and nothing is saved.
        /// </summary>
        private async void Update()
        {
            try
            {
                // Validation runs before the loading mask is shown. A ValidateException therefore
                // shows its alert without a mask, and the finally block's HideLoading has nothing
                // to hide.
                Validate();

                DialogService.ShowLoading("Saving...", MaskType.Black);

                // Null comes back when the level matches none of the four constants, for example
                // when no level is set. In that case nothing is posted, no message is shown and
                // the flag is not reset.
                object postDataObj = CreateUpdateProfileParam();
                if (postDataObj != null)
                {
                    Data.Tools.callFromService = "ProfileFamilyViewModel";
                    await GlobalMethod.ExecuteRequest<object>("configure/scenario/" + Data.Tools.default_UserGuid, postDataObj, false, true);
                    // Marks the college list for refresh before the profile is reloaded. A failed
                    // reload leaves that mark set even though no confirm dialog appears.
                    GlobalMethod.SetRefreshColleges(true);

                    // Reset before the reload so the screen is not dirty once the post has
                    // succeeded. This does not raise DataChanged.
                    HasDataChanged = false;

                    TrackAction();

                    // Fetches the saved profile again and replaces UserDetails, which becomes the
                    // new baseline for CheckDataChanged. It is then passed to RetrieveData.
                    UserDetails = await RetrieveDetails();

                    RetrieveData(UserDetails);

                    // Choosing OK opens DiscoverViewModel. Cancel just closes the dialog and
                    // leaves the user on this page.
                    DialogService.Confirm(new ConfirmConfig()
                    {
                        Message = "Based on the changes to your profile information, we have updated your list of suggested colleges.",
                        OkText = "View Suggested Colleges",
                        CancelText = "Go Back",
                        OnAction = (resp) => { if (resp) ShowViewModel<DiscoverViewModel>(); }
                    });
                }
            }
            catch (InvalidTokenException ex)
            {
                // The session alert sends the user to LoginWithSocialViewModel when dismissed.
                DialogService.HideLoading();
                LogHelper.Log(ex.StackTrace);
                DialogService.Alert(new AlertConfig()
                {
                    Message = "Error with session encountered. Please login back to continue.",
                    OkText = "Ok",
                    OnAction = () => { ShowViewModel<LoginWithSocialViewModel>(); }
                });
            }
            catch (ValidateException ex)
            {
                DialogService.Alert(ex.Message, "Error!", "Ok");
            }
            catch (Exception ex)
            {
                // Other failures go to crash reporting and the log only. The user sees no message
                // beyond the mask closing.
                GlobalMethod.CrashReportingService.SendException(ex);
                LogHelper.Log(ex.Message);
            }
            finally
            {
                DialogService.HideLoading();
            }
        }

        /// <summary>
        /// Each level posts a different anonymous object. NONE sends the four counts, citizenship
        /// and level. KNOWNEFC sends the four counts, level and KnownEFC, without citizenship. FULL
        /// sends only the four counts and the step, with no level. LIMITED adds citizenship, the
        /// four amounts and the contribution. Every variant carries the family step from
        /// GetCompleteStep.
        /// </summary>
        object CreateUpdateProfileParam()
        {
            if (FinancialDetailLevel == Constants.INT_FINANCIALDETAIL_LEVEL_NONE)
            {
                return new
                {
                    TaxExemptionCount = TaxExemptionCount,
                    NumInCollege = NumInCollege,
                    ParentMaritalStatusCode = ParentMaritalStatusCode,
                    NumberofWorkingParents = NumberOfWorkingParents,
                    Citizenship = Citizenship,
                    FinancialDetailLevel = FinancialDetailLevel,

                    step = GlobalMethod.GetCompleteStep(Constants.REGISTRATION_STEP_COMPLETE_FAMILY)
                };
            }
            else if (FinancialDetailLevel == Constants.INT_FINANCIALDETAIL_LEVEL_KNOWNEFC)
            {
                return new
                {
                    TaxExemptionCount = TaxExemptionCount,
                    NumInCollege = NumInCollege,
                    ParentMaritalStatusCode = ParentMaritalStatusCode,
                    NumberofWorkingParents = NumberOfWorkingParents,
                    FinancialDetailLevel = FinancialDetailLevel,
                    KnownEFC = KnownEFC,

                    step = GlobalMethod.GetCompleteStep(Constants.REGISTRATION_STEP_COMPLETE_FAMILY)
                };
            }
            else if (FinancialDetailLevel == Constants.INT_FINANCIALDETAIL_LEVEL_FULL)
            {
                return new
                {
                    TaxExemptionCount = TaxExemptionCount,
                    NumInCollege = NumInCollege,
                    ParentMaritalStatusCode = ParentMaritalStatusCode,
                    NumberofWorkingParents = NumberOfWorkingParents,

                    step = GlobalMethod.GetCompleteStep(Constants.REGISTRATION_STEP_COMPLETE_FAMILY)
                };
            }
            else if (FinancialDetailLevel == Constants.INT_FINANCIALDETAIL_LEVEL_LIMITED)
            {
                return new 
                {
                    TaxExemptionCount = TaxExemptionCount,
                    NumInCollege = NumInCollege,
                    ParentMaritalStatusCode = ParentMaritalStatusCode,
                    NumberofWorkingParents = NumberOfWorkingParents,
                    Citizenship = Citizenship,
                    ParentTotalIncome = ParentTotalIncome,
                    ParentTotalAssets = ParentTotalAssets,
                    StudentTotalIncome = StudentTotalIncome,
                    StudentTotalAssets = StudentTotalAssets,
                    FinancialDetailLevel = FinancialDetailLevel,

                    FamilyStatedMaximumPossibleContribution = FamilyStatedMaximumPossibleContribution == Constants.AUTOESTIMATE_VALUE ? this.ExpectedFamilyContribution : FamilyStatedMaximumPossibleContribution,

                    step = GlobalMethod.GetCompleteStep(Constants.REGISTRATION_STEP_COMPLETE_FAMILY)
                };
            }

            return null;
        }

        /// <summary>
        /// Sends one UPDATE_PROFILE analytics event. Null values become empty strings, and
        /// TaxExemptionCount is logged under the key NumberInFamily. Each key is added once, so Add
        /// cannot collide.
        /// </summary>
        void TrackAction()
        {
            Dictionary<string, string> logInfo = new Dictionary<string, string>();
            logInfo.Add("NumberInFamily", this.TaxExemptionCount.HasValue ? this.TaxExemptionCount.ToString() : string.Empty);
            logInfo.Add("NumberInCollege", this.NumInCollege.HasValue ? this.NumInCollege.ToString() : string.Empty);
            logInfo.Add("ParentMaritalStatus", this.ParentMaritalStatusCode.HasValue ? this.ParentMaritalStatusCode.ToString() : string.Empty);
            logInfo.Add("NumberofWorkingParents", this.NumberOfWorkingParents.HasValue ? this.NumberOfWorkingParents.ToString() : string.Empty);
            logInfo.Add("ParentTotalIncome", this.ParentTotalIncome.HasValue ? this.ParentTotalIncome.ToString() : string.Empty);
            logInfo.Add("ParentTotalAssets", this.ParentTotalAssets.HasValue ? this.ParentTotalAssets.ToString() : string.Empty);
            logInfo.Add("StudentTotalIncome", this.StudentTotalIncome.HasValue ? this.StudentTotalIncome.ToString() : string.Empty);
            logInfo.Add("StudentTotalAssets", this.StudentTotalAssets.HasValue ? this.StudentTotalAssets.ToString() : string.Empty);
            logInfo.Add("FamilyStatedMaximumPossibleContribution", this.FamilyStatedMaximumPossibleContribution.HasValue ? this.FamilyStatedMaximumPossibleContribution.ToString() : string.Empty);
            GlobalMethod.AnalyticService.LogEvent("UPDATE_PROFILE", logInfo);
        }

        /// <summary>
        /// Each list is fetched only when it is null or empty. A second call, for example from
        /// FillUserDetails after the constructor, fetches only what is still missing. The first
        /// four lists come from synchronous calls and the rest are awaited one after another, so an
        /// exception stops the lists that follow it.
        /// </summary>
        public async Task LoadSelectionList()
        {
            if (this.FinancialDetailLevels == null || this.FinancialDetailLevels.Count <= 0)
            {
                this.FinancialDetailLevels = GlobalMethod.GetFinancialDetalLevelList();
            }

            if (this.PeopleList == null || this.PeopleList.Count <= 0)
            {
                this.PeopleList = GlobalMethod.GetPeopleList();
            }

            if (this.ParentMaritalStatusList == null || this.ParentMaritalStatusList.Count <= 0)
            {
                this.ParentMaritalStatusList = GlobalMethod.GetParentMaritalStatusList();
            }

            if (this.WorkingParentSelectList == null || this.WorkingParentSelectList.Count <= 0)
            {
                this.WorkingParentSelectList = GlobalMethod.GetWorkingParentSelectList();
            }

            if (this.ParentIncomeList == null || this.ParentIncomeList.Count <= 0)
            {
                this.ParentIncomeList = await GlobalMethod.GetParentIncomeSelectList();
            }

            if (this.AssetList == null || this.AssetList.Count <= 0)
            {
                this.AssetList = await GlobalMethod.GetParentAssetSelectList();
            }

            if (this.StudentIncomes == null || this.StudentIncomes.Count <= 0)
            {
                this.StudentIncomes = await GlobalMethod.GetStudentIncomeSelectList();
            }

            if (this.StudentAssets == null || this.StudentAssets.Count <= 0)
            {
                this.StudentAssets = await GlobalMethod.GetStudentAssetSelectList();
            }

            if (this.ContributionSelectList == null || this.ContributionSelectList.Count <= 0)
            {
                this.ContributionSelectList = await GlobalMethod.GetContributionSelectList();
            }

            if (this.CitizenshipSelectList == null || this.CitizenshipSelectList.Count <= 0)
            {
                this.CitizenshipSelectList = await GlobalMethod.GetCitizenshipSelectList();
            }
        }

        /// <summary>
        /// Unlike GetUserDetail, failures are raised here rather than returned as an empty string.
        /// A null response throws NoResponseException, and a non-success status has its body parsed
        /// as Error_Response and thrown as RestResponseException. All of these are logged and
        /// rethrown.
        /// </summary>
        public async Task<String> GetResponse(string picklistName)
        {
            string strResponse = string.Empty;
            try
            {
                Data.Tools.callFromService = "BindStateList";
                if (!await GlobalMethod.UpdateAuthorizationToken())
                {
                    throw new UnauthorizedAccessException("Authentication failed");
                }
                var response = await Data.Tools.rest_client(Data.Tools.url_endpoint, "GET");
                if (response == null)
                {
                    throw new NoResponseException("Received invalid response");
                }

                if (response.status_code == Data.Tools.successfull_api)
                {
                    strResponse = response.response_body;
                    return strResponse;
                }

                var errorResponse = Data.Tools.deserialize_json<Error_Response>(response.response_body);
                throw new RestResponseException(response, errorResponse.Error);
            }
            catch(Exception ex)
            {
                LogHelper.Log(ex.Message);
                throw;
            }
        }
        public ObservableCollection<People> PeopleList
        {
            get
            {
                return peopleList;
            }
            set
            {
                peopleList = value;
            }
        }

        public People People
        {
            get
            {
                return people;
            }
            set
            {
                people = value;
            }
        }

        public ObservableCollection<SelectListItem> WorkingParentSelectList
        {
            get { return _workingParentSelectList; }
            set { _workingParentSelectList = value; }
        }

        public ObservableCollection<ParentMaritalStatus> ParentMaritalStatusList
        {
            get
            {
                return parentMaritalStatusList;
            }
            set
            {
                parentMaritalStatusList = value;
            }
        }

        public ParentMaritalStatus ParentMaritalStatusClass
        {
            get
            {
                return parentMaritalStatusClass;
            }
            set
            {
                parentMaritalStatusClass = value;
            }
        }

        /// <summary>
        /// Returns true at once if the list is already loaded. Otherwise it fetches the list, and
        /// "?.Count &gt; 0" turns a null result into false.
        /// </summary>
        public async Task<bool> GetParentIncome()
        {
            if (ParentIncomeList != null && ParentIncomeList.Count > 0)
            {
                return true;
            }

            ParentIncomeList = await GlobalMethod.GetParentIncomeSelectList();
            return ParentIncomeList?.Count > 0;
        }

        /// <summary>
        /// Finds the income item whose Value equals the amount's decimal string; for example, 50000
        /// matches "50000". It returns null when the list is empty or the amount is null, and
        /// SingleOrDefault throws if two items share the Value.
        /// </summary>
        public ParentIncome GetCurrentParentIncome()
        {
            if (ParentIncomeList != null && ParentIncomeList.Count > 0)
            {
                if (ParentTotalIncome.HasValue)
                {
                    return ParentIncomeList.SingleOrDefault(item => item.Value.Equals(ParentTotalIncome.Value.ToString()));
                }
            }
            return null;
        }

        public ParentIncome ParentIncome
        {
            get
            {
                return parentIncome;
            }
            set
            {
                parentIncome = value;
            }
        }

        public ObservableCollection<ParentIncome> ParentIncomeList
        {
            get { return _parentIncomesList; }
            set { _parentIncomesList = value; }
        }

        /// <summary>
        /// Wraps the fetch in a loading mask. On failure it logs, hides the mask, passes the error
        /// to ExceptionHandler and returns false, so callers get a plain success flag.
        /// </summary>
        public async Task<bool> GetAssetSelectList()
        {
            if (AssetList != null && AssetList.Count > 0)
            {
                return true;
            }

            bool result = false;
            try
            {
                DialogService.ShowLoading(Data.Tools.DefaultLoadingDialogText);

                AssetList = await GlobalMethod.GetParentAssetSelectList();
                result = AssetList != null && AssetList.Count > 0;

                DialogService.HideLoading();
            }
            catch (Exception ex)
            {
                LogHelper.Log(ex.Message);
                DialogService.HideLoading();
                ExceptionHandler.Handle(ex);
            }

            return result;
        }

        /// <summary>
        /// Same lookup rules as GetCurrentParentIncome, applied to AssetList and ParentTotalAssets.
        /// </summary>
        public Assets GetCurrentParentAssets()
        {
            if (AssetList != null && AssetList.Count > 0)
            {
                if (ParentTotalAssets.HasValue)
                {
                    return AssetList.SingleOrDefault(item => item.Value.Equals(ParentTotalAssets.Value.ToString()));
                }
            }
            return null;
        }
        public Assets ParentAssets
        {
            get
            {
                return _parentAssets;
            }
            set
            {
                _parentAssets = value;
            }
        }

        public ObservableCollection<Assets> AssetList
        {
            get { return _assetList; }
            set { _assetList = value; }
        }

        /// <summary>
        /// Same lookup rules, applied to StudentIncomes and StudentTotalIncome.
        /// </summary>
        public StudentIncome GetCurrentStudentIncome()
        {
            if (StudentIncomes != null && StudentIncomes.Count > 0)
            {
                if (StudentTotalIncome.HasValue)
                {
                    return StudentIncomes.SingleOrDefault(item => item.Value.Equals(StudentTotalIncome.Value.ToString()));
                }
            }
            return null;
        }

        public StudentIncome StudentIncome
        {
            get
            {
                return studentIncome;
            }
            set
            {
                studentIncome = value;
            }
        }

        public ObservableCollection<StudentIncome> StudentIncomes
        {
            get { return _studentIncomes; }
            set { _studentIncomes = value; }
        }

        public ObservableCollection<SelectListItem> StudentAssets
        {
            get { return _studentAssets; }
            set { _studentAssets = value; }
        }

        /// <summary>
        /// Same lookup rules, applied to StudentAssets. StudentTotalAssetsFormatted repeats this
        /// match without the null-list guard.
        /// </summary>
        public SelectListItem GetCurrentStudentAssets()
        {
            if (StudentAssets != null && StudentAssets.Count > 0)
            {
                if (StudentTotalAssets.HasValue)
                {
                    return StudentAssets.SingleOrDefault(item => item.Value.Equals(StudentTotalAssets.Value.ToString()));
                }
            }
            return null;
        }

        /// <summary>
        /// Returns true whenever the fetch does not throw, even if the returned list is null or
        /// empty. The mask is hidden in finally on both paths.
        /// </summary>
        public async Task<bool> GetContributionSelectList()
        {
            if (ContributionSelectList != null && ContributionSelectList.Count > 0)
            {
                return true;
            }

            bool result = false;

            try
            {
                DialogService.ShowLoading(Data.Tools.DefaultLoadingDialogText);

                ContributionSelectList = await GlobalMethod.GetContributionSelectList();

                result = true;
            }
            catch (Exception ex)
            {
                ExceptionHandler.Handle(ex);
            }
            finally
            {
                DialogService.HideLoading();
            }

            return result;
        }

        /// <summary>
        /// The match is against the stored value, which is null for the auto-estimate choice. That
        /// choice therefore always returns null, and the formatted text falls back to the estimate
        /// wording.
        /// </summary>
        public SelectListItem GetCurrentFamilyStatedMaximumPossibleContribution()
        {
            if (ContributionSelectList != null && ContributionSelectList.Count > 0)
            {
                if (FamilyStatedMaximumPossibleContribution.HasValue)
                {
                    return ContributionSelectList.SingleOrDefault(item => item.Value.Equals(FamilyStatedMaximumPossibleContribution.Value.ToString()));
                }
            }
            return null;
        }

        public ObservableCollection<SelectListItem> ContributionSelectList
        {
            get { return _contributionSelectList; }
            set { _contributionSelectList = value; }
        }

        public ObservableCollection<SelectListItem> CitizenshipSelectList
        {
            get { return _citizenshipSelectList; }
            set { _citizenshipSelectList = value; }
        }

        public ICommand CalculateEFCCommand
        {
            get { return new Command(ExecuteCalculateEFC); }
        }

        /// <summary>
        /// async void so a Command can run it. The session error shows the message set by
        /// CalculateEFC and opens the login view when dismissed, and other errors go to
        /// ExceptionHandler. The mask is hidden in finally as well as in each catch.
        /// </summary>
        public async void ExecuteCalculateEFC()
        {
            DialogService.ShowLoading(Data.Tools.DefaultLoadingDialogText);
            try
            {
                await CalculateEFC();
            }
            catch (InvalidTokenException ex)
            {
                DialogService.HideLoading();
                DialogService.Alert(new AlertConfig()
                {
                    Message = ex.Message,
                    OkText = "Ok",
                    OnAction = () => { ShowViewModel<LoginWithSocialViewModel>(); }
                });
            }
            catch (Exception ex)
            {
                DialogService.HideLoading();
                ExceptionHandler.Handle(ex);
            }
            finally
            {
                DialogService.HideLoading();
            }
        }

        /// <summary>
        /// Runs only at the NONE and LIMITED levels, each with its own data check. For example,
        /// KNOWNEFC or FULL returns at once, and NONE with an empty residency returns without a
        /// request.
        /// </summary>
        public async Task CalculateEFC()
        {
            if (FinancialDetailLevel != Constants.INT_FINANCIALDETAIL_LEVEL_NONE && FinancialDetailLevel != Constants.INT_FINANCIALDETAIL_LEVEL_LIMITED) return;

            if (FinancialDetailLevel == Constants.INT_FINANCIALDETAIL_LEVEL_NONE && !IsFinancialDataValidForAutoEFCCalculation) return;

            if (FinancialDetailLevel == Constants.INT_FINANCIALDETAIL_LEVEL_LIMITED && !IsFinancialDataValidForQuickEFCCalculation) return;

            try
            {
                CalculateEFCParam param = new CalculateEFCParam();
                param.TaxExemptionCount = this.TaxExemptionCount;
                param.NumInCollege = this.NumInCollege;
                param.ParentMaritalStatusCode = this.ParentMaritalStatusCode;
                param.NumberofWorkingParents = this.NumberOfWorkingParents;
                param.FinancialDetailLevel = this.FinancialDetailLevel;
                // Money fields are sent only at LIMITED. At NONE the server fills them in and
                // returns them as estimates.
                if (FinancialDetailLevel == Constants.INT_FINANCIALDETAIL_LEVEL_LIMITED)
                {
                    param.ParentTotalIncome = this.ParentTotalIncome;
                    param.ParentTotalAssets = this.ParentTotalAssets;
                    param.StudentTotalIncome = this.StudentTotalIncome;
                    param.StudentTotalAssets = this.StudentTotalAssets;
                }

                Data.Tools.callFromService = "ProfileFamilyViewModel";
                
                // Posts to "account/calculateEFC/{user guid}" and reads the reply as UserDetails.
                // A null reply changes nothing.
                UserDetails efcResult = await GlobalMethod.ExecuteRequest<UserDetails>(string.Format("{0}/{1}", "account/calculateEFC", Data.Tools.default_UserGuid), param, false, true);
                if (efcResult != null)
                {
                    // The level is read again after the await. If it changed during the request,
                    // the reply goes to the branch for the current level, or is dropped if that
                    // level is neither NONE nor LIMITED.
                    if (FinancialDetailLevel == Constants.INT_FINANCIALDETAIL_LEVEL_NONE)
                    {
                        this.EstimatedParentIncome = efcResult.ParentTotalIncome;
                        this.EstimatedParentAssets = efcResult.ParentTotalAssets;
                        this.EstimatedStudentIncome = efcResult.StudentTotalIncome;
                        this.EstimatedStudentAssets = efcResult.StudentTotalAssets;
                        this.EstimatedEFC = efcResult.CalcExpectedFamilyContributionFm;
                    }
                    else if (FinancialDetailLevel == Constants.INT_FINANCIALDETAIL_LEVEL_LIMITED)
                    {
                        this.ExpectedFamilyContribution = efcResult.CalcExpectedFamilyContributionFm;
                    }
                }
            }
            catch(InvalidTokenException ex)
            {
                LogHelper.Log(ex.StackTrace);
                // Replaces the token error with a user-facing message, which ExecuteCalculateEFC
                // shows as is. The original stack is kept only in the log.
                throw new InvalidTokenException("Error with session encountered. Please login back to continue.");
            }
            catch (Exception ex)
            {
                LogHelper.Log(ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Rebuilds the answer from scratch on each call by comparing every tracked field with
        /// UserDetails. Lifted nullable comparisons treat two nulls as equal and null against 0 as
        /// different. For example, changing family size from 4 to 5 flips the flag to true and
        /// raises DataChanged, and changing it back to 4 flips it to false and raises it again.
        /// </summary>
        void CheckDataChanged()
        {
            if (IsFirstLoad)
            {
                return;
            }

            if (UserDetails == null)
            {
                return;
            }

            bool hasChange = false;

            if (UserDetails.FinancialDetailLevel != FinancialDetailLevel)
            {
                hasChange = true;
            }

            // KnownEFC counts only at the KNOWNEFC level, so leftover edits to it at other levels
            // do not mark the page as changed.
            if (FinancialDetailLevel == Constants.INT_FINANCIALDETAIL_LEVEL_KNOWNEFC)
            {
                if (UserDetails.KnownEFC != KnownEFC)
                {
                    hasChange = true;
                }
            }

            if (UserDetails.TaxExemptionCount != TaxExemptionCount)
            {
                hasChange = true;
            }

            if (UserDetails.NumInCollege != NumInCollege)
            {
                hasChange = true;
            }

            if (UserDetails.ParentMaritalStatusCode != ParentMaritalStatusCode)
            {
                hasChange = true;
            }

            if (UserDetails.NumberofWorkingParents != NumberOfWorkingParents)
            {
                hasChange = true;
            }

            if (UserDetails.Citizenship != Citizenship)
            {
                hasChange = true;
            }

            if (UserDetails.ParentTotalIncome != ParentTotalIncome)
            {
                hasChange = true;
            }

            if (UserDetails.ParentTotalAssets != ParentTotalAssets)
            {
                hasChange = true;
            }

            if (UserDetails.StudentTotalIncome != StudentTotalIncome)
            {
                hasChange = true;
            }

            if (UserDetails.StudentTotalAssets != StudentTotalAssets)
            {
                hasChange = true;
            }

            if (UserDetails.FinancialDetailLevel != FinancialDetailLevel)
            {
                hasChange = true;
            }

            // The stored contribution is compared with the snapped, sentinel-mapped value. A
            // stored amount that differs from its snapped list value therefore counts as a change
            // once any tracked setter runs.
            if (UserDetails.FamilyStatedMaximumPossibleContribution != FamilyStatedMaximumPossibleContribution)
            {
                hasChange = true;
            }

            // DataChanged fires only when the flag flips. Repeated edits that keep the page dirty
            // raise it just once.
            if (HasDataChanged != hasChange)
            {
                HasDataChanged = hasChange;
                DataChanged(this, HasDataChanged);
            }
        }

        /// <summary>
        /// Returns true only when Validate(propertyName) throws nothing. A ValidateException is
        /// shown to the user and other errors go to ExceptionHandler, and both return false.
        /// </summary>
        public bool ValidateField(string propertyName)
        {
            try
            {
                Validate(propertyName);
                return true;

            }
            catch (ValidateException ex)
            {
                DialogService.Alert(ex.Message, "Error!", "Ok");
            }
            catch (Exception ex)
            {
                ExceptionHandler.Handle(ex);
            }
            
            return false;
        }

        /// <summary>
        /// Both branches run the same comparison, triggered from whichever field was edited. A
        /// lifted "&gt;" with either side null is false, so a missing value never fails. For
        /// example, NumInCollege 3 with TaxExemptionCount 2 throws, and any other property name
        /// passes.
        /// </summary>
        void Validate(string propertyName)
        {
            if (propertyName.Equals(PROP_NUMENROLLED))
            {
                if (TaxExemptionCount != null)
                {
                    if (NumInCollege > TaxExemptionCount)
                    {
                        throw new ValidateException("Number of people in college must not exceed the number of people in the family.");
                    }
                }
            }
            else if (propertyName.Equals(PROP_TAXEXEMPTION))
            {
                if (NumInCollege != null)
                {
                    if (NumInCollege > TaxExemptionCount)
                    {
                        throw new ValidateException("Number of people in college must not exceed the number of people in the family.");
                    }
                }
            }
        }

        /// <summary>
        /// Checks run in order and stop at the first missing answer. LIMITED and NONE need the four
        /// counts. KNOWNEFC needs a KnownEFC no greater than Constants.KNOWNEFC_MAX. LIMITED also
        /// needs the student amounts, while parent amounts are not checked here, and FULL is not
        /// checked at all.
        /// </summary>
        void Validate()
        {
            if (FinancialDetailLevel == Constants.INT_FINANCIALDETAIL_LEVEL_LIMITED || FinancialDetailLevel == Constants.INT_FINANCIALDETAIL_LEVEL_NONE)
            {
                if (TaxExemptionCount == null)
                {
                    throw new ValidateException("Please select number of people in the family.");
                }

                if (NumInCollege == null)
                {
                    throw new ValidateException("Please select enrolled family members (including the student).");
                }

                if (ParentMaritalStatusCode == null)
                {
                    throw new ValidateException("Please select Marital Status.");
                }

                if (NumberOfWorkingParents == null)
                {
                    throw new ValidateException("PPlease select number of working parents.");
                }
            }

            if (FinancialDetailLevel == Constants.INT_FINANCIALDETAIL_LEVEL_KNOWNEFC)
            {
                if (KnownEFC == null)
                {
                    throw new ValidateException("Please enter expected family contribution.");
                }

                if (KnownEFC > Constants.KNOWNEFC_MAX)
                {
                    throw new ValidateException("Expected family contribution cannot exceed $300,000");
                }
            }
            else if (FinancialDetailLevel == Constants.INT_FINANCIALDETAIL_LEVEL_LIMITED)
            {
                if (StudentTotalIncome == null)
                {
                    throw new ValidateException("Please select student income.");
                }

                if (StudentTotalAssets == null)
                {
                    throw new ValidateException("Please select student assets.");
                }
            }
        }
    }
}
