/*
 * Reusable XAML layout block whose save-button click handler, wired from markup, switches the app
 * to the social login view.
 */
using System;
using Xamarin.Forms;

namespace SellaFen.Forms.Views.Partial
{
    public partial class NeedToLogin : StackLayout
    {
        public NeedToLogin()
        {
            InitializeComponent();
        }

        public void Event_SaveButtonClicked(object sender, EventArgs e)
        {
            Main.ShowView<LoginWithSocialView>();
        }
    }
}
