/*
 * Drives a multi-tab WPF page that collects a bridge's identity and the ratings for one
 * inspection, then saves them and shows the calculated output. Each tab button validates the tab
 * being left and copies its values onto the shared bridge and inspection fields before selecting
 * the next tab, whose index comes from the button's Tag. With the AI option on, yes/no answers and
 * symptom combos feed RatingCalculator, and its results pre-select the rating and cause combos.
 * With the risk option on, hazard details are also validated into a RiskAnalysis. Evaluate_Click
 * copies every control onto the bridge and inspection again, runs a final plausibility check,
 * saves the chosen images, calls CalculateOutput.CreateBridgeWithOutput and navigates to the
 * output screen.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Navigation;
using API;
using BridgeManagement.Core;
using BridgeManagement.DAL;
using BridgeManagement.DAL.Extensions;
using BridgeManagement.Logger;
using BridgeManagement.Setttings;

namespace BridgeManagement
{
    /// <summary>
    /// Interaction logic for AddBridgeForm.xaml
    /// </summary>
    public partial class AddBridgeForm : Page
    {
        /// <summary>
        /// The parameterless constructor assigns the logger only after LoadInitialData has run, so
        /// nothing reached from LoadInitialData can log.
        /// </summary>
        Logger<AddBridgeForm> logger;
        /// <summary>
        /// ID given to the inspection being saved. It is 1 for a brand-new bridge, or the latest
        /// stored inspection's ID plus one when editing, so a latest ID of 4 gives 5.
        /// Evaluate_Click copies it into inspection.ID before image files are saved under it.
        /// </summary>
        int inspectionId = 0;
        /// <summary>
        /// True only when an earlier inspection exists for the bridge; passed as the last argument
        /// to CalculateOutput.CreateBridgeWithOutput.
        /// </summary>
        bool newInspection = false;
        /// <summary>
        /// Set by the constructors; Evaluate_Click stamps CreatedDate only when this is true.
        /// </summary>
        bool isNewBridge = false;
        public int tabSelectedIndex;
        /// <summary>
        /// The radio handlers index entries 0 to 12, so the list from GetQuestions must hold at
        /// least 13 items. Each handler sets IsActive and Yes, and Classification_Click later keeps
        /// only the active ones as AI input.
        /// </summary>
        List<Question> questionList;
        Bridge bridge;
        BridgeInspection inspection;
        /// <summary>
        /// Cause ratings and component ratings filled by RatingCalculator in
        /// CalculateBSRN_CauseMatrixRating; both objects are recreated on every run.
        /// </summary>
        CauseMatrix cm;
        BSRN LocSymBSRN;
        /// <summary>
        /// Carries the AI inputs, which are assembled across several tab handlers before the
        /// calculator runs: the active questions, the bridge age and the crack and other symptom
        /// inputs.
        /// </summary>
        SymptomToCauseResult symptomCauseResult;
        Output output;

        /// <summary>
        /// One dialog per image slot. Each browse handler replaces its dialog, and ViewImage_Click
        /// previews from whichever dialog is current, so a slot never browsed has an empty FileName
        /// and shows nothing.
        /// </summary>
        OpenFileDialog openFileDlg1 = new OpenFileDialog();
        OpenFileDialog openFileDlg2 = new OpenFileDialog();
        OpenFileDialog openFileDlg3 = new OpenFileDialog();
        OpenFileDialog openFileDlg4 = new OpenFileDialog();
        /// <summary>
        /// Mirror the two option checkboxes; ShowAiControls and ShowRiskAssessmentControls read
        /// them to decide which tabs and buttons are visible.
        /// </summary>
        bool useAITool = false;
        bool useRiskAssesment = false;
        /// <summary>
        /// Becomes false in ValidateBSRN when all four component ratings are below 3. The cause
        /// combos are then disabled, and ValidateCauseMatrix passes without reading them.
        /// </summary>
        bool isCauseMatrixEnabled = true;
        /// <summary>
        /// Count of ticked distressed-component checkboxes, kept between 0 and 2 by
        /// ComponentCheckBox_Click.
        /// </summary>
        int distressedComponentCount = 0;
        /// <summary>
        /// Collects hazard messages in ValidateRiskHazardsDetails, which resets it on entry. The
        /// other validators declare a local of the same name, so only hazard messages ever land
        /// here.
        /// </summary>
        string errorMessage = "";

        /// <summary>
        /// Constructor for editing a bridge. LoadInitialData runs first because it calls
        /// InitializeComponent and creates a blank inspection. The latest stored inspection then
        /// replaces that blank one, so BindBridgeIterationData can prefill the controls and
        /// ValidateBridgeIdentity can age the bridge from that inspection's date and age.
        /// </summary>
        public AddBridgeForm(Bridge bridge)
        {
            logger = new Logger<AddBridgeForm>();
            LoadInitialData();
            if (bridge != null)
            {
                inspection = CommonClass.GetLatestInspection(bridge);
                if (inspection != null)
                {
                    // Numbering continues from the latest inspection, and the save is marked as an
                    // added inspection rather than the first one.
                    inspectionId = inspection.ID + 1;
                    newInspection = true;
                }

                BindBridgeIterationData(bridge);
                isNewBridge = false;
            }
        }
        /// <summary>
        /// Constructor for a new bridge. Numbering starts at 1, and a fresh GUID string is shown in
        /// the BridgeId box; Evaluate_Click later copies that text into bridge.BridgeId.
        /// </summary>
        public AddBridgeForm()
        {
            LoadInitialData();
            logger = new Logger<AddBridgeForm>();
            inspectionId = 1;

            List<Bridge> allBrigdes = CommonClass.GetBridges();
            this.BridgeId.Text = Convert.ToString(Guid.NewGuid());
            this.isNewBridge = true;
        }

        #region Utility in Control

        /// <summary>
        /// Copies the stored bridge and inspection values into the controls. Load capacity is
        /// matched by Id through FindIndex, and a missing Id gives -1, which clears the selection.
        /// Every other combo receives the stored number directly as SelectedIndex, so the positions
        /// in those lists have to line up with the stored values. The method reads the inspection
        /// field, so that field must be set before it runs.
        /// </summary>
        private void BindBridgeIterationData(Bridge bridge)
        {
            this.BridgeId.Text = bridge.BridgeId;
            this.BridgeName.Text = bridge.BridgeName;
            this.LenghtInMeters.Text = Convert.ToString(bridge.OverallLength);
            this.NoOfSpans.Text = Convert.ToString(bridge.NoOfSpans);
            this.MaxSpanLength.Text = Convert.ToString(bridge.MaxSpanLength);
            this.TrafficLane.Text = Convert.ToString(bridge.TrafficLane);
            this.TypeOfRoad.SelectedIndex = bridge.TypeOfRoad;
            var caps = CommonFunctions.GetLoadCapacity();
            int loadCapacity = caps.FindIndex(x => x.Id == bridge.LoadCapacity);
            this.LoadCapacity.SelectedIndex = loadCapacity;
            this.TrafficLane.Text = Convert.ToString(bridge.TrafficLane);
            this.DeckGeometry.SelectedIndex = inspection.DeckGeometry;
            this.VerticalClearance.SelectedIndex = inspection.VerticalClearance;
            this.Waterway.SelectedIndex = inspection.Waterway;
            this.ADT.SelectedIndex = inspection.ADT;
            this.SocialImp.SelectedIndex = inspection.SocialImp;
            this.EconimcGrowth.SelectedIndex = inspection.EconimcGrowth;
            this.AlternateRoute.SelectedIndex = inspection.AlternateRoute;
            this.EnvImpact.SelectedIndex = inspection.EnvImpact;
            this.DeckRating.SelectedIndex = inspection.DeckRating;

            this.SuperStructure.SelectedIndex = inspection.SuperStructure;
            this.SubStructure.SelectedIndex = inspection.SubStructure;
            this.Foundation.SelectedIndex = inspection.Foundation;
            this.Impact.SelectedIndex = inspection.Impact;
            this.Erosion.SelectedIndex = inspection.Erosion;
            this.Abrasion.SelectedIndex = inspection.Abrasion;
            this.Overload.SelectedIndex = inspection.Overload;
            this.Fatigue.SelectedIndex = inspection.Fatigue;
            this.Temperature.SelectedIndex = inspection.Temperature;
            this.Settlement.SelectedIndex = inspection.Settlement;
            this.Shrinkage.SelectedIndex = inspection.Shrinkage;
            this.Chloride.SelectedIndex = inspection.Chloride;
            this.Sulphates.SelectedIndex = inspection.Sulphates;
            this.AlkaliAggregate.SelectedIndex = inspection.AlkaliAggregate;
            this.Carbonation.SelectedIndex = inspection.Carbonation;
            this.EstimatioForRehabillitation.Text = Convert.ToString(inspection.EstimateForRehabilitation);
            this.ConstructionCost.Text = Convert.ToString(inspection.ConstructionCost);
            this.InvestmentYears.Text = Convert.ToString(inspection.InvestmentYears);
            this.ConversionRatio.Text = Convert.ToString(inspection.ConversionRatio);
        }

        /// <summary>
        /// Setup shared by both constructors. InitializeComponent must come first, since every
        /// later line touches named controls. Both options start unchecked, so the Show methods
        /// hide the AI and risk tabs. Questions 11 and 12 start disabled until question 9 is
        /// answered Yes, and the bridge, inspection and AI result start as empty objects.
        /// </summary>
        private void LoadInitialData()
        {
            InitializeComponent();


            setTabSelected(0);
            ckhAIToolUse.IsChecked = false;
            ckhRiskAssesmentUse.IsChecked = false;
            useAITool = false;
            useRiskAssesment = false;
            ShowAiControls();
            ShowRiskAssessmentControls();

            BindAllDropDowns();
            // The thread's culture is cloned before it is changed because the current culture
            // object can be read-only. The day-month-year short pattern then governs
            // ToShortDateString and Convert.ToDateTime in ValidateBridgeIdentity.
            Thread.CurrentThread.CurrentCulture = (System.Globalization.CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
            Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern = "dd-MM-yyyy";
            this.spq11.IsEnabled = false;
            this.spq12.IsEnabled = false;
            // Loaded once per page; the radio handlers change the items of this list in place.
            questionList = CommonFunctions.GetQuestions();
            bridge = new Bridge();
            inspection = new BridgeInspection();
            symptomCauseResult = new SymptomToCauseResult();
        }

        /// <summary>
        /// Binds every combo. A single ratings list instance is shared by all component, functional
        /// and cause combos, so they all offer the same choices and Ids. The four hazard combos use
        /// HazardRating lists, and all other combos use Lookup lists.
        /// </summary>
        private void BindAllDropDowns()
        {
            BindDropDownData(this.TypeOfRoad, CommonFunctions.GetRoadTypes());
            BindDropDownData(this.LoadCapacity, CommonFunctions.GetLoadCapacity());
            var commonData = CommonFunctions.GetCommonRatings();
            BindDropDownData(this.DeckRating, commonData);
            BindDropDownData(this.SuperStructure, commonData);
            BindDropDownData(this.SubStructure, commonData);
            BindDropDownData(this.Foundation, commonData);

            BindDropDownData(this.DeckGeometry, commonData);
            BindDropDownData(this.VerticalClearance, commonData);
            BindDropDownData(this.Waterway, commonData);
            BindDropDownData(this.ADT, commonData);
            BindDropDownData(this.SocialImp, commonData);
            BindDropDownData(this.EconimcGrowth, commonData);
            BindDropDownData(this.AlternateRoute, commonData);
            BindDropDownData(this.EnvImpact, commonData);
            // The SHM list is built here so the combo has items even before the SHM checkbox is
            // ticked.
            BindDropDownSHM();


            BindDropDownData(this.Impact, commonData);
            BindDropDownData(this.Abrasion, commonData);
            BindDropDownData(this.Erosion, commonData);
            BindDropDownData(this.Overload, commonData);
            BindDropDownData(this.Fatigue, commonData);
            BindDropDownData(this.Temperature, commonData);
            BindDropDownData(this.Shrinkage, commonData);
            BindDropDownData(this.Settlement, commonData);
            BindDropDownData(this.Chloride, commonData);
            BindDropDownData(this.Sulphates, commonData);
            BindDropDownData(this.Carbonation, commonData);
            BindDropDownData(this.AlkaliAggregate, commonData);

            BindCrackingData();

            BindDropDownData(this.cbFloodingsRating, CommonFunctions.GetFloodingRatings());
            BindDropDownData(this.cbCyclonesRating, CommonFunctions.GetCycloneRatings());
            BindDropDownData(this.cbLandslidesRating, CommonFunctions.GetLandslideRatings());
            BindDropDownData(this.cbEarthquakesRating, CommonFunctions.GetEarthquakeRatings());
        }
        /// <summary>
        /// Builds the two-item SHM change list with Ids 2 and 3. It is called at load and again
        /// each time the SHM checkbox is ticked, replacing the list in DataContext.
        /// </summary>
        public void BindDropDownSHM()
        {
            List<Lookup> SHMList = new List<Lookup>();
            SHMList.Add(new Lookup() { Id = 2, Name = $"2 - Below 25% performance loss" });
            SHMList.Add(new Lookup() { Id = 3, Name = $"3 - Above 25% performance loss" });
            BindDropDownData(this.ddlSHMChangeRating, SHMList);
        }
        /// <summary>
        /// Symptom combos for the AI path. One severity list is shared by all the severity combos,
        /// and the horizontal and diagonal cracking combos share one component list.
        /// </summary>
        private void BindCrackingData()
        {
            List<Lookup> components = CommonFunctions.GetCrackingComponents();
            List<Lookup> severities = CommonFunctions.GetSymptomSeverities();
            BindDropDownData(this.cbCrackingDiagonalComponent, components);
            BindDropDownData(this.cbCrackingHorizontalComponent, components);

            BindDropDownData(this.cbCrackingVerticalLocation, CommonFunctions.GetCrackingLocations());
            BindDropDownData(this.cbCrackingVerticalSeverity, severities);
            BindDropDownData(this.cbCrackingHorizontalSeverity, severities);
            BindDropDownData(this.cbCrackingDiagonalSeverity, severities);
            BindDropDownData(this.cbCrackingCrazingSeverity, severities);
            BindDropDownData(this.cbDelamSeverity, severities);
            BindDropDownData(this.cbSpallingSeverity, severities);
            BindDropDownData(this.cbDistressSeverity, severities);
            BindDropDownData(this.cbConcreteSeverity, severities);
            BindDropDownData(this.cbDistressBearingSeverity, severities);
            BindDropDownData(this.cbMisalignmentSeverity, severities);

            BindDropDownData(this.cbMisalignmentDetails, CommonFunctions.GetMisalignementDetails());
            BindDropDownData(this.cbDistressBearingLocation, CommonFunctions.GetDistressBearingPadSymptomLocations());
            BindDropDownData(this.cbDistressExpDetails, CommonFunctions.GetDistressNearExpJointDetails());
            BindDropDownData(this.cbConcreteComponent, CommonFunctions.GetConcreteDistintegratComponents());
            BindDropDownData(this.cbSpallingLocation, CommonFunctions.GetSpallingLocation());
        }

        /// <summary>
        /// Puts the list in DataContext and points display and value at Description and Rating, so
        /// SelectedValue yields the rating number that ValidateRiskHazardsDetails casts to int.
        /// </summary>
        private void BindDropDownData(ComboBox comboBox, List<HazardRating> datalist)
        {
            comboBox.DataContext = datalist;
            comboBox.DisplayMemberPath = "Description";
            comboBox.SelectedValuePath = "Rating";
        }

        /// <summary>
        /// Same binding for Lookup items: the combo shows Name, and SelectedValue yields Id, which
        /// the validators treat as "nothing chosen" when it is 0.
        /// </summary>
        private void BindDropDownData(ComboBox comboBox, List<Lookup> datalist)
        {
            comboBox.DataContext = datalist;
            comboBox.DisplayMemberPath = "Name";
            comboBox.SelectedValuePath = "Id";
        }

        #endregion

        #region Validations
        /// <summary>
        /// Text-input guard: any input containing a non-digit sets Handled, which discards it. For
        /// example, "7" passes, while "7a" or "-" is blocked.
        /// </summary>
        private void NumberValidationTextBox(object sender, TextCompositionEventArgs e)
        {
            Regex regex = new Regex("[^0-9]+");
            e.Handled = regex.IsMatch(e.Text);
        }

        /// <summary>
        /// Tests the text the box would hold after the typed characters are inserted at the caret,
        /// and blocks the input when that result is not a number. A number here is an optional
        /// minus followed by either a dot with digits, or digits with at most one dot. So "12." and
        /// "-.5" are allowed, while "1.2.3" and "1-" are blocked.
        /// </summary>
        private void DecimalNumberValidationTextBox(object sender, TextCompositionEventArgs e)
        {
            var Regularexpretion = new Regex(@"^-?[.][0-9]+$|^-?[0-9]*[.]{0,1}[0-9]*$");
            e.Handled = !Regularexpretion.IsMatch((sender as TextBox).Text.Insert((sender as TextBox).SelectionStart, e.Text));
        }



        #endregion

        /// <summary>
        /// Question 1 gates questions 2 and 3. Yes records question 1 as answered yes, disables
        /// questions 2 and 3 and marks them inactive, so they drop out of the AI input. Any other
        /// answer reopens 2 and 3 and marks them active.
        /// </summary>
        private void rbq1_Checked(object sender, RoutedEventArgs e)
        {
            RadioButton selectedRB = (RadioButton)sender;
            if (selectedRB.IsChecked.Value && Convert.ToString(selectedRB.Content) == "Yes")
            {
                this.spq2.IsEnabled = false;
                this.spq3.IsEnabled = false;
                questionList[0].IsActive = questionList[0].Yes = true;
                questionList[1].IsActive = questionList[2].IsActive = false;
            }
            else
            {
                this.spq2.IsEnabled = true;
                this.spq3.IsEnabled = true;
                questionList[0].IsActive = questionList[0].Yes = false;
                questionList[1].IsActive = questionList[2].IsActive = true;
            }
        }
        /// <summary>
        /// For plain questions, IsActive follows Yes, so only a Yes answer puts the question in the
        /// active list that Classification_Click collects.
        /// </summary>
        private void rbq2_Checked(object sender, RoutedEventArgs e)
        {
            RadioButton selectedRB = (RadioButton)sender;
            questionList[1].IsActive = questionList[1].Yes = (selectedRB.IsChecked.Value && Convert.ToString(selectedRB.Content) == "Yes");
        }
        private void rbq3_Checked(object sender, RoutedEventArgs e)
        {
            RadioButton selectedRB = (RadioButton)sender;
            questionList[2].IsActive = questionList[2].Yes = (selectedRB.IsChecked.Value && Convert.ToString(selectedRB.Content) == "Yes");
        }
        /// <summary>
        /// Question 4 gates questions 5 and 6 the same way question 1 gates 2 and 3.
        /// </summary>
        private void rbq4_Checked(object sender, RoutedEventArgs e)
        {
            RadioButton selectedRB = (RadioButton)sender;
            if (selectedRB.IsChecked.Value && Convert.ToString(selectedRB.Content) == "Yes")
            {
                questionList[3].IsActive = questionList[3].Yes = true;
                spq5.IsEnabled = spq6.IsEnabled = questionList[4].IsActive = questionList[5].IsActive = false;
            }
            else
            {
                questionList[3].IsActive = questionList[3].Yes = false;
                spq5.IsEnabled = spq6.IsEnabled = questionList[4].IsActive = questionList[5].IsActive = true;
            }
        }
        private void rbq5_Checked(object sender, RoutedEventArgs e)
        {
            RadioButton selectedRB = (RadioButton)sender;
            questionList[4].IsActive = questionList[4].Yes = (selectedRB.IsChecked.Value && Convert.ToString(selectedRB.Content) == "Yes");
        }
        private void rbq6_Checked(object sender, RoutedEventArgs e)
        {
            RadioButton selectedRB = (RadioButton)sender;
            questionList[5].IsActive = questionList[5].Yes = (selectedRB.IsChecked.Value && Convert.ToString(selectedRB.Content) == "Yes");
        }
        /// <summary>
        /// Question 7 gates question 8 alone.
        /// </summary>
        private void rbq7_Checked(object sender, RoutedEventArgs e)
        {
            RadioButton selectedRB = (RadioButton)sender;
            if (selectedRB.IsChecked.Value && Convert.ToString(selectedRB.Content) == "Yes")
            {
                questionList[6].IsActive = questionList[6].Yes = true;
                spq8.IsEnabled = questionList[7].IsActive = false;
            }
            else
            {
                questionList[6].IsActive = questionList[6].Yes = false;
                spq8.IsEnabled = questionList[7].IsActive = true;
            }
        }
        private void rbq8_Checked(object sender, RoutedEventArgs e)
        {
            RadioButton selectedRB = (RadioButton)sender;
            questionList[7].IsActive = questionList[7].Yes = (selectedRB.IsChecked.Value && Convert.ToString(selectedRB.Content) == "Yes");
        }
        /// <summary>
        /// Question 9 opens questions 11 and 12 instead of closing them. Both are cleared on every
        /// change, so moving 9 from Yes to No drops any earlier Yes on 11 or 12, and moving it back
        /// to Yes means they must be answered again.
        /// </summary>
        private void rbq9_Checked(object sender, RoutedEventArgs e)
        {
            RadioButton selectedRB = (RadioButton)sender;
            questionList[10].Yes = questionList[11].Yes = questionList[10].IsActive = questionList[11].IsActive = false;
            if (selectedRB.IsChecked.Value && Convert.ToString(selectedRB.Content) == "Yes")
            {
                questionList[8].IsActive = questionList[8].Yes = true;
                spq11.IsEnabled = spq12.IsEnabled = true;
            }
            else
            {
                questionList[8].IsActive = questionList[8].Yes = false;
                spq11.IsEnabled = spq12.IsEnabled = false;
            }
        }
        private void rbq10_Checked(object sender, RoutedEventArgs e)
        {
            RadioButton selectedRB = (RadioButton)sender;
            questionList[9].IsActive = questionList[9].Yes = (selectedRB.IsChecked.Value && Convert.ToString(selectedRB.Content) == "Yes");
        }
        private void rbq11_Checked(object sender, RoutedEventArgs e)
        {
            RadioButton selectedRB = (RadioButton)sender;
            questionList[10].IsActive = questionList[10].Yes = (selectedRB.IsChecked.Value && Convert.ToString(selectedRB.Content) == "Yes");
        }
        private void rbq12_Checked(object sender, RoutedEventArgs e)
        {
            RadioButton selectedRB = (RadioButton)sender;
            questionList[11].IsActive = questionList[11].Yes = (selectedRB.IsChecked.Value && Convert.ToString(selectedRB.Content) == "Yes");
        }
        /// <summary>
        /// Question 13 stands alone and gates nothing.
        /// </summary>
        private void rbq13_Checked(object sender, RoutedEventArgs e)
        {
            RadioButton selectedRB = (RadioButton)sender;
            questionList[12].IsActive = questionList[12].Yes = (selectedRB.IsChecked.Value && Convert.ToString(selectedRB.Content) == "Yes");
        }

        /// <summary>
        /// Validates the identity tab and, on success, stores the name, length and span values on
        /// bridge. All problems are collected into one message shown at the end. Empty numeric
        /// boxes count as 0, so the range checks report them as well. Non-numeric text makes
        /// Convert.ToInt32 throw, which the calling click handler catches and logs, leaving the tab
        /// unchanged.
        /// </summary>
        private bool ValidateBridgeIdentity()
        {
            string errorMessage = string.Empty;

            if (string.IsNullOrEmpty(this.BridgeName.Text)) errorMessage += "- Bridge Name is required" + Environment.NewLine;
            if (string.IsNullOrEmpty(this.NoOfSpans.Text)) errorMessage += "- No Of Spans is required" + Environment.NewLine;
            if (string.IsNullOrEmpty(this.MaxSpanLength.Text)) errorMessage += "- Max Span Length is required" + Environment.NewLine;

            var lenghtInMeters = !string.IsNullOrEmpty(this.LenghtInMeters.Text) ? Convert.ToInt32(this.LenghtInMeters.Text) : 0;
            var noOfSpans = !string.IsNullOrEmpty(this.NoOfSpans.Text) ? Convert.ToInt32(this.NoOfSpans.Text) : 0;
            var maxSpanLength = !string.IsNullOrEmpty(this.MaxSpanLength.Text) ? Convert.ToInt32(this.MaxSpanLength.Text) : 0;


            //As per user guide
            if (lenghtInMeters < 6 || lenghtInMeters > 9999)
                errorMessage += "- Bridge Length should be between than 6 and 9999" + Environment.NewLine;
            
            if (noOfSpans < 1 || noOfSpans > 100)
                errorMessage += "- No Of Spans should be between than 1 and 100" + Environment.NewLine;

            if (maxSpanLength < 6 || maxSpanLength > 250)
                errorMessage += "- Max Span Length should be between than 6 and 250" + Environment.NewLine;

            // Cross-checks: the longest span must fit within the bridge, and so must all spans at
            // that length. For example, a length of 60 with 3 spans of 25 fails the second test,
            // because 75 > 60.
            if (lenghtInMeters < maxSpanLength)
                errorMessage += "- Span length can not be greater than length of bridge" + Environment.NewLine;

            if (lenghtInMeters < maxSpanLength * noOfSpans)
                errorMessage += "- SpanLength * NoOfSpans can not be greater than length of bridge" + Environment.NewLine;

            // Derives the bridge age as the stored age from the latest inspection plus the whole
            // years since that inspection's date. The year difference drops by one when the
            // selected day of year comes earlier: a 2-year difference with selected day 60 against
            // stored day 152 adds 1. This step reads inspection.InspectionDate before the success
            // branch overwrites it with the new date, so the order matters.
            DateTime? selectedInspectionDate = this.InspectionDate.SelectedDate;
            if (selectedInspectionDate == null)
                errorMessage += "- Inspection Date is required" + Environment.NewLine;
            else
            {
                DateTime inspectionDate = inspection.InspectionDate;
                int year = 0;
                year = selectedInspectionDate.Value.Year - inspectionDate.Year;
                if (selectedInspectionDate.Value.DayOfYear < inspectionDate.DayOfYear)
                    year = year - 1;
                this.BridgeAge.Text = Convert.ToString(inspection.BridgeAge + year);
            }

            // Any collected message blocks the move, and nothing is written to bridge until every
            // check passes.
            if (!string.IsNullOrEmpty(errorMessage))
            {
                Messages.Error(errorMessage);
                return false;
            }
            else
            {
                bridge.BridgeName = this.BridgeName.Text;
                bridge.OverallLength = lenghtInMeters;
                bridge.NoOfSpans = noOfSpans;
                bridge.MaxSpanLength = maxSpanLength;



                // The date is passed through its short-date string so the time part is dropped,
                // using the pattern set in LoadInitialData.
                inspection.InspectionDate = Convert.ToDateTime(this.InspectionDate.SelectedDate.Value.ToShortDateString());
                // Length is converted to kilometres rounded to 4 places, and 3800 is divided by
                // that figure and rounded to 3 places to prefill the LCCA construction cost box.
                // For example, 120 m gives 0.12 and then 31666.667. Length is at least 6 on this
                // branch, so the divisor is never zero.
                decimal meters = (lenghtInMeters / 1000m).Round(4);
                decimal constructionCost = (Convert.ToDecimal(3800) / meters).Round(3);
                this.ConstructionCost.Text = Convert.ToString(constructionCost);
                return true;
            }
        }
        /// <summary>
        /// Validates the classification tab. Road type and load capacity are read through
        /// SelectedValue, where no selection converts to 0 and is reported as not chosen. The
        /// bridge age box holds the value computed by ValidateBridgeIdentity. The allowed ranges
        /// are 1 to 12 lanes and an age of 0 to 150. On success the values move onto bridge and
        /// inspection.
        /// </summary>
        private bool ValidateClassification()
        {
            string errorMessage = string.Empty;

            string trafficLanes = this.TrafficLane.Text;
            int typeOfRoad = Convert.ToInt32(this.TypeOfRoad.SelectedValue);
            string bridgeAge = this.BridgeAge.Text;
            int laodCapacity = Convert.ToInt32(this.LoadCapacity.SelectedValue);

            if (string.IsNullOrEmpty(trafficLanes)) errorMessage += "- Traffic Lane is required" + Environment.NewLine;
            if (typeOfRoad == 0) errorMessage += "- Select Type of Road" + Environment.NewLine;
            if (string.IsNullOrEmpty(bridgeAge)) errorMessage += "- Bridge Age is required" + Environment.NewLine;
            if (laodCapacity == 0) errorMessage += "-Select Load Capacity" + Environment.NewLine;


            var vTrafficLanes = !string.IsNullOrEmpty(trafficLanes) ? Convert.ToInt32(trafficLanes) : 0;
            var vBridgeAge = !string.IsNullOrEmpty(bridgeAge) ? Convert.ToInt32(bridgeAge) : 0;
            var vLaodCapacity = laodCapacity != 0 ? Convert.ToInt32(laodCapacity) : 0;


            //As per user guide
            if (vTrafficLanes < 1 || vTrafficLanes > 12)
                errorMessage += "- Traffic lanes should be between 1 and 12" + Environment.NewLine;

            if (vBridgeAge < 0 || vBridgeAge > 150)
                errorMessage += "- Age of bridge should be between 0 and 150" + Environment.NewLine;

            // All messages are shown together, and nothing is stored unless every check passed.
            if (!string.IsNullOrEmpty(errorMessage))
            {
                Messages.Error(errorMessage);
                return false;
            }
            else
            {
                bridge.TrafficLane = Convert.ToInt32(vTrafficLanes);
                bridge.TypeOfRoad = Convert.ToInt32(this.TypeOfRoad.SelectedValue);
                bridge.LoadCapacity = vLaodCapacity;
                inspection.BridgeAge = Convert.ToInt32(vBridgeAge);
                return true;
            }
        }
        /// <summary>
        /// Validates the four component ratings, where 0 means nothing chosen. The cast unboxes
        /// SelectedValue, so each combo needs a selection; with none, the cast throws and the click
        /// handler only logs it. On success it also decides whether the cause matrix is needed.
        /// </summary>
        private bool ValidateBSRN()
        {
            string errorMessage = string.Empty;

            if ((int)this.DeckRating.SelectedValue == 0) errorMessage += "- Select Deck Rating" + Environment.NewLine;
            if ((int)this.SuperStructure.SelectedValue == 0) errorMessage += "- Select Super Structure" + Environment.NewLine;
            if ((int)this.SubStructure.SelectedValue == 0) errorMessage += "- Select Sub-structure" + Environment.NewLine;
            if ((int)this.Foundation.SelectedValue == 0) errorMessage += "- Select Foundation" + Environment.NewLine;

            if (!string.IsNullOrEmpty(errorMessage))
            {
                Messages.Error(errorMessage);
                return false;
            }
            else
            {
                inspection.DeckRating = Convert.ToInt32(this.DeckRating.SelectedValue);
                inspection.SuperStructure = Convert.ToInt32(this.SuperStructure.SelectedValue);
                inspection.SubStructure = Convert.ToInt32(this.SubStructure.SelectedValue);
                inspection.Foundation = Convert.ToInt32(this.Foundation.SelectedValue);

                // Any component rated 3 or above enables all twelve cause combos. For example,
                // ratings 1, 2, 2, 3 enable them, while 2, 2, 2, 2 disable them and let
                // ValidateCauseMatrix skip its checks.
                isCauseMatrixEnabled = (inspection.DeckRating >= 3 || inspection.SuperStructure >= 3 || inspection.SubStructure >= 3 || inspection.Foundation >= 3);
                Impact.IsEnabled = Abrasion.IsEnabled = Erosion.IsEnabled = Overload.IsEnabled = Fatigue.IsEnabled = Temperature.IsEnabled
                    = Shrinkage.IsEnabled = Settlement.IsEnabled = Chloride.IsEnabled = Sulphates.IsEnabled = Carbonation.IsEnabled = AlkaliAggregate.IsEnabled = isCauseMatrixEnabled;
                return true;
            }
        }
        /// <summary>
        /// Checks the DeckGeometry, VerticalClearance, Waterway and ADT combos the same way, then
        /// copies their Ids onto inspection.
        /// </summary>
        private bool ValidateBFRN()
        {
            string errorMessage = string.Empty;

            if ((int)this.DeckGeometry.SelectedValue == 0) errorMessage += "- Select Deck Geometry" + Environment.NewLine;
            if ((int)this.VerticalClearance.SelectedValue == 0) errorMessage += "- Select Vertical Clearance" + Environment.NewLine;
            if ((int)this.Waterway.SelectedValue == 0) errorMessage += "- Select Waterway" + Environment.NewLine;
            if ((int)this.ADT.SelectedValue == 0) errorMessage += "- Select ADT" + Environment.NewLine;

            if (!string.IsNullOrEmpty(errorMessage))
            {
                Messages.Error(errorMessage);
                return false;
            }
            else
            {
                inspection.DeckGeometry = (int)this.DeckGeometry.SelectedValue;
                inspection.VerticalClearance = (int)this.VerticalClearance.SelectedValue;
                inspection.Waterway = (int)this.Waterway.SelectedValue;
                inspection.ADT = (int)this.ADT.SelectedValue;
                return true;
            }
        }
        /// <summary>
        /// Checks the SocialImp, EconimcGrowth, AlternateRoute and EnvImpact combos the same way,
        /// then copies their Ids onto inspection.
        /// </summary>
        private bool ValidateSERN()
        {
            string errorMessage = string.Empty;

            if ((int)this.SocialImp.SelectedValue == 0) errorMessage += "- Select Social Imp" + Environment.NewLine;
            if ((int)this.EconimcGrowth.SelectedValue == 0) errorMessage += "- Select Econimc Growth" + Environment.NewLine;
            if ((int)this.AlternateRoute.SelectedValue == 0) errorMessage += "- Select Alternate Route" + Environment.NewLine;
            if ((int)this.EnvImpact.SelectedValue == 0) errorMessage += "- Select Env. Impact" + Environment.NewLine;

            if (!string.IsNullOrEmpty(errorMessage))
            {
                Messages.Error(errorMessage);
                return false;
            }
            else
            {
                inspection.SocialImp = (int)this.SocialImp.SelectedValue;
                inspection.EconimcGrowth = (int)this.EconimcGrowth.SelectedValue;
                inspection.AlternateRoute = (int)this.AlternateRoute.SelectedValue;
                inspection.EnvImpact = (int)this.EnvImpact.SelectedValue;
                return true;
            }
        }
        /// <summary>
        /// Skipped entirely when ValidateBSRN found all components below 3, which leaves the
        /// inspection's cause values as they were. Otherwise all twelve cause combos need a
        /// non-zero selection, and their values are then copied onto inspection.
        /// </summary>
        private bool ValidateCauseMatrix()
        {
            if (!isCauseMatrixEnabled)
                return true;

            string errorMessage = string.Empty;

            if ((int)this.Impact.SelectedValue == 0) errorMessage += "- Select Impact" + Environment.NewLine;
            if ((int)this.Erosion.SelectedValue == 0) errorMessage += "- Select Erosion" + Environment.NewLine;
            if ((int)this.Abrasion.SelectedValue == 0) errorMessage += "- Select Abrasion" + Environment.NewLine;
            if ((int)this.Overload.SelectedValue == 0) errorMessage += "- Select Overload" + Environment.NewLine;
            if ((int)this.Fatigue.SelectedValue == 0) errorMessage += "- Select Fatigue" + Environment.NewLine;
            if ((int)this.Temperature.SelectedValue == 0) errorMessage += "- Select Temperature" + Environment.NewLine;
            if ((int)this.Shrinkage.SelectedValue == 0) errorMessage += "- Select Shrinkage" + Environment.NewLine;
            if ((int)this.Settlement.SelectedValue == 0) errorMessage += "- Select Settlement" + Environment.NewLine;
            if ((int)this.Chloride.SelectedValue == 0) errorMessage += "- Select Chloride" + Environment.NewLine;
            if ((int)this.Sulphates.SelectedValue == 0) errorMessage += "- Select Sulphates" + Environment.NewLine;
            if ((int)this.Carbonation.SelectedValue == 0) errorMessage += "- Select Carbonation" + Environment.NewLine;
            if ((int)this.AlkaliAggregate.SelectedValue == 0) errorMessage += "- Select Alkali Aggregate" + Environment.NewLine;

            if (!string.IsNullOrEmpty(errorMessage))
            {
                Messages.Error(errorMessage);
                return false;
            }
            else
            {
                inspection.Impact = (int)this.Impact.SelectedValue;
                inspection.Erosion = (int)this.Erosion.SelectedValue;
                inspection.Abrasion = (int)this.Abrasion.SelectedValue;
                inspection.Overload = (int)this.Overload.SelectedValue;
                inspection.Fatigue = (int)this.Fatigue.SelectedValue;
                inspection.Temperature = (int)this.Temperature.SelectedValue;
                inspection.Shrinkage = (int)this.Shrinkage.SelectedValue;
                inspection.Settlement = (int)this.Settlement.SelectedValue;
                inspection.Chloride = (int)this.Chloride.SelectedValue;
                inspection.Sulphates = (int)this.Sulphates.SelectedValue;
                inspection.Carbonation = (int)this.Carbonation.SelectedValue;
                inspection.AlkaliAggregate = (int)this.AlkaliAggregate.SelectedValue;

                return true;
            }
        }
        /// <summary>
        /// A change rating is required only when the SHM box is ticked. When it is unticked,
        /// IncludeSHM is false and the rating is stored as 0.
        /// </summary>
        private bool ValidateSHMRating()
        {
            string errorMessage = string.Empty;
            if (ShmCheckBox.IsChecked.HasValue && ShmCheckBox.IsChecked.Value && ddlSHMChangeRating.SelectedIndex == -1)
                errorMessage += "Select SHM Change Rating" + Environment.NewLine;
            if (!string.IsNullOrEmpty(errorMessage))
            {
                Messages.Error(errorMessage);
                return false;
            }
            else
            {
                inspection.IncludeSHM = (ShmCheckBox.IsChecked.HasValue && ShmCheckBox.IsChecked.Value);
                inspection.SHMChageRating = inspection.IncludeSHM ? Convert.ToInt32(ddlSHMChangeRating.SelectedValue) : 0;
                return true;
            }
        }
        /// <summary>
        /// Validates the LCCA inputs: 1 to 20 investment years and a conversion ratio from 0.5 to
        /// 1, so 0.75 passes and 1.2 fails. The construction cost box holds the value prefilled by
        /// ValidateBridgeIdentity unless it was changed. Parsed values are stored on inspection
        /// only when no message was collected.
        /// </summary>
        private bool ValidateLCCA()
        {
            string errorMessage = string.Empty;

            if (string.IsNullOrEmpty(this.ConstructionCost.Text)) errorMessage += "- Construction Cost/Km is required" + Environment.NewLine;
            if (string.IsNullOrEmpty(this.InvestmentYears.Text)) errorMessage += "- Investment Years should is required" + Environment.NewLine;
            if (string.IsNullOrEmpty(this.ConversionRatio.Text)) errorMessage += "- Conversion Ratio should is required" + Environment.NewLine;

            var constructionCost = !string.IsNullOrEmpty(this.ConstructionCost.Text) ? Convert.ToDecimal(this.ConstructionCost.Text) : 0;
            var investmentYears = !string.IsNullOrEmpty(this.InvestmentYears.Text) ? Convert.ToInt32(this.InvestmentYears.Text) : 0;
            var conversionRatio = !string.IsNullOrEmpty(this.ConversionRatio.Text) ? Convert.ToDecimal(this.ConversionRatio.Text) : 0;

            if (constructionCost < 100 && constructionCost > 9999)
                errorMessage += "- Construction cost/KM should be between 100 and 9999" + Environment.NewLine;

            if (investmentYears < 1 || investmentYears > 20)
                errorMessage += "- Years over which investment is spreading should be between 1 and 20" + Environment.NewLine;

            if (conversionRatio < 0.5m || conversionRatio > 1)
                errorMessage += "- Conversion Ratio should between 0.5 and 1" + Environment.NewLine;


            if (!string.IsNullOrEmpty(errorMessage))
            {
                Messages.Error(errorMessage);
                return false;
            }
            else
            {
                inspection.ConstructionCost = Convert.ToDecimal(this.ConstructionCost.Text);
                inspection.InvestmentYears = Convert.ToInt32(this.InvestmentYears.Text);
                inspection.ConversionRatio = Convert.ToDecimal(this.ConversionRatio.Text);

                return true;
            }
        }

        /// <summary>
        /// Final plausibility check, run by Evaluate_Click after every control has been copied. The
        /// branches are tested in order, and only the first match applies.
        /// </summary>
        private bool ValidateOverallForm(BridgeInspection inspection)
        {
            // All sixteen ratings at 1 on a bridge older than one year is refused once.
            // RatingConfirmed is set and a warning is shown, so the next press of Evaluate skips
            // this branch and reaches the confirmation dialog.
            if (inspection.RatingConfirmed == false
                && inspection.BridgeAge > 1
                && inspection.DeckRating == 1 && inspection.SuperStructure == 1 && inspection.SubStructure == 1 && inspection.Foundation == 1
                && inspection.Impact == 1 && inspection.Erosion == 1 && inspection.Abrasion == 1 && inspection.Overload == 1
                && inspection.Fatigue == 1 && inspection.Temperature == 1 && inspection.Shrinkage == 1 && inspection.Settlement == 1
                && inspection.Chloride == 1 && inspection.Sulphates == 1 && inspection.Carbonation == 1 && inspection.AlkaliAggregate == 1)
            {
                inspection.RatingConfirmed = true;
                Messages.Warning("Not correct entry; check if rating are all excellent.");
                return false;
            }
            else if (inspection.DeckRating == 5 && inspection.SuperStructure == 5 && inspection.SubStructure == 5 && inspection.Foundation == 5
                && inspection.Impact == 5 && inspection.Erosion == 5 && inspection.Abrasion == 5 && inspection.Overload == 5 && inspection.Fatigue == 5
                && inspection.Temperature == 5 && inspection.Shrinkage == 5 && inspection.Settlement == 5 && inspection.Chloride == 5
                && inspection.Sulphates == 5 && inspection.Carbonation == 5 && inspection.AlkaliAggregate == 5)
            {
                // All sixteen ratings at 5 always block evaluation; this branch offers no way to
                // confirm.
                Messages.Error("Bridge ratings indicate Failed condition please confirm is the bridge failed and is closed for traffic.");
                return false;
            }
            else if (inspection.DeckRating >= 3 && inspection.SuperStructure >= 3 && inspection.SubStructure >= 3 && inspection.Foundation >= 3
                && !(inspection.Impact > 2 && inspection.Erosion > 2 && inspection.Abrasion > 2 && inspection.Overload > 2
                && inspection.Fatigue > 2 && inspection.Temperature > 2 && inspection.Shrinkage > 2 && inspection.Settlement > 2
                && inspection.Chloride > 2 && inspection.Sulphates > 2 && inspection.Carbonation > 2 && inspection.AlkaliAggregate > 2))
            {
                // Reached when every component is rated 3 or more but at least one cause is rated
                // 2 or less, for example all components at 3 with Impact at 1. The user must
                // answer Yes to continue.
                var msgResult = MessageBox.Show("Bridge show distress, confirm the cause rattings, Click 'Yes' to display result else click 'No'.", "Warning", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (msgResult == MessageBoxResult.Yes)
                    return true;
                else
                    return false;
            }
            else
            {
                // Any other combination still needs an explicit Yes before the output is
                // calculated.
                var msgResult = MessageBox.Show("Are you sure that all the input are correct? Click 'Yes' to display result else click 'No'.", "Confirmation", MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (msgResult == MessageBoxResult.Yes)
                    return true;
                else
                    return false;
            }
        }

        #region Page Navigation

        /// <summary>
        /// For Bridge Identity Tab Page
        /// </summary>
        private void BridgeIdentity_Click(object sender, RoutedEventArgs e)
        {
            // Going back to the first tab needs no validation.
            setTabSelected(0);
        }

        /// <summary>
        /// For Location Detail tab Page
        /// Validate Bridge Identity
        /// </summary>
        private void LocationDetails_Click(object sender, RoutedEventArgs e)
        {
            // Every tab button follows one pattern: validate the tab being left, then select the
            // tab whose index is in the button's Tag. Exceptions, such as unparsable numbers, are
            // logged, and the current tab stays selected.
            try
            {
                if (ValidateBridgeIdentity())
                    setTabSelected(GetButtonTag(sender));
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// For Classification tab Page
        /// Validate Bridge Identity
        /// </summary>
        private void Classification_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Without the AI option, identity is validated here. With it, identity was already
                // checked by LocationDetails_Click, so only the questions still active are copied
                // into the AI input.
                if (!useAITool)
                {
                    if (ValidateBridgeIdentity())
                    {
                        setTabSelected(GetButtonTag(sender));
                    }
                }
                else
                {
                    symptomCauseResult.Questions = questionList.Where(q => q.IsActive == true).ToList();

                    setTabSelected(GetButtonTag(sender));
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// For Symptom Details Tab Page
        /// Validate Classification
        /// </summary>
        private void SymptomDetails_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Classification is checked before symptoms are entered, and the validated age is
                // passed to the AI input.
                if (ValidateClassification())
                {
                    symptomCauseResult.BridgeAge = inspection.BridgeAge;
                    setTabSelected(GetButtonTag(sender));
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// For BSRN tab page
        /// Validate Classification
        /// </summary>
        private void BSRN_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // With AI on, this button runs the calculator so the BSRN tab opens with ratings
                // pre-selected. Without AI, classification is validated here instead.
                if (useAITool ? CalculateBSRN_CauseMatrixRating() : ValidateClassification())
                {
                    setTabSelected(GetButtonTag(sender));
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// For BFRN Tab Page
        /// Validate BSRN
        /// </summary>
        private void BFRN_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Leaving the component ratings tab requires ValidateBSRN, which also sets whether
                // the cause combos are enabled.
                if (ValidateBSRN())
                    setTabSelected(GetButtonTag(sender));
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// For SERN Tab Page
        /// Validate BFRN
        /// </summary>
        private void SERN_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The DeckGeometry group must pass before the next tab opens.
                if (ValidateBFRN())
                    setTabSelected(GetButtonTag(sender));
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// For Cause Matrix Tab Page
        /// Validate SERN
        /// </summary>
        private void CauseMatrix_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The SocialImp group must pass before the cause matrix tab opens.
                if (ValidateSERN())
                {
                    setTabSelected(GetButtonTag(sender));
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// Ticking rebinds the two SHM choices and enables the combo. Unticking clears the
        /// selection so that ValidateSHMRating and Evaluate_Click see no rating.
        /// </summary>
        private void ShmCheckBox_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var checkBox = sender as CheckBox;
                if (checkBox.IsChecked == true)
                {
                    BindDropDownSHM();
                    ddlSHMChangeRating.IsEnabled = true;
                }
                else
                {
                    ddlSHMChangeRating.SelectedValue = null;
                    ddlSHMChangeRating.IsEnabled = false;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }
           
        }
        private void SHMRating_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Cause ratings are checked here, or skipped when the matrix is disabled.
                if (ValidateCauseMatrix())
                    setTabSelected(GetButtonTag(sender));
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }
        }
        /// <summary>
        /// For LCCA Tab Page
        /// Validate SHM Rating
        /// </summary>
        private void LCCA_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The SHM choice must be consistent before the LCCA tab opens.
                if (ValidateSHMRating())
                    setTabSelected(GetButtonTag(sender));
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }


        }

        /// <summary>
        /// For Photogametry Tab Page
        /// Validate LCCA
        /// </summary>
        private void PhotoGametry_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // LCCA inputs are validated before the image tab opens.
                if (ValidateLCCA())
                    setTabSelected(GetButtonTag(sender));
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }
        }

        private void RiskAssesment_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // ValidatePhotoGametry returns true, so this move to the risk tab is never
                // blocked.
                if (ValidatePhotoGametry())
                    setTabSelected(GetButtonTag(sender));
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// Selects the tab by index. The index comes from button Tags, so the Tag values must match
        /// the tab order in the markup.
        /// </summary>
        private void setTabSelected(int index)
        {
            this.tabControl.SelectedIndex = index;
            this.tabControl.SelectedItem = index;
        }

        /// <summary>
        /// The Tag is converted to int, and a button without a Tag gives 0, which is the first tab.
        /// </summary>
        private int GetButtonTag(object sender)
        {
            var button = sender as System.Windows.Controls.Button;
            return Convert.ToInt32(button.Tag);
        }

        #endregion

        /// <summary>
        /// AI path. Builds the symptom inputs from the symptom combos, then runs RatingCalculator
        /// first by location and then by symptom on fresh CauseMatrix and BSRN objects, stopping at
        /// the first non-empty error string. On success the rounded results go both to the Calc_
        /// fields and into the rating combos, so the later tabs open with them selected and the
        /// user can still change them.
        /// </summary>
        private bool CalculateBSRN_CauseMatrixRating()
        {
            // Four crack entries are built with detail codes 1 to 4: the first carries a location,
            // the next two carry a component, and the last carries only a severity. Unselected
            // combos convert to 0.
            symptomCauseResult.CrackInputs = new List<SymptomToCauseInput>();
            symptomCauseResult.CrackInputs.Add(new SymptomToCauseInput()
            {
                SymptomLocation = Convert.ToInt32(cbCrackingVerticalLocation.SelectedValue),
                SymptomDetail = 1,
                SymptomSeverity = Convert.ToInt32(cbCrackingVerticalSeverity.SelectedValue)
            });
            symptomCauseResult.CrackInputs.Add(new SymptomToCauseInput()
            {
                Component = Convert.ToInt32(cbCrackingHorizontalComponent.SelectedValue),
                SymptomDetail = 2,
                SymptomSeverity = Convert.ToInt32(cbCrackingHorizontalSeverity.SelectedValue)
            });
            symptomCauseResult.CrackInputs.Add(new SymptomToCauseInput()
            {
                Component = Convert.ToInt32(cbCrackingDiagonalComponent.SelectedValue),
                SymptomDetail = 3,
                SymptomSeverity = Convert.ToInt32(cbCrackingDiagonalSeverity.SelectedValue)
            });
            symptomCauseResult.CrackInputs.Add(new SymptomToCauseInput()
            {
                SymptomDetail = 4,
                SymptomSeverity = Convert.ToInt32(cbCrackingCrazingSeverity.SelectedValue)
            });
            symptomCauseResult.DelaminationInput.SymptomSeverity = Convert.ToInt32(cbDelamSeverity.SelectedValue);
            symptomCauseResult.SpallingInput.SymptomLocation = Convert.ToInt32(cbSpallingLocation.SelectedValue);
            symptomCauseResult.SpallingInput.SymptomSeverity = Convert.ToInt32(cbSpallingSeverity.SelectedValue);
            symptomCauseResult.DistressNearExpansion_of_JoinInput.SymptomDetail = Convert.ToInt32(cbDistressExpDetails.SelectedValue);
            symptomCauseResult.DistressNearExpansion_of_JoinInput.SymptomSeverity = Convert.ToInt32(cbDistressSeverity.SelectedValue);
            symptomCauseResult.ConcreteDisintegrationInput.Component = Convert.ToInt32(cbConcreteComponent.SelectedValue);
            symptomCauseResult.ConcreteDisintegrationInput.SymptomSeverity = Convert.ToInt32(cbConcreteSeverity.SelectedValue);
            symptomCauseResult.Distress_in_BearingPadInput.SymptomLocation = Convert.ToInt32(cbDistressBearingLocation.SelectedValue);
            symptomCauseResult.Distress_in_BearingPadInput.SymptomSeverity = Convert.ToInt32(cbDistressBearingSeverity.SelectedValue);
            symptomCauseResult.Misalignment_of_BridgeStructureInput.SymptomDetail = Convert.ToInt32(cbMisalignmentDetails.SelectedValue);
            symptomCauseResult.Misalignment_of_BridgeStructureInput.SymptomSeverity = Convert.ToInt32(cbMisalignmentSeverity.SelectedValue);
            cm = new CauseMatrix();
            LocSymBSRN = new BSRN();
            // A null or empty string means success. Any text is shown as an error, and the BSRN
            // tab is not opened.
            string errormessage = RatingCalculator.CalculateCauseFromLocation(symptomCauseResult, cm, LocSymBSRN);
            if (string.IsNullOrEmpty(errormessage))
            {
                errormessage = RatingCalculator.CalculateCauseFromSymptom(symptomCauseResult, cm, LocSymBSRN);
                if (string.IsNullOrEmpty(errormessage))
                {
                    // Each ticked distressed-component box adds half a point to that component
                    // before rounding, so a deck value of 2.5 becomes 3.0 and is stored as 3.
                    // ComponentCheckBox_Click allows at most two of these boxes.
                    if (DeckCheckBox.IsChecked.HasValue && DeckCheckBox.IsChecked.Value)
                        LocSymBSRN.Deck += 0.5m;
                    if (SuperstructureCheckBox.IsChecked.HasValue && SuperstructureCheckBox.IsChecked.Value)
                        LocSymBSRN.Superstructure += 0.5m;
                    if (SubstructureCheckBox.IsChecked.HasValue && SubstructureCheckBox.IsChecked.Value)
                        LocSymBSRN.Substructure += 0.5m;
                    if (FoundationCheckBox.IsChecked.HasValue && FoundationCheckBox.IsChecked.Value)
                        LocSymBSRN.Foundation += 0.5m;
                    // Values are rounded to whole numbers with the Round extension and cast to
                    // int.
                    inspection.Calc_DeckRating = (int)LocSymBSRN.Deck.Round(0);
                    inspection.Calc_SuperStructure = (int)LocSymBSRN.Superstructure.Round(0);
                    inspection.Calc_SubStructure = (int)LocSymBSRN.Substructure.Round(0);
                    inspection.Calc_Foundation = (int)LocSymBSRN.Foundation.Round(0);
                    // Cause mapping: M1 to Impact, M2 to Abrasion, M3 to Erosion, M4 to Overload,
                    // M5 to Fatigue; P1 to P3 to Temperature, Shrinkage and Settlement; C1 to C4
                    // to Chloride, Sulphates, Carbonation and AlkaliAggregate. The combo
                    // assignments below use the same mapping.
                    inspection.Calc_Impact = (int)cm.MECH_M1.Round(0);
                    inspection.Calc_Abrasion = (int)cm.MECH_M2.Round(0);
                    inspection.Calc_Erosion = (int)cm.MECH_M3.Round(0);
                    inspection.Calc_Overload = (int)cm.MECH_M4.Round(0);
                    inspection.Calc_Fatigue = (int)cm.MECH_M5.Round(0);
                    inspection.Calc_Temperature = (int)cm.PHY_P1.Round(0);
                    inspection.Calc_Shrinkage = (int)cm.PHY_P2.Round(0);
                    inspection.Calc_Settlement = (int)cm.PHY_P3.Round(0);
                    inspection.Calc_Chloride = (int)cm.CHEM_C1.Round(0);
                    inspection.Calc_Sulphates = (int)cm.CHEM_C2.Round(0);
                    inspection.Calc_Carbonation = (int)cm.CHEM_C3.Round(0);
                    inspection.Calc_AlkaliAggregate = (int)cm.CHEM_C4.Round(0);
                    // Setting SelectedValue selects the combo item whose Id equals the rounded
                    // value. A value with no matching Id leaves the combo with nothing selected,
                    // which the later validators report.
                    this.DeckRating.SelectedValue = (int)LocSymBSRN.Deck.Round(0);
                    this.SuperStructure.SelectedValue = (int)LocSymBSRN.Superstructure.Round(0);
                    this.SubStructure.SelectedValue = (int)LocSymBSRN.Substructure.Round(0);
                    this.Foundation.SelectedValue = (int)LocSymBSRN.Foundation.Round(0);
                    this.Impact.SelectedValue = (int)cm.MECH_M1.Round(0);
                    this.Abrasion.SelectedValue = (int)cm.MECH_M2.Round(0);
                    this.Erosion.SelectedValue = (int)cm.MECH_M3.Round(0);
                    this.Overload.SelectedValue = (int)cm.MECH_M4.Round(0);
                    this.Fatigue.SelectedValue = (int)cm.MECH_M5.Round(0);
                    this.Temperature.SelectedValue = (int)cm.PHY_P1.Round(0);
                    this.Shrinkage.SelectedValue = (int)cm.PHY_P2.Round(0);
                    this.Settlement.SelectedValue = (int)cm.PHY_P3.Round(0);
                    this.Chloride.SelectedValue = (int)cm.CHEM_C1.Round(0);
                    this.Sulphates.SelectedValue = (int)cm.CHEM_C2.Round(0);
                    this.Carbonation.SelectedValue = (int)cm.CHEM_C3.Round(0);
                    this.AlkaliAggregate.SelectedValue = (int)cm.CHEM_C4.Round(0);

                    return true;
                }
                else
                {
                    Messages.Error(errormessage);
                    return false;
                }
            }
            else
            {
                Messages.Error(errormessage);
                return false;
            }
        }

        private bool ValidatePhotoGametry()
        {
            return true;
        }

        /// <summary>
        /// Builds a RiskAnalysis from the hazard tab. Each ticked hazard is checked field by field
        /// in a fixed order; only the first missing item per hazard is reported and focused, and
        /// the hazard's values are copied only when all its checks pass. Unticked hazards leave
        /// their part of data untouched. The method returns null after showing the collected
        /// messages, or after logging an exception such as non-numeric text or a rating combo with
        /// no selection.
        /// </summary>
        private RiskAnalysis ValidateRiskHazardsDetails()
        {
            try
            {
                int rating = 0;
                string duration = "";
                string avgIntensity = "";
                string lastOccuredYear = "";
                string heavilyDamagedPer = "";
                string failedPer = "";
                string noOfEventsInLast10Years = "";
                string latestEventYear = "";
                errorMessage = "";
                RiskAnalysis data = new RiskAnalysis();
                // All four flags are copied whether or not a hazard is ticked, so the receiver
                // knows which hazards were assessed.
                data.FloodingChecked = chkFlooding.IsChecked.Value;
                data.CycloneChecked = chkCyclones.IsChecked.Value;
                data.LandslideChecked = chkLandslides.IsChecked.Value;
                data.EarthquakeChecked = chkEarthquakes.IsChecked.Value;

                // The flooding block; the other three hazards follow the same pattern with their
                // own controls.
                if (chkFlooding.IsChecked.Value)
                {
                    rating = (int)cbFloodingsRating.SelectedValue;
                    duration = txtFDuration.Text;
                    avgIntensity = txtFAvgIntensity.Text;
                    lastOccuredYear = txtFLastOccuredYear.Text;
                    heavilyDamagedPer = txtFHeavilyDamagedPer.Text;
                    failedPer = txtFFailedPer.Text;
                    noOfEventsInLast10Years = txtFNoOfEventsInLast10Years.Text;
                    latestEventYear = txtFLatestEventYear.Text;

                    // A rating of -1 is refused as no choice.
                    if (rating == -1)
                    {
                        errorMessage += "Please select rating for Flooding" + Environment.NewLine;
                        cbFloodingsRating.Focus();
                    }
                    else if (string.IsNullOrEmpty(duration))
                    {
                        errorMessage += "Please provide duration of last recorded event for Flooding" + Environment.NewLine;
                        this.txtFDuration.Focus();
                    }
                    else if (string.IsNullOrEmpty(avgIntensity))
                    {
                        errorMessage += "Please provide Avarage Intensity for Flooding" + Environment.NewLine;
                        this.txtFAvgIntensity.Focus();
                    }
                    else if (string.IsNullOrEmpty(lastOccuredYear))
                    {
                        errorMessage += "Please provide last occured year for Flooding" + Environment.NewLine;
                        this.txtFLastOccuredYear.Focus();
                    }
                    else if (string.IsNullOrEmpty(heavilyDamagedPer))
                    {
                        errorMessage += "Please provide Heavily Damaged Percentage for Flooding" + Environment.NewLine;
                        this.txtFHeavilyDamagedPer.Focus();
                    }
                    else if (string.IsNullOrEmpty(failedPer))
                    {
                        errorMessage += "Please provide Failed Percentage for Flooding" + Environment.NewLine;
                        this.txtFFailedPer.Focus();
                    }
                    else if (string.IsNullOrEmpty(noOfEventsInLast10Years))
                    {
                        errorMessage += "Please provide No. of Events In Last 10 Year for Flooding" + Environment.NewLine;
                        this.txtFNoOfEventsInLast10Years.Focus();
                    }
                    else if (string.IsNullOrEmpty(latestEventYear))
                    {
                        errorMessage += "Please provide Latest Event Year for Flooding" + Environment.NewLine;
                        this.txtFLatestEventYear.Focus();
                    }
                    else if ((inspection.InspectionDate.Year - Convert.ToInt32(latestEventYear)) > 10)
                    {
                        // The latest event must be no more than 10 years before the inspection
                        // year: an event 10 years earlier passes, and one 11 years earlier fails.
                        // inspection.InspectionDate was set by ValidateBridgeIdentity.
                        errorMessage += $"Latest year of event occurance value for {txtFLatestEventYear.Tag} must be during last 10 Years";
                        this.txtFLatestEventYear.Focus();
                    }
                    else
                    {
                        // Reached only when every field is present and the year check passed; the
                        // text is parsed into the hazard's record here.
                        data.Flooding.HazardRating = rating;
                        data.Flooding.Duration = Convert.ToInt32(duration);
                        data.Flooding.AvgIntensity = Convert.ToDecimal(avgIntensity);
                        data.Flooding.LastOccuredYear = Convert.ToInt32(lastOccuredYear);
                        data.Flooding.HeavilyDamagedPer = Convert.ToDecimal(heavilyDamagedPer);
                        data.Flooding.FailedPer = Convert.ToDecimal(txtFFailedPer.Text);
                        data.Flooding.NoOfEventsInLast10Years = Convert.ToDecimal(noOfEventsInLast10Years);
                        data.Flooding.LatestEventYear = Convert.ToInt32(latestEventYear);
                    }
                }

                // The string locals are shared across hazards, so each block reloads every one of
                // them before checking.
                if (chkCyclones.IsChecked.Value)
                {
                    duration = txtCDuration.Text;
                    avgIntensity = txtCAvgIntensity.Text;
                    lastOccuredYear = txtCLastOccuredYear.Text;
                    heavilyDamagedPer = txtCHeavilyDamagedPer.Text;
                    failedPer = txtCFailedPer.Text;
                    noOfEventsInLast10Years = txtCNoOfEventsInLast10Years.Text;
                    latestEventYear = txtCLatestEventYear.Text;
                    rating = (int)cbCyclonesRating.SelectedValue;

                    if (rating == -1)
                    {
                        errorMessage += "Please select rating for Cyclones" + Environment.NewLine;
                        cbCyclonesRating.Focus();
                    }
                    else if (string.IsNullOrEmpty(duration))
                    {
                        errorMessage += "Please provide duration of last recorded event for Cyclones" + Environment.NewLine;
                        this.txtCDuration.Focus();
                    }
                    else if (string.IsNullOrEmpty(avgIntensity))
                    {
                        errorMessage += "Please provide Avarage Intensity for Cyclones" + Environment.NewLine;
                        this.txtCAvgIntensity.Focus();
                    }
                    else if (string.IsNullOrEmpty(lastOccuredYear))
                    {
                        errorMessage += "Please provide last occured year for Cyclones" + Environment.NewLine;
                        this.txtCLastOccuredYear.Focus();
                    }
                    else if (string.IsNullOrEmpty(heavilyDamagedPer))
                    {
                        errorMessage += "Please provide Heavily Damaged Percentage for Cyclones" + Environment.NewLine;
                        this.txtCHeavilyDamagedPer.Focus();
                    }
                    else if (string.IsNullOrEmpty(failedPer))
                    {
                        errorMessage += "Please provide Failed Percentage for Cyclones" + Environment.NewLine;
                        this.txtCFailedPer.Focus();
                    }
                    else if (string.IsNullOrEmpty(noOfEventsInLast10Years))
                    {
                        errorMessage += "Please provide No. of Events In Last 10 Year for Cyclones" + Environment.NewLine;
                        this.txtCNoOfEventsInLast10Years.Focus();
                    }
                    else if (string.IsNullOrEmpty(latestEventYear))
                    {
                        errorMessage += "Please provide Latest Event Year for Cyclones" + Environment.NewLine;
                        this.txtCLatestEventYear.Focus();
                    }
                    else if ((inspection.InspectionDate.Year - Convert.ToInt32(latestEventYear)) > 10)
                    {
                        errorMessage += $"Latest year of event occurance value for {txtCLatestEventYear.Tag} must be during last 10 Years";
                        this.txtCLatestEventYear.Focus();
                    }
                    else
                    {
                        data.Cyclone.HazardRating = rating;
                        data.Cyclone.Duration = Convert.ToInt32(duration);
                        data.Cyclone.AvgIntensity = Convert.ToDecimal(avgIntensity);
                        data.Cyclone.LastOccuredYear = Convert.ToInt32(lastOccuredYear);
                        data.Cyclone.HeavilyDamagedPer = Convert.ToDecimal(heavilyDamagedPer);
                        data.Cyclone.FailedPer = Convert.ToDecimal(failedPer);
                        data.Cyclone.NoOfEventsInLast10Years = Convert.ToInt32(noOfEventsInLast10Years);
                        data.Cyclone.LatestEventYear = Convert.ToInt32(latestEventYear);
                    }
                }

                if (chkLandslides.IsChecked.Value)
                {
                    duration = txtLDuration.Text;
                    avgIntensity = txtLAvgIntensity.Text;
                    lastOccuredYear = txtLLastOccuredYear.Text;
                    heavilyDamagedPer = txtLHeavilyDamagedPer.Text;
                    failedPer = txtLFailedPer.Text;
                    noOfEventsInLast10Years = txtLNoOfEventsInLast10Years.Text;
                    latestEventYear = txtLLatestEventYear.Text;
                    rating = (int)cbLandslidesRating.SelectedValue;

                    if (rating == -1)
                    {
                        errorMessage += "Please select rating for Landslide" + Environment.NewLine;
                        cbLandslidesRating.Focus();
                    }
                    else if (string.IsNullOrEmpty(duration))
                    {
                        errorMessage += "Please provide duration of last recorded event for Landslide" + Environment.NewLine;
                        this.txtLDuration.Focus();
                    }
                    else if (string.IsNullOrEmpty(avgIntensity))
                    {
                        errorMessage += "Please provide Avarage Intensity for Landslide" + Environment.NewLine;
                        this.txtLAvgIntensity.Focus();
                    }
                    else if (string.IsNullOrEmpty(lastOccuredYear))
                    {
                        errorMessage += "Please provide last occured year for Landslide" + Environment.NewLine;
                        this.txtLLastOccuredYear.Focus();
                    }
                    else if (string.IsNullOrEmpty(heavilyDamagedPer))
                    {
                        errorMessage += "Please provide Heavily Damaged Percentage for Landslide" + Environment.NewLine;
                        this.txtLHeavilyDamagedPer.Focus();
                    }
                    else if (string.IsNullOrEmpty(failedPer))
                    {
                        errorMessage += "Please provide Failed Percentage for Landslide" + Environment.NewLine;
                        this.txtLFailedPer.Focus();
                    }
                    else if (string.IsNullOrEmpty(noOfEventsInLast10Years))
                    {
                        errorMessage += "Please provide No. of Events In Last 10 Year for Landslide" + Environment.NewLine;
                        this.txtLNoOfEventsInLast10Years.Focus();
                    }
                    else if (string.IsNullOrEmpty(latestEventYear))
                    {
                        errorMessage += "Please provide Latest Event Year for Landslide" + Environment.NewLine;
                        this.txtLLatestEventYear.Focus();
                    }
                    else if ((inspection.InspectionDate.Year - Convert.ToInt32(latestEventYear)) > 10)
                    {
                        errorMessage += $"Latest year of event occurance value for {txtLLatestEventYear.Tag} must be during last 10 Years";
                        this.txtLLatestEventYear.Focus();
                    }
                    else
                    {
                        data.Landslide.HazardRating = rating;
                        data.Landslide.Duration = Convert.ToInt32(duration);
                        data.Landslide.AvgIntensity = Convert.ToDecimal(avgIntensity);
                        data.Landslide.LastOccuredYear = Convert.ToInt32(lastOccuredYear);
                        data.Landslide.HeavilyDamagedPer = Convert.ToDecimal(heavilyDamagedPer);
                        data.Landslide.FailedPer = Convert.ToDecimal(failedPer);
                        data.Landslide.NoOfEventsInLast10Years = Convert.ToDecimal(noOfEventsInLast10Years);
                        data.Landslide.LatestEventYear = Convert.ToInt32(latestEventYear);
                    }
                }

                if (chkEarthquakes.IsChecked.Value)
                {
                    duration = txtEDuration.Text;
                    avgIntensity = txtEAvgIntensity.Text;
                    lastOccuredYear = txtELastOccuredYear.Text;
                    heavilyDamagedPer = txtEHeavilyDamagedPer.Text;
                    failedPer = txtEFailedPer.Text;
                    noOfEventsInLast10Years = txtENoOfEventsInLast10Years.Text;
                    latestEventYear = txtELatestEventYear.Text;
                    rating = (int)cbEarthquakesRating.SelectedValue;

                    if (rating == -1)
                    {
                        errorMessage += "Please select rating for Earthquakes" + Environment.NewLine;
                        cbEarthquakesRating.Focus();
                    }
                    else if (string.IsNullOrEmpty(duration))
                    {
                        errorMessage += "Please provide duration of last recorded event for Earthquakes" + Environment.NewLine;
                        this.txtEDuration.Focus();
                    }
                    else if (string.IsNullOrEmpty(avgIntensity))
                    {
                        errorMessage += "Please provide Avarage Intensity for Earthquakes" + Environment.NewLine;
                        this.txtEAvgIntensity.Focus();
                    }
                    else if (string.IsNullOrEmpty(lastOccuredYear))
                    {
                        errorMessage += "Please provide last occured year for Earthquakes" + Environment.NewLine;
                        this.txtELastOccuredYear.Focus();
                    }
                    else if (string.IsNullOrEmpty(heavilyDamagedPer))
                    {
                        errorMessage += "Please provide Heavily Damaged Percentage for Earthquakes" + Environment.NewLine;
                        this.txtEHeavilyDamagedPer.Focus();
                    }
                    else if (string.IsNullOrEmpty(failedPer))
                    {
                        errorMessage += "Please provide Failed Percentage for Earthquakes" + Environment.NewLine;
                        this.txtEFailedPer.Focus();
                    }
                    else if (string.IsNullOrEmpty(noOfEventsInLast10Years))
                    {
                        errorMessage += "Please provide No. of Events In Last 10 Year for Earthquakes" + Environment.NewLine;
                        this.txtENoOfEventsInLast10Years.Focus();
                    }
                    else if (string.IsNullOrEmpty(latestEventYear))
                    {
                        errorMessage += "Please provide Latest Event Year for Earthquakes" + Environment.NewLine;
                        this.txtELatestEventYear.Focus();
                    }
                    else if ((inspection.InspectionDate.Year - Convert.ToInt32(latestEventYear)) > 10)
                    {
                        errorMessage += $"Latest year of event occurance value for {txtELatestEventYear.Tag} must be during last 10 Years";
                        this.txtELatestEventYear.Focus();
                    }
                    else
                    {
                        data.Earthquake.HazardRating = rating;
                        data.Earthquake.Duration = Convert.ToInt32(duration);
                        data.Earthquake.AvgIntensity = Convert.ToDecimal(avgIntensity);
                        data.Earthquake.LastOccuredYear = Convert.ToInt32(lastOccuredYear);
                        data.Earthquake.HeavilyDamagedPer = Convert.ToDecimal(heavilyDamagedPer);
                        data.Earthquake.FailedPer = Convert.ToDecimal(failedPer);
                        data.Earthquake.NoOfEventsInLast10Years = Convert.ToDecimal(noOfEventsInLast10Years);
                        data.Earthquake.LatestEventYear = Convert.ToInt32(latestEventYear);
                    }
                }


                // A message from any hazard blocks the whole result, and all messages are shown
                // together.
                if (string.IsNullOrEmpty(errorMessage))
                {
                    return data;
                }
                else
                {
                    Messages.Error(errorMessage);
                    return null;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Final step. With the risk option on, hazard details must validate first. Every tab's
        /// controls are then copied again onto bridge and inspection, so edits made after a tab was
        /// validated are included, and unselected combos convert to 0. ValidateOverallForm can
        /// still stop the save. Images are saved before the output is calculated, and the page
        /// navigates only when CreateBridgeWithOutput returns true.
        /// </summary>
        private void Evaluate_Click(object sender, RoutedEventArgs e)
        {
            RiskAnalysis riskAnalysis = null;

            if (ckhRiskAssesmentUse.IsChecked.Value)
            {
                // Null means a message was shown or an error was logged, so evaluation stops here.
                riskAnalysis = ValidateRiskHazardsDetails();
                if (riskAnalysis == null)
                    return;
            }
            // The bridge's inspection list starts empty each time, and the single inspection
            // travels separately to CreateBridgeWithOutput.
            bridge.BridgeInspection = new List<BridgeInspection>();
            bridge.BridgeId = this.BridgeId.Text;
            // IDs are assigned before any image is saved, because GetImageFileName names the files
            // from the bridge ID and the inspection ID.
            inspection.ID = inspectionId;
            inspection.BridgeId = bridge.BridgeId;
            inspection.DeckRating = Convert.ToInt32(this.DeckRating.SelectedValue);
            inspection.SuperStructure = Convert.ToInt32(this.SuperStructure.SelectedValue);
            inspection.SubStructure = Convert.ToInt32(this.SubStructure.SelectedValue);
            inspection.Foundation = Convert.ToInt32(this.Foundation.SelectedValue);

            inspection.DeckGeometry = Convert.ToInt32(this.DeckGeometry.SelectedValue);
            inspection.VerticalClearance = Convert.ToInt32(this.VerticalClearance.SelectedValue);
            inspection.Waterway = Convert.ToInt32(this.Waterway.SelectedValue);
            inspection.ADT = Convert.ToInt32(this.ADT.SelectedValue);

            inspection.SocialImp = Convert.ToInt32(this.SocialImp.SelectedValue);
            inspection.EconimcGrowth = Convert.ToInt32(this.EconimcGrowth.SelectedValue);
            inspection.AlternateRoute = Convert.ToInt32(this.AlternateRoute.SelectedValue);
            inspection.EnvImpact = Convert.ToInt32(this.EnvImpact.SelectedValue);

            inspection.Impact = Convert.ToInt32(this.Impact.SelectedValue);
            inspection.Abrasion = Convert.ToInt32(this.Abrasion.SelectedValue);
            inspection.Erosion = Convert.ToInt32(this.Erosion.SelectedValue);
            inspection.Overload = Convert.ToInt32(this.Overload.SelectedValue);
            inspection.Fatigue = Convert.ToInt32(this.Fatigue.SelectedValue);
            inspection.Temperature = Convert.ToInt32(this.Temperature.SelectedValue);
            inspection.Shrinkage = Convert.ToInt32(this.Shrinkage.SelectedValue);
            inspection.Settlement = Convert.ToInt32(this.Settlement.SelectedValue);
            inspection.Chloride = Convert.ToInt32(this.Chloride.SelectedValue);
            inspection.Sulphates = Convert.ToInt32(this.Sulphates.SelectedValue);
            inspection.Carbonation = Convert.ToInt32(this.Carbonation.SelectedValue);
            inspection.AlkaliAggregate = Convert.ToInt32(this.AlkaliAggregate.SelectedValue);

            // An empty or unparsable rehabilitation estimate becomes 0, while the LCCA values go
            // through Convert, which throws on non-numeric text.
            inspection.EstimateForRehabilitation = decimal.TryParse(this.EstimatioForRehabillitation.Text, out decimal estimate) ? estimate : 0;
            inspection.ConstructionCost = Convert.ToDecimal(this.ConstructionCost.Text);
            inspection.InvestmentYears = Convert.ToInt32(this.InvestmentYears.Text);
            inspection.ConversionRatio = Convert.ToDecimal(this.ConversionRatio.Text);
            inspection.IncludeSHM = (ShmCheckBox.IsChecked.HasValue && ShmCheckBox.IsChecked.Value);
            inspection.SHMChageRating = inspection.IncludeSHM ? Convert.ToInt32(ddlSHMChangeRating.SelectedValue) : 0;
            bridge.TrafficLane = Convert.ToInt32(this.TrafficLane.Text);
            bridge.TypeOfRoad = Convert.ToInt32(this.TypeOfRoad.SelectedValue);
            inspection.BridgeAge = Convert.ToInt32(this.BridgeAge.Text);
            bridge.LoadCapacity = Convert.ToInt32(this.LoadCapacity.SelectedValue);
            // Runs after all values are copied, so its checks see the final ratings; a refusal
            // returns before anything is saved.
            if (!ValidateOverallForm(inspection))
            {
                return;
            }
            // The creation date is set only for a new bridge, as today's date without a time part.
            if (isNewBridge) bridge.CreatedDate = DateTime.Now.Date;

            // Slots 1 to 4 map to the four file boxes. Each chosen file is saved, and its returned
            // name is recorded on the inspection.
            if (!string.IsNullOrEmpty(txtFile1.Text)) inspection.FileUploads.Add(GetImageFileName("1", txtFile1.Text));
            if (!string.IsNullOrEmpty(txtFile2.Text)) inspection.FileUploads.Add(GetImageFileName("2", txtFile2.Text));
            if (!string.IsNullOrEmpty(txtFile3.Text)) inspection.FileUploads.Add(GetImageFileName("3", txtFile3.Text));
            if (!string.IsNullOrEmpty(txtFile4.Text)) inspection.FileUploads.Add(GetImageFileName("4", txtFile4.Text));
            try
            {
                // The inspection's Output is read after this call and handed to the output screen.
                bool result = CalculateOutput.CreateBridgeWithOutput(bridge, inspection, riskAnalysis, newInspection);
                if (result)
                {
                    NavigationService navService = NavigationService.GetNavigationService(this);
                    navService.Navigate(new FrmOutputScreen(inspection.Output));
                }
                else
                {
                    Messages.Error("Error occured while calculating output");
                    logger.Error($"Error occured in Calculate Output");
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the save or the navigation are shown as the same generic
                // message, and the detail is logged.
                Messages.Error("Error occured while calculating output");
                logger.Error($"Error occured in Calculate Output: {ex.Message}");
            }
        }

        /// <summary>
        /// Warns when no standard cost exists for the selected year, without blocking; the date is
        /// still accepted.
        /// </summary>
        private void InspectionDate_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            if (InspectionDate.SelectedDate == null)
                return;
            int year = InspectionDate.SelectedDate.Value.Year;
            var standardCost = CommonClass.GetStandardCost(year);
            if (standardCost == null)
            {
                Messages.Warning("Standard Cost data is not present for selected year, Please add Standard cost details first.");
            }
        }

        /// <summary>
        /// Keeps at most two distressed-component boxes ticked. A third tick raises the count to 3,
        /// shows a warning, unticks the box and drops the count back to 2. Setting IsChecked in
        /// code does not raise Click, so the untick is not counted a second time. The count never
        /// goes below 0.
        /// </summary>
        private void ComponentCheckBox_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var checkBox = sender as CheckBox;
                if (checkBox.IsChecked == true)
                {
                    distressedComponentCount++;
                    if (distressedComponentCount > 2)
                    {
                        Messages.Warning("Maximum 2 distressed components can be choosen");
                        checkBox.IsChecked = false;
                        distressedComponentCount--;
                        distressedComponentCount = distressedComponentCount < 0 ? 0 : distressedComponentCount;
                    }
                }
                else
                {
                    distressedComponentCount--;
                    distressedComponentCount = distressedComponentCount < 0 ? 0 : distressedComponentCount;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }
        }

        private static T GetVisualChild<T>(Visual parent) where T : Visual
        {
            T child = default(T);
            int numVisuals = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < numVisuals; i++)
            {
                Visual v = (Visual)VisualTreeHelper.GetChild(parent, i);
                child = v as T;
                if (child == null)
                {
                    child = GetVisualChild<T>(v);
                }
                else
                {
                    break;
                }
            }
            return child;
        }

        /// <summary>
        /// Shows the text held in the button's Tag through ToolTip.
        /// </summary>
        private void tooltipBtn_Click(object sender, RoutedEventArgs e)
        {
            Button ctrl = sender as Button;
            string text = Convert.ToString(ctrl.Tag);
            ToolTip toolTip = new ToolTip(text);
            toolTip.Show();
        }

        /// <summary>
        /// Passes the checkbox's caption and new state on, so one handler serves all four hazards.
        /// </summary>
        private void chkHazard_Checked(object sender, RoutedEventArgs e)
        {
            CheckBox chk = (CheckBox)sender;
            bool isChecked = chk.IsChecked.Value;
            HideUnhideHazardControl(Convert.ToString(chk.Content), isChecked);
        }

        /// <summary>
        /// Enables or disables one hazard's rating combo and text boxes. The name must equal the
        /// checkbox Content exactly, as "Flooding", "Cyclones", "Landslides" or "Earthquakes"; any
        /// other text changes nothing.
        /// </summary>
        public void HideUnhideHazardControl(string name, bool shouldEnabled)
        {
            if (name.Equals("Flooding"))
            {
                this.cbFloodingsRating.IsEnabled = shouldEnabled;
                this.txtFDuration.IsEnabled = shouldEnabled;
                this.txtFAvgIntensity.IsEnabled = shouldEnabled;
                this.txtFLastOccuredYear.IsEnabled = shouldEnabled;
                this.txtFHeavilyDamagedPer.IsEnabled = shouldEnabled;
                this.txtFFailedPer.IsEnabled = shouldEnabled;
                this.txtFNoOfEventsInLast10Years.IsEnabled = shouldEnabled;
                this.txtFLatestEventYear.IsEnabled = shouldEnabled;
            }
            if (name.Equals("Cyclones"))
            {
                this.cbCyclonesRating.IsEnabled = shouldEnabled;
                this.txtCDuration.IsEnabled = shouldEnabled;
                this.txtCAvgIntensity.IsEnabled = shouldEnabled;
                this.txtCLastOccuredYear.IsEnabled = shouldEnabled;
                this.txtCHeavilyDamagedPer.IsEnabled = shouldEnabled;
                this.txtCFailedPer.IsEnabled = shouldEnabled;
                this.txtCNoOfEventsInLast10Years.IsEnabled = shouldEnabled;
                this.txtCLatestEventYear.IsEnabled = shouldEnabled;
            }
            if (name.Equals("Landslides"))
            {
                this.cbLandslidesRating.IsEnabled = shouldEnabled;
                this.txtLDuration.IsEnabled = shouldEnabled;
                this.txtLAvgIntensity.IsEnabled = shouldEnabled;
                this.txtLLastOccuredYear.IsEnabled = shouldEnabled;
                this.txtLHeavilyDamagedPer.IsEnabled = shouldEnabled;
                this.txtLFailedPer.IsEnabled = shouldEnabled;
                this.txtLNoOfEventsInLast10Years.IsEnabled = shouldEnabled;
                this.txtLLatestEventYear.IsEnabled = shouldEnabled;
            }
            if (name.Equals("Earthquakes"))
            {
                this.cbEarthquakesRating.IsEnabled = shouldEnabled;
                this.txtEDuration.IsEnabled = shouldEnabled;
                this.txtEAvgIntensity.IsEnabled = shouldEnabled;
                this.txtELastOccuredYear.IsEnabled = shouldEnabled;
                this.txtEHeavilyDamagedPer.IsEnabled = shouldEnabled;
                this.txtEFailedPer.IsEnabled = shouldEnabled;
                this.txtENoOfEventsInLast10Years.IsEnabled = shouldEnabled;
                this.txtELatestEventYear.IsEnabled = shouldEnabled;
            }
        }

        /// <summary>
        /// An empty path gives an empty name. Otherwise CommonClass saves the file under the bridge
        /// ID, the inspection ID and the slot number, and returns the stored name.
        /// </summary>
        private string GetImageFileName(string fileId, string selectedFile)
        {
            if (string.IsNullOrEmpty(selectedFile)) return "";
            return CommonClass.SaveImageFileWithRespName(bridge.BridgeId, inspection.ID, fileId, selectedFile);
        }

        /// <summary>
        /// Loads the chosen file into the single preview image and shows its file name. A dialog
        /// that was never used has an empty FileName and changes nothing.
        /// </summary>
        private void ShowImage(OpenFileDialog openFileDlg)
        {
            if (string.IsNullOrEmpty(openFileDlg.FileName)) return;
            var imgFileName = openFileDlg.FileName;
            var image = new BitmapImage();
            image.BeginInit();
            image.UriSource = new Uri(imgFileName);
            image.EndInit();
            ImageViewer1.Source = image;

            selectedImageName.Content = openFileDlg.SafeFileName;
        }
        /// <summary>
        /// Each browse replaces its slot's dialog, records the full path in the slot's text box for
        /// Evaluate_Click, and previews the image. Errors are logged only.
        /// </summary>
        private void btnBrowse1_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                openFileDlg1 = new OpenFileDialog();
                openFileDlg1.Filter = "Image Files|*.jpg;*.jpeg;*.png;";
                if (openFileDlg1.ShowDialog() == true)
                {
                    txtFile1.Text = openFileDlg1.FileName;
                    ShowImage(openFileDlg1);
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }
        }

        private void btnBrowse2_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                openFileDlg2 = new OpenFileDialog();
                openFileDlg2.Filter = "Image Files|*.jpg;*.jpeg;*.png;";

                if (openFileDlg2.ShowDialog() == true)
                {
                    txtFile2.Text = openFileDlg2.FileName;
                    ShowImage(openFileDlg2);
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }
        }

        private void btnBrowse3_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                openFileDlg3 = new OpenFileDialog();
                openFileDlg3.Filter = "Image Files|*.jpg;*.jpeg;*.png;";
                if (openFileDlg3.ShowDialog() == true)
                {
                    txtFile3.Text = openFileDlg3.FileName;
                    ShowImage(openFileDlg3);
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// This slot records the path without a preview; ViewImage_Click can preview it later from
        /// the stored dialog.
        /// </summary>
        private void btnBrowse4_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                openFileDlg4 = new OpenFileDialog();
                openFileDlg4.Filter = "Image Files|*.jpg;*.jpeg;*.png;";

                if (openFileDlg4.ShowDialog() == true)
                {
                    txtFile4.Text = openFileDlg4.FileName;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// The Tag picks the slot, so the button tags must match these strings exactly, including
        /// "ForthImage".
        /// </summary>
        private void ViewImage_Click(object sender, RoutedEventArgs e)
        {
            var button = (Button)sender;
            if (Convert.ToString(button.Tag) == "FirstImage") ShowImage(openFileDlg1);
            if (Convert.ToString(button.Tag) == "SecondImage") ShowImage(openFileDlg2);
            if (Convert.ToString(button.Tag) == "ThirdImage") ShowImage(openFileDlg3);
            if (Convert.ToString(button.Tag) == "ForthImage") ShowImage(openFileDlg4);
        }

        /// <summary>
        /// Stores the AI option and refreshes which tabs and buttons are shown.
        /// </summary>
        private void ckhAIToolUse_Checked(object sender, RoutedEventArgs e)
        {
            useAITool = ckhAIToolUse.IsChecked.Value;
            ShowAiControls();

        }

        /// <summary>
        /// Shows the location and symptom tabs and their navigation buttons only when AI is on, and
        /// shows the non-AI navigation buttons otherwise. The notes about automatically calculated
        /// ratings are set visible first, and the else branch hides them again when AI is off.
        /// </summary>
        void ShowAiControls()
        {
            tabLocationDetails.Visibility = (useAITool) ? Visibility.Visible : Visibility.Collapsed;
            tabSymptomDetails.Visibility = (useAITool) ? Visibility.Visible : Visibility.Collapsed;
            this.lblBSRNAutoCalcMessage.Visibility = Visibility.Visible;
            this.lblCMAutoCalcMessage.Visibility = Visibility.Visible;

            if (useAITool == true)
            {

                btnLocationDetails1.Visibility = Visibility.Visible;
                btnLocationDetails2.Visibility = Visibility.Visible;
                btnSymptomDetails2.Visibility = Visibility.Visible;
                btnSymptomDetails3.Visibility = Visibility.Visible;
                btnWithoutAIClassification1.Visibility = Visibility.Collapsed;
                btnBridgeIdentityWitoutAI1.Visibility = Visibility.Collapsed;
                btnBSRNWitoutAI1.Visibility = Visibility.Collapsed;
                btnClassificationWitoutAI2.Visibility = Visibility.Collapsed;
                this.lblBSRNAutoCalcMessage.Visibility = Visibility.Visible;
                this.lblCMAutoCalcMessage.Visibility = Visibility.Visible;
            }
            else
            {
                btnLocationDetails1.Visibility = Visibility.Collapsed;
                btnLocationDetails2.Visibility = Visibility.Collapsed;
                btnSymptomDetails2.Visibility = Visibility.Collapsed;
                btnSymptomDetails3.Visibility = Visibility.Collapsed;
                btnWithoutAIClassification1.Visibility = Visibility.Visible;
                btnBridgeIdentityWitoutAI1.Visibility = Visibility.Visible;
                btnBSRNWitoutAI1.Visibility = Visibility.Visible;
                btnClassificationWitoutAI2.Visibility = Visibility.Visible;
                this.lblBSRNAutoCalcMessage.Visibility = Visibility.Collapsed;
                this.lblCMAutoCalcMessage.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Stores the risk option and refreshes the tab and button visibility.
        /// </summary>
        private void ckhRiskAssesmentUse_Checked(object sender, RoutedEventArgs e)
        {
            useRiskAssesment = ckhRiskAssesmentUse.IsChecked.Value;
            ShowRiskAssessmentControls();
        }

        /// <summary>
        /// With the risk option on, the risk tab and its button appear and Evaluate is hidden. With
        /// it off, Evaluate is shown directly.
        /// </summary>
        void ShowRiskAssessmentControls()
        {
            tabRiskAssesment.Visibility = (useRiskAssesment) ? Visibility.Visible : Visibility.Collapsed;
            if (useRiskAssesment == true)
            {
                btnRiskAssesment.Visibility = Visibility.Visible;
                btnEvaluate.Visibility = Visibility.Collapsed;
            }
            else
            {
                btnRiskAssesment.Visibility = Visibility.Collapsed;
                btnEvaluate.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Immediate check on leaving a latest-year box. A number more than 10 years before the
        /// inspection year shows an error and turns the text red. Non-numeric text is ignored here
        /// and is caught later by ValidateRiskHazardsDetails.
        /// </summary>
        private void txtLatestEventYear_LostFocus(object sender, RoutedEventArgs e)
        {
            var ctrl = (TextBox)sender;
            int latestYear;
            if (int.TryParse(ctrl.Text, out latestYear) && (inspection.InspectionDate.Year - latestYear) > 10)
            {
                Messages.Error($"Latest year of event occurance value for {ctrl.Tag} must be during last 10 Years");
                ctrl.Foreground = Brushes.Red;
            }
        }
    }
}
