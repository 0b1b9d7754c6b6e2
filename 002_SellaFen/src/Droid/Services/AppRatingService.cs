/*
 * Decides when to show the app rating dialog from stored launch and event counts, and records when
 * the user has answered. The constructor configures the AndroidInterceptAudit instance's texts and
 * timings, wires the feedback, validation, negative and positive callbacks, points PromptDelegate
 * at the library's ShowPrompt, and loads the counts from GlobalMethod.ResourceService. LogUse and
 * LogEvent bump and save the counts, then EvaluateAndShowPrompt compares them with the limits.
 * ShowPrompt still checks the library's remind-later and do-not-remind preferences before invoking
 * PromptDelegate. Once an answer is recorded, _hasRated stops further evaluation for this
 * instance.
 */
using System;
using Android.App;
using Android.Content;
using AuditApp.Android;
using AuditApp.Common;
using SellaFen.Data;
using SellaFen.Helpers;

namespace SellaFen.Droid.Services
{
    public class AppRatingService : IRatingService
    {
        public PromptDelegate PromptDelegate { get; set; }
        /// <summary>
        /// Events and UsageCount both read 0 while their stored counts have not been loaded.
        /// </summary>
        public int Events {
            get{
                if(_eventCount.HasValue)
	                return _eventCount.Value;
	            else
		            return 0;
            }
        }

        public int UsageCount {
            get{
                if(_usageCount.HasValue)
	                return _usageCount.Value;
	            else
		            return 0;
            }
        }



        // Set the desired number of events,
        //     Set these to desired values to change the number of events required for each prompt .
        private int _eventLimits  = Constants.RATING_EVENTLIMIT;
        // Set the desired number of days the app has been used,
        private int _usageLimits = 4;
        // Set the desired number of events used,
        private int? _usageEventLimits = 2+3;

        private readonly AuditApp.Android.AndroidInterceptAudit _auditAppInstance;
        /// <summary>
        /// Null until loaded from "CREventCount" and "CRUsageCount". Comparisons in
        /// EvaluateAndShowPrompt treat null as not exceeding any limit.
        /// </summary>
        private int? _eventCount;
        private int? _usageCount;
        // Check if event is required to be treated for usage. 
        private int _usageEvent;
        // Check if the user has earlier rated the app
        private int _hasRated;
        /// <summary>
        /// Read-only view of the library's preference file, used by ShowPrompt.
        /// </summary>
        private AuditAppPreferences _auditAppPefs;

        public AppRatingService()
        {
            // An exception here is only logged, and members set after the failing step stay null
            // or unset.
            try{
                _auditAppInstance =  AndroidInterceptAudit.Instance;
                _auditAppInstance.UsesUntilPrompt =0;
                _auditAppInstance.TimeUntilPrompt = new TimeSpan(0,0,0);
                // TimeSpan(days, hours, minutes, seconds): a reminded user is asked again after
                // one day.
                _auditAppInstance.RemindLaterTimeToWait = new TimeSpan(1 ,0, 0, 0);
                _auditAppInstance.PromptTitle = "Are you happy with SellaFen's Scholarship Calculator?";
                _auditAppInstance.NegativeButtonText = "No, I'll send feedback";
                _auditAppInstance.RemindLaterButtonText = "Remind me later";
                _auditAppInstance.PositiveButtonText = "Yes, Rate in play store";
                _auditAppInstance.UserCommentsHint = "Comments or Suggestions.";
                _auditAppInstance.UserResponded+=_auditAppInstance_UserResponded;
                _auditAppInstance.OnValidateUserId = new ValidateUserIndentifier();
                _auditAppInstance.OnNegativeResponseCallback = new NegativeResponseInterceptCallback(_auditAppInstance);
                _auditAppInstance.OnPositiveResponseCallback = new PositiveResponseInterceptCallback(_auditAppInstance, this);
                // ShowPrompt invokes this after its preference check; callers may replace it.
                PromptDelegate = (sender, e) => _auditAppInstance.ShowPrompt();

                InitEventCount();
                InitUsageCount();
                _auditAppPefs = new AuditAppPreferences();
            }
            catch (Exception ex)
            {
                LogHelper.Log(ex.StackTrace);
            }
        }

        private void InitUsageCount()
        {
            // Loads only once, and only when the resource service exists; an empty or missing
            // value gives 0. Convert.ToInt16 throws on non-numeric text or on values outside
            // -32768..32767, and the callers' catch blocks absorb this.
            if(GlobalMethod.ResourceService != null && !_usageCount.HasValue )
		    {
                    String textUsageCount = GlobalMethod.ResourceService.getResourceString("CRUsageCount");
                    if (String.IsNullOrEmpty(textUsageCount))
                      _usageCount = 0;
                    else
                      _usageCount = Convert.ToInt16(textUsageCount);
			}
        }

