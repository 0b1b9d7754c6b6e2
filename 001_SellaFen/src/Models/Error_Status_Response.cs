namespace SellaFen.Models
{
	/// <summary>
	/// Maps a status error made of an id and StatusMsg.
	/// </summary>
	public class Error_Status_Response
	{
		public int? id { get; set; }

		public string StatusMsg { get; set; }
	}
}
/*
// in case, transaction is invalid
	{
		"id":25,
		"StatusMsg":"Transaction is invalid between these dates" 
    }
*/
