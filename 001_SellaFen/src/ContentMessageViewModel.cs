/*
 * Holds a message string and a Xamarin.Forms Command as plain get/set properties that raise no
 * change notification.
 */
namespace SellaFen
{
    public class ContentMessageViewModel
    {
        private string _message;
        private Xamarin.Forms.Command _command;

        public ContentMessageViewModel()
        {

        }

        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }

        public Xamarin.Forms.Command Command
        {
            get { return _command; }
            set { _command = value; }
        }
    }
}
