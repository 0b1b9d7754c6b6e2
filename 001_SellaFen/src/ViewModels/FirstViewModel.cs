/*
 * Holds one name value, initially "First", whose setter assigns it through SetProperty.
 */
namespace SellaFen.ViewModels
{
    public class FirstViewModel : BaseViewModel
    {
        private string _name = "First";

        public string Name
        {
            get => _name;
            set => SetProperty(ref _name, value, () => Name);
        }

        public FirstViewModel()
        {
        }


    }
}
