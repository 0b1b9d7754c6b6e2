// Stand-in for Acr.UserDialogs' platform dialogs: alerts, confirms and action sheets shown as
// Xamarin.Forms page alerts and action sheets on the main page, on the main thread.
using System;
using System.Linq;
using Xamarin.Forms;

namespace Acr.UserDialogs
{
    class FormsUserDialogs : IUserDialogs
    {
        public void Alert(string message, string title = null, string myOkText = null)
        {
            ShowAlert(title, message, myOkText, null);
        }

        public void Alert(AlertConfig config)
        {
            // config.Title is dropped and null is shown as the title, unlike Acr.UserDialogs,
            // which shows it.
            ShowAlert(null, config.Message, config.OkText, config.OnAction);
        }

        public void Confirm(ConfirmConfig config)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                var ok = await Application.Current.MainPage.DisplayAlert(config.Title, config.Message, config.OkText, config.CancelText);
                config.OnAction?.Invoke(ok);
            });
        }

        public void ActionSheet(ActionSheetConfig config)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                var answer = await Application.Current.MainPage.DisplayActionSheet(
                    config.Title,
                    config.Cancel?.Text,
                    config.Destructive?.Text,
                    config.Options.Select(x => x.Text).ToArray());
                var chosen = config.Options.FirstOrDefault(x => x.Text == answer);
                if (chosen == null && config.Destructive != null && config.Destructive.Text == answer)
                    chosen = config.Destructive;
                if (chosen == null && config.Cancel != null && (answer == null || config.Cancel.Text == answer))
                    chosen = config.Cancel;
                chosen?.Action?.Invoke();
            });
        }

        /// <summary>
        /// Nothing appears on screen and maskType is ignored; the text only goes to
        /// UserDialogs.LoadingText, whereas Acr.UserDialogs shows a loading dialog.
        /// </summary>
        public void ShowLoading(string title = null, MaskType? maskType = null)
        {
            UserDialogs.LoadingText = title ?? "Loading";
        }

        public void HideLoading()
        {
            UserDialogs.LoadingText = null;
        }

        static void ShowAlert(string title, string message, string okText, Action onAction)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                await Application.Current.MainPage.DisplayAlert(title, message, okText ?? "Ok");
                onAction?.Invoke();
            });
        }
    }
}
