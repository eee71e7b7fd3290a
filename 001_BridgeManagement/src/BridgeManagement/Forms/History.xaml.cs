/*
 * Shows one bridge's inspection history as two transposed grids and exports them to PDF. The
 * constructor stores the bridge and fills an input table and an output table. In each table the
 * first column holds row labels and each later column is one inspection, in the order the bridge's
 * collection holds them. While the output table is built, one "View Uploads" button is added per
 * inspection, tagged with its ID, so a click can find that inspection again. Printing reads the
 * text of the grids' rendered cells, so it depends on the grids having been laid out on screen.
 */
using API;
using BridgeManagement.Core;
using BridgeManagement.Logger;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Navigation;

namespace BridgeManagement
{
    /// <summary>
    /// Interaction logic for History.xaml
    /// </summary>
    public partial class History : Page
    {
        /// <summary>
        /// Input table. It is replaced on every PopulateInputData call: a "Description" label
        /// column, then one column per inspection.
        /// </summary>
        private System.Data.DataTable dataTable;
        /// <summary>
        /// Output table, with the same shape as the input table. It is replaced on every
        /// PopulateOutputData call.
        /// </summary>
        private System.Data.DataTable dataTableOutPut;
        /// <summary>
        /// The bridge passed to the constructor. button_Click, AddIteration_Click and Print_Click
        /// read it later, so it must keep its inspections loaded.
        /// </summary>
        private Bridge bridgeData;
        private Logger<History> logger;
        public System.Windows.Forms.DataGridViewCellStyle DefaultCellStyle { get; set; }
        /// <summary>
        /// InitializeComponent must run first because the labels and grids come from the XAML. The
        /// bridge must not be null here: its name is read before the populate methods reach their
        /// own null checks.
        /// </summary>
        public History(Bridge bridge)
        {
            InitializeComponent();
            logger = new Logger<History>();
            this.bridgeData = bridge;
            lblInputBridgeName.Content = bridge.BridgeName;
            lblOutputBridgeName.Content = bridge.BridgeName;
            // Builds both grids at once, so the page is complete as soon as it is constructed.
            ViewInDataTable(bridge);
        }

