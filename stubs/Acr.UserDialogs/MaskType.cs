// Stand-in for Acr.UserDialogs' MaskType: how the loading indicator dims the screen.
namespace Acr.UserDialogs
{
    public enum MaskType
    {
        Black
    }
}
