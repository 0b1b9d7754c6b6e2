// Stand-in for Acr.UserDialogs' AlertConfig: the alert's message, button text and action.
using System;

namespace Acr.UserDialogs
{
    public class AlertConfig
    {
        public string Message { get; set; }
        public string OkText { get; set; } = "Ok";
        public Action OnAction { get; set; }
    }
}
