using Newtonsoft.Json;

namespace SellaFen.Models
{
	public class Error_Response
	{
		public int? id { get; set; }

		public string ErrorMessage { get; set; }

		public string Message { get; set; }

		/// <summary>
		/// ErrorMessage takes priority over Message; when both are empty the result is an empty
		/// string, never null.
		/// </summary>
		public string Error
		{
			get
			{
				if (!string.IsNullOrEmpty(ErrorMessage))
				return ErrorMessage;
				else if (!string.IsNullOrEmpty(Message))
				return Message;
				else
				return string.Empty;
			}
		}
	}
}
/*
     
    // In case, error:
    {
        "id":0,
        "Message":"Email address does not exists"
    }

	//In case, ConfirmPassword does not validate
	{
		"ModelState": {
			"userModel.ConfirmPassword": ["The password and confirmation password do not match."]
		}
	}
*/
