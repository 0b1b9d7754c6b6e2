using System.Globalization;

namespace SellaFen.Models
{
    /// <summary>
    /// A position kept as invariant-culture strings; valid once both parts hold a number.
    /// </summary>
    public class Coordinates
    {
        public string latitude { get; set; }

        public string longitude { get; set; }

        public bool IsValid
        {
            get
            {
                double value;
                return double.TryParse(latitude, NumberStyles.Float, CultureInfo.InvariantCulture, out value)
                    && double.TryParse(longitude, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
            }
        }
    }
}
