/*
 * Loads a college's financial detail through the inherited GetDetail and formats it for display.
 * It produces graduation debt, starting salary, monthly payment, the payment's share of income,
 * and a debt-burden rating with a tooltip. GetDetailValue is the entry point, and
 * DebtBurdenPopupCommand shows the tooltip text that method prepared, so the alert has no text
 * until it has run. FirstTime starts false here and turns true only after a successful fill.
 * StripTagsCharArray is a static helper that touches no instance state.
 */
using SellaFen.Forms;
using SellaFen.Data;
using SellaFen.Models;
using SellaFen.ViewModels;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using System.Text.RegularExpressions;

namespace SellaFen
{
    public class CollegeDebtViewModel : SuggestedCollegeDetailViewModel
    {
        private string _debtAtGradutation;

        public string DebtAtGradutation
        {
            get { return _debtAtGradutation; }
            set
            {
                _debtAtGradutation = value;
            }
        }

        private string _debtBurdenTooltip;

        public string DebtBurdenTooltip
        {
            get { return _debtBurdenTooltip; }
            set
            {
                _debtBurdenTooltip = value;
            }
        }

        private string _medianStartingSalary;

        public string MedianStartingSalary
        {
            get { return _medianStartingSalary; }
            set
            {
                _medianStartingSalary = value;
            }
        }

        private string _estimatedMonthlyPayment;

        public string EstimatedMonthlyPayment
        {
            get { return _estimatedMonthlyPayment; }
            set
            {
                _estimatedMonthlyPayment = value;
            }
        }

        private string _percentofStartingSalary;

        public string PercentofStartingSalary
        {
            get { return _percentofStartingSalary; }
            set
            {
                _percentofStartingSalary = value;
            }
        }

        private string _debtBurden;

        public string DebtBurden
        {
            get { return _debtBurden; }
            set
            {
                _debtBurden = value;
            }
        }

        private int _giftAid;

        public int GiftAid
        {
            get { return _giftAid; }
            set
            {
                _giftAid = value;
            }
        }

        private bool _firstTime;

        public bool FirstTime
        {
            get { return _firstTime; }
            set
            {
                _firstTime = value;
            }
        }

        public string PayScaleUrl => "http://payscale.com";

        public string HelpLoanUrl => "https://www.sellafen.example/page/student-loan-options/";
        public string HelpLoanText => "Help with student loans";
        
        public CollegeDebtViewModel()
        {
            this.FirstTime = false;
            if (RequireAccountViewModel != null)
            {
                RequireAccountViewModel.Message = $"See your debt and student loan payment estimates for this college. Log in or create a free SellaFen account.";
            }
        }

        public async Task<bool> GetDetailValue()
        {
            var result = false;
            try
            {
                // The fetch and the loading dialog run only when the base class holds no detail
                // yet.
                if (this.CollegeDetail == null)
                {
                    DialogService.ShowLoading(Tools.DefaultLoadingDialogText);

                    result = await GetDetail("detailspartfinancial");
                    DialogService.HideLoading();
                }

                if (this.CollegeDetail != null)
                {
                    this.GiftAid = this.CollegeDetail.GiftAid;
                    // Each amount goes through Convert.ToInt32 and then C0 under
                    // GlobalMethod.CultureUS, giving a whole-number currency string independent of
                    // the device culture.
                    this.DebtAtGradutation = string.Format(GlobalMethod.CultureUS, "{0:C0}", Convert.ToInt32(this.CollegeDetail.TotalDebtAtGraduation));
                    this.MedianStartingSalary = string.Format(GlobalMethod.CultureUS, "{0:C0}", Convert.ToInt32(this.CollegeDetail.EstimatedStartingSalary));
                    this.EstimatedMonthlyPayment = string.Format(GlobalMethod.CultureUS, "{0:C0}", Convert.ToInt32(this.CollegeDetail.MonthlyPayment));
                    this.DebtBurden = this.CollegeDetail.DebtBurden;
                    // P1 multiplies by 100 and keeps one decimal, using the current culture rather
                    // than CultureUS. The Replace drops any space before the percent sign: 0.125
                    // gives "12.5%", and "12,5 %" becomes "12,5%".
                    this.PercentofStartingSalary = String.Format("{0:P1}", this.CollegeDetail.PmtPctOfIncome).Replace(" ", "");

                    // Removes tags and &nbsp; so the tooltip reads as plain text in an alert. A
                    // null tooltip throws here and the method returns false.
                    var rpTooltip = Regex.Replace(this.CollegeDetail.DebtBurdenTooltip, "<[^>]+>|&nbsp;", "").Trim();
                    // Collapses each run of two or more whitespace characters, newlines included,
                    // into one space, so "Low\n\n  risk" becomes "Low risk"; a single newline is
                    // kept.
                    this.DebtBurdenTooltip = Regex.Replace(rpTooltip, "\\s{2,}", " ");
                    // Reached only after every field above has been set without an exception.
                    this.FirstTime = true;
                    result = true;
                }
            }
            catch (Exception ex)
            {
                // The exception is reported and swallowed, so the method returns false unless
                // GetDetail had already returned true.
                GlobalMethod.CrashReportingService.SendException(ex);
            }
            finally
            {
                // Runs on every exit, so the loading dialog also closes when GetDetail or the
                // formatting throws.
                GlobalMethod.DialogService.HideLoading();
            }
            return result;
        }

        /// <summary>
        /// Each read builds a new Command that shows DebtBurdenTooltip as it stands at execution
        /// time.
        /// </summary>
        public ICommand DebtBurdenPopupCommand => new Xamarin.Forms.Command(EventDebtBurdenPopupCommand);

        private void EventDebtBurdenPopupCommand()
        {
            DialogService.Alert(DebtBurdenTooltip, "Debt Burden", "Close");
        }

        /// <summary>
        /// Copies only the characters outside angle brackets into a buffer sized to the input,
        /// since the result is never longer; "&lt;b&gt;Hi&lt;/b&gt; there" yields "Hi there". Every
        /// '&gt;' is dropped, even outside a tag. An unclosed '&lt;' drops the rest of the string,
        /// entities such as &amp;nbsp; are kept, and a null source throws.
        /// </summary>
        public static string StripTagsCharArray(string source)
        {
            char[] array = new char[source.Length];
            int arrayIndex = 0;
            bool inside = false;

            for (int i = 0; i < source.Length; i++)
            {
                char let = source[i];
                if (let == '<')
                {
                    inside = true;
                    continue;
                }
                if (let == '>')
                {
                    inside = false;
                    continue;
                }
                if (!inside)
                {
                    array[arrayIndex] = let;
                    arrayIndex++;
                }
            }
            return new string(array, 0, arrayIndex);
        }
    }
}
