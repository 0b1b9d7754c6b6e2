/*
 * Rating-prompt contract: event and usage counters, logging calls that take frequencies, an
 * explicit prompt call, and a sender/EventArgs delegate.
 */
using System;

namespace SellaFen
{
    public delegate void PromptDelegate(object sender, EventArgs e);

    public interface IRatingService
    {
        int Events { get; }

        int UsageCount { get; }

        void ShowPrompt();

        void LogEvent(int eventFreq);

        void LogUse(int usageFreq, bool deferPrompt);
    }
}
