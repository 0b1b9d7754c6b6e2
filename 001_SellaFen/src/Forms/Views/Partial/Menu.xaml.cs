/*
 * Builds the side menu page by creating a view model, showing its menu items in the list and
 * passing each selection back to it. Below the list it adds at most one button, depending on login
 * and profile state, and then a version label. The menu items are read only after the view model's
 * Initialize has run.
 */
using System;
using SellaFen.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Svg;
using SellaFen.Forms.Controls;

namespace SellaFen.Forms.Views.Partial
{
    public partial class Menu : ContentPage
    {
        MainViewModel _mainViewModel = null;

        public Menu()
        {
            _mainViewModel = new MainViewModel();

            // InitializeComponent creates lstMenuItems, stkMainContent and imgMenuLogo from the
            // XAML, so the lines below that use them must come after it.
            InitializeComponent();

            _mainViewModel.Initialize();
            lstMenuItems.ItemsSource = _mainViewModel.MenuItems;

            lstMenuItems.ItemSelected += EventHandler_ItemSelected;
            imgMenuLogo.Source = SvgImageSource.FromSvgResource("SellaFen.Forms.Resources.Images.cr_logo_horizontal_green.svg");

            // Logged-out users get Create Account. Logged-in users get Complete Profile only when
            // the view model flags an incomplete profile, and otherwise no button is added.
            if (!GlobalMethod.IsLoggedIn())
            {
                Button btnCreateAccount = new Button
                {
                    Text = "Create Account",
                    TextColor = Color.Black,
                    Style = (Style)Application.Current.Resources["BlackButtonStyle"],
                    Margin = new Thickness(40, 10, 40, 10),
                    HeightRequest = 45
                };

                btnCreateAccount.Clicked += EventHandler_CreateAccountButtonClick;
                stkMainContent.Children.Add(btnCreateAccount);
            }
            else if (_mainViewModel.ShowIncompleteProfileMessage == true)
            {
                Button btnCompleteProfile = new Button
                {
                    Text = "Complete Profile",
                    TextColor = Color.Black,
                    Style = (Style)Application.Current.Resources["BlackButtonStyle"],
                    Margin = new Thickness(40, 10, 40, 10),
                    HeightRequest = 45
                };

                btnCompleteProfile.Clicked += EventHandler_CompleteProfileButtonClick;
                stkMainContent.Children.Add(btnCompleteProfile);
            }

            // This is added after any button, so the version label sits below it at the end of the
            // stack.
            stkMainContent.Children.Add(new Label()
            {
                Text = $"  Version {GlobalMethod.SettingsService.ReturnAppVersionName()}",
                Margin = new Thickness(10),
                Style = (Style)Application.Current.Resources["MainNavPageLabelStyle"],
                FontSize = 15
            });

            if (Device.RuntimePlatform == Device.iOS)
            {
                // On iOS the title is blanked and a font glyph icon is set instead, so the menu
                // toggle shows the icon rather than the "SellaFen" title from the XAML.
                this.Title = " ";
                this.IconImageSource = new FontImageSource()
                {
                    FontFamily = "FaLight",
                    Size = 20,
                    Glyph = "\uf0c9",
                };
            }
        }

        private void EventHandler_ItemSelected(object sender, EventArgs e)
        {
            // The list's current selection is cast to MenuViewModel and handed to the view model,
            // which decides what to do with it.
            _mainViewModel.ExecuteSelectMenuItemCommand((MenuViewModel)lstMenuItems.SelectedItem);
        }

        private void EventHandler_CreateAccountButtonClick(object sender, EventArgs e)
        {
            Main.ShowView<SignupView>();
        }

        private void EventHandler_CompleteProfileButtonClick(object sender, EventArgs e)
        {
            // A new IncompleteProfileViewModel is created only to run its ContinueCommand, with
            // the tapped button passed as the command parameter.
            IncompleteProfileViewModel incompleteProfileViewModel = new IncompleteProfileViewModel();
            incompleteProfileViewModel.ContinueCommand.Execute(sender);
        }
    }
}
