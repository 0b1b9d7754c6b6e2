/*
 * Shows one college's details across three tabs (about, cost and debt), all fed by one
 * CollegeDetailViewModel. Every time the page appears, or RefreshPage is called, the view model is
 * initialised and then calls back into ViewModelInitialized. That callback binds the three tab
 * pages to their sub-view-models, sets the my-colleges button text, builds the three OxyPlot
 * charts and colours the debt-burden gauge. Click handlers mostly forward to commands on those
 * sub-view-models, or open external pages and the map app. On iOS, the tab icons are swapped by
 * hand so that only the selected tab shows the FaSolid glyph.
 */
using System;
using System.Linq;
using SellaFen.ViewModels;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace SellaFen.Forms.Views
{
    public partial class CollegeDetailView : TabbedPage
    {
        /// <summary>
        /// Created once per page instance and reused by every Init call, so refreshing reloads this
        /// instance rather than replacing it.
        /// </summary>
        private CollegeDetailViewModel _viewModel = new CollegeDetailViewModel();

        /// <summary>
        /// The iOS icons set here are the same ones Event_TabChanged sets when the About tab is
        /// selected, so the first tab starts out marked as selected.
        /// </summary>
        public CollegeDetailView()
        {
            InitializeComponent();

            if (Device.RuntimePlatform == Device.iOS)
            {
                cntAboutPage.IconImageSource = new FontImageSource
                {
                    Glyph = "\uF05A",
                    FontFamily = "FaSolid",
                    Size = 23
                };
                cntCostPage.IconImageSource = new FontImageSource
                {
                    Glyph = "\uF200",
                    FontFamily = "FaLight",
                    Size = 24
                };
                cntDebtPage.IconImageSource = new FontImageSource
                {
                    Glyph = "\uF81D",
                    FontFamily = "FaLight",
                    Size = 23
                };
            }

            // If MainPage is not a NavigationPage, navPage is null and the assignment below
            // throws. A missing colour resource also throws. Either case lands in the catch.
            try
            {
                // Configure App Color
                var navPage = Application.Current.MainPage as NavigationPage;
                navPage.BarBackgroundColor = (Color)Application.Current.Resources["CustomBeige"];
                navPage.BarTextColor = (Color)Application.Current.Resources["CustomBlack"];
            }
            catch (Exception ex)
            {
                // Any failure while styling the bar is reported, and the app then falls back to
                // the discover view instead of showing a half-styled page.
                GlobalMethod.CrashReportingService.SendException(ex);
                Main.ShowView<DiscoverView>();
            }
        }

        /// <summary>
        /// Initialisation runs on every appearance, not just the first, so returning to this page
        /// reloads the data and rebuilds the charts.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();

            // The charts and bindings are applied only in the callback, after the view model has
            // its data; they are not applied directly here.
            _viewModel.Init(ViewModelInitialized);

            GlobalMethod.AnalyticService.SendCurrentScreen("CollegeDetailView", null);
        }

        /// <summary>
        /// The width and height passed in are ignored. The same fixed sizes are reapplied on every
        /// layout pass, so the charts keep their size when the page is resized or rotated.
        /// </summary>
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            // Student Enrollment Chart Size Setting
            pltStudentEnrollment.HorizontalOptions = LayoutOptions.CenterAndExpand;
            pltStudentEnrollment.HeightRequest = 300;
            pltStudentEnrollment.WidthRequest = 300;

            pltCost.HorizontalOptions = LayoutOptions.CenterAndExpand;
            pltCost.HeightRequest = 400;
            pltCost.WidthRequest = 400;

            pltPayingForCollege.HorizontalOptions = LayoutOptions.CenterAndExpand;
            pltPayingForCollege.HeightRequest = 400;
            pltPayingForCollege.WidthRequest = 400;
        }

        /// <summary>
        /// Runs the same initialisation path as OnAppearing, for callers that need to reload the
        /// page while it stays visible.
        /// </summary>
        public void RefreshPage()
        {
            _viewModel.Init(ViewModelInitialized);
        }

        /// <summary>
        /// Completion callback for Init. Every step below reads data that Init has loaded, so this
        /// must not run before initialisation has finished.
        /// </summary>
        private void ViewModelInitialized()
        {
            // Each tab page gets its own sub-view-model as its context, so bindings inside a tab
            // resolve against that tab's model rather than the parent.
            BindingContext = _viewModel;
            cntAboutPage.BindingContext = _viewModel.CollegeAboutViewModel;
            cntCostPage.BindingContext = _viewModel.CollegeCostViewModel;
            cntDebtPage.BindingContext = _viewModel.CollegeDebtViewModel;
            // The initial text comes from CollegeDetail.ManuallyAddedSchool, while later toggles
            // use ShowRemoveCollegeOption through UpdateButtonText.
            InitializeButtonText();
            // Charts are rebuilt as new PlotModel instances on each initialisation rather than
            // updated in place.
            pltStudentEnrollment.Model = CreateStudentEnrollmentChart();
            pltCost.Model = CreateEstimatedNetPriceChart();
            pltPayingForCollege.Model = CreatePayingForCollegeChart();
            UpdateDebtBurden();
        }

        /// <summary>
        /// These info handlers pass the tapped element as the command parameter and leave the popup
        /// logic to the view model.
        /// </summary>
        public void Event_AcceptanceOddsInfoClicked(object sender, EventArgs e)
        {
            _viewModel.CollegeAboutViewModel.AcceptanceOddPopupCommand.Execute(sender);
        }

        public void Event_AcademicMatchInfoClicked(object sender, EventArgs e)
        {
            _viewModel.CollegeAboutViewModel.AcademicMatchPopupCommand.Execute(sender);
        }

        public void Event_MatchCategoryInfoClicked(object sender, EventArgs e)
        {
            _viewModel.CollegeAboutViewModel.MatchCategoryPopupCommand.Execute(sender);
        }

        /// <summary>
        /// The view model runs the add or remove action and then calls UpdateButtonText, so the
        /// button label follows the new list state.
        /// </summary>
        public void Event_AddToMyCollegesClicked(object sender, EventArgs e)
        {
            _viewModel.CollegeAboutViewModel.EventAddToMyList(UpdateButtonText);
        }

        public void Event_ScholarshipApplyInfoClicked(object sender, EventArgs e)
        {
            _viewModel.CollegeCostViewModel.GiftAidTooltipCommand.Execute(sender);
        }

        public void Event_CostAdLinkClicked(object sender, EventArgs e)
        {
            // The launch is skipped when the advertisement has no link, so an empty or null
            // LinkUrl does nothing.
            if (!string.IsNullOrEmpty(_viewModel.CollegeCostViewModel.AdvertisementCost.LinkUrl))
            {
                Launcher.OpenAsync(_viewModel.CollegeCostViewModel.AdvertisementCost.LinkUrl);
            }
        }

        public void Event_StudentLoanInfoClicked(object sender, EventArgs e)
        {
            // Opens a fixed external page. The returned task is not awaited, so the handler
            // returns at once.
            Launcher.OpenAsync("https://www.college-planning.example/page/student-loan-options/");
        }

        public void Event_DebtBurdenInfoClicked(object sender, EventArgs e)
        {
            _viewModel.CollegeDebtViewModel.DebtBurdenPopupCommand.Execute(sender);
        }

        public void Event_PayScaleLinkClicked(object sender, EventArgs e)
        {
            Launcher.OpenAsync("https://www.payscale.com");
        }

        /// <summary>
        /// The map app is given only the street, city and postal code, so it resolves the location
        /// from the address rather than from coordinates.
        /// </summary>
        public void Event_OpenInMapsClicked(object sender, EventArgs e)
        {
            Placemark placeMark = new Placemark
            {
                Locality = _viewModel.CollegeAboutViewModel.CollegeDetail.AddressCity,
                Thoroughfare = _viewModel.CollegeAboutViewModel.CollegeDetail.Address,
                PostalCode = _viewModel.CollegeAboutViewModel.CollegeDetail.AddressZip
            };

            // NavigationMode.None asks the map to show the place without starting directions. The
            // college name labels the pin.
            MapLaunchOptions options = new MapLaunchOptions
            {
                Name = _viewModel.CollegeAboutViewModel.CollegeDetail.CollegeName,
                NavigationMode = NavigationMode.None
            };

            Map.OpenAsync(placeMark, options);
        }

        /// <summary>
        /// Changes icons only on iOS. On other platforms the handler does nothing beyond the cast.
        /// </summary>
        public void Event_TabChanged(object sender, EventArgs e)
        {
            try 
            {
                // If the sender is not a TabbedPage, the cast yields null and the property access
                // throws. That is caught, reported, and the app falls back to the discover view.
                var currentPage = (sender as TabbedPage).CurrentPage as ContentPage;

                // Workaround for iOS image tint color, as the default icon is blue without the line :(
                if (Device.RuntimePlatform == Device.iOS)
                {
                    // In each branch, exactly one tab, the selected one, gets the FaSolid glyph
                    // and the other two get FaLight. Each tab keeps the same glyph and size in
                    // every branch.
                    if (currentPage == cntAboutPage)
                    {
                        cntAboutPage.IconImageSource = new FontImageSource
                        {
                            Glyph = "\uF05A",
                            FontFamily = "FaSolid",
                            Size = 23
                        };
                        cntCostPage.IconImageSource = new FontImageSource
                        {
                            Glyph = "\uF200",
                            FontFamily = "FaLight",
                            Size = 24
                        };
                        cntDebtPage.IconImageSource = new FontImageSource
                        {
                            Glyph = "\uF81D",
                            FontFamily = "FaLight",
                            Size = 23
                        };
                    }
                    else if (currentPage == cntCostPage)
                    {
                        cntAboutPage.IconImageSource = new FontImageSource
                        {
                            Glyph = "\uF05A",
                            FontFamily = "FaLight",
                            Size = 23
                        };
                        cntCostPage.IconImageSource = new FontImageSource
                        {
                            Glyph = "\uF200",
                            FontFamily = "FaSolid",
                            Size = 24
                        };
                        cntDebtPage.IconImageSource = new FontImageSource
                        {
                            Glyph = "\uF81D",
                            FontFamily = "FaLight",
                            Size = 23
                        };
                    }
                    else if (currentPage == cntDebtPage)
                    {
                        cntAboutPage.IconImageSource = new FontImageSource
                        {
                            Glyph = "\uF05A",
                            FontFamily = "FaLight",
                            Size = 23
                        };
                        cntCostPage.IconImageSource = new FontImageSource
                        {
                            Glyph = "\uF200",
                            FontFamily = "FaLight",
                            Size = 24
                        };
                        cntDebtPage.IconImageSource = new FontImageSource
                        {
                            Glyph = "\uF81D",
                            FontFamily = "FaSolid",
                            Size = 23
                        };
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
        /// Any nonzero ManuallyAddedSchool counts as already in the list. A null CollegeDetail
        /// falls to the add label.
        /// </summary>
        private void InitializeButtonText()
        {
            if (_viewModel.CollegeAboutViewModel.CollegeDetail != null && _viewModel.CollegeAboutViewModel.CollegeDetail.ManuallyAddedSchool != 0)
            {
                btnMyCollegesButton.Text = "Remove from My Colleges";
            }
            else
            {
                btnMyCollegesButton.Text = "Add to My Colleges";
            }
        }

        /// <summary>
        /// Called after the add or remove action, so it reads the view model's current flag instead
        /// of the loaded detail record.
        /// </summary>
        private void UpdateButtonText()
        {
            if (_viewModel.CollegeAboutViewModel.ShowRemoveCollegeOption)
            {
                btnMyCollegesButton.Text = "Remove from My Colleges";
            }
            else
            {
                btnMyCollegesButton.Text = "Add to My Colleges";
            }
        }

        #region Plot View Related Functions

        /// <summary>
        /// Returns an empty model with no series when there is no detail record, so the chart
        /// renders blank instead of throwing.
        /// </summary>
        private PlotModel CreateStudentEnrollmentChart()
        {
            var model = new PlotModel();

            // The null label formats hide both inside and outside slice labels, so the donut shows
            // only the two coloured shares.
            var donutSeries = new PieSeries
            {
                StrokeThickness = 2.0,
                InsideLabelPosition = 0,
                InsideLabelFormat = null,
                AngleSpan = 360,
                StartAngle = 0,
                OutsideLabelFormat = null,
                InnerDiameter = 0.9,
                Diameter = 0.4
            };

            // Slice values are the raw graduate and undergraduate counts. OxyPlot sizes each slice
            // by its share of the total.
            if (_viewModel.CollegeAboutViewModel.CollegeDetail != null)
            {
                int graduateCount = _viewModel.CollegeAboutViewModel.CollegeDetail.NumberGraduateStudents;
                int undergraduateCount = _viewModel.CollegeAboutViewModel.CollegeDetail.NumberUndergraduateStudents;
                donutSeries.Slices.Add(new PieSlice("GraduateStudent", graduateCount) { Fill = OxyColor.Parse("#1D6C4F") });
                donutSeries.Slices.Add(new PieSlice("UnderGraduateStudent", undergraduateCount) { Fill = OxyColor.Parse("#104431") });

                model.Series.Add(donutSeries);
            }
            return model;
        }

        /// <summary>
        /// Draws horizontal bars for the sticker price and the estimated net price. The category
        /// axis on the left makes the bars run along the bottom value axis.
        /// </summary>
        private PlotModel CreateEstimatedNetPriceChart()
        {
            var model = new PlotModel();

            if (_viewModel.CollegeCostViewModel.CollegeDetail != null)
            {
                // A missing price is drawn as a zero-length bar, not left out, so both categories
                // always appear.
                int stickerPrice = _viewModel.CollegeCostViewModel.CollegeDetail.StickerPrice ?? 0;
                int netPrice = _viewModel.CollegeCostViewModel.CollegeDetail.ModelNetPrice ?? 0;

                // Get max value
                double maximumAmount = stickerPrice;
                if (netPrice > maximumAmount)
                {
                    maximumAmount = netPrice;
                }

                // Round off max value to nearest 10k
                maximumAmount = Math.Ceiling(maximumAmount / 10000.0) * 10000;
                // Rounds up to the next multiple of 10,000 and then adds 15,000 of headroom for
                // the outside labels. For example, sticker 43,250 and net 21,800 give ceil(4.325)
                // × 10,000 = 50,000, plus 15,000 = 65,000. If both are 0, the axis ends at 15,000.
                maximumAmount += 15000;

                // LabelFormatString prints each bar's value as a dollar amount with thousands
                // separators, for example $43,250.
                var barSeries = new BarSeries
                {
                    LabelPlacement = LabelPlacement.Outside,
                    Font = "CabinBold",
                    FontWeight = 700,
                    LabelFormatString = "${0:n0}"
                };

                barSeries.Items.Add(new BarItem { Value = stickerPrice, Color = OxyColor.FromRgb(16, 68, 49) });
                barSeries.Items.Add(new BarItem { Value = netPrice, Color = OxyColor.FromRgb(131, 174, 104) });

                // Category labels pair with bar items by position, so the order of ItemsSource
                // must match the order in which items were added above.
                model.Axes.Add(new CategoryAxis
                {
                    ItemsSource = new[] { "Sticker Price", "Est. Net Price" },
                    Position = AxisPosition.Left,
                    FontWeight = 700
                });
                // Ticks are shortened by magnitude: 65000 becomes 65K and 2500 becomes 2.5K.
                // Values under 1000 are printed as they are.
                model.Axes.Add(new LinearAxis
                {
                    LabelFormatter = doubleValue =>
                    {
                        if (doubleValue >= 1000000000)
                            return string.Format("{0}B", doubleValue / 1000000000);
                        if (doubleValue >= 1000000)
                            return string.Format("{0}M", doubleValue / 1000000);
                        if (doubleValue >= 1000)
                            return string.Format("{0}K", doubleValue / 1000);
                        else
                            return string.Format("{0}", doubleValue);
                    },
                    Position = AxisPosition.Bottom,
                    Maximum = maximumAmount,
                    FontWeight = 700
                });

                model.Series.Add(barSeries);
            }
            return model;
        }

        /// <summary>
        /// Uses the same bar layout and axis scaling as the net price chart, but with three payment
        /// sources read from the cost view model.
        /// </summary>
        private PlotModel CreatePayingForCollegeChart()
        {
            var model = new PlotModel();

            if (_viewModel.CollegeCostViewModel.CollegeDetail != null)
            {
                int giftAid = _viewModel.CollegeCostViewModel.GiftAid;
                int loan = _viewModel.CollegeCostViewModel.Loan;
                // The axis maximum comes from the largest of the three amounts, so each bar and
                // its outside label stay inside the plot.
                int other = _viewModel.CollegeCostViewModel.OtherPayment;

                // Get max value
                int maxValue = new int[] { giftAid, loan, other }.Max();

                // Round off max value to nearest 10k
                double maximumAmount = Math.Ceiling(maxValue / 10000.0) * 10000;
                // For example, gift aid 12,400, loans 5,500 and other 8,000 give a max of 12,400.
                // That rounds up to 20,000, and adding 15,000 gives an axis maximum of 35,000.
                maximumAmount += 15000;

                var barSeries = new BarSeries
                {
                    LabelPlacement = LabelPlacement.Outside,
                    Font = "CabinBold",
                    FontWeight = 700,
                    LabelFormatString = "${0:n0}"
                };

                // Items are added as gift aid, then loans, then others, matching the category
                // labels below.
                barSeries.Items.Add(new BarItem { Value = giftAid, Color = OxyColor.FromRgb(247, 148, 92) });
                barSeries.Items.Add(new BarItem { Value = loan, Color = OxyColor.FromRgb(88, 124, 111) });
                barSeries.Items.Add(new BarItem { Value = other, Color = OxyColor.FromRgb(100, 166, 199) });

                // The left category axis turns these into horizontal bars, as in the net price
                // chart.
                model.Axes.Add(new CategoryAxis
                {
                    Position = AxisPosition.Left,
                    ItemsSource = new[] { "Gift Aid", "Loans", "Others" },
                    FontWeight = 700
                });
                model.Axes.Add(new LinearAxis
                {
                    LabelFormatter = doubleValue =>
                    {
                        if (doubleValue >= 1000000000)
                            return string.Format("{0}B", doubleValue / 1000000000);
                        if (doubleValue >= 1000000)
                            return string.Format("{0}M", doubleValue / 1000000);
                        if (doubleValue >= 1000)
                            return string.Format("{0}K", doubleValue / 1000);
                        else
                            return string.Format("{0}", doubleValue);
                    },
                    Maximum = maximumAmount,
                    FontWeight = 700,
                    Position = AxisPosition.Bottom
                });

                model.Series.Add(barSeries);
            }
            return model;
        }

        /// <summary>
        /// Colours three frames as a level gauge: the higher the burden, the more frames are
        /// filled.
        /// </summary>
        private void UpdateDebtBurden()
        {
            string checkDebtBurden = string.Empty;
            // Lower-casing makes the match case-insensitive, so "High" and "HIGH" both select the
            // high branch. Null or empty stays as the empty string.
            if (!string.IsNullOrEmpty(_viewModel.CollegeDebtViewModel.DebtBurden))
            {
                checkDebtBurden = _viewModel.CollegeDebtViewModel.DebtBurden.ToLower();
            }

            // High fills all three frames red.
            if (checkDebtBurden == "high")
            {
                frmHighDebtBurden.BackgroundColor = Color.Red;
                frmMediumDebtBurden.BackgroundColor = Color.Red;
                frmLowDebtBurden.BackgroundColor = Color.Red;
            }
            else if (checkDebtBurden == "medium")
            {
                // Medium leaves the top frame grey and fills the lower two orange.
                frmHighDebtBurden.BackgroundColor = Color.LightGray;
                frmMediumDebtBurden.BackgroundColor = Color.Orange;
                frmLowDebtBurden.BackgroundColor = Color.Orange;
            }
            else if (checkDebtBurden == "low")
            {
                // Low fills only the bottom frame, in green.
                frmHighDebtBurden.BackgroundColor = Color.LightGray;
                frmMediumDebtBurden.BackgroundColor = Color.LightGray;
                frmLowDebtBurden.BackgroundColor = Color.LightGreen;
            }
            else
            {
                // Any other value, including empty, unknown text or no data, shows all three
                // frames as grey.
                frmHighDebtBurden.BackgroundColor = Color.LightGray;
                frmMediumDebtBurden.BackgroundColor = Color.LightGray;
                frmLowDebtBurden.BackgroundColor = Color.LightGray;
            }
        }

        #endregion Plot View Related Functions

    }
}
