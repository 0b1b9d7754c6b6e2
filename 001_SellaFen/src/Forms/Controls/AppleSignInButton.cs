using SellaFen.Forms.Services;
using Xamarin.Forms;

namespace SellaFen.Forms.Controls
{
    /// <summary>
    /// The "Sign in with Apple" button; ButtonStyle picks its colours.
    /// </summary>
    public class AppleSignInButton : Button
    {
        public AppleSignInButtonStyle ButtonStyle { get; set; }
    }
}
