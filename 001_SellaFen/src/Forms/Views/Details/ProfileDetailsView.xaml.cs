/*
 * Code-behind for a three-tab profile page (account, student and family info) that moves data
 * between on-screen controls and the view model's three sub-models. Init checks the tracking
 * permission, then hands ViewModelInit to the view model as a callback; that callback fills each
 * picker's backing list of display strings, sets selections and entry texts from stored values,
 * and runs the visibility updaters. Picker handlers map the chosen display text back to the
 * matching list item by text and write the item and/or its parsed integer value into the view
 * model. Money entries are rewritten as whole-currency text, the financial-detail picker toggles
 * the family sections and refreshes the estimate labels, and the search boxes turn view-model
 * results into action sheets. _selectedMajorList is the same list object as the view model's
 * selected majors and the majors list view's source.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Acr.UserDialogs;
using Plugin.InputKit.Shared.Controls;
using SellaFen.Forms.Services;
using SellaFen.Forms.Controls;
using SellaFen.Models;

namespace SellaFen.Forms.Views.Details
{
    public partial class ProfileDetailsView : TabbedPage
    {
        /// <summary>
        /// The picker holds only display strings, so the ACTScore item is found again by Text. When
        /// nothing matches (for example, no selection), both the numeric score and the item become
        /// null. Otherwise Value is parsed with int.Parse, so an item whose Value is "30" sets
        /// ACTScore to 30; a non-numeric Value would throw.
        /// </summary>
        public void Event_ActScoreChanged(object sender, EventArgs e)
        {
            string selectedText = pkrActScore.SelectedItem as string;
            ACTScore actScore = _viewModel.profileStudentInfoViewModel.ActScoreList.FirstOrDefault(x => x.Text == selectedText);
            _viewModel.profileStudentInfoViewModel.ACTScore = actScore == null ? (int?)null : int.Parse(actScore.Value);
            _viewModel.profileStudentInfoViewModel.ActScore = actScore;
        }
        /// <summary>
        /// Passes the tapped control to the view model's SAT tooltip command as its parameter.
        /// </summary>
        public void Event_SatScoreInfoClicked(object sender, EventArgs e)
        {
            _viewModel.profileStudentInfoViewModel.TooltipSATCommand.Execute(sender);
        }
        /// <summary>
        /// Same lookup as the ACT handler but against SatScoreList: text to item, parsed Value to
        /// SATScore, and null for both when no item matches.
        /// </summary>
        public void EventSatScoreChanged(object sender, EventArgs e)
        {
            string selectedText = pkrSatScore.SelectedItem as string;
            SATScore satScore = _viewModel.profileStudentInfoViewModel.SatScoreList.FirstOrDefault(x => x.Text == selectedText);
            _viewModel.profileStudentInfoViewModel.SATScore = satScore == null ? (int?)null : int.Parse(satScore.Value);
            _viewModel.profileStudentInfoViewModel.SatScore = satScore;
        }
        /// <summary>
        /// Passes the tapped control to the view model's majors tooltip command.
        /// </summary>
        public void Event_MajorsInfoClicked(object sender, EventArgs e)
        {
            _viewModel.profileStudentInfoViewModel.TooltipMajorCommand.Execute(sender);
        }
        /// <summary>
        /// Visibility and the view model's level item are updated first, so CalculateEFC runs
        /// against the newly chosen level. The summary labels are refreshed after the await whether
        /// or not the estimate threw.
        /// </summary>
        public async void Event_FinancialDataAmountChanged(object sender, EventArgs e)
        {
            UpdateFinancialDetailLevel();
            try
            {
                await _viewModel.profileFamilyInfoViewModel.CalculateEFC();
            }
            catch (Exception ex)
            {
                // The level's setter has started the same estimate, and its failure is shown there.
                GlobalMethod.CrashReportingService.SendException(ex);
            }
            // A null estimate shows as zero currency, e.g. "$0" under an en-US culture, because
            // GetValueOrDefault yields 0 before "C0" formatting.
            lblParentTotalIncome.Text = _viewModel.profileFamilyInfoViewModel.EstimatedParentIncome.GetValueOrDefault().ToString("C0");
            lblParentTotalAssets.Text = _viewModel.profileFamilyInfoViewModel.EstimatedParentAssets.GetValueOrDefault().ToString("C0");
            lblStudentTotalIncome.Text = _viewModel.profileFamilyInfoViewModel.EstimatedStudentIncome.GetValueOrDefault().ToString("C0");
            lblStudentTotalAssets.Text = _viewModel.profileFamilyInfoViewModel.EstimatedStudentAssets.GetValueOrDefault().ToString("C0");
            // The level decides which figure the contribution label shows: NONE uses EstimatedEFC,
            // LIMITED uses ExpectedFamilyContribution, and any other level, including a null
            // level, uses KnownEFC.
            short? level = _viewModel.profileFamilyInfoViewModel.FinancialDetailLevel;
            lblExpectedFamilyContribution.Text = (level == Constants.INT_FINANCIALDETAIL_LEVEL_NONE ? _viewModel.profileFamilyInfoViewModel.EstimatedEFC
                : level == Constants.INT_FINANCIALDETAIL_LEVEL_LIMITED ? _viewModel.profileFamilyInfoViewModel.ExpectedFamilyContribution
                : _viewModel.profileFamilyInfoViewModel.KnownEFC).GetValueOrDefault().ToString("C0");
        }
        /// <summary>
        /// Both the status object and its code are stored; when the text matches no entry, both
        /// become null through the null-conditional access.
        /// </summary>
        public void Event_MaritalStatusChanged(object sender, EventArgs e)
        {
            string selectedText = pkrParentsMaritalStatus.SelectedItem as string;
            ParentMaritalStatus parentMaritalStatus = _viewModel.profileFamilyInfoViewModel.ParentMaritalStatusList.FirstOrDefault(x => x.MaritalStatus == selectedText);
            _viewModel.profileFamilyInfoViewModel.ParentMaritalStatusClass = parentMaritalStatus;
            _viewModel.profileFamilyInfoViewModel.ParentMaritalStatusCode = parentMaritalStatus?.MaritalStatusCode;
        }
        /// <summary>
        /// Only the parsed numeric Value is kept, not the list item; a selection that matches
        /// nothing stores null.
        /// </summary>
        public void Event_CitizenshipStatusChanged(object sender, EventArgs e)
        {
            string selectedText = pkrCitizenship.SelectedItem as string;
            SelectListItem selectListItem = _viewModel.profileFamilyInfoViewModel.CitizenshipSelectList.FirstOrDefault(x => x.Text == selectedText);
            _viewModel.profileFamilyInfoViewModel.Citizenship = selectListItem == null ? (int?)null : int.Parse(selectListItem.Value);
        }
        public void Event_EFCChanged(object sender, EventArgs e)
        {
            // Same reformat rule as the other money entries: the amount is read as currency in the
            // phone's culture, cents included, and shown in whole dollars. Text that fails to
            // parse, such as an empty field, is left as typed.
            if (decimal.TryParse(entExpectedFamilyContribution.Text, System.Globalization.NumberStyles.Currency, null, out decimal efc))
            {
                // The "C0" format drops the cents with rounding, so "1234.56" becomes "$1,235"
                // under an en-US culture.
                entExpectedFamilyContribution.Text = efc.ToString("C0");
            }
        }

        /// <summary>
        /// Same currency reformat as the contribution entry. For example, "$12,000.40" parses to
        /// 12000.40 and is rewritten as "$12,000".
        /// </summary>
        public void Event_StudentsTotalIncomeChanged(object sender, EventArgs e)
        {
            if (decimal.TryParse(entStudentTotalIncome.Text, System.Globalization.NumberStyles.Currency, null, out decimal income))
            {
                entStudentTotalIncome.Text = income.ToString("C0");
            }
        }
        /// <summary>
        /// Same currency reformat, applied to the student assets entry.
        /// </summary>
        public void Event_StudentsTotalAssetsChanged(object sender, EventArgs e)
        {
            if (decimal.TryParse(entStudentTotalAssets.Text, System.Globalization.NumberStyles.Currency, null, out decimal assets))
            {
                entStudentTotalAssets.Text = assets.ToString("C0");
            }
        }
        /// <summary>
        /// Same currency reformat, applied to the out-of-pocket cost entry.
        /// </summary>
        public void Event_OutOfPocketCostChanged(object sender, EventArgs e)
        {
            if (decimal.TryParse(entOutOfPocketCollegeCost.Text, System.Globalization.NumberStyles.Currency, null, out decimal oopCosts))
            {
                entOutOfPocketCollegeCost.Text = oopCosts.ToString("C0");
            }
        }
        /// <summary>
        /// Leading and trailing spaces are trimmed, and a blank or null box does nothing. The sheet
        /// is built only when SearchHighSchool reports true, with one option per entry in
        /// SearchSchoolList.
        /// </summary>
        public async void Event_HighSchooSearchBoxCompleted(object sender, EventArgs e)
        {
            var searchText = entHighSchool.Text?.Trim();
            if (!string.IsNullOrEmpty(searchText))
            {
                var resp = await _viewModel.profileStudentInfoViewModel.SearchHighSchool(searchText);
                if (resp)
                {
                    var config = new ActionSheetConfig()
                        .SetTitle("Select High School")
                        .SetCancel();
                    // Each option's callback captures its own loop variable, so tapping an option
                    // applies that exact school through HighSchoolItemClick.
                    foreach (var school in _viewModel.profileStudentInfoViewModel.SearchSchoolList)
                    {
                        config.Add(school.TextResult,() =>
                        {
                            HighSchoolItemClick(school);
                        });
                    }
                    GlobalMethod.DialogService.ActionSheet(config);
                };
            }
        }

        /// <summary>
        /// Searches with the untrimmed box text. Results whose TextResult already appears in
        /// _selectedMajorList are left out, and count tracks how many options were added, so no
        /// sheet appears when every result is already chosen. Picking an option appends that major
        /// to the shared list shown in lstMajorList.
        /// </summary>
        public async void Event_MajorsSearchBoxReturned(object sender, EventArgs e)
        {
            var searchText = entInterestedMajors.Text;
            if (!string.IsNullOrEmpty(searchText))
            {
                var resp = await _viewModel.profileStudentInfoViewModel.SearchMajors(searchText);
                if(resp)
                {
                    var config = new ActionSheetConfig()
                        .SetTitle("Select Major")
                        .SetCancel();
                    int count = 0;
                    foreach(var major in _viewModel.profileStudentInfoViewModel.SearchMajorsNamesList)
                    {
                        if(_selectedMajorList.Where(x => x.TextResult == major.TextResult).Count() == 0)
                        {
                            config.Add(major.TextResult, () =>
                            {
                                _selectedMajorList.Add(major);
                            });
                            count++;
                        }
                    }
                    if(count > 0)
                        GlobalMethod.DialogService.ActionSheet(config);
                }
            }
        }

        /// <summary>
        /// Clearing SelectedItem removes the row highlight after a tap; the rows act as a display,
        /// not a selection.
        /// </summary>
        public void Event_RemoveListViewHighlight(object sender, EventArgs e)
        {
            lstMajorList.SelectedItem = null;
        }

        /// <summary>
        /// The remove control is expected to be a Label whose parent contains a label named
        /// "lblMajorName". That label's text identifies the major, and the first entry in
        /// _selectedMajorList with the same TextResult is removed. Any exception, such as a sender
        /// that is not a Label, is reported to crash reporting, and the app navigates to
        /// DiscoverView.
        /// </summary>
        public void Event_RemoveButtonClicked(object sender, EventArgs e)
        {
            try
            {
                var lblMajorName = (sender as Label).Parent.FindByName<Label>("lblMajorName");
                string majorName = lblMajorName.Text;
                SearchMajors removedMajor = _selectedMajorList.FirstOrDefault(x => x.TextResult == majorName);
                _selectedMajorList.Remove(removedMajor);
            }
            catch (Exception ex)
            {
                GlobalMethod.CrashReportingService.SendException(ex);
                Main.ShowView<DiscoverView>();
            }
        }

        /// <summary>
        /// Only on iOS: the current tab's icon is switched to the "FaSolid" font family and the
        /// other two to "FaLight", keeping each tab's glyph and size 23. Other platforms keep their
        /// icons. Failures are reported, and the app navigates to DiscoverView.
        /// </summary>
        public void Event_TabChanged(object sender, EventArgs e)
        {
            try
            {
                if (Device.RuntimePlatform == "iOS")
                {
                    if ((sender as TabbedPage).CurrentPage as ContentPage == cntAccountInfoPage)
                    {
                        cntAccountInfoPage.IconImageSource = new FontImageSource() { FontFamily = "FaSolid", Size = 23, Glyph = "\uf2c2" };
                        cntStudentInfoPage.IconImageSource = new FontImageSource() { FontFamily = "FaLight", Size = 23, Glyph = "\uf19d" };
                        cntFamilyInfoPage.IconImageSource = new FontImageSource() { FontFamily = "FaLight", Size = 23, Glyph = "\uf500" };
                    }
                    else if ((sender as TabbedPage).CurrentPage as ContentPage == cntStudentInfoPage)
                    {
                        cntAccountInfoPage.IconImageSource = new FontImageSource() { FontFamily = "FaLight", Size = 23, Glyph = "\uf2c2" };
                        cntStudentInfoPage.IconImageSource = new FontImageSource() { FontFamily = "FaSolid", Size = 23, Glyph = "\uf19d" };
                        cntFamilyInfoPage.IconImageSource = new FontImageSource() { FontFamily = "FaLight", Size = 23, Glyph = "\uf500" };
                    }
                    else if ((sender as TabbedPage).CurrentPage as ContentPage == cntFamilyInfoPage)
                    {
                        cntAccountInfoPage.IconImageSource = new FontImageSource() { FontFamily = "FaLight", Size = 23, Glyph = "\uf2c2" };
                        cntStudentInfoPage.IconImageSource = new FontImageSource() { FontFamily = "FaLight", Size = 23, Glyph = "\uf19d" };
                        cntFamilyInfoPage.IconImageSource = new FontImageSource() { FontFamily = "FaSolid", Size = 23, Glyph = "\uf500" };
                    }
                }
            }
            catch (Exception ex)
            {
                GlobalMethod.CrashReportingService.SendException(ex);
                Main.ShowView<DiscoverView>();
            }
        }

        /// <summary>
        /// Navigates to the account deletion request view; nothing is deleted here.
        /// </summary>
        public void Event_AccountDeletionButtonClicked(object sender, EventArgs e)
        {
            Main.ShowView<Account.RequestAccountDeletion>();
        }

        /// <summary>
        /// The tracking service can be null, in which case the permission step is skipped. When it
        /// is present and the permission is not granted, a request is started but not awaited, so
        /// _viewModel.Init runs without waiting for the user's answer. ViewModelInit is passed in
        /// for the view model to call.
        /// </summary>
        private async void Init()
        {
            lblTos.TextType = TextType.Html;
            lblTos.TextType = TextType.Text;

            if(GlobalMethod.AppTrackingTransparencyService != null)
            {
                var permissionStatus = await GlobalMethod.AppTrackingTransparencyService.CheckStatusAsync();
                if(permissionStatus != PermissionStatus.Granted)
                {
                    GlobalMethod.AppTrackingTransparencyService.RequestAsync(null);
                }
            }

            _viewModel.Init(ViewModelInit);
        }

        /// <summary>
        /// Fills every control from the view model's current values. The order matters: each
        /// picker's backing list is filled before its SelectedItem is set, and the visibility
        /// updaters run after the values they read have been set.
        /// </summary>
        private async void ViewModelInit()
        {
            entFirstName.Text = _viewModel.profileAccountInfoViewModel.FirstName;
            entLastName.Text = _viewModel.profileAccountInfoViewModel.LastName;
            entEmailAddress.Text = _viewModel.profileAccountInfoViewModel.UserProfile.Email;
            chkNewsletter.IsChecked = _viewModel.profileAccountInfoViewModel.Newsletter;
            // The college-match box reflects OptInLeadgen only when tracking is granted, or when
            // no tracking service exists. Otherwise the box keeps its current state.
            if(GlobalMethod.AppTrackingTransparencyService != null)
            {
                if(await GlobalMethod.AppTrackingTransparencyService.CheckStatusAsync() == PermissionStatus.Granted)
                {
                    chkCollegeMatch.IsChecked = _viewModel.profileAccountInfoViewModel.OptInLeadgen.GetValueOrDefault();
                }
            } else
            {
                chkCollegeMatch.IsChecked = _viewModel.profileAccountInfoViewModel.OptInLeadgen.GetValueOrDefault();
            }
            // Null estimates show as zero currency through GetValueOrDefault and "C0".
            string parentTotalIncome = _viewModel.profileFamilyInfoViewModel.EstimatedParentIncome.GetValueOrDefault().ToString("C0");
            if (string.IsNullOrEmpty(parentTotalIncome))
            {
                parentTotalIncome = "Unknown";
            }
            lblParentTotalIncome.Text = parentTotalIncome;
            string parentTotalAssets = _viewModel.profileFamilyInfoViewModel.EstimatedParentAssets.GetValueOrDefault().ToString("C0");
            if (string.IsNullOrEmpty(parentTotalAssets))
            {
                parentTotalAssets = "Unknown";
            }
            lblParentTotalAssets.Text = parentTotalAssets;
            string studentTotalIncome = _viewModel.profileFamilyInfoViewModel.EstimatedStudentIncome.GetValueOrDefault().ToString("C0");
            if (string.IsNullOrEmpty(studentTotalIncome))
            {
                studentTotalIncome = "Unknown";
            }
            lblStudentTotalIncome.Text = studentTotalIncome;
            string studentTotalAssets = _viewModel.profileFamilyInfoViewModel.EstimatedStudentAssets.GetValueOrDefault().ToString("C0");
            if (string.IsNullOrEmpty(studentTotalAssets))
            {
                studentTotalAssets = "Unknown";
            }
            lblStudentTotalAssets.Text = studentTotalAssets;
            // The known contribution fills both the summary label and the editable entry, null
            // shown as zero currency.
            lblExpectedFamilyContribution.Text = _viewModel.profileFamilyInfoViewModel.KnownEFC.GetValueOrDefault().ToString("C0");
            entExpectedFamilyContribution.Text = _viewModel.profileFamilyInfoViewModel.KnownEFC.GetValueOrDefault().ToString("C0");

            // ItemsSource points at the backing list before the list is filled, and the stored
            // level's text is selected only after the fill. The chosen text must equal one of the
            // FinancialDetailLevels texts to show as selected.
            pkrFinancialDataAmount.ItemsSource = _financialDetailLevelItems;
            foreach (SelectListItem financialDetail in _viewModel.profileFamilyInfoViewModel.FinancialDetailLevels)
            {
                _financialDetailLevelItems.Add(financialDetail.Text);
            }
            string financialDataText = _viewModel.profileFamilyInfoViewModel.FinancialDetailLevelText;
            pkrFinancialDataAmount.SelectedItem = financialDataText;

            // Runs after the selection is set, so the family sections match the stored level; it
            // also writes the matching item back to the view model.
            UpdateFinancialDetailLevel();
            pkrParentsMaritalStatus.ItemsSource = _parentMaritalStatusOptions;
            foreach (ParentMaritalStatus maritalStatus in _viewModel.profileFamilyInfoViewModel.ParentMaritalStatusList)
            {
                _parentMaritalStatusOptions.Add(maritalStatus.MaritalStatus);
            }
            string parentMaritalStatusText = _viewModel.profileFamilyInfoViewModel.ParentMaritalStatusText;
            pkrParentsMaritalStatus.SelectedItem = parentMaritalStatusText;

            pkrCitizenship.ItemsSource = _citizenshipOptions;
            foreach (SelectListItem citizenship in _viewModel.profileFamilyInfoViewModel.CitizenshipSelectList)
            {
                _citizenshipOptions.Add(citizenship.Text);
            }
            string citizenshipText = _viewModel.profileFamilyInfoViewModel.CitizenshipText;
            pkrCitizenship.SelectedItem = citizenshipText;

            // Fixed choices 0 to 2; a null count selects "0".
            pkrNumberOfWorkingParents.ItemsSource = new List<string> { "0", "1", "2" };
            pkrNumberOfWorkingParents.SelectedItem = _viewModel.profileFamilyInfoViewModel.NumberOfWorkingParents.GetValueOrDefault().ToString();

            entNumberOfPeopleInFamily.Text = _viewModel.profileFamilyInfoViewModel.TaxExemptionCount.GetValueOrDefault().ToString();
            entNumberOfFamilyEnrolledInCollege.Text = _viewModel.profileFamilyInfoViewModel.NumInCollege.GetValueOrDefault().ToString();
            entStudentTotalIncome.Text = _viewModel.profileFamilyInfoViewModel.StudentTotalIncome.GetValueOrDefault().ToString("C0");
            entStudentTotalAssets.Text = _viewModel.profileFamilyInfoViewModel.StudentTotalAssets.GetValueOrDefault().ToString("C0");
            entOutOfPocketCollegeCost.Text = _viewModel.profileFamilyInfoViewModel.FamilyStatedMaximumPossibleContribution.GetValueOrDefault().ToString("C0");

            pkrTestsTaken.ItemsSource = _testTakenItems;
            foreach (SelectListItem testTaken in _viewModel.profileStudentInfoViewModel.TestTypeList)
            {
                _testTakenItems.Add(testTaken.Text);
            }
            // With no stored test type, the option whose Value is "3" is preselected, or nothing
            // when the list has no such entry.
            if(_viewModel.profileStudentInfoViewModel.TestTypeText != null)
            {
                pkrTestsTaken.SelectedItem = _viewModel.profileStudentInfoViewModel.TestTypeText;
            } else
            {
                pkrTestsTaken.SelectedItem = _viewModel.profileStudentInfoViewModel.TestTypeList.FirstOrDefault(x => x.Value == "3")?.Text;
            }
            // UpdateTestsTaken reads the view model's TestType, not the picker, so it reflects the
            // stored value.
            UpdateTestsTaken();

            // A null GpaType counts as 0 here. Any value other than the weighted constant checks
            // the unweighted radio button.
            if(_viewModel.profileStudentInfoViewModel.GpaType.GetValueOrDefault() == Constants.INT_GPATYPE_WEIGHTED)
            {
                rdoGpaWeighted.IsChecked = true;
            } else
            {
                rdoGpaUnweighted.IsChecked = true;
            }
            UpdateGpaType();

            pkrStudentsGender.ItemsSource = _genderOptions;
            foreach (SelectListItem gender in _viewModel.profileAccountInfoViewModel.GenderOptions)
            {
                _genderOptions.Add(gender.Text);
            }
            // The gender picker gets a selection only when a gender is stored; otherwise it stays
            // unselected.
            if(_viewModel.profileAccountInfoViewModel.SelectedGender != null)
            {
                pkrStudentsGender.SelectedItem = _viewModel.profileAccountInfoViewModel.GenderText;
            }

            pkrResidencyLocation.ItemsSource = _stateOptions;
            foreach (State state in _viewModel.profileStudentInfoViewModel.States)
            {
                _stateOptions.Add(state.Text);
            }
            if (_viewModel.profileStudentInfoViewModel.StateOfResidency != null)
            {
                pkrResidencyLocation.SelectedItem = _viewModel.profileStudentInfoViewModel.StateOfResidencyText;
            }

            pkrActScore.ItemsSource = _actScoreOptions;
            foreach (ACTScore actScore in _viewModel.profileStudentInfoViewModel.ActScoreList)
            {
                _actScoreOptions.Add(actScore.Text);
            }
            if (_viewModel.profileStudentInfoViewModel.ACTScore != null)
            {
                // The stored score is selected by its integer string, e.g. 30 becomes "30", which
                // shows only if an ActScoreList Text equals that string.
                pkrActScore.SelectedItem = _viewModel.profileStudentInfoViewModel.ACTScore.ToString();
            }

            pkrSatScore.ItemsSource = _satScoreOptions;
            foreach (SATScore satScore in _viewModel.profileStudentInfoViewModel.SatScoreList)
            {
                _satScoreOptions.Add(satScore.Text);
            }
            if (_viewModel.profileStudentInfoViewModel.SATScore != null)
            {
                // Same rule for SAT: the stored integer's string must equal a SatScoreList Text to
                // appear selected.
                pkrSatScore.SelectedItem = _viewModel.profileStudentInfoViewModel.SATScore.ToString();
            }
            entHighSchool.Text = _viewModel.profileStudentInfoViewModel.HighSchool;
            entAddress.Text = _viewModel.profileStudentInfoViewModel.StudentAddress;
            entCity.Text = _viewModel.profileStudentInfoViewModel.StudentCity;
            entZipCode.Text = _viewModel.profileStudentInfoViewModel.StudentPermanentZipcode;
            // Null numeric fields show as "0" through GetValueOrDefault.
            entHighSchoolGraduationYear.Text = _viewModel.profileStudentInfoViewModel.HighSchoolGraduationYear.GetValueOrDefault().ToString();
            entMaxGpa.Text = _viewModel.profileStudentInfoViewModel.GpaMaxWeighted.GetValueOrDefault().ToString();
            entWeightedGpa.Text = _viewModel.profileStudentInfoViewModel.GpaWeighted.GetValueOrDefault().ToString();
            entUnweightedGpa.Text = _viewModel.profileStudentInfoViewModel.GpaUnweighted.GetValueOrDefault().ToString();
            // A null birthday shows as DateTime's default value.
            dteBirthDate.Date = _viewModel.profileAccountInfoViewModel.StudentBirthday.GetValueOrDefault();
            // The view model's list object itself is kept, so majors added from the search sheet
            // or removed by the remove button change the view model's selection directly.
            _selectedMajorList = _viewModel.profileStudentInfoViewModel.SelectedMajorsNamesList;
            lstMajorList.ItemsSource = _selectedMajorList;
        }

        /// <summary>
        /// Shows a confirm dialog whose OK button ("Open Settings") opens this app's system
        /// settings page. The cancel button, labelled "Ok", only closes the dialog.
        /// </summary>
        private void AskAndOpenAppTrackingSettings()
        {
            GlobalMethod.DialogService.Confirm(new ConfirmConfig()
            {
                OkText = "Open Settings",
                CancelText = "Ok",
                Title = "Enable App Tracking",
                Message = "Please enable app tracking in Settings > Scholarship Calculator > Allow Tracking",
                OnAction = async (resp) =>
                {
                    if (resp)
                    {
                        GlobalMethod.SettingsService.OpenSettingsForApp();
                    }
                }
            });
        }

        /// <summary>
        /// The weighted type shows the weighted GPA and max GPA rows. Every other value, including
        /// null, shows only the unweighted row.
        /// </summary>
        private void UpdateGpaType()
        {
            if (_viewModel.profileStudentInfoViewModel.GpaType == Constants.INT_GPATYPE_WEIGHTED)
            {
                stkGpaUnweighted.IsVisible = false;
                stkGpaWeighted.IsVisible = true;
                stkMaxGpa.IsVisible = true;
            }
            else
            {
                stkGpaUnweighted.IsVisible = true;
                stkGpaWeighted.IsVisible = false;
                stkMaxGpa.IsVisible = false;
            }
        }

        /// <summary>
        /// ACT shows only the ACT row, SAT only the SAT row, BOTH shows both, and any other value,
        /// including null, hides both.
        /// </summary>
        private void UpdateTestsTaken()
        {
            int? selectedTestTaken = _viewModel.profileStudentInfoViewModel.TestType;
            if (selectedTestTaken == Constants.INT_TESTSCORETYPE_ACT)
            {
                stkActScore.IsVisible = true;
                stkSatScore.IsVisible = false;
            }
            else if (selectedTestTaken == Constants.INT_TESTSCORETYPE_SAT)
            {
                stkActScore.IsVisible = false;
                stkSatScore.IsVisible = true;
            }
            else if (selectedTestTaken == Constants.INT_TESTSCORETYPE_BOTH)
            {
                stkActScore.IsVisible = true;
                stkSatScore.IsVisible = true;
            }
            else
            {
                stkActScore.IsVisible = false;
                stkSatScore.IsVisible = false;
            }
        }
        /// <summary>
        /// Looks up the level by the picker's text and stores the match, which may be null, in the
        /// view model before reading it. When nothing matches, reading Value throws; the catch
        /// reports it and the sections keep their previous visibility. A Value equal to none of the
        /// four level constants also leaves visibility unchanged.
        /// </summary>
        private void UpdateFinancialDetailLevel()
        {
            string selectedValue = pkrFinancialDataAmount.SelectedItem as string;
            SelectListItem selectListItem = _viewModel.profileFamilyInfoViewModel.FinancialDetailLevels.FirstOrDefault();
            try
            {
                selectListItem = _viewModel.profileFamilyInfoViewModel.FinancialDetailLevels.FirstOrDefault(x => x.Text == selectedValue);
                _viewModel.profileFamilyInfoViewModel.FinancialDetailLevelItem = selectListItem;

                // NONE hides all nine family sections, KNOWNEFC shows only the contribution entry,
                // and LIMITED or FULL show all nine.
                if (int.Parse(selectListItem.Value) == Constants.INT_FINANCIALDETAIL_LEVEL_NONE)
                {
                    stkNumberOfPeopleInFamily.IsVisible = false;
                    stkNumberOfFamilyMembersInCollege.IsVisible = false;
                    stkMaritalStatus.IsVisible = false;
                    stkNumberOfWorkingParents.IsVisible = false;
                    stkCitizenshipInfo.IsVisible = false;
                    stkStudentTotalIncome.IsVisible = false;
                    stkStudentTotalAssets.IsVisible = false;
                    stkOutOfPocketCosts.IsVisible = false;
                    stkExpectedFamilyContribution.IsVisible = false;
                }
                else if (int.Parse(selectListItem.Value) == Constants.INT_FINANCIALDETAIL_LEVEL_KNOWNEFC)
                {
                    stkNumberOfPeopleInFamily.IsVisible = false;
                    stkNumberOfFamilyMembersInCollege.IsVisible = false;
                    stkMaritalStatus.IsVisible = false;
                    stkNumberOfWorkingParents.IsVisible = false;
                    stkCitizenshipInfo.IsVisible = false;
                    stkStudentTotalIncome.IsVisible = false;
                    stkStudentTotalAssets.IsVisible = false;
                    stkOutOfPocketCosts.IsVisible = false;
                    stkExpectedFamilyContribution.IsVisible = true;
                }
                else if (int.Parse(selectListItem.Value) == Constants.INT_FINANCIALDETAIL_LEVEL_LIMITED || int.Parse(selectListItem.Value) == Constants.INT_FINANCIALDETAIL_LEVEL_FULL)
                {
                    stkNumberOfPeopleInFamily.IsVisible = true;
                    stkNumberOfFamilyMembersInCollege.IsVisible = true;
                    stkMaritalStatus.IsVisible = true;
                    stkNumberOfWorkingParents.IsVisible = true;
                    stkCitizenshipInfo.IsVisible = true;
                    stkStudentTotalIncome.IsVisible = true;
                    stkStudentTotalAssets.IsVisible = true;
                    stkOutOfPocketCosts.IsVisible = true;
                    stkExpectedFamilyContribution.IsVisible = true;
                }
            }
            catch (Exception ex)
            {
                GlobalMethod.CrashReportingService.SendException(ex);
            }
        }

        /// <summary>
        /// The school's IdentifierField is parsed with int.Parse, so a non-numeric identifier
        /// throws inside the action sheet callback. The name is written to the view model first and
        /// then copied into the entry, so both show the same text.
        /// </summary>
        private void HighSchoolItemClick(SearchSchoolName school)
        {
            _viewModel.profileStudentInfoViewModel.HighSchoolId = int.Parse(school.IdentifierField);
            _viewModel.profileStudentInfoViewModel.HighSchool = school.TextResult;
            entHighSchool.Text = _viewModel.profileStudentInfoViewModel.HighSchool;
        }
    }
}
