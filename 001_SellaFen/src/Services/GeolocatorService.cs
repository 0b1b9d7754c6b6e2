/*
 * Wraps the Plugin.Geolocator device locator, taken from CrossGeolocator.Current and configured
 * with a desired accuracy in the constructor. It exposes whether geolocation is enabled and
 * available, and keeps the last latitude, longitude and timestamp in fields. GetLocation copies
 * these values from a position and reports success. The timeout defaults to 10000 ms, and the
 * timestamp starts at DateTime.MinValue until a position is copied in.
 */
using SellaFen.Helpers;
using Plugin.Geolocator.Abstractions;
using System;
using System.Threading.Tasks;
using Plugin.Geolocator;

namespace SellaFen.Services
{
    public class GeolocatorService : BaseViewModel, IGeoLocatorService
    {
        readonly IGeolocator _locator;
        /// <summary>
        /// The empty delegate initializers let the events be raised without a null check.
        /// </summary>
        public event EventHandler AuthorizationChanged = delegate { };
        public event EventHandler LocationUpdated = delegate { };
        double _latitude;
        double _longitude;

        private int _timeout = 10000;
        private DateTime _timestamp = DateTime.MinValue;

        /// <summary>
        /// Accuracy defaults to 2 and is set once on the shared locator, so it applies to every
        /// user of CrossGeolocator.Current.
        /// </summary>
        public GeolocatorService(double accuracy = 2)
        {
            _locator = CrossGeolocator.Current;
            _locator.DesiredAccuracy = accuracy;
        }


        #region IGeolocator

        public bool IsGeoLocationEnabled => _locator.IsGeolocationEnabled;

        public bool IsGeoLocationAvailable => _locator.IsGeolocationAvailable;

        /// <summary>
        /// no need to pass specific permission in Xamarin ios with latest Plugin.Geolocator version
        /// </summary>
        public bool IsGeoLocationAllowed => true;

        /// <summary>
        /// TimeoutInMillisconds: Timeout - Default 10000 ms 
        /// </summary>
        public int Timeout { get { return _timeout; } set { _timeout = value; } }


        public DateTime Timestamp { get { return _timestamp; } set { _timestamp = value; } }
        /// <summary>
        /// Updated Latitude value 
        /// </summary>
        public double Latitude { get { return _latitude; } set { _latitude = value; } }
        /// <summary>
        /// Updated Longitude value 
        /// </summary>
        public double Longitude { get { return _longitude; } set { _longitude = value; } }

        /// <summary>
        /// Modify as per your project in order to handle exception and messsage to the user
        /// </summary>
        public async Task<bool> GetLocation()
        {
            Plugin.Geolocator.Abstractions.Position position = null;
            try
            {
                // Coordinates are copied only when geolocation is enabled and a position exists.
                // Otherwise the stored values stay unchanged and false is returned.
                if (_locator.IsGeolocationEnabled && position != null)
                {
                    Latitude = position.Latitude;
                    Longitude = position.Longitude;
                    // Position.Timestamp is a DateTimeOffset, and DateTime drops its offset.
                    Timestamp = position.Timestamp.DateTime;
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged by stack trace and turned into a false result rather
                // than rethrown.
                LogHelper.Log(ex.StackTrace);
            }
            return false;
        }

        public void AllowLocation()
        {
            throw new NotImplementedException();
        }

        public Task<bool> AllowLocationAsync()
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
