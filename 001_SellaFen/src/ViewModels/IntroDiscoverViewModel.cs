/*
 * First intro page; its Next command opens the IntroExploreViewModel page through the inherited
 * ShowViewModel.
 */
namespace SellaFen.ViewModels
{
	public class IntroDiscoverViewModel : BaseViewModel
	{
		public IntroDiscoverViewModel()
		{
		}

		public System.Windows.Input.ICommand NextCommand
		{
			get
			{
				return new Xamarin.Forms.Command(EventNextCommand);
			}
		}

		void EventNextCommand()
		{
			ShowViewModel(typeof(IntroExploreViewModel));
		}
	}
}
