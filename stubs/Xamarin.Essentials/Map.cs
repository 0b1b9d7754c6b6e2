// Stand-in for Xamarin.Essentials' Map: hands the place to the phone's maps app as a "geo:" address
// through Device.OpenUri, as Essentials does on Android.
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Xamarin.Essentials
{
    public static class Map
    {
        public static Task OpenAsync(Placemark placemark, MapLaunchOptions options)
        {
            var address = string.Join(" ", new[] { placemark.Thoroughfare, placemark.Locality, placemark.PostalCode }.Where(x => !string.IsNullOrWhiteSpace(x)));
            var uri = "geo:0,0?q=" + Uri.EscapeDataString(address);
            if (!string.IsNullOrWhiteSpace(options.Name))
                uri += "(" + Uri.EscapeDataString(options.Name) + ")";
            Device.OpenUri(new Uri(uri));
            return Task.CompletedTask;
        }
    }
}
