/*
 * Implements IAnalyticService over a single Mixpanel instance. It is created from the app context
 * and Constants.MIXPANEL_TOKEN. LogEvent sorts each property to identity, profile or event, and
 * SendCurrentScreen reuses LogEvent.
 */
using System.Collections.Generic;
using SellaFen.Forms.Services;
using Xam.Plugin.Mixpanel.Android.MPMetrics;

namespace SellaFen.Forms.Droid.Services
{
    /// <summary>
    /// Sends the app's events to Mixpanel. Properties with Mixpanel's reserved "$" names describe the
    /// user: "$guid" identifies them, the others go to their People profile.
    /// </summary>
    public class AnalyticService : IAnalyticService
    {
        private readonly MixpanelAPI _mixpanel = MixpanelAPI.GetInstance(Android.App.Application.Context, Constants.MIXPANEL_TOKEN, false);

        public void Enable()
        {
            _mixpanel.OptInTracking();
        }

        public void LogEvent(string eventName, Dictionary<string, string> properties = null)
        {
            // Starts empty, so an event with no properties is still tracked; string values convert
            // implicitly to Java.Lang.Object.
            var eventProperties = new Dictionary<string, Java.Lang.Object>();
            if (properties != null)
            {
                foreach (var property in properties)
                {
                    // Example: { "$guid": "42", "$city": "Rome", "plan": "pro" } identifies user
                    // 42, sets $city on the profile and sends only plan with the event.
                    if (property.Key == "$guid")
                        _mixpanel.Identify(property.Value);
                    else if (property.Key.StartsWith("$"))
                        _mixpanel.People.Set(property.Key, property.Value);
                    else
                        eventProperties[property.Key] = property.Value;
                }
            }
            _mixpanel.TrackMap(eventName, eventProperties);
        }

        public void SendCurrentScreen(string screenName, Dictionary<string, string> properties = null)
        {
            // A copy, so the caller's dictionary stays unchanged; any screen_name the caller
            // passed is overwritten.
            var screenProperties = properties == null ? new Dictionary<string, string>() : new Dictionary<string, string>(properties);
            screenProperties["screen_name"] = screenName;
            LogEvent("screen", screenProperties);
        }
    }
}
