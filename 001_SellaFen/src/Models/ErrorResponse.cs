namespace SellaFen.Models
{
    /// <summary>
    /// Maps an error body that nests code and message inside an error object.
    /// </summary>
    public class ErrorResponse
    {
        public ErrorItem error { get; set; }
    }

    public class ErrorItem
    {
        public int? code { get; set; }

        public string message { get; set; }
    }

}
/*

    {
     "error": {
          "code": 401,
          "message": "The log-in credentials you entered appear to be incorrect. Please try again."
        }
    }

*/
