/*
 * Builds a yearly ranking of bridge inspection outputs ordered by WSum into bridgesGrid, adding a
 * running total of repair estimates and a suggested action per bridge, and exports that grid to an
 * A3 PDF. Loading runs in the same order as the post-SHM page: year 0 first, then the dropdown,
 * then the current year, whose selection change reloads the grid. Each reload re-reads all bridges
 * through CommonClass.GetBridges. Print_Click exports the rows as currently shown, and the
 * navigation buttons log failures rather than raise them.
 */
using API;
using BridgeManagement.Setttings;
using BridgeManagement.Logger;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Navigation;
using BridgeManagement.Core;
using System.IO;
using iTextSharp.text.pdf;
using iTextSharp.text;
using iT = iTextSharp.text;
using System.Drawing;

namespace BridgeManagement
{
    /// <summary>
    /// Interaction logic for PreSHMRanking.xaml
    /// </summary>
    public partial class PreSHMRanking : Page
    {
        /// <summary>
        /// Replaced on every GetRankingData call; stays empty when GetBridges returns null.
        /// </summary>
        List<Bridge> bridgesList;
        Logger<PreSHMRanking> logger;

        public PreSHMRanking()
        {
            InitializeComponent();
            logger = new Logger<PreSHMRanking>();
            // Year 0 matches no inspection date, so this first call binds an empty ranking; the
            // real data arrives when the current year is selected below.
            this.GetRankingData();
            FillSelectedYearsDropdown();
            SelectYear.SelectedValue = DateTime.Now.Year;
        }

