/*
 * Loads a college's financial detail through the inherited GetDetail and turns it into integer
 * totals and display strings for a cost screen. It also offers an advertisement and a gift-aid
 * help alert. GetValue is the entry point: it fetches the detail only while CollegeDetail is still
 * null, then fills GiftAid, Loan, OtherPayment and the formatted strings from that one object. The
 * three Calculate helpers read the same CollegeDetail, so they must run only after it is non-null.
 * Each property setter just stores its value and raises no change notification.
 */
using SellaFen.Forms;
using System;
using System.Threading.Tasks;
using SellaFen.Data;
using SellaFen.Models;
using SellaFen.ViewModels;
using System.Windows.Input;

namespace SellaFen
{
    public class CollegeCostViewModel : SuggestedCollegeDetailViewModel
    {
        private int _giftAid;

        public int GiftAid
        {
            get { return _giftAid; }
            set
            {
                _giftAid = value;
            }
        }

        private int _loan;

        public int Loan
        {
            get { return _loan; }
            set
            {
                _loan = value;
            }
        }
        
        private int _otherPayment;

        public int OtherPayment
        {
            get { return _otherPayment; }
            set
            {
                _otherPayment = value;
            }
        }


        private string _giftAidString;

        public string GiftAidString
        {
            get { return _giftAidString; }
            set
            {
                _giftAidString = value;
            }
        }


        private string _unsubsidizedLoan;

        public string UnsubsidizedLoan
        {
            get { return _unsubsidizedLoan; }
            set
            {
                _unsubsidizedLoan = value;
            }
        }

        private string _otherLoan;

        public string OtherLoan
        {
            get { return _otherLoan; }
            set
            {
                _otherLoan = value;
            }
        }
        
        private string _estimatedWorkStudy;

        public string EstimatedWorkStudy
        {
            get { return _estimatedWorkStudy; }
            set
            {
                _estimatedWorkStudy = value;
            }
        }

        private string _parentContribution;

        public string ParentContribution
        {
            get { return _parentContribution; }
            set
            {
                _parentContribution = value;
            }
        }
        

        /// <summary>
        /// True from construction until GetValue has copied a loaded detail into this object; a
        /// load that fails or yields no detail leaves it true.
        /// </summary>
        private bool _firstTime;

        public bool FirstTime
        {
            get { return _firstTime; }
            set
            {
                _firstTime = value;
            }
        }

        public string HelpLoanUrl => "https://www.sellafen.example/page/student-loan-options/";
        public string HelpLoanText => "Help with student loans";

        /// <summary>
        /// The getter builds a new Command on each read, and every instance is bound to the same
        /// alert method.
        /// </summary>
        public ICommand GiftAidTooltipCommand => new Xamarin.Forms.Command(ShowGiftAidTooltip);
        private void ShowGiftAidTooltip()
        {
            DialogService.Alert("Our estimates help you find excellent college value, generally without extra work or scholarship applications.  When most people hear \"scholarships\", they think of additional applications and essays.  These represent only 13% of the scholarship and grant money available and are usually competitive, with only a few percent of applicants actually winning a scholarship.  SellaFen's Scholarship Calculator focuses on the 87% of the available \"gift\" money available from institutions.", "Help", "Close");
        }

        public CollegeCostViewModel()
        {
            FirstTime = true;
            // RequireAccountViewModel comes from the base class and may be null, so the account
            // prompt text is set only when it exists.
            if (RequireAccountViewModel != null)
            {
                RequireAccountViewModel.Message = $"See what your costs and scholarships will look like at this college. Log in or create a free SellaFen account.";
            }
        }
        
        /// <summary>
        /// Declared async void, so callers cannot await it. The optional callback is the only
        /// completion signal, and it runs whether or not an ad was found in the "CostLoan" group.
        /// </summary>
        public async void AdsInit(Action callback = null)
        {
            Advertisement a = await GlobalMethod.GetAdFromGroup("CostLoan");

            if (a != null)
            {
                AdvertisementCost.UpdateInfo(a);
            }

            if (callback != null)
            {
                callback();
            }
        }

