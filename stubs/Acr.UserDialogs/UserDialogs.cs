// Stand-in for Acr.UserDialogs' UserDialogs: the shared instance, and the loading text the platform shows.
namespace Acr.UserDialogs
{
    public static class UserDialogs
    {
        static volatile string loading_text;

        public static IUserDialogs Instance { get; } = new FormsUserDialogs();

        /// <summary>
        /// The text of the loading indicator on screen, null while none is shown.
        /// </summary>
        public static string LoadingText
        {
            get { return loading_text; }
            internal set { loading_text = value; }
        }

        /// <summary>
        /// The Android head hands over its activity; the dialogs here go through Forms' own pages,
        /// so nothing is kept from it.
        /// </summary>
        public static void Init(object activity)
        {
        }
    }
}
