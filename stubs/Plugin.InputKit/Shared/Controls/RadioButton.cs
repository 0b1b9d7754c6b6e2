// Stand-in for Plugin.InputKit's RadioButton: a radio button, built on Xamarin.Forms' own RadioButton,
// so its bindable IsChecked, Value and CheckedChanged event serve the profile page's handlers, which
// read the sender as a Xamarin.Forms RadioButton.
namespace Plugin.InputKit.Shared.Controls
{
    public class RadioButton : Xamarin.Forms.RadioButton
    {
    }
}
