using System.Windows.Input;
using Xamarin.Forms;

namespace SellaFen.ViewModels
{
    /// <summary>
    /// The page shown after an account is created; it leads into the student-info questions.
    /// </summary>
    public class AccountCreatedViewModel : BaseViewModel
    {
        public ICommand EnterStudentInfoCommand => new Command(EnterStudentInfo);

        void EnterStudentInfo()
        {
            ShowViewModel<StudentInfoViewModel.StudentInfoUserTypeViewModel>();
        }
    }
}
