/*
 * Drives the main menu shell. It records whether a user is logged in along with their name, builds
 * the menu entries from that state, and turns a selected entry into navigation. Init must run (it
 * calls Initialize) before MenuItems is read, since the list is null until then. Section values
 * double as menu item ids, because MenuViewModel copies the enum's integer into Id. The property
 * setters only store values and raise no change notification.
 */
using System;
using System.Collections.Generic;
using SellaFen.Models;
using SellaFen.Services;
using Xamarin.Forms;
using Xamarin.Essentials;
using SellaFen.Data;
using SellaFen.Forms.Views.Account;
using SellaFen.Forms.Services;

namespace SellaFen.ViewModels
{
    public class MainViewModel : BaseViewModel
    {
        /// <summary>
        /// The integer values follow this order (Discover 0 through ChangeLocation 6) and become
        /// menu item ids, so reordering changes the ids passed to navigation.
        /// </summary>
        public enum Section
        {
            Discover,
            MyColleges,
            Search,
            Profile,
            Logout,
            Login,
            ChangeLocation
        }

		public NearYouViewModel discoverViewModel;

		string _firstName;
        string _lastName;
        bool _isLoggedIn;

        List<MenuViewModel> m_MenuItems;
        Command<MenuViewModel> m_SelectMenuItemCommand;

        public string FirstName
        {
            get
            {
                return _firstName;
            }
            set
            {
                _firstName = value;
            }
        }

        public string LastName
        {
            get
            {
                return _lastName;
            }
            set
            {
                _lastName = value;
            }
        }

        public string FullName
        {
            get
            {
                // Trimming drops the gap when a part is empty: "Ann" with an empty last name gives
                // "Ann", and two empty names give "".
                return $"{FirstName} {LastName}".Trim();
            }
        }

        public bool IsLoggedIn
        {
            get
            {
                return _isLoggedIn;
            }
            set
            {
                _isLoggedIn = value;
            }
        }

        public MainViewModel()
        {
        }

        public async void Init()
        {
            Initialize();
        }

        

        /// <summary>
        /// IsLoggedIn must be set first, because both following calls branch on it.
        /// </summary>
        public void Initialize()
        {
            IsLoggedIn = GlobalMethod.IsLoggedIn();
            CreateMenuItems();
            DisplayInfo();
        }

        void CreateMenuItems()
        {

            // Each call builds a fresh list. A logged-in user gets six entries ending with Profile
            // and Logout; otherwise there are five ending with Log In.
            MenuItems = new List<MenuViewModel>();
            
            MenuItems.Add(new MenuViewModel { Section = Section.Discover, Title = "Discover" });
            MenuItems.Add(new MenuViewModel { Section = Section.MyColleges, Title = "My Colleges" });
            MenuItems.Add(new MenuViewModel { Section = Section.Search, Title = "Search" });
            MenuItems.Add(new MenuViewModel { Section = Section.ChangeLocation, Title = "Change Location" });

            if (IsLoggedIn)
            {
                MenuItems.Add(new MenuViewModel { Section = Section.Profile, Title = "Profile" });
                MenuItems.Add(new MenuViewModel { Section = Section.Logout, Title = "Logout" });
            }
            else
            {
                MenuItems.Add(new MenuViewModel { Section = Section.Login, Title = "Log In" });
            }

        }

        void DisplayInfo()
        {
            // Names come from the Tools values when logged in and are cleared otherwise.
            if (IsLoggedIn)
            {
                FirstName = Tools.FirstName;
                LastName = Tools.LastName;
            }
            else
            {
                FirstName = string.Empty;
                LastName = string.Empty;
            }

        }

        public System.Windows.Input.ICommand RegisterCommand
        {
            get
            {
                // The SuggestedCollege parameter is ignored; every invocation opens social
                // sign-in.
                return new Xamarin.Forms.Command<SuggestedCollege> ( (item) =>
                {
                    ShowViewModel(typeof(LoginWithSocialViewModel));
                });
            }
        }

        public System.Windows.Input.ICommand LoginCommand
        {
            get
            {
                return new Xamarin.Forms.Command(Login);
            }
        }

        public void Login()
        {
            ShowViewModel<LoginWithSocialViewModel>();
        }

        public System.Windows.Input.ICommand LogoutCommand
        {
            get
            {
                return new Xamarin.Forms.Command(ExecuteLogout);
            }
        }

        /// <summary>
        /// After logout, the login state is read again so the rebuilt menu shows Log In before the
        /// main screen is reopened.
        /// </summary>
        void ExecuteLogout()
        {
            GlobalMethod.Logout();

            IsLoggedIn = GlobalMethod.IsLoggedIn();
            CreateMenuItems();
            ShowViewModel<MainViewModel>();
        }

        public List<MenuViewModel> MenuItems
        {
            get
            {
                return m_MenuItems;
            }
            set
            {
                m_MenuItems = value;
            }
        }

        public System.Windows.Input.ICommand SelectMenuItemCommand
        {
            get
            {
                // Created once and reused on later reads, unlike the other commands here, which
                // build a new Command on every get.
                return m_SelectMenuItemCommand ?? (m_SelectMenuItemCommand = new Xamarin.Forms.Command<MenuViewModel>(ExecuteSelectMenuItemCommand));
            }
        }

        void ConfirmLogout(bool IsConfirmed)
        {
            if (IsConfirmed)
            {
                ShowViewModel<LoginWithSocialViewModel>();
            }
        }

        /// <summary>
        /// The item's Id is passed as an anonymous id value. Profile checks the live login state
        /// again and falls back to the login command. Every current Section value has a case, so
        /// the default branch only sees values outside the enum.
        /// </summary>
        public void ExecuteSelectMenuItemCommand(MenuViewModel item)
        {
            switch (item.Section)
            {
                   case Section.Discover:
                     ShowViewModel<DiscoverViewModel>(new { id = item.Id });
                    break;
                case Section.MyColleges:
                     ShowViewModel<MyCollegesViewModel>(new { id = item.Id });
                    break;
                case Section.Profile:
                    if (GlobalMethod.IsLoggedIn())
                    {
                        ShowViewModel<ProfileViewModel>(new { id = item.Id });

                    }
                    else
                    {
                        this.LoginCommand.Execute(this);
                    }
                    break;
                case Section.Search:
                    ShowViewModel<SearchCollegeViewModel>(new { id = item.Id });
                    break;
                case Section.ChangeLocation:
                    ShowViewModel<ChangeLocationViewModel>(new { id = item.Id});
                    break;
                case Section.Logout:
                    LogoutCommand.Execute(this);
                    break;
                case Section.Login:
                    LoginCommand.Execute(this);
                    break;
                default:
					Console.WriteLine("MainViewModel", "Unable to locate menu item : {0}", item.Section);
                    break;
            }
        }

        /// <summary>
        /// Any type without a mapping, including null, falls back to Discover.
        /// </summary>
        public Section GetSectionForViewModelType(Type type)
        {
            if (type == typeof(DiscoverViewModel))
            {
                return Section.Discover;
            }
            if (type == typeof(MyCollegesViewModel))
            {
                return Section.MyColleges;
            }
            if (type == typeof(ProfileViewModel))
            {
                return Section.Profile;
            }
            if (type == typeof(SearchCollegeViewModel))
            {
                return Section.Search;
            }
            if (type == typeof(ChangeLocationViewModel))
            {
                return Section.ChangeLocation;
            }

            return Section.Discover;
        }

        public void ShowActionButton<T>() where T : BaseViewModel
        {
            ShowViewModel<T>();
        }
    }
}
