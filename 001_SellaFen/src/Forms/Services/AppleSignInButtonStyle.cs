/*
 * An enum with a single style member, whose value is zero.
 */
namespace SellaFen.Forms.Services
{
    public enum AppleSignInButtonStyle
    {
        Black
    }
}
