/*
 * Groups the three intro page view models so one view can bind to them all, and offers a Get
 * Started shortcut that skips straight to social sign-in.
 */
namespace SellaFen.ViewModels
{
	public class IntroViewModel
	{
		public IntroDiscoverViewModel IntroDiscoverViewModel { get; set; }
		public IntroExploreViewModel IntroExploreViewModel { get; set; }
		public IntroGetStartedViewModel IntroGetStartedViewModel { get; set; }

		public IntroViewModel()
		{
			IntroDiscoverViewModel = new IntroDiscoverViewModel();
			IntroExploreViewModel = new IntroExploreViewModel();
			IntroGetStartedViewModel = new IntroGetStartedViewModel();
		}

		public System.Windows.Input.ICommand GetStartedCommand
		{
			get
			{
				return new Xamarin.Forms.Command(EventGetStartedCommand);
			}
		}

		/// <summary>
		/// The class has no base type, so navigation goes through Forms.Main rather than an
		/// inherited ShowViewModel.
		/// </summary>
		void EventGetStartedCommand()
		{
			Forms.Main.ShowViewModel(typeof(LoginWithSocialViewModel));
		}

	}
}
