/*
 * Second intro page; its Next command opens the IntroGetStartedViewModel page through the
 * inherited ShowViewModel.
 */
namespace SellaFen.ViewModels
{
	public class IntroExploreViewModel : BaseViewModel
	{
		public IntroExploreViewModel()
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
			ShowViewModel(typeof(IntroGetStartedViewModel));
		}
	}
}
