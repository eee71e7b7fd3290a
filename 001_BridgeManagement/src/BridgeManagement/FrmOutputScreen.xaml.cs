/*
 * Shows the results for one bridge held in an API.Output object and lets the user export them to
 * an A3 PDF or change the four index multipliers. The constructor fills the labels, grids and two
 * graph images from that object. The print handler later reads the same grids back through
 * iTextSharpPdf.GetTableData, so the PDF reflects whatever the grids are bound to. The object
 * passed in is kept in the output field and shared by the constructor, the print handler and the
 * recalculation handler. Changing the multipliers saves that object and navigates to a fresh
 * instance of this page, which rebuilds every grid from the updated values.
 */
using API;

using Newtonsoft.Json;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Navigation;


using iTextSharp.text;

using iTextSharp.text.pdf;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using System.Drawing;
using Image = System.Drawing.Image;
using Rectangle = iTextSharp.text.Rectangle;
using System.Text.RegularExpressions;
using BridgeManagement.Logger;
using BridgeManagement.Setttings;
using BridgeManagement.Core;

namespace BridgeManagement
{
    /// <summary>
    /// Interaction logic for FrmOutputScreen.xaml
    /// </summary>
    public partial class FrmOutputScreen : Page
    {
        /// <summary>
        /// Used by every catch block in this page; only the exception message is written, not the
        /// stack trace.
        /// </summary>
        Logger<FrmOutputScreen> logger;
        /// <summary>
        /// The initial empty instance is replaced in the constructor by the caller's object, so the
        /// handlers below read and change that same object.
        /// </summary>
        API.Output output = new API.Output();
        public FrmOutputScreen(API.Output _output)
        {
            // InitializeComponent must run first because every named control used below is created
            // by it.
            InitializeComponent();
            logger = new Logger<FrmOutputScreen>();
            output = _output;
            Loaded += Page_Loaded;
            // Everything after this point is inside one try, so an exception part way through is
            // only logged and leaves the page partly filled.
            try
            {
                // The service-life grids, SHM panels, bridge index and graphs are filled only when
                // the bridge has a non-empty name and a service life list; otherwise only the life
                // cycle cost block below can run.
                if (_output.BridgeName != string.Empty && _output.serviceLives != null)
                {
                    // Any rating other than zero, including a negative one, shows the SHM panels
                    // on screen, while the print handler adds the post-SHM table only when the
                    // rating is above zero.
                    if (_output.SHMChangeRating == 0)
                    {
                        // remove data
                        pnlShmData.Visibility = Visibility.Collapsed;
                        // remove headers
                        pnlShm.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        pnlShmData.Visibility = Visibility.Visible;
                        pnlShm.Visibility = Visibility.Visible;
                    }

                    lblBridgeName.Content = _output.BridgeName;
                    // Without a message the label keeps the content and colour it was given in
                    // markup.
                    if (!String.IsNullOrEmpty(_output.CautionMessage))
                    {
                        lblCautionMessage.Content = _output.CautionMessage;
                        lblCautionMessage.Foreground = new SolidColorBrush(Colors.Red);
                    }
                    // Both grids are bound to the same list, so the pre-SHM and post-SHM tables
                    // draw on the same items.
                    gridServiceLife.ItemsSource = _output.serviceLives;
                    gridPostSHMServiceLife.ItemsSource = _output.serviceLives;
                    // Builds a single-row list for gridNew in which each index is weighted by its
                    // multiplier. A risk multiplier of zero is replaced by 0.25, so a RiskIndex of
                    // 0.8 with multiplier 0 shows 0.2. The other three use their multiplier as
                    // stored, so a zero multiplier shows zero. FinalCostIndex is shown unweighted.
                    var bridgeIndex = new[]
                    {
                        new
                        {
                            EngineeringImpactIndex = _output.EngineeringImpactIndex * _output.EngineeringImpactIndexMultiplier,
                            FinancialImpactIndex = _output.FinnacialImpactIndex * _output.FinnacialImpactIndexMultiplier,
                            SustainabilityIndex = _output.SustainabilityIndex * _output.SustainabilityIndexMultiplier,
                            RiskIndex = _output.RiskIndex * (_output.RiskIndexMultiplier == 0 ? (decimal)0.25 : _output.RiskIndexMultiplier),
                            FinalCostIndex = _output.FinalCostIndex
                        }
                    }.ToList();
                    gridNew.ItemsSource = bridgeIndex;
                    // The 100-year graph goes to Picture1 and the 50-year graph to Picture2.
                    setPictures1(_output.Graph100Years);
                    setPictures2(_output.Graph50Years);
                }
                if (_output != null && _output.BridgeName != string.Empty)
                {
                    lblBridgeName.Content = _output.BridgeName;
                    // The grid needs an enumerable source, so the single output object is wrapped
                    // in a one-item list, giving one row for this bridge.
                    List<API.Output> bridgeList = new List<API.Output>();
                    bridgeList.Add(_output);
                    gridLifeCycleCost.ItemsSource = bridgeList;
                    // Turning this off stops the DataGrid from showing its blank placeholder row
                    // for new entries.
                    gridLifeCycleCost.CanUserAddRows = false;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }
        }





        /// <summary>
        /// Maps the names "Picture-1" to "Picture-6" onto Images/PictureN.png as a relative URI.
        /// Any other value, null included, falls to the default branch, which leaves Picture1
        /// unchanged and writes only to the console.
        /// </summary>
        private void setPictures1(string pictureName)
        {
            switch (pictureName)
            {
                case "Picture-1":
                    Picture1.Source = new BitmapImage(new Uri(@"Images/Picture1.png", UriKind.Relative));
                    break;

                case "Picture-2":
                    Picture1.Source = new BitmapImage(new Uri(@"Images/Picture2.png", UriKind.Relative));
                    break;

                case "Picture-3":
                    Picture1.Source = new BitmapImage(new Uri(@"Images/Picture3.png", UriKind.Relative));
                    break;

                case "Picture-4":
                    Picture1.Source = new BitmapImage(new Uri(@"Images/Picture4.png", UriKind.Relative));
                    break;

                case "Picture-5":
                    Picture1.Source = new BitmapImage(new Uri(@"Images/Picture5.png", UriKind.Relative));
                    break;
                case "Picture-6":
                    Picture1.Source = new BitmapImage(new Uri(@"Images/Picture6.png", UriKind.Relative));
                    break;

                default:
                    Console.WriteLine("Nothing");
                    break;
            }
        }

        /// <summary>
        /// Same mapping as setPictures1, but sets Picture2, which shows the 50-year graph.
        /// </summary>
        private void setPictures2(string pictureName)
        {
            switch (pictureName)
            {
                case "Picture-1":
                    Picture2.Source = new BitmapImage(new Uri(@"Images/Picture1.png", UriKind.Relative));
                    break;

                case "Picture-2":
                    Picture2.Source = new BitmapImage(new Uri(@"Images/Picture2.png", UriKind.Relative));
                    break;

                case "Picture-3":
                    Picture2.Source = new BitmapImage(new Uri(@"Images/Picture3.png", UriKind.Relative));
                    break;

                case "Picture-4":
                    Picture2.Source = new BitmapImage(new Uri(@"Images/Picture4.png", UriKind.Relative));
                    break;

                case "Picture-5":
                    Picture2.Source = new BitmapImage(new Uri(@"Images/Picture5.png", UriKind.Relative));
                    break;


                case "Picture-6":
                    Picture2.Source = new BitmapImage(new Uri(@"Images/Picture6.png", UriKind.Relative));
                    break;

                default:
                    Console.WriteLine("Nothing");
                    break;
            }
        }

        private void NavigationService_LoadCompleted(object sender, System.Windows.Navigation.NavigationEventArgs e)
        {
            var message = (string)e.ExtraData;
        }

        #region events

        private void btnBridges_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The navigation service is the one hosting this page; any failure in getting it
                // or navigating is only logged.
                var nav = NavigationService.GetNavigationService(this);
                nav.Navigate(new Uri("BridgeList.xaml", UriKind.RelativeOrAbsolute));
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }
        }

        

        
        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            Uri currentUri = this.NavigationService.Source;
        }
        
        private void Print_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A Windows Forms dialog is used for choosing the save path; nothing is written
                // unless the user confirms with OK.
                System.Windows.Forms.SaveFileDialog saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
                saveFileDialog1.Filter = "PDF (*.pdf)|*.pdf";
                // The default name is the bridge name plus day, month, year and 24-hour time to
                // the second, so two exports made in different seconds get different names.
                saveFileDialog1.FileName = $"{output.BridgeName}_{DateTime.Now.ToString("ddMMyyyy_HHmmss")}.pdf";

                if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // FileMode.Create overwrites an existing file of the same name.
                    using (FileStream stream = new FileStream(saveFileDialog1.FileName, FileMode.Create))
                    {
                        // A3 page with left and right margins of 10 points, a top margin of 70 and
                        // a bottom margin of 35.
                        Document pdfDoc = new Document(PageSize.A3, 10f, 10f, 70f, 35f);

                        PdfWriter pdfWriter = PdfWriter.GetInstance(pdfDoc, stream);
                        // The page event handler is attached before Open, so it is already in
                        // place when the first page starts.
                        pdfWriter.PageEvent = new ITextEvents();

                        pdfDoc.Open();

                        // The logo is read from Images\logo.png under the application base
                        // directory; if it cannot be loaded, the exception goes to the catch at
                        // the end and no content is added.
                        string logo = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Images\logo.png");
                        var LogoImage = iTextSharp.text.Image.GetInstance(logo);
                        LogoImage.Alignment = Element.ALIGN_LEFT;
                        LogoImage.ScaleAbsolute(120, 90);
                        LogoImage.BorderColor = new BaseColor(System.Drawing.Color.White);
                        LogoImage.BorderWidth = 0;

                        PdfPTable pdfPTable1 = new PdfPTable(3);
                        // The widths are relative, so with 25 + 75 + 25 = 125 the middle title
                        // cell gets 75/125, or 60%, of the table width.
                        pdfPTable1.SetWidths(new float[] { 25, 75, 25 });
                        PdfPCell cell1 = new PdfPCell(LogoImage);
                        cell1.BorderWidth = 0;
                        pdfPTable1.AddCell(cell1);
                        pdfPTable1.AddCell(iTextSharpPdf.getCell("GLOBAL ANALYTICS FOR BRIDGE MANAGEMENT TOOL", Element.ALIGN_CENTER));
                        // The right-hand header cell shows the logged-in user name.
                        pdfPTable1.AddCell(iTextSharpPdf.getCell(LANNEZOConfig.LoggedInUser, Element.ALIGN_RIGHT));

                        pdfDoc.Add(pdfPTable1);

                        Paragraph p = new Paragraph(output.BridgeName + Environment.NewLine);
                        p.Alignment = Element.ALIGN_CENTER;
                        p.SpacingAfter = 15;
                        pdfDoc.Add(p);

                        Paragraph p1 = new Paragraph(Environment.NewLine);
                        p1.Alignment = Element.ALIGN_CENTER;
                        p1.SpacingAfter = 15;
                        pdfDoc.Add(p1);

                        // The print graphs are the "P" variants chosen by getGraphForPrint. An
                        // unrecognised name gives an empty relative path, so the combined path is
                        // just the base directory.
                        string dynGraphImagePath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, getGraphForPrint(output.Graph50Years));
                        var dynGraphImage = iTextSharp.text.Image.GetInstance(dynGraphImagePath);
                        dynGraphImage.BorderColor = new BaseColor(System.Drawing.Color.White);
                        dynGraphImage.ScaleAbsolute(250, 200);

                        string dynGraphImagePath1 = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, getGraphForPrint(output.Graph100Years));
                        var dynGraphImage1 = iTextSharp.text.Image.GetInstance(dynGraphImagePath1);
                        dynGraphImage1.BorderColor = new BaseColor(System.Drawing.Color.White);
                        dynGraphImage1.ScaleAbsolute(250, 200);

                        // Each graph is wrapped in its own borderless one-column table and nested
                        // in a two-column table, so the 50-year graph sits on the left and the
                        // 100-year graph on the right.
                        var imgTable = new PdfPTable(2);
                        imgTable.DefaultCell.Border = 0;

                        var imgTable2 = new PdfPTable(1);
                        imgTable2.DefaultCell.Border = 0;
                        imgTable2.AddCell(dynGraphImage);
                        imgTable.AddCell(imgTable2);

                        var imgTable1 = new PdfPTable(1);
                        imgTable1.DefaultCell.Border = 0;
                        imgTable1.AddCell(dynGraphImage1);
                        imgTable.AddCell(imgTable1);
                        pdfDoc.Add(imgTable);

                        //Service Life Evaluated before SHM
                        var table3 = new PdfPTable(2);
                        table3.DefaultCell.Border = 0;

                        var table4 = new PdfPTable(1);
                        PdfPCell cell = new PdfPCell(new Phrase("SERVICE LIFE EVALUATED - PRE SHM"));
                        cell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
                        table4.AddCell(cell);
                        table4.AddCell(iTextSharpPdf.GetTableData(gridServiceLife));
                        table3.AddCell(table4);

                        var table6 = new PdfPTable(1);
                        cell = new PdfPCell(new Phrase("100 YEARS LIFE CYCLE COST ANALYSIS RESULTS"));
                        cell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
                        table6.AddCell(cell);
                        table6.AddCell(iTextSharpPdf.GetTableData(gridLifeCycleCost));
                        table3.AddCell(table6);
                        pdfDoc.Add(table3);


                        // The post-SHM table is added only for a positive rating, matching the
                        // check in the constructor except that negative ratings are left out here.
                        if (output.SHMChangeRating > 0)
                        {
                            var space = new Paragraph(Environment.NewLine);
                            space.Alignment = Element.ALIGN_CENTER;
                            space.SpacingAfter = 5;
                            pdfDoc.Add(space);

                            var table7 = new PdfPTable(1);
                            var table8 = new PdfPTable(1);
                            table8.DefaultCell.Border = 0;
                            table7.DefaultCell.Border = 0;
                            PdfPCell cell3 = new PdfPCell(new Phrase("SERVICE LIFE EVALUATED - POST SHM"));
                            cell3.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
                            table8.AddCell(cell3);
                            table8.AddCell(iTextSharpPdf.GetTableData(gridPostSHMServiceLife));
                            table7.AddCell(table8);
                            pdfDoc.Add(table7);
                        }

                        var space2 = new Paragraph(Environment.NewLine);
                        space2.Alignment = Element.ALIGN_CENTER;
                        space2.SpacingAfter = 5;
                        pdfDoc.Add(space2);

                        // The bridge index table always comes last and is read from gridNew, so it
                        // shows the weighted values computed when this page instance was built.
                        var table9 = new PdfPTable(1);
                        var table10 = new PdfPTable(1);
                        table10.DefaultCell.Border = 0;
                        table9.DefaultCell.Border = 0;
                        PdfPCell cell2 = new PdfPCell(new Phrase("Bridge Index"));
                        cell2.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
                        table10.AddCell(cell2);
                        table10.AddCell(iTextSharpPdf.GetTableData(gridNew));
                        table9.AddCell(table10);
                        pdfDoc.Add(table9);

                        // Closing the document writes the remaining PDF content into the stream;
                        // this must happen before the stream is closed.
                        pdfDoc.Close();
                        stream.Close();
                    }

                }
            }
            catch (Exception ex)
            {
                // The user sees the message in a dialog, and the same message is logged.
                Messages.Error("Error while printing the output: " + ex.Message);
                logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// Returns the relative path of the print version of a graph for the same six names used on
        /// screen, and an empty string for any other name.
        /// </summary>
        private string getGraphForPrint(string pictureName)
        {
            string graphPath = "";
            switch (pictureName)
            {
                case "Picture-1":
                    graphPath = @"Images/Picture1P.png";
                    break;

                case "Picture-2":
                    graphPath = @"Images/Picture2P.png";
                    break;

                case "Picture-3":
                    graphPath = @"Images/Picture3P.png";
                    break;

                case "Picture-4":
                    graphPath = @"Images/Picture4P.png";
                    break;

                case "Picture-5":
                    graphPath = @"Images/Picture5P.png";
                    break;
                case "Picture-6":
                    graphPath = @"Images/Picture6P.png";
                    break;

                default:
                    Console.WriteLine("Nothing");
                    break;
            }

            return graphPath;
        }

        

        /// <summary>
        /// Shows the multiplier input section only while the check box is ticked; hiding it does
        /// not clear or reset the typed values.
        /// </summary>
        private void chkModifyIndicesMultiplier_Click(object sender, RoutedEventArgs e)
        {
            var isChecked = chkModifyIndicesMultiplier.IsChecked.Value;
            if (isChecked)
            {
                activationSection.Visibility = Visibility.Visible;
            }
            else
            {
                activationSection.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Builds the text that would result from inserting the typed characters at the caret and
        /// rejects the keystroke if it does not match. "-.5" matches the first alternative, and
        /// "1.2" matches the second. "1.2.3" fails. An empty string or "-" also passes, because
        /// every part of the second alternative is optional, which allows a number to be typed one
        /// character at a time.
        /// </summary>
        private void DecimalNumberValidationTextBox(object sender, TextCompositionEventArgs e)
        {
            Regex regex = new Regex(@"^-?[.][0-9]+$|^-?[0-9]*[.]{0,1}[0-9]*$");
            e.Handled = !regex.IsMatch((sender as TextBox).Text.Insert((sender as TextBox).SelectionStart, e.Text));

        }

        /// <summary>
        /// An empty or unparsable field counts as 0.25. With all four fields empty the sum is
        /// exactly 1.0 and is accepted, because only a sum above 1 is rejected. With 0.4, 0.3 and
        /// 0.2 and an empty risk field the sum is 1.15 and is rejected. There is no lower bound.
        /// </summary>
        private void btnReCalculate_Click(object sender, RoutedEventArgs e)
        {
            decimal enggValue = decimal.TryParse(txtEnggIndexMultiplier.Text, out decimal engg) ? engg : (decimal)0.25;
            decimal finnValue = decimal.TryParse(txtFinnIndexMultiplier.Text, out decimal finn) ? finn : (decimal)0.25;
            decimal sustainValue = decimal.TryParse(txtSustainabilityMultiplier.Text, out decimal sustain) ? sustain : (decimal)0.25;
            decimal riskValue = decimal.TryParse(txtRiskMultiplier.Text, out decimal risk) ? risk : (decimal)0.25;
            if (enggValue + finnValue + sustainValue + riskValue > 1)
            {
                Messages.Error("Sum of multiplers should not be more than 1, Please correct your inputs.");
                return;
            }
            else
            {
                // The output object is changed only after the user confirms; choosing No leaves
                // every multiplier as it was.
                var confirm = Messages.ConfirmYN("Are you sure to modify indices multipliers? Click Yes to Confirm.");
                if (confirm == MessageBoxResult.Yes)
                {
                    output.EngineeringImpactIndexMultiplier = enggValue;
                    output.SustainabilityIndexMultiplier = sustainValue;
                    output.FinnacialImpactIndexMultiplier = finnValue;
                    // A risk multiplier of 0 is stored as entered, but the constructor displays
                    // the risk index weighted by 0.25 in that case.
                    output.RiskIndexMultiplier = riskValue;
                    // If the save fails, the new multipliers stay set on the in-memory output, but
                    // the page is not rebuilt and no message is shown here.
                    if (CommonClass.SaveBridgeOutput(output))
                    {
                        Messages.Information("Multipliers modified successfully.");
                        // the bridge index grid and its print show the new multipliers
                        NavigationService.GetNavigationService(this).Navigate(new FrmOutputScreen(output));
                    }
                }
            }
        }


        #endregion
    }

}
