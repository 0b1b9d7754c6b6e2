// Stand-in for AuditApp.Common (the rating prompt library's shared part): the callbacks an app
// gives the prompt, and the feedback it answers with.
using System;

namespace AuditApp.Common
{
	public interface IValidateUserIdentifier
	{
		bool IsUserIdValid (string userId);
	}

	public interface INegativeResponseInterceptCallback
	{
		bool OnNegativeUserResponse ();
	}

	public interface IPositiveResponseInterceptCallback
	{
		bool OnPositiveUserResponse ();
	}

	public class UserSuggestionEventArgs : EventArgs
	{
		public UserSuggestionEventArgs (string userResponse, string userId)
		{
			UserResponse = userResponse;
			UserId = userId;
		}

		public string UserResponse { get; }

		public string UserId { get; }
	}
}
