/*
 * Handles exceptions in one place: it logs the message, hides any loading indicator and sends the
 * exception to crash reporting. Then it either shows an alert chosen by the kind of error or opens
 * the social login view. The one-argument overload uses the global dialog service.
 */
using Acr.UserDialogs;
using SellaFen.Forms;
using SellaFen.Forms.Views.Details;
using SellaFen.Helpers;
using System;
using System.Net;
using Xamarin.Forms;

namespace SellaFen
{
    public class ExceptionHandler
    {
        public static void Handle(Exception e)
        {
            Handle(e, GlobalMethod.DialogService);
        }

        public static void Handle(Exception e, IUserDialogs dialog)
        {
			// These steps come before any branch, so every exception is logged and reported, even
			// when no alert follows.
			LogHelper.Log(e.Message);
			dialog.HideLoading();
			GlobalMethod.CrashReportingService.SendException(e);
            // A WebException whose status is neither ConnectFailure nor RequestCanceled ends here
            // with no alert.
            if (e is WebException)
            {
                var webException = (WebException)e;
                if (webException.Status == WebExceptionStatus.ConnectFailure)
                {
                    dialog.Alert("Could not connect to server. Please try again later.", "Error!", "Ok");
                    return;
                }
                if (webException.Status == WebExceptionStatus.RequestCanceled)
                {
                    dialog.Alert("Request to server was canceled. Please try again.", "Error!", "Ok");
                    return;
                }
            }
            else
            {
                // A plain substring match on the message sends the user to social login instead of
                // showing an alert.
                if (e.Message.Contains("Invalid user guid"))
                {
                    Main.ShowView<LoginWithSocialDetailsView>();
                    return;
                }

                dialog.Alert("An error occurred. Please try again later.", "Error!", "Ok");
            }
        }
    }
}
