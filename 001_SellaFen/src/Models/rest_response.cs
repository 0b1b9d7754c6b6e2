/*
 * Result of rest_client: the status code, the raw body, and the reason phrase when the call did
 * not succeed.
 */
namespace SellaFen.Models
{
    public class rest_response
    {
        public int status_code { get; set; }

        public string response_body { get; set; }

        public string ErrorMessage { get; set; }
    }
}
