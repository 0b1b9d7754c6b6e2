/*
 * Builds a location-picking layout whose button handlers forward to a view model that is created
 * and initialized along with the control.
 */
using SellaFen.ViewModels;
using System;
using Xamarin.Forms;

namespace SellaFen.Forms.Views.Partial
{
    public partial class ChangeLocation : StackLayout
    {
        private ChangeLocationViewModel _viewModel = new ChangeLocationViewModel();

        public ChangeLocation()
        {
            InitializeComponent();
            _viewModel.Init();
        }

        public void Event_LocateMeClicked(object sender, EventArgs e)
        {
            _viewModel.LocateCommand.Execute(sender);
        }

        public void Event_FindClicked(object sender, EventArgs e)
        {
            // The zip entry text is copied into the view model before the command runs, since the
            // command receives only the sender as its parameter.
            _viewModel.ZipCode = entZipCode.Text;
            _viewModel.FindByZipCommand.Execute(sender);
        }
    }
}
