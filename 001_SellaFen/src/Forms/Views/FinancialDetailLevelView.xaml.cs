/*
 * Builds a page where a logged-in user picks one financial detail level. The constructor turns
 * each entry of the view model's FinancialDetailLevels into a grid row holding a radio button and
 * an info button, all in one radio group. It then asks the profile view model to load and, through
 * a callback, checks the row whose text matches the stored level. Checking a row stores the
 * matching item on the view model and shows the Next button. If the user is not logged in, the
 * login view is shown instead.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using SellaFen.Data;
using SellaFen.Models;
using SellaFen.ViewModels;
using static SellaFen.ViewModels.FamilyInfoViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace SellaFen.Forms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FinancialDetailLevelView : ContentPage
    {
        private FinancialDetailLevelViewModel _viewModel;
        private ObservableCollection<string> _financialDetailOptions = new ObservableCollection<string>();
        private ProfileViewModel _profileViewModel;
        public FinancialDetailLevelView()
        {
            InitializeComponent ();

            if(GlobalMethod.IsLoggedIn()){
                _viewModel = new FinancialDetailLevelViewModel();
                _profileViewModel = new ProfileViewModel();
                
                lblFinanicalDataCaption.Text = _viewModel.Caption;

                // Only the display text is kept, and each row uses it as both Value and Content,
                // so every later lookup matches rows to items by text; if two items share a text,
                // the first one wins.
                _viewModel.FinancialDetailLevels.ForEach(x => {
                    _financialDetailOptions.Add(x.Text);
                });

                foreach(string option in _financialDetailOptions){
                    // The first column takes the remaining width for the radio button, and the
                    // second is a fixed 30 units wide for the info icon.
                    Grid gridContainer = new Grid{
                        ColumnDefinitions = new ColumnDefinitionCollection{ 
                            new ColumnDefinition{ },
                            new ColumnDefinition{ Width = 30 }
                        },
                        RowDefinitions = new RowDefinitionCollection{
                            new RowDefinition{ }
                        }
                    };
                    
                    RadioButton financialDetailOption = new RadioButton(){
                        GroupName = "FinancialDetailsOptions",
                        Value = option,
                        Content = option,
                        FontFamily = "CabinBold",
                        VerticalOptions = LayoutOptions.Center,
                        Padding = new Thickness(10, 0, 0, 0)
                    };
                    financialDetailOption.CheckedChanged += Event_FinancialDetailChanged;
                    // The radio button must be added first, as child 0, because the info handler
                    // and FillFinancialDetailsOption both read Children[0] to find it.
                    gridContainer.Children.Add(financialDetailOption,0,0);

                    Button financialDetailInfoUsage = new Button
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Text = "\uF05A",
                        FontFamily = "FaSolid",
                        TextColor = (Color) Application.Current.Resources["CustomGray"],
                        BackgroundColor = Color.Transparent,
                        FontSize = 25
                    };
                    financialDetailInfoUsage.Clicked += Event_FinancialDetailTooltopClicked;
                    gridContainer.Children.Add(financialDetailInfoUsage, 1, 0);

                    stkOptions.Children.Add(gridContainer);
                }

                try{
                    // If MainPage is not a NavigationPage, nav is null, and the exception is
                    // reported below while the page keeps default bar colours.
                    var nav = (Xamarin.Forms.Application.Current.MainPage as Xamarin.Forms.NavigationPage);
                    nav.BarBackgroundColor = Xamarin.Forms.Color.White;
                    nav.BarTextColor = (Color) Xamarin.Forms.Application.Current.Resources["CustomBlack"];
                }
                catch(Exception ex){
                    GlobalMethod.CrashReportingService.SendException(ex);
                }

                try{
                    GlobalMethod.DialogService.ShowLoading(Tools.DefaultLoadingDialogText);
                    // FillFinancialDetailsOption is passed as the callback; the finally block and
                    // the callback both hide the loading dialog, so it is dismissed whether the
                    // callback runs before or after Init returns.
                    _profileViewModel.Init(FillFinancialDetailsOption);
                }
                catch(Exception ex){
                    GlobalMethod.CrashReportingService.SendException(ex);
                }
                finally
                {
                    GlobalMethod.DialogService.HideLoading();
                }
                }
            else{
                Main.ShowView<LoginWithSocialView>();
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            GlobalMethod.AnalyticService.SendCurrentScreen("FinancialDetailLevelView");
        }

        public void Event_FinancialDetailChanged(Object sender, EventArgs e){
            try{
                RadioButton radioButton = sender as RadioButton;

                // CheckedChanged also fires on the button that becomes unchecked, so only the
                // newly checked one updates the selection.
                if(radioButton.IsChecked){
                    var selectedText = radioButton.Value;

                    // If no item has this text, the stored item is null.
                    SelectListItem finanlcialDetailLevelItem = _viewModel.FinancialDetailLevels.FirstOrDefault(x => {
                        return x.Text.Equals(selectedText);
                    });
                    
                    _viewModel.FinancialDetailLevelItem = finanlcialDetailLevelItem;
                    btnNext.IsVisible = true;
                }
            }
            catch(Exception ex){
                // Any exception while selecting is reported and the user is sent to DiscoverView.
                GlobalMethod.CrashReportingService.SendException(ex);
                Main.ShowView<DiscoverView>();
            }
        }

        public void Event_FinancialDetailTooltopClicked(Object sender, EventArgs e){
            try{
                // The info button's parent is its row grid, so child 0 of that grid is the radio
                // button for the same option, and its Value holds the option text.
                RadioButton radioButtonOption = ((sender as Button).Parent as Grid).Children[0] as RadioButton;
                string infoText = _viewModel.GetInfoForDetailLevelString(radioButtonOption.Value as string);
                GlobalMethod.DialogService.Alert(infoText);
            }
            catch(Exception ex){
                GlobalMethod.CrashReportingService.SendException(ex);
            }
        }

        public void Event_FinancialLabelInfoClicked(Object sender, EventArgs e){
            _viewModel.FinancialMessageCommand.Execute(sender);
        }

        public void Event_NextButtonClicked(Object sender, EventArgs e){
            _viewModel.NextCommand.Execute(sender);
        }

        /// <summary>
        /// Runs as the profile load callback and preselects the level saved in the profile.
        /// </summary>
        private void FillFinancialDetailsOption(){
            GlobalMethod.DialogService.HideLoading();
            string selectedDetailLevelText = _profileViewModel.profileFamilyInfoViewModel.FinancialDetailLevelText;

            foreach(var child in stkOptions.Children){
                RadioButton radioButtonOption = (child as Grid).Children[0] as RadioButton;
                // The loop stops at the first match, so at most one row is checked. Setting
                // IsChecked raises CheckedChanged, which stores the item and shows Next, just as a
                // tap would. With no match, every row stays unchecked.
                if(selectedDetailLevelText.Equals((string) radioButtonOption.Value)){
                    radioButtonOption.IsChecked = true;
                    return;
                }
            }
        }
    }
}
