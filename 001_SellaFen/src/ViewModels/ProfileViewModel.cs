using System;

namespace SellaFen.ViewModels
{
    /// <summary>
    /// The profile page's three parts: account, student and family. Init loads the signed-in
    /// user's account and details into them and then calls back.
    /// </summary>
    public class ProfileViewModel : BaseViewModel
    {
        public ProfileAccountViewModel profileAccountInfoViewModel { get; set; } = new ProfileAccountViewModel();

        public ProfileStudentViewModel profileStudentInfoViewModel { get; set; } = new ProfileStudentViewModel();

        public ProfileFamilyViewModel profileFamilyInfoViewModel { get; set; } = new ProfileFamilyViewModel();

        /// <summary>
        /// async void: callers go on at once and get onLoaded once every part is filled, with the
        /// loading dialog their pages show hidden. On a failure onLoaded is not called; the error
        /// goes to the shared handler, which also hides the loading dialog.
        /// </summary>
        public async void Init(Action onLoaded)
        {
            try
            {
                var profile = await GlobalMethod.UpdateAccountInfoAndGetProfile();
                profileAccountInfoViewModel.UpdateData(profile);

                var userDetails = await RetrieveDetails();
                // The account part edits gender and birthday too, but takes them from the
                // details, not from the account.
                profileAccountInfoViewModel.StudentIsFemale = userDetails.StudentIsFemale;
                profileAccountInfoViewModel.StudentBirthday = userDetails.StudentBirthday;
                await profileStudentInfoViewModel.UpdateData(userDetails);
                await profileFamilyInfoViewModel.UpdateData(userDetails);
            }
            catch (Exception ex)
            {
                ExceptionHandler.Handle(ex);
                return;
            }

            DialogService.HideLoading();
            onLoaded();
        }
    }
}