        /// <summary>
        /// Same rules as InitUsageCount, applied to "CREventCount", a key that
        /// AuditAppRatingService also reads and writes.
        /// </summary>
        private void InitEventCount()
        {
            if(GlobalMethod.ResourceService != null && !_eventCount.HasValue)
		    {
                string text   = GlobalMethod.ResourceService.getResourceString("CREventCount");
                if (String.IsNullOrEmpty(text))
                  _eventCount = 0;
                else
                  _eventCount = Convert.ToInt16(text);
            }
        }


        /// <summary>
        /// Sends feedback (anonymous users also send the id typed in the dialog) and only then
        /// marks the app as rated, so a failed send leaves _hasRated unchanged. Because this method
        /// is async void, its exceptions are caught here.
        /// </summary>
        private async void _auditAppInstance_UserResponded(object sender, UserSuggestionEventArgs e)
        {
            try{
                if (GlobalMethod.IsLoggedIn())
                {
                    await GlobalMethod.SendFeedback(e.UserResponse);
                }
                else
                {
                    await GlobalMethod.SendFeedback(e.UserId, e.UserResponse);
                }
                SaveUserResponded(1 );
            }
            catch (Exception ex)
            {
                LogHelper.Log(ex.StackTrace);
            }
        }

        // Called when an event is supposed to be counted for prompt. 
        // 
        public void LogEvent(int eventFreq) 
        {
            LogEvent(eventFreq, false);
        }

        /// <summary>
        /// Example: a loaded count of 3 with eventFreq 1 gives 4, saved as "4". If the count was
        /// not loaded yet, this call only loads it, and its eventFreq is not added to _eventCount,
        /// though it is still added to _usageEvent.
        /// </summary>
        public void LogEvent(int eventFreq, Boolean deferPrompt) 
        {
		    try
		    {
			    if(_eventCount.HasValue)
		            _eventCount = _eventCount + eventFreq;
		        else
			        InitEventCount();
                // _usageEvent is held only in memory, so it restarts at 0 with each new instance.
                _usageEvent = _usageEvent + eventFreq;
                GlobalMethod.ResourceService.setResourceString("CREventCount", _eventCount.ToString());
                // The count is saved before evaluation, so a deferred prompt still keeps the
                // increment.
                EvaluateAndShowPrompt(deferPrompt);
            }
            catch(Exception ex){
			    LogHelper.Log(ex.StackTrace);
		    }
        }

        // Called when app launche is done during which Number of time the app is launched till now,
        // Track days since app was launched first time usage.
        public void LogUse( int usageFreq) 
        {
            LogUse(usageFreq, false);
        }

        /// <summary>
        /// Same pattern as LogEvent, applied to the launch count under "CRUsageCount"; deferPrompt
        /// suppresses the prompt but not the save.
        /// </summary>
        public void LogUse( int usageFreq, Boolean deferPrompt) 
        {
            try
            {
                if(_usageCount.HasValue)
                      _usageCount = _usageCount + usageFreq;
                else
			        InitUsageCount();
        		
                GlobalMethod.ResourceService.setResourceString("CRUsageCount", _usageCount.ToString());
                EvaluateAndShowPrompt(deferPrompt);
            }
            catch(Exception ex){
			    LogHelper.Log(ex.StackTrace);
		    }
        }

        /// <summary>
        /// Example: a usage count of 5 is above 4, so the prompt needs a _usageEvent of 6 or more
        /// in this instance, and event counts are then ignored. With a usage count of 4 or less,
        /// only an _eventCount above Constants.RATING_EVENTLIMIT matters. deferPrompt true never
        /// shows the prompt.
        /// </summary>
        private void EvaluateAndShowPrompt(Boolean deferPrompt)
            {
                // if the user has rated already, return
                if (_hasRated == 1 ) return;

                // _usageCount and _eventCount, Get updated by LogUse and LogEvent
                if (_usageCount > _usageLimits)
                {
                    if (_usageEvent > _usageEventLimits  && !deferPrompt) 
                    {
                        ShowPrompt();
                    }
                }
                else if (_eventCount > _eventLimits  && !deferPrompt) 
                {
                    ShowPrompt();
                }
            }

        // Displays the review prompt unless the user opted out or asked to be reminded later and that date has not passed.
        public void ShowPrompt()
        {
            // Throws NullReferenceException if the constructor failed before creating _auditAppPefs.
            if(_auditAppPefs.ShouldShowPrompt())
            {
                PromptDelegate.Invoke(this, null);
            }
        }

