/*
 * View model parameter that adds which Discover tab opens first.
 */
namespace SellaFen.Models
{
    public class DiscoverViewModelParam : ViewModelParam
    {
        public Enums.DiscoverTabEnum DefaultTab { get; set; }
    }
}
