/*
 * Code-behind for a StackLayout whose content is declared in XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SellaFen.Forms.Views.Partial
{
    public partial class IncompleteProfile : Xamarin.Forms.StackLayout
    {
        public IncompleteProfile()
        {
            // Loads the XAML content; named elements stay null until it runs.
            InitializeComponent();
        }
    }
}
