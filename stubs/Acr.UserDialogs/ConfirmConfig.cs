// Stand-in for Acr.UserDialogs' ConfirmConfig: the question, its two buttons and the action told the answer.
using System;

namespace Acr.UserDialogs
{
    public class ConfirmConfig
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public string OkText { get; set; } = "Ok";
        public string CancelText { get; set; } = "Cancel";
        public Action<bool> OnAction { get; set; }

        public ConfirmConfig SetTitle(string title)
        {
            Title = title;
            return this;
        }
    }
}
