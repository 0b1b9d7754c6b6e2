/*
 * Wraps the cross-platform geolocator plugin to report whether location is on and to fetch the
 * device's last known position. The constructor takes CrossGeolocator.Current and sets its desired
 * accuracy. GetLocation copies latitude, longitude and timestamp from the last known position into
 * fields. The public properties expose those fields, and callers may also overwrite them.
 */
using System;
using System.Threading.Tasks;
using SellaFen.Helpers;
using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;
namespace SellaFen.Droid
{
    public class DroidGeoLocatorService : BaseViewModel, IGeoLocatorService
    {
        private readonly IGeolocator _locator;
        double _latitude;
        double _longitude;
        /// <summary>
        /// TimeSpan(long) counts ticks, so 1000 ticks is 0.1 ms.
        /// </summary>
        TimeSpan _timeout = new TimeSpan(1000);
        /// <summary>
        /// Stays DateTime.MinValue until GetLocation stores a position.
        /// </summary>
        DateTime _timestamp = DateTime.MinValue;

        /// <summary>
        /// accuracy defaults to 2 and is handed to the plugin as DesiredAccuracy.
        /// </summary>
        public DroidGeoLocatorService(double accuracy = 2.0f)
        {
            _locator = CrossGeolocator.Current;
            _locator.DesiredAccuracy = accuracy;
        }

        // This method checks if geolocation/GPS is Enabled
        public bool IsGeoLocationEnabled
        {
            get
            {
                return _locator.IsGeolocationEnabled;
            }
        }

        // This method checks if geolocation/GPS is Available
        public bool IsGeoLocationAvailable
        {
            get
            {
                return _locator.IsGeolocationAvailable;
            }
        }

        /// <summary>
        /// Reports the same IsGeolocationEnabled flag as IsGeoLocationEnabled.
        /// </summary>
        public bool IsGeoLocationAllowed
        {
            get
            {
                return _locator.IsGeolocationEnabled;
            }
        }

        // This method returns the timeout time
        public int Timeout
        {
            get
            {
                // The value is in ticks both ways, so setting 10,000,000 means one second. Reading
                // casts Ticks to int, so spans beyond int.MaxValue ticks (about 214 seconds) do
                // not round-trip.
                return (int)this._timeout.Ticks;
            }
            set
            {
                this._timeout = new TimeSpan(value);
            }
        }

        public DateTime Timestamp
        {
            get
            {
                return _timestamp;
            }
            set
            {
                _timestamp = value;
            }
        }

        public double Latitude
        {
            get
            {
                return _latitude;
            }
            set
            {
                _latitude = value;
            }
        }

        public double Longitude
        {
            get
            {
                return _longitude;
            }
            set
            {
                _longitude = value;
            }
        }

        public void AllowLocation()
        {

        }

        // This method allows the location i.e you can access the device location via geolocator
        public Task<bool> AllowLocationAsync()
        {
            // The exception is thrown synchronously by this call rather than stored in a returned
            // task, so it surfaces where the method is invoked.
            if (_locator.IsGeolocationEnabled)
            {
                return Task.Run(() =>
                {
                    return true;
                });
            }
            else
            {
                throw new UnauthorizedAccessException("Please enable location services in Settings > Scholarship Calculator > Location ");
            }
        }

        public event EventHandler AuthorizationChanged;

        public event EventHandler LocationUpdated;

        // This method asynchronously return whether location access has been successful or not
        public async Task<bool> GetLocation()
        {
            try
            {
                if (_locator.IsGeolocationEnabled)
                {
                    // While the locator is listening, this returns false without reading a
                    // position.
                    if (!_locator.IsListening)
                    {
                        // Uses the cached last known fix rather than a fresh reading, so the
                        // timestamp can be old.
                        Position position = await _locator.GetLastKnownLocationAsync();

                        if (position != null)
                        {
                            _latitude = position.Latitude;
                            _longitude = position.Longitude;
                            // DateTimeOffset.DateTime drops the offset.
                            _timestamp = position.Timestamp.DateTime;

                            return true;
                        }
                        else
                            return false;
                    }
                    else

                        return false;
                }
                else
                {
                    // Caught by the handler below, so callers get false rather than this
                    // exception.
                    throw new UnauthorizedAccessException("Application is not authorized to use location services.please enable your location service");
                }
            }
            catch (Exception ex)
            {
                LogHelper.Log(ex.StackTrace);
                return false;
            }
        }
    }
}
