/*
 * User profile as returned by the account service: identity, names, email, newsletter and admin
 * flags, hint and autosave settings, registration type, and optional terms and lead opt-in flags.
 */
namespace SellaFen.Models
{
	public class Profile
	{
		public int id { get; set; }

		public string FirstName { get; set; }

		public string LastName { get; set; }
		public bool Newsletter { get; set; }

		public bool IsAdmin { get; set; }

		public bool ShowHints { get; set; }

		public bool AutoSave { get; set; }

		public string providerUserKey { get; set; }

		public string UserName { get; set; }

		public string Email { get; set; }

		public bool? UpdatedTermsOfService { get; set; }

		public string RegisterType { get; set; }

		public bool? OptInLeadgen { get; set; }
	}
}
