/*
 * Drives a page where a logged-in student picks an annual-income bracket and an asset bracket from
 * two pickers, then moves on through the view model's next command. The constructor creates the
 * page's view model and passes UpdateSelectBoxes to its Init, which fills the pickers' string
 * collections with item texts. On each appearance, a profile view model is initialised with
 * FillStudentFinancialData, which preselects the brackets that contain the stored income and asset
 * totals. Picker changes map the chosen text back to its item, and the Next button appears once
 * both selections resolve to items.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using SellaFen.Models;
using static SellaFen.ViewModels.FamilyInfoViewModel;
using SellaFen.ViewModels;
namespace SellaFen.Forms.Views
{
    public partial class FamilyInfoStudentIncomeView : ContentPage
    {
        /// <summary>
        /// Both view models are created in the constructor, and only when the user is logged in.
        /// </summary>
        private FamilyInfoStudentIncomeViewModel _viewModel;
        private ProfileViewModel _profileViewModel;
        /// <summary>
        /// Bound as the pickers' ItemsSource, so texts added by UpdateSelectBoxes show up in the
        /// pickers; each holds only the Text of the view model items, in the same order.
        /// </summary>
        private ObservableCollection<string> _annualIncomeItems = new ObservableCollection<string>();
        private ObservableCollection<string> _assetsInfoItems = new ObservableCollection<string>();

        public FamilyInfoStudentIncomeView()
        {
            InitializeComponent();
            // Logged-out users are sent to the social login view instead, and none of the fields
            // below are set up.
            if (GlobalMethod.IsLoggedIn())
            {
                _viewModel = new FamilyInfoStudentIncomeViewModel();
                _profileViewModel = new ProfileViewModel();
                _viewModel.Init(UpdateSelectBoxes);
                pkrAnnualIncome.ItemsSource = _annualIncomeItems;
                pkrAssetsInfo.ItemsSource = _assetsInfoItems;

                lblAnnualIncomeCaption.Text = _viewModel.CaptionIncome;
                lblAssetsCaption.Text = _viewModel.CaptionAssets;

                try
                {
                    // The cast yields null when the main page is not a NavigationPage, and the
                    // resource lookup fails if the key is absent; either error is caught and
                    // reported instead of stopping the page from being built.
                    var root = Application.Current.MainPage as NavigationPage;
                    root.BarBackgroundColor = Color.White;
                    root.BarTextColor = (Color)Application.Current.Resources["CustomBlack"];
                }
                catch (Exception ex)
                {
                    GlobalMethod.CrashReportingService.SendException(ex);
                }
            }
            else
            {
                Main.ShowView<LoginWithSocialView>();
            }
        }

        protected override void OnAppearing()
        {
			try
			{
				base.OnAppearing();
				GlobalMethod.AnalyticService.SendCurrentScreen(nameof(FamilyInfoStudentIncomeView));

				// Loading is hidden by FillStudentFinancialData, on an exception, or below when
				// logged out.
				GlobalMethod.DialogService.ShowLoading(SellaFen.Data.Tools.DefaultLoadingDialogText);

				if (GlobalMethod.IsLoggedIn())
				{
					// FillStudentFinancialData is passed as a callback that preselects the pickers
					// from the profile's stored totals.
					_profileViewModel.Init(FillStudentFinancialData);
				}
				else
				{
					GlobalMethod.DialogService.HideLoading();
				}
			}
			catch(Exception ex)
			{
				GlobalMethod.DialogService.HideLoading();
				GlobalMethod.CrashReportingService.SendException(ex);
			}
        }

        public void Event_FinancialLabelInfoClicked(object sender, EventArgs e)
        {
            _viewModel.FinancialMessageCommand.Execute(sender);
        }

        public void Event_AnnualIncomeInfoClicked(object sender, EventArgs e)
        {
            _viewModel.TooltipPopupCommandStudentIncome.Execute(sender);
        }

        public void Event_AnnualIncomeChanged(object sender, EventArgs e)
        {
            string selectedText = pkrAnnualIncome.SelectedItem as string;
            // Pickers hold only strings, so the selection is mapped back to its item by matching
            // Text; the first match wins, and a text with no match gives null.
            StudentIncome studentIncome = _viewModel.StudentIncomes.FirstOrDefault(x => x.Text == selectedText);
            _viewModel.StudentIncome = studentIncome;
            // The button is shown once both selections resolve to items; nothing in this class
            // hides it again.
            if (_viewModel.StudentIncome != null && _viewModel.StudentAssets != null)
            {
                btnNext.IsVisible = true;
            }
        }

        public void Event_AssetsInfoClicked(object sender, EventArgs e)
        {
            _viewModel.TooltipPopupCommandStudentAsset.Execute(sender);
        }

        public void Event_AssetsInfoChanged(object sender, EventArgs e)
        {
            string selectedText = pkrAssetsInfo.SelectedItem as string;
            // Same text lookup as for the income picker, run against the asset list.
            SelectListItem selectedAssetInfo = _viewModel.AssetSelectList.FirstOrDefault(x => x.Text == selectedText);
            _viewModel.StudentAssets = selectedAssetInfo;
            if (_viewModel.StudentIncome != null && _viewModel.StudentAssets != null)
            {
                btnNext.IsVisible = true;
            }
        }

        public void Event_NextButtonClicked(object sender, EventArgs e)
        {
            _viewModel.NextCommand.Execute(sender);
        }

        private void UpdateSelectBoxes()
        {
            // Appends the Text of every item in list order, so picker positions line up with the
            // view model lists.
            _viewModel.StudentIncomes.ForEach(x => _annualIncomeItems.Add(x.Text));

            _viewModel.AssetSelectList.ForEach(x => _assetsInfoItems.Add(x.Text));
        }

        private void FillStudentFinancialData()
        {
            // The dialog is hidden before the bracket search, so it closes even if the search
            // below throws.
            GlobalMethod.DialogService.HideLoading();
            var totalIncome = _profileViewModel.profileFamilyInfoViewModel.StudentTotalIncome;
            var assets = _profileViewModel.profileFamilyInfoViewModel.StudentTotalAssets;

            // Income and assets use separate try blocks, so a parse failure in one list does not
            // skip preselecting the other.
            try
            {
                if (totalIncome != null)
                {
                    // Each item is taken as the upper bound of the range (previous Value, its
                    // Value], with 0 as the lower bound for the first item. With Values 5000,
                    // 10000, 20000, a total of 7500 fails the first item and matches the second,
                    // since 7500 <= 10000 and 7500 > 5000.
                    for (int i = 0; i < _viewModel.StudentIncomes.Count; i++)
                    {
                        var studentIncome = _viewModel.StudentIncomes[i];
                        // int.Parse throws on a non-numeric Value; the catch reports it, and this
                        // search sets no selection.
                        var currentValue = int.Parse(studentIncome.Value);
                        var lastValue = 0;
                        if (i != 0)
                        {
                            lastValue = int.Parse(_viewModel.StudentIncomes[i - 1].Value);
                        }

                        // The first item also takes totals at or below zero, because this check
                        // has no lower bound.
                        if (i == 0)
                        {
                            if (totalIncome <= currentValue)
                            {
                                pkrAnnualIncome.SelectedItem = studentIncome.Text;
                                break;
                            }
                        }

                        // Any total that gets this far takes the last item without a comparison,
                        // so with the Values above, 25000 selects the third bracket.
                        if (i == _viewModel.StudentIncomes.Count - 1)
                        {
                            pkrAnnualIncome.SelectedItem = studentIncome.Text;
                            break;
                        }

                        if (totalIncome <= currentValue && totalIncome > lastValue)
                        {
                            pkrAnnualIncome.SelectedItem = studentIncome.Text;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                GlobalMethod.CrashReportingService.SendException(ex);
            }

            try
            {
                if (assets != null)
                {
                    // Same bracket search as for income, applied to the asset list and its picker.
                    for (int i = 0; i < _viewModel.AssetSelectList.Count; i++)
                    {
                        var assetValueText = _viewModel.AssetSelectList[i];
                        var currentValue = int.Parse(assetValueText.Value);
                        var lastValue = 0;
                        if (i != 0)
                        {
                            lastValue = int.Parse(_viewModel.AssetSelectList[i - 1].Value);
                        }

                        if (i == 0)
                        {
                            if (assets <= currentValue)
                            {
                                pkrAssetsInfo.SelectedItem = assetValueText.Text;
                                break;
                            }
                        }

                        if (i == _viewModel.AssetSelectList.Count - 1)
                        {
                            pkrAssetsInfo.SelectedItem = assetValueText.Text;
                            break;
                        }

                        if (assets <= currentValue && assets > lastValue)
                        {
                            pkrAssetsInfo.SelectedItem = assetValueText.Text;
                            break;
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Reported like an income failure; if the asset search fails, the asset picker
                // keeps whatever selection it had.
                GlobalMethod.CrashReportingService.SendException(ex);
            }
        }
    }
}
