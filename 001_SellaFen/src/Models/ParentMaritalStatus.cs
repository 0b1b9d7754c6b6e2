/*
 * Pairs a marital status label with its numeric code.
 */
namespace SellaFen.Models
{
	public class ParentMaritalStatus
    {
		public string MaritalStatus { get; set; }
		public int MaritalStatusCode { get; set; }
	}
}
