/*
 * Drives an in-app rating prompt by configuring the AndroidInterceptAudit instance and counting
 * user actions in stored preferences. The constructor reads the stored max-uses value to pick the
 * prompt delay, sets the dialog texts, and wires feedback sending, email validation and the
 * negative-answer callback. It then loads the action count. Each LogEvent call adds to that count
 * and saves it under "CREventCount" through GlobalMethod.ResourceService. Once the count passes 13
 * it is reset to 0, 13 is stored under CR_MAXUSES and ShowPrompt is called. The usage members
 * either throw NotSupportedException or do nothing.
 */
using System;
using AuditApp.Android;
using SellaFen.Data;
using SellaFen.Helpers;
using Android.App;
using AuditApp.Common;

namespace SellaFen.Droid
{
    public class AuditAppRatingService : IRatingService
    {
        private readonly AndroidInterceptAudit _auditAppInterceptInst;
        /// <summary>
        /// Action tally, loaded from and saved to the "CREventCount" preference string; it starts
        /// at 0 when nothing parsable is stored.
        /// </summary>
        int _actionCount;
        bool? _alreadyRated;
        /// <summary>
        /// Preference key for the uses-until-prompt value, written by DisableActionDrivenRating and
        /// read back by the constructor.
        /// </summary>
        const string KEY_MAXUSES = "CR_MAXUSES";

        public AuditAppRatingService()
        {
            // Any failure here is only logged, so _auditAppInterceptInst may stay null or the
            // count may stay 0. LogEvent's own catch then absorbs the resulting exception.
            try
            {
                _auditAppInterceptInst = AuditApp.Android.AndroidInterceptAudit.Instance;
                _auditAppInterceptInst.UsesUntilPrompt = GetMaxUses();
                // A stored count above zero (13 after the first reset) means no waiting time is
                // added. With nothing stored, UsesUntilPrompt is 0 and the prompt waits three
                // hours instead.
                if (_auditAppInterceptInst.UsesUntilPrompt > 0)
                {
                    _auditAppInterceptInst.TimeUntilPrompt = new TimeSpan(0, 0, 0);
                }
                else
                {
                    _auditAppInterceptInst.TimeUntilPrompt = new TimeSpan(3, 0, 0);
                }
                // TimeSpan(days, hours, minutes, seconds): "Remind me later" waits 30 seconds.
                _auditAppInterceptInst.RemindLaterTimeToWait = new TimeSpan(0, 0, 0, 30);
                _auditAppInterceptInst.PromptTitle = "Are you happy with SellaFen's Scholarship Calculator?";
                _auditAppInterceptInst.NegativeButtonText = "No, I'll send feedback";
                _auditAppInterceptInst.RemindLaterButtonText = "Remind me later";
                _auditAppInterceptInst.PositiveButtonText = "Yes, Rate in play store";
                _auditAppInterceptInst.UserCommentsHint = "Comments or Suggestions.";
                // Feedback text typed into the dialog is forwarded by
                // _auditAppInterceptInst_UserResponded.
                _auditAppInterceptInst.UserResponded += _auditAppInterceptInst_UserResponded;
                _auditAppInterceptInst.OnValidateUserId = new ValidateUserIndentifier();
                _auditAppInterceptInst.OnNegativeResponseCallback = new NegativeResponseInterceptCallback(_auditAppInterceptInst);
                _actionCount = GetEventCount();
            }
            catch (Exception ex)
            {
                LogHelper.Log(ex.StackTrace);
            }
        }
        

        /// <summary>
        /// Logged-in users send only the response text. Anonymous users also send the user id typed
        /// in the dialog, which ValidateUserIndentifier has required to be an email. Errors are
        /// logged, not rethrown.
        /// </summary>
        private void _auditAppInterceptInst_UserResponded(object sender, UserSuggestionEventArgs e)
        {
            try
            {
                if (GlobalMethod.IsLoggedIn())
                {
                    GlobalMethod.SendFeedback(e.UserResponse);
                }
                else
                {
                    GlobalMethod.SendFeedback(e.UserId, e.UserResponse);
                }
            }
            catch (Exception ex)
            {
                LogHelper.Log(ex.StackTrace);
            }
        }

        public PromptDelegate PromptDelegate { get; set; }

        public int Events
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        public int UsageCount
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        public void LogEvent(int eventFreq) 
        {
            LogEvent(eventFreq, false);
        }

