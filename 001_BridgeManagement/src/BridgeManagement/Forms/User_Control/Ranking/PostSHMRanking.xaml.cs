/*
 * Builds a yearly ranking of bridge inspection outputs, ordered by scaled sustainability index,
 * into postSHMRankingBridgesGrid and exports that grid to an A3 PDF. The constructor first loads
 * with year 0, then fills the year dropdown, then selects the current year. Changing the selection
 * reruns GetRankingData, which re-reads all bridges through CommonClass.GetBridges on every call.
 * Print_Click reads the rows the grid shows at that moment through iTextSharpPdf.GetTableData, so
 * the PDF matches the last year chosen. The other buttons navigate to sibling pages and log any
 * failure instead of raising it.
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
    /// Interaction logic for PostSHMRanking.xaml
    /// </summary>
    public partial class PostSHMRanking : Page
    {
        /// <summary>
        /// Replaced on every GetRankingData call; holds the bridges of the latest load and stays
        /// empty when GetBridges returns null.
        /// </summary>
        List<Bridge> bridgesList;
        Logger<PostSHMRanking> logger;

        public PostSHMRanking()
        {
            InitializeComponent();
            logger = new Logger<PostSHMRanking>();
            // Year 0 matches no inspection, because DateTime.Year is never below 1, so this first
            // call binds an empty ranking to the grid.
            this.GetRankingData();
            FillSelectedYearsDropdown();
            // Set after the dropdown is filled so the current year can match an item's Id; when it
            // does, the selection change raises SelectYear_SelectionChanged and loads that year's
            // ranking.
            SelectYear.SelectedValue = DateTime.Now.Year;
        }

        private void SelectYear_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedValue is the chosen item's Id through SelectedValuePath; unboxing a null
            // SelectedValue to int throws NullReferenceException.
            int selectedYear = (int)SelectYear.SelectedValue;
            this.GetRankingData(selectedYear);
        }

        /// <summary>
        /// Flattens every bridge's inspections, keeps those dated in the given year, maps each
        /// inspection's Output into a row, then ranks the rows by SustainabilityIndex, highest
        /// first, and binds them to the grid. When GetBridges returns null it returns before
        /// touching the grid, so the previous rows stay shown.
        /// </summary>
        public void GetRankingData(int year = 0)
        {
            List<Bridge> bridges = CommonClass.GetBridges();
            bridgesList = new List<Bridge>();
            if (bridges == null)
                return;
            

            bridgesList.AddRange(bridges);

            List<BridgeInspection> inspections = bridgesList.SelectMany(x => x.BridgeInspection).Where(x => x.InspectionDate.Year.Equals(year)).ToList();

            var postSHMlist = new List<PostSHMRankingModel>();
            foreach (var inspection in inspections)
            {
                if (inspection != null)
                {
                    var output = inspection.Output;
                    // The index columns are output values multiplied by a multiplier from the same
                    // output, e.g. SustainabilityIndex 0.6 with multiplier 1.5 shows 0.9; the
                    // service-life and IRR columns are copied unchanged.
                    postSHMlist.Add(new PostSHMRankingModel
                    {
                        BridgeName = output.BridgeName,
                        BSL50YRS = output.DeteriorationTime50Years,
                        BSL100YRS = output.DeteriorationTime100Years,
                        ABSL50YRS = output.AbsoluteBalanceServiceLife50years,
                        ABSL100YRS = output.AbsoluteBalanceServiceLife100years,
                        MSL50YRS = output.MedianServiceLife50Years,
                        MSL100YRS = output.MedianServiceLife100Years,
                        EngineeringImpactIndex = output.EngineeringImpactIndex * output.EngineeringImpactIndexMultiplier,
                        FinnacialImpactIndex = output.FinnacialImpactIndex * output.FinnacialImpactIndexMultiplier,
                        SustainabilityIndex = output.SustainabilityIndex * output.SustainabilityIndexMultiplier,
                        FinalCostIndex = output.FinalCostIndex * output.FinnacialImpactIndexMultiplier,
                        RiskIndex = output.RiskIndex * output.RiskIndexMultiplier,
                        Tangible = output.StandardIRR,
                        InTangible = output.EnhancedIRR
                    });
                }
            }

            // The query is deferred: the loop below and the grid each enumerate it and sort
            // postSHMlist again, but the sort is stable over the same objects, so the ranks set
            // below match the order the grid shows.
            var data = postSHMlist.OrderByDescending(x => (x.SustainabilityIndex));
            int rank = 0;
            foreach (var bridge in data)
            {
                // Ranks start at 1 and are consecutive; tied sustainability values keep inspection
                // order and still get distinct ranks. Example: indices 0.8, 0.5, 0.9 get ranks 2,
                // 3, 1.
                bridge.Rank = rank + 1;
                rank++;
            }
            postSHMRankingBridgesGrid.ItemsSource = data;
        }

        private void FillSelectedYearsDropdown()
        {
            List<Bridge> bridges = CommonClass.GetBridges();
            // Builds the year items from the same bridge data; with the paths below each item
            // shows its Name while SelectedValue yields its Id, which SelectYear_SelectionChanged
            // casts to int.
            var years = Core.CommonFunctions.GetYears(bridges);
            SelectYear.DataContext = years;
            SelectYear.DisplayMemberPath = "Name";
            SelectYear.SelectedValuePath = "Id";

        }

        private void btnPreSHMRanking_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // GetNavigationService returns null when the page is not hosted in a navigation
                // frame or window; the resulting exception is caught and logged, and the page
                // stays where it is.
                NavigationService navigationService = NavigationService.GetNavigationService(this);
                navigationService.Navigate(new Uri("PreSHMRanking.xaml", UriKind.RelativeOrAbsolute));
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
                // Same navigation pattern as the Pre-SHM button, targeting the add-bridge form.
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
                // The default name is the fixed prefix plus day, month, year, then hours, minutes
                // and seconds, so exports made in different seconds get different names.
                sfd.FileName = string.Format("{0}_{1}.pdf", "SHM Ranking", DateTime.Now.ToString("ddMMyyyy_HHmmss"));
                if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // FileMode.Create overwrites an existing file of the chosen name.
                    using (FileStream stream = new FileStream(sfd.FileName, FileMode.Create))
                    {
                        // A3 page with left and right margins of 10 points, top 70 and bottom 35;
                        // the top margin leaves room for the row ITextEvents draws 30 points below
                        // the page top.
                        iTextSharp.text.Document pdfDoc = new iTextSharp.text.Document(iTextSharp.text.PageSize.A3, 10f, 10f, 70f, 35f);
                        PdfWriter writer = PdfWriter.GetInstance(pdfDoc, stream);
                        // The page-event handler has to be attached before Open so its
                        // OnOpenDocument creates the font and page-count templates that OnEndPage
                        // draws.
                        writer.PageEvent = new ITextEvents();

                        pdfDoc.Open();

                        string imageURL = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Images\logo.png");

                        //Resize image depend upon your need
                        iTextSharp.text.Image jpg = iTextSharp.text.Image.GetInstance(imageURL);
                        jpg.Alignment = iTextSharp.text.Image.ALIGN_LEFT;
                        // Fixed size of 120 by 90 points, regardless of the image's own aspect
                        // ratio.
                        jpg.ScaleAbsolute(120, 90);
                        jpg.BorderColor = new iTextSharp.text.BaseColor(Color.White);
                        jpg.BorderWidth = 0;

                        PdfPTable header = new PdfPTable(3);

                        // set defaults
                        header.SetWidths(new int[] { 25, 75, 25 });
                        // Widths 25:75:25 give the logo, title and logged-in user 20%, 60% and 20%
                        // of the table width.
                        PdfPCell cell = new PdfPCell(jpg);
                        cell.BorderWidth = 0;
                        header.AddCell(cell);

                        header.AddCell(iTextSharpPdf.getCell("GLOBAL ANALYTICS FOR BRIDGE MANAGEMENT TOOL", PdfPCell.ALIGN_CENTER));
                        header.AddCell(iTextSharpPdf.getCell(LANNEZOConfig.LoggedInUser, PdfPCell.ALIGN_RIGHT));
                        pdfDoc.Add(header);
                        Paragraph header1 = new Paragraph("POST-SHM Ranking Data" + System.Environment.NewLine);
                        header1.Alignment = iT.Element.ALIGN_CENTER;
                        header1.SpacingAfter = 15; // Set the spacing
                        pdfDoc.Add(header1);

                        // Call function for table creation
                        pdfDoc.Add(iTextSharpPdf.GetTableData(postSHMRankingBridgesGrid));


                        // Closing the document writes the last page and fires OnCloseDocument,
                        // which fills in the total page count; this has to happen before the
                        // stream is closed.
                        pdfDoc.Close();
                        stream.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in the export, such as a missing logo file or a locked target file,
                // is shown to the user and also logged.
                Messages.Error("Error while printing the ranking: " + ex.Message);
                logger.Error(ex.Message);
            }

        }

    }
}
