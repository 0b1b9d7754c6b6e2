/*
 * Shows a page where a logged-in user picks parent annual income and parent assets from two
 * pickers. The constructor creates the view models and passes UpdateSelectBoxes as a callback that
 * copies each option's text into the pickers' collections; logged-out users are sent to the login
 * view instead. On appearing, a loading dialog is shown and the profile view model is initialised
 * with FillParentFinancialData, which hides the dialog and preselects each picker from the stored
 * numeric totals. The selection handlers map the chosen text back to an option object and reveal
 * the next button once both are set.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using SellaFen.Data;
using SellaFen.ViewModels;
using static SellaFen.ViewModels.FamilyInfoViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace SellaFen.Forms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FamilyInfoParentIncomeView
    {
        private FamilyInfoParentIncomeViewModel _viewModel;
        private ProfileViewModel _profileViewModel;
        /// <summary>
        /// These collections are the pickers' ItemsSource and hold only option texts, so a
        /// selection is turned back into an option by matching its text.
        /// </summary>
        private ObservableCollection<string> _annualIncomeItems = new ObservableCollection<string>();
        private ObservableCollection<string> _assetsInfoItems = new ObservableCollection<string>();
        
        public FamilyInfoParentIncomeView()
        {
            InitializeComponent();
            // The view model fields are only created here, which is why OnAppearing checks the
            // login state again before using _profileViewModel.
            if (GlobalMethod.IsLoggedIn())
            {
                _viewModel = new FamilyInfoParentIncomeViewModel();
                _profileViewModel = new ProfileViewModel();
                // The collections are the same objects before and after this call, so items the
                // callback adds still reach the pickers once they are bound below.
                _viewModel.Init(UpdateSelectBoxes);
                pkrAnnualIncome.ItemsSource = _annualIncomeItems;
                pkrAssetsInfo.ItemsSource = _assetsInfoItems;
                lblAnnualIncomeCaption.Text = _viewModel.CaptionIncome;
                lblAssetsCaption.Text = _viewModel.CaptionAssets;
                try
                {
                    // If MainPage is not a NavigationPage, or the colour resource is missing, the
                    // exception is reported and the bar keeps its default colours.
                    NavigationPage navigation = (NavigationPage) Application.Current.MainPage;
                    navigation.BarBackgroundColor = Color.White;
                    navigation.BarTextColor = (Color)Application.Current.Resources["CustomBlack"];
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
                GlobalMethod.AnalyticService.SendCurrentScreen(nameof(FamilyInfoParentIncomeView));
                // The dialog is hidden by FillParentFinancialData, by the logged-out branch or by
                // the catch block.
                GlobalMethod.DialogService.ShowLoading(Tools.DefaultLoadingDialogText);
                if (GlobalMethod.IsLoggedIn())
                {
                    _profileViewModel.Init(FillParentFinancialData);
                }
                else
                {
                    GlobalMethod.DialogService.HideLoading();
                }
            }
            catch (Exception e)
            {
                GlobalMethod.DialogService.HideLoading();
                GlobalMethod.CrashReportingService.SendException(e);
            }
        }
        
        public void Event_FinancialLabelInfoClicked(object sender, EventArgs e)
        {
            _viewModel.FinancialMessageCommand.Execute(sender);
        }

        public void Event_AnnualIncomeInfoClicked(object sender, EventArgs e)
        {
            _viewModel.TooltipPopupCommandParentIncome.Execute(sender);
        }

        public void Event_AnnualIncomeChanged(object sender, EventArgs e)
        {
            string selectedText = pkrAnnualIncome.SelectedItem as string;
            // If no option has this text, the result is null and the next button stays hidden; if
            // two options share a text, the first one wins.
            _viewModel.ParentIncome = _viewModel.ParentIncomes.FirstOrDefault(x => x.Text == selectedText);
            if (_viewModel.ParentIncome != null && _viewModel.ParentAssets != null)
            {
                btnNext.IsVisible = true;
            }
        }

        public void Event_AssetsInfoClicked(object sender, EventArgs e)
        {
            _viewModel.TooltipPopupCommandParentAsset.Execute(sender);
        }
        
        public void Event_AssetsInfoChanged(object sender, EventArgs e)
        {
            string selectedText = pkrAssetsInfo.SelectedItem as string;
            _viewModel.ParentAssets = _viewModel.AssetSelectList.FirstOrDefault(x => x.Text == selectedText);
            if (_viewModel.ParentIncome != null && _viewModel.ParentAssets != null)
            {
                btnNext.IsVisible = true;
            }
        }

        public void Event_NextButtonClicked(object sender, EventArgs e)
        {
            _viewModel.NextCommand.Execute(sender);
        }

        /// <summary>
        /// Items are appended without clearing, so the pickers gain duplicate entries if this runs
        /// more than once.
        /// </summary>
        private void UpdateSelectBoxes()
        {
            _viewModel.ParentIncomes.ForEach(x =>
            {
                _annualIncomeItems.Add(x.Text);
            });
            _viewModel.AssetSelectList.ForEach(x =>
            {
                _assetsInfoItems.Add(x.Text);
            });
        }

        private void FillParentFinancialData()
        {
            // The dialog is hidden before any parsing, so a failure below cannot leave it on
            // screen.
            GlobalMethod.DialogService.HideLoading();
            int? income = _profileViewModel.profileFamilyInfoViewModel.ParentTotalIncome;
            int? asset = _profileViewModel.profileFamilyInfoViewModel.ParentTotalAssets;
            // fill income picker
            try
            {
                // Each option's Value is read as the upper bound of a bracket. For example, with
                // values 10000, 30000 and 50000 and an income of 25000, index 0 fails because
                // 25000 > 10000, and index 1 matches because 25000 <= 30000 and 25000 > 10000, so
                // the second option is selected.
                if (income != null)
                {
                    int i = 0;
                    foreach (var parentIncome in _viewModel.ParentIncomes)
                    {
                        // A Value that is not an integer makes int.Parse throw; the catch reports
                        // it and leaves this picker unselected.
                        int currentValue = int.Parse(parentIncome.Value);
                        int lastValue = 0;
                        if (i != 0)
                        {
                            lastValue = int.Parse(_viewModel.ParentIncomes[i-1].Value);
                        }
                        if (i == 0 && income <= currentValue)
                        {
                            pkrAnnualIncome.SelectedItem = parentIncome.Text;
                            break;
                        }
                        // The last option is selected whenever it is reached, even for an income
                        // above its own value, e.g. 70000 with the values above.
                        if (i == _viewModel.ParentIncomes.Count - 1)
                        {
                            pkrAnnualIncome.SelectedItem = parentIncome.Text;
                            break;
                        }
                        if (income <= currentValue && income > lastValue)
                        {
                            pkrAnnualIncome.SelectedItem = parentIncome.Text;
                            break;
                        }
                        i++;
                    }
                }
            }
            catch (Exception ex)
            {
                GlobalMethod.CrashReportingService.SendException(ex);
            }
            // fill asset picker
            try
            {
                // Assets use the same bracket lookup as income, over AssetSelectList.
                if (asset != null)
                {
                    int i = 0;
                    foreach (var parentAsset in _viewModel.AssetSelectList)
                    {
                        int currentValue = int.Parse(parentAsset.Value);
                        int lastValue = 0;
                        if (i != 0)
                        {
                            lastValue = int.Parse(_viewModel.AssetSelectList[i-1].Value);
                        }
                        if (i == 0 && asset <= currentValue)
                        {
                            pkrAssetsInfo.SelectedItem = parentAsset.Text;
                            break;
                        }
                        if (i == _viewModel.AssetSelectList.Count - 1)
                        {
                            pkrAssetsInfo.SelectedItem = parentAsset.Text;
                            break;
                        }
                        if (asset <= currentValue && asset > lastValue)
                        {
                            pkrAssetsInfo.SelectedItem = parentAsset.Text;
                            break;
                        }
                        i++;
                    }
                }
            }
            catch (Exception ex)
            {
                GlobalMethod.CrashReportingService.SendException(ex);
            }
        }
    }
}
