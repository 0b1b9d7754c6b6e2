// Stand-in for Acr.UserDialogs' ActionSheetConfig: a titled list of choices,
// each with its action, plus the cancel and destructive buttons.
using System;
using System.Collections.Generic;

namespace Acr.UserDialogs
{
    public class ActionSheetConfig
    {
        internal string Title { get; set; }
        internal IList<ActionSheetOption> Options { get; } = new List<ActionSheetOption>();
        internal ActionSheetOption Cancel { get; set; }
        internal ActionSheetOption Destructive { get; set; }

        public ActionSheetConfig SetTitle(string title)
        {
            Title = title;
            return this;
        }

        public ActionSheetConfig SetCancel(string text = null, Action action = null, string icon = null)
        {
            Cancel = new ActionSheetOption(text ?? "Cancel", action);
            return this;
        }

        public ActionSheetConfig SetDestructive(string text = null, Action action = null, string icon = null)
        {
            Destructive = new ActionSheetOption(text ?? "Remove", action);
            return this;
        }

        /// <summary>
        /// The icon argument is ignored in this stub, unlike Acr.UserDialogs, which keeps it on the
        /// option.
        /// </summary>
        public ActionSheetConfig Add(string text, Action action = null, string icon = null)
        {
            Options.Add(new ActionSheetOption(text, action));
            return this;
        }
    }

    class ActionSheetOption
    {
        public ActionSheetOption(string text, Action action)
        {
            Text = text;
            Action = action;
        }

        public string Text { get; }
        public Action Action { get; }
    }
}
