// Stand-in for Acr.UserDialogs' IUserDialogs: the dialog calls the app makes.
namespace Acr.UserDialogs
{
    public interface IUserDialogs
    {
        void Alert(string message, string title = null, string myOkText = null);
        void Alert(AlertConfig config);
        void Confirm(ConfirmConfig config);
        void ActionSheet(ActionSheetConfig config);
        void ShowLoading(string title = null, MaskType? maskType = null);
        void HideLoading();
    }
}