        /// <summary>
        /// Logs the remaining uses, then, while the count is non-negative, either fires the prompt
        /// or adds actionFreq. Example: count 12 with actionFreq 2 gives 14, which is saved. The
        /// next call sees 14 &gt; 13, resets to 0, stores 13 as max uses, calls ShowPrompt and
        /// saves 0 without adding that call's actionFreq. deferPrompt is not read.
        /// </summary>
        public void LogEvent(int actionFreq, Boolean deferPrompt) 
        {
            try
            {
                LogHelper.Log("AuditApp Remaining uses before prompt: " + _auditAppInterceptInst.UsesUntilPrompt.ToString());
                if (IsActionDrivenRatingEnabled())
                {
                    if (HasActionExceededLimitForReview())
                    {
                        DisableActionDrivenRating();
                        ShowPrompt();
                    }
                    else
                        _actionCount = _actionCount + actionFreq;

                    // Saved on both branches, so a reset to 0 is persisted as well.
                    SaveActionCount(_actionCount);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged by message only.
                LogHelper.Log(ex.Message);
            }
        }

        /// <summary>
        /// Resets the tally and persists 13 as max uses, which the next constructor run copies into
        /// UsesUntilPrompt.
        /// </summary>
        void DisableActionDrivenRating()
        {
            _actionCount = 0;
            SaveMaxUses(13);
        }

        bool HasActionExceededLimitForReview()
        {
            // Strictly greater than 13, so a count of exactly 13 still adds instead of prompting.
            return _actionCount > 13;
        }

        bool IsActionDrivenRatingEnabled()
        {
            // True for any count of zero or more, including after a reset to 0.
            return _actionCount >= 0;
        }

        public void ShowPrompt()
        {
        }

        /// <summary>
        /// Reads the "CREventCount" string; null, empty or non-numeric text gives 0.
        /// </summary>
        int GetEventCount()
        {

            string eventCount = GlobalMethod.ResourceService.getResourceString("CREventCount");
            if (int.TryParse(eventCount, out int result))
                   return result;
            return 0;
        }

        void SaveActionCount(int eventCount)
        {
            try
            {
                GlobalMethod.ResourceService.setResourceString("CREventCount", eventCount.ToString());
            }
            catch (Exception ex)
            {
                LogHelper.Log(ex.StackTrace);
            }
        }

        /// <summary>
        /// Returns 0 when CR_MAXUSES is missing or not an integer, which selects the three-hour
        /// delay in the constructor.
        /// </summary>
        int GetMaxUses()
        {
            string result = GlobalMethod.ResourceService.getResourceString(KEY_MAXUSES);
            if (int.TryParse(result, out int uses))
            {
                return uses;
            }
            return 0;
        }

        void SaveMaxUses(int uses)
        {
            try
            {
                GlobalMethod.ResourceService.setResourceString(KEY_MAXUSES, uses.ToString());
            }
            catch (Exception ex)
            {
                LogHelper.Log(ex.StackTrace);
            }
        }

        public void LogUse( int usageFreq)
        {
        }

        public void LogUse(int usageFreq, Boolean deferPrompt)
        {
        }

        /// <summary>
        /// Logged-in users pass with any identifier. Otherwise a non-empty string accepted by
        /// ValidationHelper.IsValidEmail is required.
        /// </summary>
        class ValidateUserIndentifier : AuditApp.Common.IValidateUserIdentifier
        {
            bool AuditApp.Common.IValidateUserIdentifier.IsUserIdValid(string userId)
            {
                if (GlobalMethod.IsLoggedIn())
                {
                    return true;
                }
                else
                {
                    if (String.IsNullOrEmpty(userId))
                    {
                        return false;
                    }
                    return ValidationHelper.IsValidEmail(userId);
                }
            }
        }

        class NegativeResponseInterceptCallback : AuditApp.Common.INegativeResponseInterceptCallback
        {
            private readonly AndroidInterceptAudit _audit;

            public NegativeResponseInterceptCallback(AndroidInterceptAudit  audit  )
            {
                _audit = audit;
            }

            /// <summary>
            /// Runs on a negative answer. When Tools.email already holds a valid address, the
            /// identifier field is hidden and only comments are asked for. Otherwise the field is
            /// shown and the validation text also asks for an email. Always returns true.
            /// </summary>
            public bool OnNegativeUserResponse()
            {
                if (ValidationHelper.IsValidEmail(SellaFen.Data.Tools.email))
                {
                    _audit.UserCommentValidationText = "Please provide your comments or suggestions.";
                    _audit.ShowUserIdentifierTextfield = false;
                }
                else
                {
                    _audit.UserCommentValidationText = "Please provide your comments/suggestions and a valid email address.";
                    _audit.ShowUserIdentifierTextfield = true;
                }

                return true;
            }
        }
    }
}
