/*
 * Holds the editable account fields of a user profile, tracks whether they differ from the loaded
 * Profile and saves them. UpdateData loads a Profile with IsFirstLoad set, so the setters'
 * CheckDataChanged calls do nothing while the fields are filled. After that, setting OptInLeadgen
 * or Newsletter compares names and opt-ins with UserProfile and raises DataChanged when the flag
 * flips. Update validates, refreshes the token, posts the account, then sends gender and birthday
 * to a separate scenario request, and only then raises OnRetrieveData and logs an analytics event.
 */
using Acr.UserDialogs;
using SellaFen.Data;
using SellaFen.Helpers;
using SellaFen.Models;
using SellaFen.ViewModels;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;

namespace SellaFen
{
    public class ProfileAccountViewModel : BaseViewModel
    {
        /// <summary>
        /// Set only through CheckDataChanged, FillUserProfile and a successful Update.
        /// </summary>
        private bool _hasDataChanged;
        private Profile profile;
        private string _firstName;
        private string _lastName;
        /// <summary>
        /// Null means no gender chosen; GenderText then returns an empty string.
        /// </summary>
        private bool? _studentIsFemale;
        private bool? _optInLeadgen;
        private bool _newsletter;
        private ObservableCollection<SelectListItem> _genderOptions;
        /// <summary>
        /// Starts as an empty item, not null; its empty Value means the setter logic for gender
        /// would not run for it.
        /// </summary>
        private SelectListItem _selectedGender = new SelectListItem();
        private DateTime? _birthdate;

        public event EventHandler OnRetrieveData = delegate { };
        public event EventHandler<bool> DataChanged = delegate { };
        /// <summary>
        /// True from construction until the first UpdateData finishes, and again while each
        /// UpdateData runs, so loading values is not counted as a user change.
        /// </summary>
        bool IsFirstLoad = true;
        /// <summary>
        /// Gender choices are loaded once, here in the constructor.
        /// </summary>
        public ProfileAccountViewModel()
        {
            if (GenderOptions == null || GenderOptions.Count <= 0)
                GenderOptions = GlobalMethod.GetGenderSelections();
        }

        public bool HasDataChanged
        {
            get
            {
                return _hasDataChanged;
            }
            set
            {
                _hasDataChanged = value;
            }
        }

        /// <summary>
        /// Puts the editable fields back to the UserProfile values and needs UserProfile to be set.
        /// HasDataChanged is cleared directly before the setters run, so their check finds no
        /// change and DataChanged is not raised.
        /// </summary>
        public void ResetData()
        {
            FillUserProfile();
        }

        private void RetrieveData()
        {
            OnRetrieveData(this, null);
        }

        /// <summary>
        /// The null check guards FillUserProfile; with a null profile the fields keep their old
        /// values.
        /// </summary>
        public void UpdateData(Profile userProfile)
        {
            IsFirstLoad = true;
            UserProfile = userProfile;
            if(UserProfile != null)
                FillUserProfile();
            IsFirstLoad = false;
        }

        /// <summary>
        /// Only names and opt-ins are copied; StudentIsFemale and StudentBirthday are left as they
        /// are.
        /// </summary>
        private void FillUserProfile()
        {
            HasDataChanged = false;
            FirstName = UserProfile.FirstName;
            LastName = UserProfile.LastName;
            OptInLeadgen = UserProfile.OptInLeadgen;
            Newsletter = UserProfile.Newsletter;
        }

