/*
 * Backs a prompt about an incomplete profile with two commands. Close only raises OnClose for a
 * subscriber to act on. Continue asks GlobalMethod.GetNextStep for a step number, then opens the
 * matching student-info or family-info screen through Main.ShowViewModel, or runs the final family
 * step once registration is complete.
 */
using System;
using SellaFen.Forms;

namespace SellaFen
{
    public class IncompleteProfileViewModel
    {
        /// <summary>
        /// Starts with an empty handler, so OnClose can be raised without a null check even when
        /// nobody has subscribed.
        /// </summary>
        public event EventHandler OnClose = delegate { };

        public IncompleteProfileViewModel()
        {
        }

        /// <summary>
        /// Each read creates a new Command, and the raised event carries null event args.
        /// </summary>
        public Xamarin.Forms.Command CloseCommand => new Xamarin.Forms.Command(() =>
        {
            OnClose(this, null);
        });

        /// <summary>
        /// Also rebuilt on each read, with every instance calling ExecuteContinueCommand.
        /// </summary>
        public Xamarin.Forms.Command ContinueCommand => new Xamarin.Forms.Command(ExecuteContinueCommand);

        /// <summary>
        /// GetNextStep returns an int, so each ENextStep case is cast to int. The last page's step
        /// leads to the questionnaire's final step; any other value not listed falls through to
        /// the main screen.
        /// </summary>
        private void ExecuteContinueCommand()
        {
            var step = GlobalMethod.GetNextStep();

            switch (step)
            {
                case (int)ENextStep.StudentType:
                    Main.ShowViewModel<ViewModels.StudentInfoViewModel.StudentInfoUserTypeViewModel>();
                    break;
                case (int)ENextStep.CurrentAddress:
                    Main.ShowViewModel<ViewModels.StudentInfoViewModel.StudentInfoCurrentlyLiveViewModel>();
                    break;
                case (int)ENextStep.Gender:
                    Main.ShowViewModel<ViewModels.StudentInfoViewModel.StudentInfoGenderViewModel>();
                    break;
                // DetailLevel opens the same current-address screen as CurrentAddress.
                case (int)ENextStep.DetailLevel:
                    Main.ShowViewModel<ViewModels.StudentInfoViewModel.StudentInfoCurrentlyLiveViewModel>();
                    break;
                case (int)ENextStep.AttendHighSchool:
                    Main.ShowViewModel<ViewModels.StudentInfoViewModel.StudentInfoAttendHighSchoolViewModel>();
                    break;
                case (int)ENextStep.GPA:
                    Main.ShowViewModel<ViewModels.StudentInfoViewModel.StudentInfoGraduateViewModel>();
                    break;
                case (int)ENextStep.GPAAdvance:
                    // GPAAdvance opens the majors screen, not a GPA screen.
                    Main.ShowViewModel<ViewModels.StudentInfoViewModel.StudentInfoMajorsViewModel>();
                    break;
                case (int)ENextStep.GPAType:
                    Main.ShowViewModel<ViewModels.StudentInfoViewModel.StudentInfoWeightedViewModel>();
                    break;
                case (int)ENextStep.ACT:
                    Main.ShowViewModel<ViewModels.StudentInfoViewModel.StudentInfoTakenTestViewModel>();
                    break;
                // Done does not end the flow: it opens the family financial detail level screen.
                case (int)ENextStep.Done:
                    Main.ShowViewModel<ViewModels.FamilyInfoViewModel.FinancialDetailLevelViewModel>();
                    break;
                case (int)ENextStep.EFC:
                    Main.ShowViewModel<ViewModels.FamilyInfoViewModel.FamilyInfoKnownEFCViewModel>();
                    break;
                case (int)ENextStep.FamilySize:
                    Main.ShowViewModel<ViewModels.FamilyInfoViewModel.FamilyInfoPeopleinFamilyViewModel>();
                    break;
                case (int)ENextStep.ParentEducation:
                    Main.ShowViewModel<ViewModels.FamilyInfoViewModel.FamilyInfoEnrolledViewModel>();
                    break;
                case (int)ENextStep.ParentMarital:
                    Main.ShowViewModel<ViewModels.FamilyInfoViewModel.FamilyInfoParentMaritalStatusViewModel>();
                    break;
                case (int)ENextStep.ParentWorkingState:
                    Main.ShowViewModel<ViewModels.FamilyInfoViewModel.FamilyInfoParentWorkingViewModel>();
                    break;
				case (int)ENextStep.Citizenship:
                    Main.ShowViewModel<ViewModels.FamilyInfoViewModel.FamilyInfoCitizenshipViewModel>();
                    break;
				case (int)ENextStep.ParentCombinedIncome:
                    Main.ShowViewModel<ViewModels.FamilyInfoViewModel.FamilyInfoParentIncomeViewModel>();
                    break;
                case (int)ENextStep.StudentCombinedIncome:
                    Main.ShowViewModel<ViewModels.FamilyInfoViewModel.FamilyInfoStudentIncomeViewModel>();
                    break;
                case (int)ENextStep.TuitionEFC:
                    Main.ShowViewModel<ViewModels.FamilyInfoViewModel.FamilyInfoStatedContributionViewModel>();
                    break;
                // C# rejects duplicate case labels, so this constant must differ from every
                // ENextStep value listed above. No screen is opened here: a newly built
                // FamilyInfoViewModel runs its final step with only the state a fresh instance
                // starts with.
                case Constants.REGISTRATION_STEP_COMPLETE:
                    new ViewModels.FamilyInfoViewModel().ExecuteFinalStep();
                    break;
                default:
                    Main.ShowViewModel<ViewModels.MainViewModel>();
                    break;
            }
        }
    }
}
