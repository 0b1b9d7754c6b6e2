/*
 * Contract for enabling analytics and for logging named events or screen views, each with optional
 * string properties.
 */
using System.Collections.Generic;

namespace SellaFen.Forms.Services
{
    public interface IAnalyticService
    {
        void Enable();

        void LogEvent(string eventName, Dictionary<string, string> properties = null);

        void SendCurrentScreen(string screenName, Dictionary<string, string> properties = null);
    }
}
