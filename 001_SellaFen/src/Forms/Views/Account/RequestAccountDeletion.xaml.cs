/*
 * Shows a page where a user confirms their name and email and asks for their account to be
 * deleted. The constructor pre-fills the fields from shared `Data.Tools` values and recolours the
 * navigation bar. `OnAppearing` logs the screen view. The button handler checks the three fields,
 * asks for confirmation, and only after OK sends a feedback message. It then shows a success or
 * failure alert based on the awaited result.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SellaFen.Forms.Views.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RequestAccountDeletion : ContentPage
    {
        public RequestAccountDeletion()
        {
            InitializeComponent();

            entFirstName.Text = SellaFen.Data.Tools.FirstName;
            entLastName.Text = SellaFen.Data.Tools.LastName;
            entEmailAddress.Text = Data.Tools.email;

            try
            {
                // If `MainPage` is not a `NavigationPage`, `as` yields null and the next line
                // throws. A missing resource key or a non-Color value also throws. Each case is
                // reported and the page still opens.
                var navPage = Application.Current.MainPage as NavigationPage;
                navPage.BarBackgroundColor = (Color)Application.Current.Resources["CustomBeige"];
                navPage.BarTextColor = (Color)Application.Current.Resources["CustomBlack"];
            }
            catch (Exception ex)
            {
                GlobalMethod.CrashReportingService.SendException(ex);
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            GlobalMethod.AnalyticService.SendCurrentScreen("RequestAccountDeletion");
        }

        public void Event_RequestDeleteButtonClicked(object sender, EventArgs e)
        {
            // Fields are checked in order and only the first blank one is reported.
            // Whitespace-only text passes, since only null or empty is rejected.
            if (string.IsNullOrEmpty(entFirstName.Text))
            {
                GlobalMethod.DialogService.Alert("First Name cannot be blank");
                return;
            }
            else if (string.IsNullOrEmpty(entLastName.Text))
            {
                GlobalMethod.DialogService.Alert("Last Name cannot be blank");
                return;
            }
            else if (string.IsNullOrEmpty(entEmailAddress.Text))
            {
                GlobalMethod.DialogService.Alert("Email cannot be blank");
                return;
            }

            GlobalMethod.DialogService.Confirm(new Acr.UserDialogs.ConfirmConfig
            {
                Message = "Are you sure you would like to delete your account? If so then a message will be sent to us requesting deletion.",
                OnAction = async (bool okButtonClicked) =>
                {
                    if (okButtonClicked)
                    {
                        if(await GlobalMethod.SendFeedback("App user: " 
                            + Data.Tools.Username 
                            + " has requested an account deletion.\n"
                            + "Email: " + Data.Tools.email + "\n"
                            + "First Name: " + entFirstName.Text + "\n"
                            + "Last Name: " + entLastName.Text + "\n"
                            + "Message: " + edtMessage.Text))
                        {
                            GlobalMethod.DialogService.Alert("Deletion request has been sent. Please expect an email from support within one business day.");
                        }
                        else
                        {
                            GlobalMethod.DialogService.Alert("Failed to send request. Please try again or send your deletion request directly to help@support.example");
                        }
                        
                    }
                }
            });
            
        }
    }
}
