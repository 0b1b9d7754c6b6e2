using SellaFen.Data;
using SellaFen.Helpers;
using SellaFen.Models;
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace SellaFen.ViewModels
{
    /// <summary>
    /// The "Find Scholarships Near You" prompt: the phone's position or a zip code becomes the
    /// location of the Discover lists, which are shown next.
    /// </summary>
    public class ChangeLocationViewModel : BaseViewModel
    {
        private string _zipCode;

        public void Init()
        {
        }

        public string ZipCode
        {
            get { return _zipCode; }
            set { _zipCode = value; }
        }

        public ICommand LocateCommand
        {
            get { return new Command(ExecuteGetLocation); }
        }

        /// <summary>
        /// When the device reports location as unavailable, permission is requested first. A
        /// refusal shows the settings hint and stays on this page.
        /// </summary>
        async void ExecuteGetLocation()
        {
            try
            {
                if (!GlobalMethod.GeoLocatorService.IsGeoLocationAvailable)
                {
                    if (!await GlobalMethod.GeoLocatorService.AllowLocationAsync())
                    {
                        DialogService.Alert("Please enable location services in Settings > Scholarship Calculator > Location ");
                        return;
                    }
                }

                DialogService.ShowLoading("Locating...");
                var hasLocation = await GlobalMethod.SetLocationCoordinates();
                DialogService.HideLoading();
                if (!hasLocation)
                {
                    DialogService.Alert("Unable to retrieve location. You may go to settings and enable location for the app and try again.");
                    return;
                }

                // Remove saved zipcode since near me location takes precendence
                Tools.PostalCode = string.Empty;
                ShowViewModel<DiscoverViewModel>();
            }
            catch (UnauthorizedAccessException ex)
            {
                LogHelper.Log(ex.StackTrace);
                DialogService.HideLoading();
                DialogService.Alert("Please enable location services in Settings > Scholarship Calculator > Location ");
            }
        }

        public ICommand FindByZipCommand
        {
            get { return new Command(FindCollegesByZip); }
        }

        void FindCollegesByZip()
        {
            if (string.IsNullOrEmpty(ZipCode) || !ValidationHelper.IsUSorCanadianZipCode(ZipCode))
            {
                DialogService.Alert("Please enter a valid zip code.");
                return;
            }

            // The lists take the position before a zip code, so a chosen zip code replaces the position.
            Tools.curr_coordinates = new Coordinates();
            Tools.PostalCode = ZipCode;
            ShowViewModel<DiscoverViewModel>();
        }
    }
}