        private void SelectYear_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Unboxing a null SelectedValue throws; here the exception is logged and the grid
                // keeps its previous rows.
                int selectedYear = (int)SelectYear.SelectedValue;
                this.GetRankingData(selectedYear);
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }
        }
        
        /// <summary>
        /// Maps each inspection of the given year into a row that takes CostOfRepairs from the
        /// inspection itself and the rest from its Output, then ranks the rows by WSum, highest
        /// first. Each row's cumulative cost and ActionSuggested depend on every row ranked above
        /// it, so the ranking order decides which bridges fit the budget.
        /// </summary>
        public void GetRankingData(int year = 0)
        {
            List<Bridge> bridges = CommonClass.GetBridges();
            bridgesList = new List<Bridge>();
            if (bridges == null)
                return;

            bridgesList.AddRange(bridges);

            List<BridgeInspection> inspections = bridgesList.SelectMany(x => x.BridgeInspection).Where(x => x.InspectionDate.Year.Equals(year)).ToList();

            var preSHMlist = new List<PreSHMRankingModel>();
            foreach (var inspection in inspections)
            {
                if (inspection != null)
                {
                    var output = inspection.Output;
                    // Index columns are output values multiplied by their multipliers; BSL and
                    // ABSL take the 50-year figures.
                    preSHMlist.Add(new PreSHMRankingModel
                    {
                        BridgeId = output.BridgeId,
                        BridgeName = output.BridgeName,
                        BSL = output.DeteriorationTime50Years,
                        ABSL = output.AbsoluteBalanceServiceLife50years,
                        CostOfRepairs = inspection.EstimateForRehabilitation,
                        WSum = output.WSum,
                        EngineeringImpactIndex = output.EngineeringImpactIndex * output.EngineeringImpactIndexMultiplier,
                        FinnacialImpactIndex = output.FinnacialImpactIndex * output.FinnacialImpactIndexMultiplier,
                        SustainabilityIndex = output.SustainabilityIndex * output.SustainabilityIndexMultiplier,
                        RiskIndex = output.RiskIndex * output.RiskIndexMultiplier,
                        DepartmentalBudget = output.DepartmentalBudget
                    });
                }
            }
            // ToList materialises the order, so ranks and running totals below are computed once
            // over a fixed list; tied WSum values keep inspection order.
            preSHMlist = preSHMlist.OrderByDescending(x => x.WSum).ToList();
            decimal totalCostofRepair = 0.0m;
            int rank = 0;
            foreach (var bridge in preSHMlist)
            {
                rank += 1;
                // The running total includes this row's own repair cost before it is compared with
                // the budget.
                totalCostofRepair += bridge.CostOfRepairs;
                bridge.Rank = rank;
                bridge.CommulativeRehabCost = totalCostofRepair;
                // Compares each row's own DepartmentalBudget with the running total. Example:
                // budget 100 and costs 40, 50, 30 in rank order give totals 40, 90, 120 and
                // actions Rehab Recommended, Rehab Recommended, BUOM; a total equal to the budget
                // still counts as recommended.
                bridge.ActionSuggested = bridge.DepartmentalBudget < totalCostofRepair ? "BUOM" : "Rehab Recommended";
            }
            // Ranks were assigned in list order, so ordering by Rank yields the same sequence as
            // preSHMlist.
            bridgesGrid.ItemsSource = preSHMlist.OrderBy(x => x.Rank);
        }

        private void FillSelectedYearsDropdown()
        {
            List<Bridge> bridges = CommonClass.GetBridges();
            // Year items come from the same bridge data; each shows its Name while SelectedValue
            // yields its Id.
            var years = Core.CommonFunctions.GetYears(bridges);
            SelectYear.DataContext = years;
            SelectYear.DisplayMemberPath = "Name";
            SelectYear.SelectedValuePath = "Id";

        }

        private void btnPostSHMRanking_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // GetNavigationService returns null when the page is not hosted in a navigation
                // container; the resulting exception is caught and logged.
                NavigationService navigationService = NavigationService.GetNavigationService(this);
                navigationService.Navigate(new Uri("PostSHMRanking.xaml", UriKind.RelativeOrAbsolute));
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }
        }

        private void btnAddNewBridge_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                NavigationService navigationService = NavigationService.GetNavigationService(this);
                navigationService.Navigate(new Uri("AddBridgeForm.xaml", UriKind.RelativeOrAbsolute));
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }
        }

        private void btnBridges_Click(object sender, RoutedEventArgs e)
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

        private void Print_Click(object sender, RoutedEventArgs e)
        {
            try
            {

                System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog();
                sfd.Filter = "PDF (*.pdf)|*.pdf";
                // Same default-name prefix and timestamp pattern as the post-SHM export; only the
                // title paragraph below differs.
                sfd.FileName = string.Format("{0}_{1}.pdf", "SHM Ranking", DateTime.Now.ToString("ddMMyyyy_HHmmss"));
                if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    using (FileStream stream = new FileStream(sfd.FileName, FileMode.Create))
                    {
                        // A3 with 10-point side margins, a 70-point top margin that clears the row
                        // ITextEvents draws near the top, and a 35-point bottom margin.
                        iTextSharp.text.Document pdfDoc = new iTextSharp.text.Document(iTextSharp.text.PageSize.A3, 10f, 10f, 70f, 35f);
                        PdfWriter writer = PdfWriter.GetInstance(pdfDoc, stream);
                        // Must be attached before Open so the handler's font and templates exist
                        // when pages end.
                        writer.PageEvent = new ITextEvents();

                        pdfDoc.Open();

                        string imageURL = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Images\logo.png");

                        //Resize image depend upon your need
                        iTextSharp.text.Image jpg = iTextSharp.text.Image.GetInstance(imageURL);
                        jpg.Alignment = iTextSharp.text.Image.ALIGN_LEFT;
                        jpg.ScaleAbsolute(120, 90);
                        jpg.BorderColor = new iTextSharp.text.BaseColor(Color.White);
                        jpg.BorderWidth = 0;

                        PdfPTable header = new PdfPTable(3);

                        // set defaults
                        header.SetWidths(new int[] { 25, 75, 25 });
                        PdfPCell cell = new PdfPCell(jpg);
                        cell.BorderWidth = 0;
                        header.AddCell(cell);

                        header.AddCell(iTextSharpPdf.getCell("GLOBAL ANALYTICS FOR BRIDGE MANAGEMENT TOOL", PdfPCell.ALIGN_CENTER));
                        header.AddCell(iTextSharpPdf.getCell(LANNEZOConfig.LoggedInUser, PdfPCell.ALIGN_RIGHT));
                        pdfDoc.Add(header);
                        Paragraph header1 = new Paragraph("PRE-SHM Ranking Data" + System.Environment.NewLine);
                        header1.Alignment = iT.Element.ALIGN_CENTER;
                        header1.SpacingAfter = 15; // Set the spacing
                        pdfDoc.Add(header1);

                        // Call function for table creation
                        pdfDoc.Add(iTextSharpPdf.GetTableData(bridgesGrid));


                        // Closing the document fires OnCloseDocument, which writes the total page
                        // count into the templates; it must precede closing the stream.
                        pdfDoc.Close();
                        stream.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures such as a missing logo or a file in use are reported to the user and
                // logged.
                Messages.Error("Error while printing the ranking: " + ex.Message);
                logger.Error(ex.Message);
            }

        }

    }
}