        /// <summary>
        /// Builds a transposed table in which each List&lt;object&gt; is one row whose element 0 is
        /// its label, and the loop appends one value per inspection. For example, with two
        /// inspections the columns are "Description", "1st Year", "2nd Year", and every row array
        /// holds 3 values. If bridge is null, the grid is bound to an empty table with no columns.
        /// </summary>
        public void PopulateInputData(Bridge bridge)
        {
            // A fresh table on each call, so calling again replaces the grid's content instead of
            // appending to it.
            dataTable = new System.Data.DataTable();
            if (bridge != null)
            {
                List<object> yearOfInput = new List<object>();
                yearOfInput.Add("YEAR OF INPUT");

                List<object> deptBudget = new List<object>();
                deptBudget.Add("DEPARTMENTAL BUDGET FOR PARTICULAR YEAR");


                List<object> EstimateForRehabilitation = new List<object>();
                EstimateForRehabilitation.Add("ESTIMATE FOR REHABILITATION FOR EACH BRIDGE");

                List<object> bridgeIdentity = new List<object>();
                bridgeIdentity.Add("BRIDGE IDENTITY");

                List<object> overallLength = new List<object>();
                overallLength.Add("Length in meters");

                List<object> noOfSpans = new List<object>();
                noOfSpans.Add("Total No. of Spans");

                List<object> maxSpanLength = new List<object>();
                maxSpanLength.Add("Span Length");

                List<object> classification = new List<object>();
                classification.Add("CLASSIFICATION");

                List<object> trafficLane = new List<object>();
                trafficLane.Add("Traffic Lane");

                List<object> typeOfroad = new List<object>();
                typeOfroad.Add("Type of Road");

                List<object> bridgeAge = new List<object>();
                bridgeAge.Add("Age of Bridge");

                List<object> loadCapacity = new List<object>();
                loadCapacity.Add("Load Capacity");

                List<object> bsrn = new List<object>();
                bsrn.Add("BRIDGE STRUCTURAL RATING NUMBER [BSRN]");

                List<object> deckRating = new List<object>();
                deckRating.Add("Deck Rating");

                List<object> superStructure = new List<object>();
                superStructure.Add("Superstructure");

                List<object> subStructure = new List<object>();
                subStructure.Add("Substructure");

                List<object> foundation = new List<object>();
                foundation.Add("Foundation");

                List<object> bfrn = new List<object>();
                bfrn.Add("BRIDGE FUNCTIONAL RATING NUMBER [BFRN]");

                List<object> deckGeometry = new List<object>();
                deckGeometry.Add("Deck Geometry");

                List<object> verticalClearance = new List<object>();
                verticalClearance.Add("Vertical Clearance");

                List<object> waterway = new List<object>();
                waterway.Add("Waterway");

                List<object> aDT = new List<object>();
                aDT.Add("ADT");

                List<object> sERN = new List<object>();
                sERN.Add("SOCIO-ECONOMIC RATING NUMBER [SERN]");

                List<object> socialImportance = new List<object>();
                socialImportance.Add("Social Importance");

                List<object> economicGrowth = new List<object>();
                economicGrowth.Add("Economic Growth");

                List<object> alternateRoute = new List<object>();
                alternateRoute.Add("Alternate Route");

                List<object> environmentalImpact = new List<object>();
                environmentalImpact.Add("Enviorno Impact");

                List<object> causeMatrix = new List<object>();
                causeMatrix.Add("CAUSE MATRIX");

                List<object> impact = new List<object>();
                impact.Add("Impact (M1)");

                List<object> abrasion = new List<object>();
                abrasion.Add("Abrasion (M2)");

                List<object> erosion = new List<object>();
                erosion.Add("Erosion (M3)");

                List<object> overload = new List<object>();
                overload.Add("Overload (M4)");

                List<object> fatigue = new List<object>();
                fatigue.Add("Fatigue (M5)");

                List<object> temperature = new List<object>();
                temperature.Add("Temperature (P1)");

                List<object> shrinkage = new List<object>();
                shrinkage.Add("Shrinkage (P2)");

                List<object> settlement = new List<object>();
                settlement.Add("Settlement (P3)");

                List<object> chloride = new List<object>();
                chloride.Add("Chloride Attack (C1)");

                List<object> sulphate = new List<object>();
                sulphate.Add("Sulphates (C2)");

                List<object> carbonation = new List<object>();
                carbonation.Add("Carbonation (C3)");

                List<object> alkaliAggregate = new List<object>();
                alkaliAggregate.Add("Alkali-Aggregate (C4)");

                List<object> totalOfCauseRating = new List<object>();
                totalOfCauseRating.Add("Total of Cause Ratings");

                List<object> dataFromSHM = new List<object>();
                dataFromSHM.Add("DATA FROM SHORT TERM STURUCTURAL HEALTH MONITORING");

                List<object> SHMChangeRating = new List<object>();
                SHMChangeRating.Add("SHM Change Rating");

                List<object> constructionCostPerKM = new List<object>();
                constructionCostPerKM.Add("Construction Cost Per KM");

                List<object> investmentYears = new List<object>();
                investmentYears.Add("Years Over Which Investment Is Spread");

                List<object> conversionRatio = new List<object>();
                conversionRatio.Add("Conversion Ratio of Financial to Economic");

                // The label column comes first so it lines up with element 0 of every row list.
                dataTable.Columns.Add(new System.Data.DataColumn("Description"));
                // 1-based counter used only to build the ordinal column headers.
                int year = 1;
                // Columns follow the collection's order. Nothing here sorts by InspectionDate.
                foreach (var iteration in bridge.BridgeInspection)
                {
                    // For example, year 2 gives "2nd Year". The counter also keeps column names
                    // unique, which DataTable requires.
                    dataTable.Columns.Add(new System.Data.DataColumn(year.ToString() + CalculateYearString(year) + " Year"));
                    year++;
                    yearOfInput.Add(iteration.InspectionDate.Year);
                    // Read from the inspection's Output, so every inspection needs a non-null
                    // Output, even in the input grid.
                    deptBudget.Add(iteration.Output.DepartmentalBudget);
                    EstimateForRehabilitation.Add(Convert.ToString(iteration.EstimateForRehabilitation));
                    // Heading rows such as BRIDGE IDENTITY get an empty string per inspection so
                    // they show as section titles with blank cells.
                    bridgeIdentity.Add("");
                    // Bridge-level values are repeated in every column. Only values read from the
                    // inspection, such as age and ratings, differ between columns.
                    overallLength.Add(bridge.OverallLength);
                    noOfSpans.Add(bridge.NoOfSpans);
                    maxSpanLength.Add(bridge.MaxSpanLength);
                    classification.Add("");
                    trafficLane.Add(bridge.TrafficLane);
                    typeOfroad.Add(bridge.TypeOfRoad);
                    bridgeAge.Add(iteration.BridgeAge);
                    loadCapacity.Add(bridge.LoadCapacity);
                    bsrn.Add("");
                    deckRating.Add(iteration.DeckRating);
                    superStructure.Add(iteration.SuperStructure);
                    subStructure.Add(iteration.SubStructure);
                    foundation.Add(iteration.Foundation);
                    bfrn.Add("");
                    deckGeometry.Add(iteration.DeckGeometry);
                    verticalClearance.Add(iteration.VerticalClearance);
                    waterway.Add(iteration.Waterway);
                    aDT.Add(iteration.ADT);
                    sERN.Add("");
                    socialImportance.Add(iteration.SocialImp);
                    economicGrowth.Add(iteration.EconimcGrowth);
                    alternateRoute.Add(iteration.AlternateRoute);
                    environmentalImpact.Add(iteration.EnvImpact);
                    causeMatrix.Add("");
                    impact.Add(iteration.Impact);
                    abrasion.Add(iteration.Abrasion);
                    erosion.Add(iteration.Erosion);
                    overload.Add(iteration.Overload);
                    fatigue.Add(iteration.Fatigue);
                    temperature.Add(iteration.Temperature);
                    shrinkage.Add(iteration.Shrinkage);
                    settlement.Add(iteration.Settlement);
                    chloride.Add(iteration.Chloride);
                    sulphate.Add(iteration.Sulphates);
                    carbonation.Add(iteration.Carbonation);
                    alkaliAggregate.Add(iteration.AlkaliAggregate);
                    totalOfCauseRating.Add(iteration.TotalOfCauseRating);
                    dataFromSHM.Add("");
                    SHMChangeRating.Add(iteration.SHMChageRating);
                    constructionCostPerKM.Add(iteration.ConstructionCost);
                    investmentYears.Add(iteration.InvestmentYears);
                    conversionRatio.Add(iteration.ConversionRatio);
                }

                // The order of these Add calls is the row order on screen and in the PDF. Each
                // array has exactly one value per column. DataTable.Rows.Add fills missing
                // trailing values with nulls and throws ArgumentException on extra ones, so the
                // row lists must stay in step with the loop.
                dataTable.Rows.Add(yearOfInput.ToArray());
                dataTable.Rows.Add(deptBudget.ToArray());
                dataTable.Rows.Add(EstimateForRehabilitation.ToArray());
                dataTable.Rows.Add(bridgeIdentity.ToArray());
                dataTable.Rows.Add(overallLength.ToArray());
                dataTable.Rows.Add(noOfSpans.ToArray());
                dataTable.Rows.Add(maxSpanLength.ToArray());
                dataTable.Rows.Add(classification.ToArray());
                dataTable.Rows.Add(trafficLane.ToArray());
                dataTable.Rows.Add(typeOfroad.ToArray());
                dataTable.Rows.Add(bridgeAge.ToArray());
                dataTable.Rows.Add(loadCapacity.ToArray());
                dataTable.Rows.Add(bsrn.ToArray());
                dataTable.Rows.Add(deckRating.ToArray());
                dataTable.Rows.Add(superStructure.ToArray());
                dataTable.Rows.Add(subStructure.ToArray());
                dataTable.Rows.Add(foundation.ToArray());
                dataTable.Rows.Add(bfrn.ToArray());
                dataTable.Rows.Add(deckGeometry.ToArray());
                dataTable.Rows.Add(verticalClearance.ToArray());
                dataTable.Rows.Add(waterway.ToArray());
                dataTable.Rows.Add(aDT.ToArray());
                dataTable.Rows.Add(sERN.ToArray());
                dataTable.Rows.Add(socialImportance.ToArray());
                dataTable.Rows.Add(economicGrowth.ToArray());
                dataTable.Rows.Add(alternateRoute.ToArray());
                dataTable.Rows.Add(environmentalImpact.ToArray());
                dataTable.Rows.Add(causeMatrix.ToArray());
                dataTable.Rows.Add(impact.ToArray());
                dataTable.Rows.Add(abrasion.ToArray());
                dataTable.Rows.Add(erosion.ToArray());
                dataTable.Rows.Add(overload.ToArray());
                dataTable.Rows.Add(fatigue.ToArray());
                dataTable.Rows.Add(temperature.ToArray());
                dataTable.Rows.Add(shrinkage.ToArray());
                dataTable.Rows.Add(settlement.ToArray());
                dataTable.Rows.Add(chloride.ToArray());
                dataTable.Rows.Add(sulphate.ToArray());
                dataTable.Rows.Add(carbonation.ToArray());
                dataTable.Rows.Add(alkaliAggregate.ToArray());
                dataTable.Rows.Add(totalOfCauseRating.ToArray());
                dataTable.Rows.Add(dataFromSHM.ToArray());
                dataTable.Rows.Add(SHMChangeRating.ToArray());
                dataTable.Rows.Add(constructionCostPerKM.ToArray());
                dataTable.Rows.Add(investmentYears.ToArray());
                dataTable.Rows.Add(conversionRatio.ToArray());
            }

            // Both are set so the grid binds to the table's default view. A new table therefore
            // needs both assignments to take effect.
            dataGrid.DataContext = dataTable;
            dataGrid.ItemsSource = dataTable.DefaultView;
        }

