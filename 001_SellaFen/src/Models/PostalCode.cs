/*
 * Wraps a single postal code string property.
 */
namespace SellaFen.Models
{
    public class PostalCode
    {
        public string postalCode { get; set; }
    }
}