        // Saves the user's response to the rating prompt.
        public void SaveUserResponded(int response)
        {
            // Persisted as "CRHasRatedApp", but only InitUserResponded reads it back. Only the
            // value 1 stops evaluation.
            _hasRated = response;
            GlobalMethod.ResourceService.setResourceString("CRHasRatedApp", _hasRated.ToString());
        }

        /// <summary>
        /// Loads the flag from storage; the response argument is not read. A missing or non-numeric
        /// value sets _hasRated to 0 through TryParse.
        /// </summary>
        public void InitUserResponded(int response)
        {
            try{
                var text = GlobalMethod.ResourceService.getResourceString("CRHasRatedApp");
                int.TryParse(text, out _hasRated);
            }
            catch (Exception ex)
            {
                LogHelper.Log(ex.StackTrace);
            }
        }

        /// <summary>
        /// Logged-in users pass. Others need a non-empty string accepted by
        /// ValidationHelper.IsValidEmail.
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
            private readonly AuditApp.Android.AndroidInterceptAudit _audit;

            public NegativeResponseInterceptCallback(AuditApp.Android.AndroidInterceptAudit audit)
            {
                _audit = audit;
            }

            /// <summary>
            /// If Tools.email is already a valid address, the identifier field is hidden. Otherwise
            /// it is shown and the validation text also asks for an email. Always returns true.
            /// </summary>
            public bool OnNegativeUserResponse()
            {
                if (ValidationHelper.IsValidEmail(Tools.email))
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

        class PositiveResponseInterceptCallback : AuditApp.Common.IPositiveResponseInterceptCallback
        {
            private AuditApp.Android.AndroidInterceptAudit _auditAppInstance;
            private readonly AppRatingService _parent;

            public PositiveResponseInterceptCallback(AuditApp.Android.AndroidInterceptAudit auditAppInstance, AppRatingService parent)
            {
                _auditAppInstance = auditAppInstance;
                _parent = parent;
            }

            /// <summary>
            /// A positive answer records the app as rated, which stops EvaluateAndShowPrompt for
            /// this instance, and returns true.
            /// </summary>
            public bool OnPositiveUserResponse()
            {
                _parent.SaveUserResponded(1 );
                return true;
            }
        }


        /// <summary>
        /// Reads the rating library's own flags from a separate private preference file; nothing
        /// here writes them.
        /// </summary>
        class AuditAppPreferences
        {
            /// <summary>
            /// These keys live in a separate preferences file from the app's own "SellaFen"
            /// settings.
            /// </summary>
            private const string PREFS_FILE = "com.auditmyapp.preferences";
            private const string KEY_REMIND_LATER = "com.auditmyapp.remindlater";
            private const string KEY_DONT_REMIND = "com.auditmyapp.versionsdontremind";
            private const string KEY_REMIND_LATER_DATE = "com.auditmyapp.remindlaterdate";

            public bool IsRemindLater()
            {
                return GetPreferences().GetBoolean(KEY_REMIND_LATER, false);
            }

            public bool IsPassedRemindLaterDate()
            {
                DateTime? result = GetDate(KEY_REMIND_LATER_DATE, null);
                if (result != null)
                {
                    // Compared with local time through DateTime.Now.
                    return result < DateTime.Now;
                }
                return false;
            }

            public bool ShouldShowRemindLater()
            {
                return IsRemindLater() && IsPassedRemindLaterDate();
            }


            public bool IsDontRemind()
            {
                return GetPreferences().GetBoolean(KEY_DONT_REMIND, false);
            }

            public bool ShouldShowPrompt()
            {
                // Example: with remind-later set and a date of tomorrow this returns false, and
                // with a date of yesterday it returns true. Without remind-later the date is
                // ignored, and do-not-remind always wins.
                if (IsDontRemind() || (IsRemindLater() && !IsPassedRemindLaterDate()))
                {
                    return false;   //display only if the user has not opted for don't remind. Or when remind later is true and remind date is also passed.
                }
                else
                {
                    return true;
                }
            }

            public bool GetBool(string key, bool defaultValue)
            {
                return GetPreferences().GetBoolean(key, defaultValue);
            }

            public DateTime? GetDate(string key, DateTime? defaultValue)
            {
                // Dates are stored as DateTime ticks. The -1 default marks a missing key, and any
                // negative value falls back to defaultValue.
                long dateVal = GetPreferences().GetLong(key, -1);
                if (dateVal >= 0)
                {
                    return new DateTime(dateVal);
                }
                else
                {
                    return defaultValue;
                }
            }

            private ISharedPreferences GetPreferences()
            {
                // Fetched on each call rather than cached.
                return Android.App.Application.Context.GetSharedPreferences(PREFS_FILE, FileCreationMode.Private);
            }
        }

    }
}