        /// <summary>
        /// Builds the computed-output grid with the same transposed shape and headers as the input
        /// grid. It also has two side effects. It sets lblCautionMessage on each pass, so the label
        /// ends up with the last inspection's message. It appends one "View Uploads" button per
        /// inspection to stPnlImageBtns without clearing the panel, so each call adds another set
        /// of buttons.
        /// </summary>
        public void PopulateOutputData(Bridge bridge)
        {
            dataTableOutPut = new System.Data.DataTable();
            if (bridge != null)
            {
                List<object> yearOfInput = new List<object>();
                yearOfInput.Add("YEAR OF INPUT");

                List<object> deptBudget = new List<object>();
                deptBudget.Add("DEPARTMENTAL BUDGET FOR PARTICULAR YEAR");


                List<object> EstimateForRehabilitation = new List<object>();
                EstimateForRehabilitation.Add("ESTIMATE FOR REHABILITATION FOR EACH BRIDGE");

                List<object> rankingAndPriority = new List<object>();
                rankingAndPriority.Add("RANKING AND PRIORITY");

                List<object> bridgeLifeIn50Years = new List<object>();
                bridgeLifeIn50Years.Add("50 Years Design Life");

                List<object> deteriorationTime50Years = new List<object>();
                deteriorationTime50Years.Add("Deterioration time in Years (DT/ BSL)");

                List<object> medianserviceLife = new List<object>();
                medianserviceLife.Add("Median Service Life in Years (MSL)");

                List<object> absoluteBalanceServiceLife = new List<object>();
                absoluteBalanceServiceLife.Add("Absolute Balance Service Life in years");

                List<object> bridgeLifeIn100Years = new List<object>();
                bridgeLifeIn100Years.Add("100 Years Design Life");

                List<object> deteriorationTime100Years = new List<object>();
                deteriorationTime100Years.Add("Deterioration time in Years (DT/ BSL)");

                List<object> medianserviceLife100Years = new List<object>();
                medianserviceLife100Years.Add("Median Service Life in Years (MSL)");

                List<object> balanceService100Years = new List<object>();
                balanceService100Years.Add("Absolute Balance Service Life in years");

                List<object> engineeringIndex = new List<object>();
                engineeringIndex.Add("Engineering Impact Index");

                List<object> financialIndex = new List<object>();
                financialIndex.Add("Financial Impact Index");

                List<object> susIndex = new List<object>();
                susIndex.Add("Sustainability Index");

                List<object> riskIndex = new List<object>();
                riskIndex.Add("Risk Index");

                List<object> finalCostIndex = new List<object>();
                finalCostIndex.Add("Final Cost");

                List<object> Wsum = new List<object>();
                Wsum.Add("Wsum");

                List<object> LCCA = new List<object>();
                LCCA.Add("Life Cycle Cost Analysis (LCCA)");

                List<object> standardIrr = new List<object>();
                standardIrr.Add("STANDARD IRR");

                List<object> enhancedIrr = new List<object>();
                enhancedIrr.Add("ENHANCED IRR");

                List<object> causeOfDistress = new List<object>();
                causeOfDistress.Add("CAUSE OF DISTRESS");

                List<object> currentStatusOfBridge = new List<object>();
                currentStatusOfBridge.Add("CURRENT STATUS OF BRIDGE");

                dataTableOutPut.Columns.Add(new System.Data.DataColumn("Description"));
                int year = 1;
                foreach (var iteration in bridge.BridgeInspection)
                {
                    // Same header scheme as the input grid, so column n means the same inspection
                    // in both grids.
                    dataTableOutPut.Columns.Add(new System.Data.DataColumn(year.ToString() + CalculateYearString(year) + " Year"));
                    yearOfInput.Add(iteration.InspectionDate.Year);
                    var output = iteration.Output;
                    // Overwritten on each pass, so the last inspection wins. Print_Click uses the
                    // same last-inspection message.
                    this.lblCautionMessage.Content = output.CautionMessage;
                    deptBudget.Add(output.DepartmentalBudget);
                    EstimateForRehabilitation.Add(Convert.ToString(iteration.EstimateForRehabilitation));
                    // Section heading rows get blank cells, as in the input grid.
                    rankingAndPriority.Add("");
                    bridgeLifeIn50Years.Add("");
                    deteriorationTime50Years.Add(output.DeteriorationTime50Years);
                    medianserviceLife.Add(output.MedianServiceLife50Years);
                    absoluteBalanceServiceLife.Add(output.AbsoluteBalanceServiceLife50years);
                    bridgeLifeIn100Years.Add("");
                    deteriorationTime100Years.Add(output.DeteriorationTime100Years);
                    medianserviceLife100Years.Add(output.MedianServiceLife100Years);
                    balanceService100Years.Add(output.AbsoluteBalanceServiceLife100years);
                    // The index values are shown as strings with a percent sign appended; for
                    // example, 12.5 becomes "12.5%". The cells are then text rather than numbers.
                    engineeringIndex.Add(Convert.ToString(output.EngineeringImpactIndex) + "%");
                    financialIndex.Add(Convert.ToString(output.FinnacialImpactIndex) + "%");
                    susIndex.Add(Convert.ToString(output.SustainabilityIndex) + "%");
                    riskIndex.Add(Convert.ToString(output.RiskIndex) + "%");
                    finalCostIndex.Add(Convert.ToString(output.FinalCostIndex) + "%");
                    Wsum.Add(output.WSum);
                    LCCA.Add("");
                    standardIrr.Add(output.StandardIRR);
                    enhancedIrr.Add(output.EnhancedIRR);
                    causeOfDistress.Add(output.CauseOfDistress);
                    // The status row repeats the caution message for each inspection, unlike the
                    // label, which keeps only the last one.
                    currentStatusOfBridge.Add(output.CautionMessage);
                    // One button per inspection, added in column order, so the nth button belongs
                    // to the nth year column.
                    var button = new Button();
                    button.Click += new RoutedEventHandler(button_Click);
                    button.Width = 90;
                    button.FontSize = 10;
                    button.Content = "View Uploads";
                    // The inspection ID is kept in Tag. button_Click converts Tag.ToString() to an
                    // int, so the ID must be convertible to an integer.
                    button.Tag = iteration.ID;
                    button.Margin = new Thickness(10, 5, 5, 5);
                    stPnlImageBtns.Children.Add(button);
                    // Incremented at the end of the loop here and at the start in
                    // PopulateInputData; both give the same headers.
                    year++;
                }

                dataTableOutPut.Rows.Add(yearOfInput.ToArray());
                dataTableOutPut.Rows.Add(deptBudget.ToArray());
                dataTableOutPut.Rows.Add(EstimateForRehabilitation.ToArray());
                dataTableOutPut.Rows.Add(rankingAndPriority.ToArray());
                dataTableOutPut.Rows.Add(bridgeLifeIn50Years.ToArray());
                dataTableOutPut.Rows.Add(deteriorationTime50Years.ToArray());
                dataTableOutPut.Rows.Add(medianserviceLife.ToArray());
                dataTableOutPut.Rows.Add(absoluteBalanceServiceLife.ToArray());
                dataTableOutPut.Rows.Add(bridgeLifeIn100Years.ToArray());
                dataTableOutPut.Rows.Add(deteriorationTime100Years.ToArray());
                dataTableOutPut.Rows.Add(medianserviceLife100Years.ToArray());
                dataTableOutPut.Rows.Add(balanceService100Years.ToArray());
                dataTableOutPut.Rows.Add(engineeringIndex.ToArray());
                dataTableOutPut.Rows.Add(financialIndex.ToArray());
                dataTableOutPut.Rows.Add(susIndex.ToArray());
                dataTableOutPut.Rows.Add(riskIndex.ToArray());
                dataTableOutPut.Rows.Add(finalCostIndex.ToArray());
                dataTableOutPut.Rows.Add(Wsum.ToArray());
                dataTableOutPut.Rows.Add(LCCA.ToArray());
                dataTableOutPut.Rows.Add(standardIrr.ToArray());
                dataTableOutPut.Rows.Add(enhancedIrr.ToArray());
                dataTableOutPut.Rows.Add(causeOfDistress.ToArray());
                dataTableOutPut.Rows.Add(currentStatusOfBridge.ToArray());
            }

            outputGrid.DataContext = dataTableOutPut;
            outputGrid.ItemsSource = dataTableOutPut.DefaultView;
        }

