/*
 * JSON holder for a single thumbnail image link string.
 */
namespace SellaFen.Models
{
	public class ImageLinks
	{
		public string thumbnail { get; set; }
	}
}
