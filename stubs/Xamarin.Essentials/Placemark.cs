// Stand-in for Xamarin.Essentials' Placemark: a postal address.
namespace Xamarin.Essentials
{
    public class Placemark
    {
        public string Thoroughfare { get; set; }
        public string Locality { get; set; }
        public string PostalCode { get; set; }
    }
}
