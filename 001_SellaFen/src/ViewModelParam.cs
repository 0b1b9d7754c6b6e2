/*
 * Holds one referrer view-model name string; ProfileNavigator declares no members.
 */
namespace SellaFen
{
    public class ViewModelParam
    {
        public string ReferrerViewModel {get; set; }
    }

    public class ProfileNavigator
    {

    }
}