        public async Task<bool> GetValue()
        {
            // Holds GetDetail's result until a detail is present, then becomes true once every
            // field is filled. After an exception the method returns whatever this held at that
            // point.
            var result = false;

            try
            {
                // Reuses a detail already held by the base class, so the fetch and the loading
                // dialog happen only when nothing is loaded yet.
                if (this.CollegeDetail == null)
                {
                    DialogService.ShowLoading(Tools.DefaultLoadingDialogText);

                    result = await GetDetail("detailspartfinancial");

                    DialogService.HideLoading();
                }

                if (this.CollegeDetail != null)
                {
                    this.GiftAid = this.CollegeDetail.GiftAid;

                    // Example: Perkins null, FedSub 3500, FedUnsub 2000 and OtherLoans 1000 give a
                    // Loan of 6500, and the unsubsidized-loan total computed below comes to 5500.
                    this.Loan = this.CalculateTotalLoan();

                    this.OtherPayment = this.CalculateTotalPayment();

                    // C0 gives a whole-number currency string under GlobalMethod.CultureUS,
                    // independent of the device culture; amounts of 0 or less read "None".
                    this.GiftAidString = this.CollegeDetail.GiftAid > 0 ? string.Format(GlobalMethod.CultureUS, "{0:C0}", this.CollegeDetail.GiftAid) : "None";
                    
                    var unsubsidizedLoan = this.CalculateTotalUnsubsidizedLoan();
                    this.UnsubsidizedLoan = unsubsidizedLoan > 0 ? string.Format(GlobalMethod.CultureUS, "{0:C0}", unsubsidizedLoan) : "None";
                    
                    // OtherLoans is nullable, so a missing value compares false with > 0 and shows
                    // "None" instead of throwing.
                    this.OtherLoan = this.CollegeDetail.OtherLoans > 0 ? string.Format(GlobalMethod.CultureUS, "{0:C0}", this.CollegeDetail.OtherLoans) : "None";

                    this.EstimatedWorkStudy = this.CollegeDetail.WorkStudy > 0 ? string.Format(GlobalMethod.CultureUS, "{0:C0}", this.CollegeDetail.WorkStudy) : "None";

                    this.ParentContribution = this.CollegeDetail.ParentContribution > 0 ? string.Format(GlobalMethod.CultureUS, "{0:C0}", this.CollegeDetail.ParentContribution) : "None";

                    this.FirstTime = false;

                    result = true;
                }
            }
            catch (Exception ex)
            {
                // The error is reported and its stack trace logged rather than rethrown, so the
                // caller only sees the bool.
                GlobalMethod.CrashReportingService.SendException(ex);
                Helpers.LogHelper.Log(ex.StackTrace);
            }

            return result;
        }

        /// <summary>
        /// Sums the four loan fields, counting each null as 0; CollegeDetail must be non-null
        /// before this is called.
        /// </summary>
        private int CalculateTotalLoan()
        {
            var sum = 0;

            if (this.CollegeDetail.PerkinsLoan.HasValue)
            {
                sum += this.CollegeDetail.PerkinsLoan.Value;
            }

            if (this.CollegeDetail.FedSubLoan.HasValue)
            {
                sum += this.CollegeDetail.FedSubLoan.Value;
            }

            if (this.CollegeDetail.FedUnsubLoan.HasValue)
            {
                sum += this.CollegeDetail.FedUnsubLoan.Value;
            }

            if (this.CollegeDetail.OtherLoans.HasValue)
            {
                sum += this.CollegeDetail.OtherLoans.Value;
            }

            return sum;
        }

        /// <summary>
        /// Adds parent contribution, student contribution and work-study, skipping nulls; with all
        /// three null the total is 0.
        /// </summary>
        private int CalculateTotalPayment()
        {
            var sum = 0;

            if (this.CollegeDetail.ParentContribution.HasValue)
            {
                sum += this.CollegeDetail.ParentContribution.Value;
            }

            if (this.CollegeDetail.StudentContribution.HasValue)
            {
                sum += this.CollegeDetail.StudentContribution.Value;
            }

            if (this.CollegeDetail.WorkStudy.HasValue)
            {
                sum += this.CollegeDetail.WorkStudy.Value;
            }

            return sum;
        }

        /// <summary>
        /// Adds Perkins, federal subsidized and federal unsubsidized amounts, skipping nulls: the
        /// same sum as CalculateTotalLoan without OtherLoans.
        /// </summary>
        private int CalculateTotalUnsubsidizedLoan()
        {
            var sum = 0;

            if (this.CollegeDetail.PerkinsLoan.HasValue)
            {
                sum += this.CollegeDetail.PerkinsLoan.Value;
            }

            if (this.CollegeDetail.FedSubLoan.HasValue)
            {
                sum += this.CollegeDetail.FedSubLoan.Value;
            }

            if (this.CollegeDetail.FedUnsubLoan.HasValue)
            {
                sum += this.CollegeDetail.FedUnsubLoan.Value;
            }

            return sum;
        }
    }
}