        /// <summary>
        /// Finds the inspection whose ID matches the clicked button's Tag, then opens FrmViewUpload
        /// modally with its upload paths, the bridge name and the inspection year. The ID comes
        /// from a button built from the same bridgeData collection, so a match is expected. The
        /// collection is searched twice, once for the uploads and once for the year.
        /// </summary>
        void button_Click(object sender, RoutedEventArgs e)
        {
            var iterationId = Convert.ToInt32((sender as Button).Tag.ToString());
            var fileUploadPaths = bridgeData.BridgeInspection.Where(x => x.ID.Equals(iterationId)).FirstOrDefault().FileUploads;
            // An inspection with no uploads only shows a warning and no dialog is opened.
            if (fileUploadPaths.Count == 0)
            {
                Messages.Warning("No uploads to view.");
                return;
            }
            var year = Convert.ToString(bridgeData.BridgeInspection.Where(x => x.ID.Equals(iterationId)).FirstOrDefault().InspectionDate.Year);
            FrmViewUpload frmUpload = new FrmViewUpload(fileUploadPaths, bridgeData.BridgeName, year);
            // ShowDialog blocks until the upload viewer is closed.
            frmUpload.ShowDialog();
        }

        /// <summary>
        /// Only 1, 2 and 3 get a special suffix; every other value gets "th". For example, 3 gives
        /// "rd", while 4 and 11 give "th".
        /// </summary>
        public string CalculateYearString(int year)
        {
            switch (year)
            {
                case 1:
                    return "st";
                case 2:
                    return "nd";
                case 3:
                    return "rd";
                default:
                    return "th";
            }
        }

