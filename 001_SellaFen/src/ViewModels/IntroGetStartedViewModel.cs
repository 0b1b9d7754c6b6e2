/*
 * Last intro page; its Next command leaves the intro sequence and opens the social sign-in screen.
 */
namespace SellaFen.ViewModels
{
	public class IntroGetStartedViewModel : BaseViewModel
	{
		public IntroGetStartedViewModel()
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
			ShowViewModel(typeof(LoginWithSocialViewModel));
		}
	}
}
