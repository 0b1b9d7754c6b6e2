// Stand-in for Plugin.InputKit's CheckBox: a check box, built on Xamarin.Forms' own CheckBox, whose
// bindable IsChecked and CheckedChanged event are what the profile page uses.
namespace Plugin.InputKit.Shared.Controls
{
    public class CheckBox : Xamarin.Forms.CheckBox
    {
    }
}