        /// <summary>
        /// Input is built before output. Only the output pass creates the upload buttons and sets
        /// the caution label.
        /// </summary>
        private void ViewInDataTable(Bridge bridge)
        {
            PopulateInputData(bridge);
            PopulateOutputData(bridge);
        }

        private void dataGrid_Loaded(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Navigates to AddBridgeForm with the same bridge while it has fewer than three
        /// inspections, that is, with 0, 1 or 2 already stored. At three or more it shows an error
        /// instead. Any exception is only logged, so the user gets no message in that case.
        /// </summary>
        private void AddIteration_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (bridgeData != null)
                {
                    if (bridgeData.BridgeInspection.Count < 3)
                    {
                        // GetNavigationService returns null when the page is not hosted in a
                        // navigation container. The resulting exception on Navigate is caught
                        // below and logged.
                        NavigationService navigationService = NavigationService.GetNavigationService(this);
                        navigationService.Navigate(new AddBridgeForm(bridgeData));
                    }
                    else
                    {
                        Messages.Error("Only 2 iterations are allowed.");
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// Copies what a WPF DataGrid shows into an iTextSharp table with one PDF column per grid
        /// column. The header row comes from the column headers. The body comes from the TextBlock
        /// text of each rendered cell, not from the bound DataTable, so the PDF matches the
        /// formatted on-screen text.
        /// </summary>
        private PdfPTable GetTableData(DataGrid dataGrid)
        {
            // For the input grid with two inspections this gives 3 PDF columns: Description plus
            // two years.
            PdfPTable table = new PdfPTable(dataGrid.Columns.Count);
            for (int j = 0; j < dataGrid.Columns.Count; j++)
            {
                table.AddCell(new Phrase(dataGrid.Columns[j].Header.ToString()));
            }
            // Marks the first row as a header, which iTextSharp repeats at the top of each page
            // the table spans.
            table.HeaderRows = 1;
            var enumerableItems = dataGrid.ItemsSource;
            if (enumerableItems != null)
            {
                foreach (var item in enumerableItems)
                {
                    DataGridRow row = dataGrid.ItemContainerGenerator.ContainerFromItem(item) as DataGridRow;
                    if (row == null) // a row scrolled out of view has no container until it is brought into view
                    {
                        // Scrolling forces the virtualized row to be created. As a side effect,
                        // the on-screen grid is left scrolled to the last row that needed it.
                        dataGrid.ScrollIntoView(item);
                        dataGrid.UpdateLayout();
                        row = dataGrid.ItemContainerGenerator.ContainerFromItem(item) as DataGridRow;
                    }
                    if (row != null)
                    {
                        // Depth-first search of the row's visual tree for the presenter that holds
                        // its cells.
                        DataGridCellsPresenter presenter = FindVisualChild<DataGridCellsPresenter>(row);
                        for (int j = 0; j < dataGrid.Columns.Count; j++)
                        {
                            // PdfPTable fills cells left to right and wraps after the column
                            // count. The PDF rows stay aligned only while every grid cell yields a
                            // TextBlock.
                            var cell = (DataGridCell)presenter.ItemContainerGenerator.ContainerFromIndex(j);
                            if (cell.Content is TextBlock tb)
                            {
                                table.AddCell(new Phrase(tb.Text));
                            }
                        }
                    }
                }
            }
            return table;
        }

        /// <summary>
        /// A borderless cell with no padding and the given alignment, used for the title band at
        /// the top of the PDF.
        /// </summary>
        public PdfPCell getCell(string text, int alignment)
        {
            PdfPCell cell = new PdfPCell(new Phrase(text));
            cell.Padding = 0;
            cell.HorizontalAlignment = alignment;
            cell.Border = 0;
            return cell;
        }

        /// <summary>
        /// Asks for a save path whose default name is the bridge name plus a day-month-year,
        /// 24-hour time stamp. It then writes an A3 PDF: a header band with logo, title and
        /// logged-in user; the bridge name; the input grid; the bridge name with the last caution
        /// message; and the output grid. Any failure, including a missing logo file or a locked
        /// target file, is shown to the user and logged.
        /// </summary>
        private void Print_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var saveFileDialog = new System.Windows.Forms.SaveFileDialog();
                saveFileDialog.Filter = "PDF (*.pdf)|*.pdf";
                saveFileDialog.FileName = string.Format("{0}_{1}.pdf", bridgeData.BridgeName, DateTime.Now.ToString("ddMMyyyy_HHmmss"));

                if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // FileMode.Create overwrites an existing file at the chosen path.
                    using (FileStream fs = new FileStream(saveFileDialog.FileName, FileMode.Create))
                    {
                        // Margins are given as left, right, top and bottom, in points.
                        Document document = new Document(PageSize.A3, 10, 10, 70, 35);
                        // The writer must be attached and its page events set before Open, or the
                        // events will not apply to the first page.
                        PdfWriter writer = PdfWriter.GetInstance(document, fs);
                        writer.PageEvent = new ITextEvents();
                        document.Open();
                        // The logo is loaded from an Images folder under the application's base
                        // directory. If the file is absent, GetInstance throws into the catch
                        // below.
                        string imagepath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images\\logo.png");
                        iTextSharp.text.Image image = iTextSharp.text.Image.GetInstance(imagepath);
                        image.Alignment = iTextSharp.text.Image.ALIGN_LEFT;
                        // Fixed 120 by 90 point size, whatever the image's own aspect ratio.
                        image.ScaleAbsolute(120f, 90f);
                        image.BorderColor = new BaseColor(System.Drawing.Color.White);
                        image.BorderWidth = 0;
                        PdfPTable t = new PdfPTable(3);
                        // The widths are relative: 25, 75 and 25 out of 125 give 20%, 60% and 20%
                        // of the table width.
                        t.SetWidths(new float[] { 25f, 75f, 25f });
                        PdfPCell cell = new PdfPCell(image);
                        cell.BorderWidth = 0;
                        t.AddCell(cell);
                        t.AddCell(getCell("GLOBAL ANALYTICS FOR BRIDGE MANAGEMENT TOOL", PdfPCell.ALIGN_CENTER));
                        t.AddCell(getCell(LANNEZOConfig.LoggedInUser, PdfPCell.ALIGN_RIGHT));
                        document.Add(t);

                        var p = new Paragraph(bridgeData.BridgeName + Environment.NewLine);
                        p.Alignment = iTextSharp.text.Element.ALIGN_CENTER;
                        p.SpacingAfter = 15;
                        document.Add(p);
                        // Reads the live grid, so it depends on the grid having been rendered, as
                        // GetTableData explains.
                        document.Add(GetTableData(dataGrid));
                        // LastOrDefault gives an empty message for a bridge with no inspections.
                        // Otherwise the last inspection's Output must be non-null.
                        var iteration = bridgeData.BridgeInspection.LastOrDefault();
                        string cautionMessage = (iteration != null ? iteration.Output.CautionMessage : "");

                        var paragraph = new Paragraph(bridgeData.BridgeName + Environment.NewLine + cautionMessage + Environment.NewLine);
                        paragraph.Alignment = iTextSharp.text.Element.ALIGN_CENTER;
                        paragraph.SpacingAfter = 15;
                        document.Add(paragraph);
                        document.Add(GetTableData(outputGrid));
                        // Close writes the finished PDF structure. Until it runs, the file is
                        // incomplete.
                        document.Close();
                        fs.Close();
                    }
                }
            }
            catch (System.Exception ex)
            {
                Messages.Error("Error while printing the bridge history: " + ex.Message);
                logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// Depth-first, pre-order search: each child is tested before its own subtree is searched,
        /// so the first match in that order is returned. It returns null when no descendant is of
        /// type T.
        /// </summary>
        private T FindVisualChild<T>(DependencyObject obj) where T : DependencyObject
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(obj, i);
                if (child != null && child is T)
                    return (T)child;

                T childItem = FindVisualChild<T>(child);
                if (childItem != null) return childItem;
            }
            return null;
        }

        /// <summary>
        /// Navigates back to the bridge list page by relative URI. Failures, such as the page not
        /// being hosted, are only logged.
        /// </summary>
        private void brnBridges_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                NavigationService navigationService = NavigationService.GetNavigationService(this);
                navigationService.Navigate(new Uri("BridgeList.xaml", UriKind.RelativeOrAbsolute));
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }
        }
    }
}