        public Profile UserProfile
        {
            get
            {
                return profile;
            }
            set
            {
                profile = value;
            }
        }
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
                // The trim removes the space when a part is missing, so a null first name with
                // "Lee" gives "Lee", and both null give an empty string.
                return $"{FirstName} {LastName}".Trim();
            }
        }
        public bool? StudentIsFemale
        {
            get { return _studentIsFemale; }
            set
            {
                _studentIsFemale = value;
            }
        }

        public bool? OptInLeadgen
        {
            get
            {
                return _optInLeadgen;
            }
            set
            {
                _optInLeadgen = value;
                CheckDataChanged();
            }
        }

        public string OptInLeadgenText
        {
            get
            {
                // A null OptInLeadgen is treated as false, so it shows the text of the false
                // choice. "Select" appears only when the selection has no item with that value.
                var item = YesNoSelection.Where(i => i.Value == OptInLeadgen.GetValueOrDefault(false)).FirstOrDefault();
                if (item == null)
                    return "Select";
                else
                    return item.Text;
            }
        }

        /// <summary>
        /// Read from GlobalMethod each time it is accessed, and used by both text properties.
        /// </summary>
        public ObservableCollection<SelectListItem<bool>> YesNoSelection { get => GlobalMethod.GetYesNoSelection(); }
        public ICommand LeadgenTooltipCommand => new Command(ShowTooltipLeadgen);

        void ShowTooltipLeadgen()
        {
            DialogService.Alert("SellaFen offers a free service that connects you with colleges, universities, education options, scholarship and financial aid opportunities customized for you. For more information, check out our Terms of Service and Privacy Policy.", "Help", "Close");
        }

        public bool Newsletter
        {
            get
            {
                return _newsletter;
            }
            set
            {
                _newsletter = value;
                CheckDataChanged();
            }
        }

        public string NewsletterText
        {
            get
            {
                var item = YesNoSelection.Where(i => i.Value == Newsletter).FirstOrDefault();
                if (item == null)
                    return "Select";
                else
                    return item.Text;
            }
        }

        public ICommand NewsletterTooltipCommand => new Command(ShowTooltipNewsletter);

        void ShowTooltipNewsletter()
        {
            DialogService.Alert("Join thousands of students & parents learning about finding the right college, admissions secrets, scholarships, financial aid, and more.", "Help", "Close");
        }
        public string TermsOfServiceUrl
        {
            get
            {
                return "https://www.sellafen.example/Home/Terms";
            }
        }

        public string PrivacyPolicyUrl
        {
            get
            {
                return "https://www.sellafen.example/Home/Privacy";
            }
        }

        public ICommand UpdateCommand => new Command(Update);

        public ObservableCollection<SelectListItem> GenderOptions
        {
            get
            {
                return _genderOptions;
            }
            set
            {
                _genderOptions = value;
            }
        }

        public SelectListItem SelectedGender
        {
            get
            {
                return _selectedGender;
            }
            set
            {
                _selectedGender = value;
                // Any text other than "Male" with a non-empty value sets female to true; an empty
                // value, or no item, leaves StudentIsFemale as it was.
                if (!String.IsNullOrEmpty(_selectedGender?.Value))
                    StudentIsFemale = _selectedGender.Text.Equals("Male") ? false : true;
            }
        }

        /// <summary>
        /// Built from StudentIsFemale, not from SelectedGender, so it also reflects a value set
        /// directly.
        /// </summary>
        public string GenderText
        {
            get
            {
                if (StudentIsFemale.HasValue)
                    return StudentIsFemale == true ? "Female" : "Male";
                else
                    return string.Empty;
            }
        }

        public DateTime? StudentBirthday
        {
            get
            {
                return _birthdate;
            }
            set {
                _birthdate = value;
            }
        }

        /// <summary>
        /// The slashes in the format are the culture's date separator, so 14 March 2001 gives
        /// "03/14/2001" in a culture that uses "/".
        /// </summary>
        public string StudentBirthdayText
        {
            get
            {
                string birthday = string.Empty;
                if (StudentBirthday.HasValue)
                    birthday = StudentBirthday.Value.ToString("MM/dd/yyyy");
                return birthday;
            }
        }

        /// <summary>
        /// Runs as async void from UpdateCommand and reports its failures through ExceptionHandler.
        /// Email and UserName come from UserProfile, not from editable fields, so UserProfile must
        /// be set. A null response or a non-success status is thrown as an exception and reaches
        /// the catch block. The gender and birthday request is made only after the account update
        /// succeeds.
        /// </summary>
        async void Update()
        {
            if (String.IsNullOrEmpty(FirstName))
            {
                DialogService.Alert("Please enter FirstName", "Alert", "OK");
                return;
            }
            if (String.IsNullOrEmpty(LastName))
            {
                DialogService.Alert("Please enter LastName", "Alert", "OK");
                return;
            }
            if (String.IsNullOrEmpty(UserProfile.Email))
            {
                DialogService.Alert("Please enter Email", "Alert", "OK");
                return;
            }
            if (String.IsNullOrEmpty(UserProfile.UserName))
            {
                DialogService.Alert("Please enter UserName", "Alert", "OK");
                return;
            }
            DialogService.ShowLoading("Saving...", MaskType.Black);

            try
            {
                ProfileAccount profile = new ProfileAccount();
                profile.FirstName = FirstName;
                profile.LastName = LastName;
                profile.Email = UserProfile.Email;
                profile.UserName = UserProfile.UserName;
                profile.providerUserKey = Tools.default_UserGuid;
                profile.Password = Tools.default_password;
                profile.OptInLeadgen = OptInLeadgen;
                profile.Newsletter = Newsletter;

                // On a token failure the alert's OK sends the user to the login screen, and
                // nothing is posted.
                if (!await GlobalMethod.UpdateAuthorizationToken())
                {
                    DialogService.HideLoading();
                    DialogService.Alert(new AlertConfig
                    {
                        Message = "Authorization Failure: There is an issue with current session. Please log in again.",
                        OkText = "Ok",
                        OnAction = () =>
                        {
                            ShowViewModel<LoginWithSocialViewModel>();
                        }
                    });
                    return;
                }

                Tools.callFromService = nameof(ProfileAccountViewModel);
                var response = await Tools.rest_client(Tools.url_endpoint + "account/update", "POST", null, null, null, null, null, profile);
                if (response == null)
                {
                    DialogService.HideLoading();
                    throw new Data.Exceptions.NoResponseException("Empty response received.");
                }

                if (response.status_code != Tools.successfull_api)
                {
                    throw new Data.Exceptions.RestResponseException(response);
                }

                // The anonymous object takes its property names from the view-model properties,
                // and those names are the fields sent in the scenario request.
                var academicData = new { StudentIsFemale, StudentBirthday };
                
                Tools.callFromService = "ProfileStudentViewModel";
                await GlobalMethod.ExecuteRequest<Object>("configure/scenario/" + Tools.default_UserGuid,academicData, false, true);

                // These steps run only after both requests have completed without an exception.
                HasDataChanged = false;
                RetrieveData();
                TrackAction(profile);
                DialogService.Alert("Successfully Updated");
            }
            catch (Exception ex)
            {
                LogHelper.Log(ex.Message);
                DialogService.HideLoading();
                ExceptionHandler.Handle(ex);
            }
            finally
            {
                DialogService.HideLoading();
            }

        }

        /// <summary>
        /// Sends the saved names, email and username under fixed "$"-prefixed keys; the keys never
        /// repeat, so Add does not throw.
        /// </summary>
        private void TrackAction(ProfileAccount profileAccount)
        {
            var attribs = new System.Collections.Generic.Dictionary<String, String>();
            attribs.Add("$first_name", profileAccount.FirstName);
            attribs.Add("$last_name", profileAccount.LastName);
            attribs.Add("$email", profileAccount.Email);
            attribs.Add("$username", profileAccount.UserName);
            GlobalMethod.AnalyticService.LogEvent("UPDATE_PROFILE",attribs);
        }

        /// <summary>
        /// Does nothing during the first load or when no profile is loaded. Gender and birthday are
        /// not compared. For example, with Newsletter loaded as false, setting it to true raises
        /// DataChanged with true, and setting it back to false raises it with false. An event is
        /// raised only when the flag actually changes.
        /// </summary>
        void CheckDataChanged()
        {
            if (IsFirstLoad)
            {
                return;
            }

            if (UserProfile == null)
            {
                return;
            }


            bool isDataChanged = false;
            if (UserProfile.FirstName != FirstName)
            {
                isDataChanged = true;
            }
            if (UserProfile.LastName != LastName)
            {
                isDataChanged = true;
            }
            if (UserProfile.OptInLeadgen != OptInLeadgen)
            {
                isDataChanged = true;
            }
            if (UserProfile.Newsletter != Newsletter)
            {
                isDataChanged = true;
            }
            

            if (HasDataChanged != isDataChanged)
            {
                HasDataChanged = isDataChanged;
                DataChanged(this, HasDataChanged);
            }
        }

       
    }
}
