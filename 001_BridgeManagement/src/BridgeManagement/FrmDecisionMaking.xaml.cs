/*
 * Shows the decision-making results of one bridge inspection and lets the user choose up to three
 * deterioration causes, each with a principle of remedial intervention and a rehabilitation
 * method. The constructor reads the inspection's Output and its BridgeDecision, binds the adequacy
 * and social grids, builds the protocol-decision table, and fills the three cause dropdowns from
 * DecisionMakingAlogorithm.GetDetorCauses. Selection handlers cascade: a chosen cause loads its
 * principle methods, and a chosen principle loads its method examples. SaveDecision_Click runs
 * ValidateDecision, which copies the chosen IDs into the shared BridgeDecision, then marks it
 * explicit and persists it. When the page is built from an explicit decision, read-only labels
 * replace the dropdowns and Print_Click can export the page to PDF.
 */
using API;
using BridgeManagement.Core;
using BridgeManagement.Logger;
using BridgeManagement.Setttings;
using iTextSharp.text;
using iTextSharp.text.pdf;
using log4net;
using log4net.Repository.Hierarchy;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace BridgeManagement
{
    /// <summary>
    /// Interaction logic for FrmDecisionMaking.xaml
    /// </summary>
    public partial class FrmDecisionMaking : Page
    {
        /// <summary>
        /// Collects validation messages in ValidateDecision. It is cleared at the start of each
        /// call and shown by SaveDecision_Click when validation fails.
        /// </summary>
        private string errorMessage = string.Empty;
        /// <summary>
        /// Output taken from the inspection in the constructor. ValidateDecision and
        /// SaveDecision_Click change its BridgeDecision, and this same object is what gets saved
        /// and passed to the output screen.
        /// </summary>
        Output _bridgeOutput;
        BridgeInspection _inspection;
        Logger.Logger<FrmDecisionMaking> logger;
        /// <summary>
        /// InitializeComponent must run first so that the named controls exist before the dropdowns
        /// are bound and their indexes are set.
        /// </summary>
        public FrmDecisionMaking(BridgeInspection inspection)
        {
            InitializeComponent();
            logger = new Logger.Logger<FrmDecisionMaking>();
            // The same cause list feeds the three dropdowns and, further down, the ID lookups that
            // fill the read-only labels.
            var DetorList = DecisionMakingAlogorithm.GetDetorCauses();
            BindAllDropDown(DetorList);

            _inspection = inspection;
            _bridgeOutput = _inspection.Output;
            // A null or empty CautionMessage shows "Bridge is Safe". This label text is also
            // printed above the decision table in the PDF.
            lblBridgeStatus.Content = string.IsNullOrEmpty(_bridgeOutput.CautionMessage) ? "Bridge is Safe" : _bridgeOutput.CautionMessage;


            // With no BridgeDecision, the grids, protocol table and labels stay unset and printing
            // remains at its designer default.
            if (_bridgeOutput.BridgeDecision != null)
            {
                var _bridgeDecision = _bridgeOutput.BridgeDecision;
                gridAdequacyParams.ItemsSource = _bridgeDecision.AdequacyParam;
                gridSocialParams.ItemsSource = _bridgeDecision.SocialParams;

                // The stored cause IDs are used directly as list positions. For example,
                // MainDetorCause1 = 2 selects the third item of the dropdown.
                cbMainDetorCause1.SelectedIndex = _bridgeDecision.MainDetorCause1;
                cbMainDetorCause2.SelectedIndex = _bridgeDecision.MainDetorCause2;
                cbMainDetorCause3.SelectedIndex = _bridgeDecision.MainDetorCause3;
                // Rows 4 to 6 hold the read-only labels. They stay hidden unless the decision was
                // already saved explicitly.
                gridSr4.Visibility = Visibility.Collapsed;
                gridSr5.Visibility = Visibility.Collapsed;
                gridSr6.Visibility = Visibility.Collapsed;
                btnPrintDecision.IsEnabled = false;


                // An explicit decision swaps the editable rows 1 to 3 for the label rows 4 to 6.
                // Each label is resolved by ID through cause, then principle method, then method
                // example.
                if (_bridgeDecision.HasDecisionMadeExplicitly)
                {
                    gridSr1.Visibility = Visibility.Collapsed;
                    gridSr2.Visibility = Visibility.Collapsed;
                    gridSr3.Visibility = Visibility.Collapsed;
                    gridSr4.Visibility = Visibility.Visible;
                    gridSr5.Visibility = Visibility.Visible;
                    gridSr6.Visibility = Visibility.Visible;

                    // This lookup matches by ID, not by position. When no cause has the stored ID,
                    // its three labels stay empty and print as blank cells.
                    var mainCause1 = DetorList.FirstOrDefault(x => x.ID == _bridgeDecision.MainDetorCause1);
                    if (mainCause1 != null)
                    {
                        lblMainDetorCause1.Content = mainCause1.MethodName;
                        var prMethod1 = mainCause1.PrincipleMethod.FirstOrDefault(p => p.ID == _bridgeDecision.RemedialIntervension1);
                        lblPrincipleRemIntervension1.Content = prMethod1.MethodName;
                        var rehabMethod1 = prMethod1.MethodExamples.FirstOrDefault(x => x.ID == _bridgeDecision.RehabMethod1);
                        lblRehabMethod1.Content = rehabMethod1.Name;


                    }

                    var mainCause2 = DetorList.FirstOrDefault(x => x.ID == _bridgeDecision.MainDetorCause2);
                    if (mainCause2 != null)
                    {
                        lblMainDetorCause2.Content = mainCause2.MethodName;
                        var prMethod2 = mainCause2.PrincipleMethod.FirstOrDefault(p => p.ID == _bridgeDecision.RemedialIntervension2);
                        lblPrincipleRemIntervension2.Content = prMethod2.MethodName;
                        var rehabMethod2 = prMethod2.MethodExamples.FirstOrDefault(x => x.ID == _bridgeDecision.RehabMethod2);
                        lblRehabMethod2.Content = rehabMethod2.Name;
                    }


                    var mainCause3 = DetorList.FirstOrDefault(x => x.ID == _bridgeDecision.MainDetorCause3);
                    if (mainCause3 != null)
                    {
                        lblMainDetorCause3.Content = mainCause3.MethodName;
                        var prMethod3 = mainCause3.PrincipleMethod.FirstOrDefault(p => p.ID == _bridgeDecision.RemedialIntervension3);
                        lblPrincipleRemIntervension3.Content = prMethod3.MethodName;
                        var rehabMethod3 = prMethod3.MethodExamples.FirstOrDefault(x => x.ID == _bridgeDecision.RehabMethod3);
                        lblRehabMethod3.Content = rehabMethod3.Name;
                    }

                    // The decision is already stored, so saving is turned off. Printing is turned
                    // on because the labels that Print_Click reads now hold values.
                    btnSaveDecision.IsEnabled = false;
                    btnPrintDecision.IsEnabled = true;
                }

                // The protocol results are shown as a two-column question and recommendation
                // table, bound to the grid through the DataTable's DefaultView.
                var prtDec = _bridgeDecision.ProtocolDecision;
                DataTable dtProtocolDecisionBinding = new DataTable();
                dtProtocolDecisionBinding.Columns.Add("Question");
                dtProtocolDecisionBinding.Columns.Add("SuggestedRecommendation");

                dtProtocolDecisionBinding.Rows.Add("Is the bridge a candidate for reconstruction?", prtDec.RICostComparedToBudget);
                dtProtocolDecisionBinding.Rows.Add("Is providing Remedial Interventions feasible for this bridge?", prtDec.RICostComparedToBudget2);
                dtProtocolDecisionBinding.Rows.Add("What will be the efficieny of remedial intervention provided?", prtDec.RIEfficiency);
                dtProtocolDecisionBinding.Rows.Add("Is there any special requirements essential due to age of the bridge?", prtDec.AgeWRTDSL);
                dtProtocolDecisionBinding.Rows.Add("Are there any critrical issues with respect to age of the bridges which are essential to implement?", prtDec.AgeWRTDSL2);
                dtProtocolDecisionBinding.Rows.Add("What is the Incremental RI Cost taking into account the safety aspect diversion requirements speed and time lost considerations?", prtDec.RevisedCostOfRI_Diversion_Safty_Speed);
                // When both revised costs are equal, the row reads "No Increment Essential".
                // Otherwise it shows the high-BSRN cost as text. For example, 500 and 500 give the
                // phrase, while 500 and 650 give "650".
                dtProtocolDecisionBinding.Rows.Add("What is the increment in costing of RI due to very high BSRN not accounted in the design of RI?", prtDec.RevisedCostOfRI_Diversion_Safty_Speed == prtDec.RevisedCostOfRI_HighBSRN ? "No Increment Essential" : Convert.ToString(prtDec.RevisedCostOfRI_HighBSRN));
                gridProtocolDecision.ItemsSource = dtProtocolDecisionBinding.DefaultView;
            }
        }

        /// <summary>
        /// All three cause dropdowns get the same list, so each slot offers the same choices.
        /// </summary>
        void BindAllDropDown(List<DetorCauseMethod> detorCauses)
        {
            FillDetorCauseDropdown(cbMainDetorCause1, detorCauses);
            FillDetorCauseDropdown(cbMainDetorCause2, detorCauses);
            FillDetorCauseDropdown(cbMainDetorCause3, detorCauses);
        }

        /// <summary>
        /// Assigns the list as DataContext and sets MethodName as the displayed text and ID as
        /// SelectedValue. ValidateDecision reads that SelectedValue as the cause ID.
        /// </summary>
        void FillDetorCauseDropdown(ComboBox comboBox, List<DetorCauseMethod> datalist)
        {
            comboBox.DataContext = datalist;
            comboBox.DisplayMemberPath = "MethodName";
            comboBox.SelectedValuePath = "ID";
        }

        /// <summary>
        /// Navigation failures are only logged. The user sees no message.
        /// </summary>
        private void Bridges_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                NavigationService nav = NavigationService.GetNavigationService(this);
                nav.Navigate(new Uri("BridgeList.xaml", UriKind.RelativeOrAbsolute));
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// Passes the same Output object back, so any decision changes made on this page are
        /// visible on the output screen.
        /// </summary>
        private void Output_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                NavigationService nav = NavigationService.GetNavigationService(this);
                nav.Navigate(new FrmOutputScreen(_bridgeOutput));
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// Does nothing when GetBridges returns null. When no bridge has a matching BridgeId,
        /// History is constructed with null.
        /// </summary>
        private void History_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var bridges = Setttings.CommonClass.GetBridges();

                if (bridges != null)
                {
                    Bridge _currentBridge = bridges.FirstOrDefault(b => b.BridgeId.Equals(_bridgeOutput.BridgeId));
                    NavigationService nav = NavigationService.GetNavigationService(this);
                    nav.Navigate(new History(_currentBridge));
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// Validation copies the selections into BridgeDecision before the explicit flag is set and
        /// the output is saved, so the saved output holds the chosen values. A failed validation
        /// saves nothing and leaves the button enabled so the user can retry. Saving does not
        /// switch the page to the label view; that happens only when the page is built again.
        /// </summary>
        private void SaveDecision_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (ValidateDecision())
                {
                    _bridgeOutput.BridgeDecision.HasDecisionMadeExplicitly = true;
                    CommonClass.SaveBridgeOutput(_bridgeOutput);
                    btnSaveDecision.IsEnabled = false;
                }
                else
                {
                    Messages.Error(errorMessage);
                }
            }
            catch (Exception ex)
            {
                Messages.Error("Error while saving the decision: " + ex.Message);
                logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// Works in two passes. The first pass checks that each cause with a nonzero ID also has a
        /// principle and a method, treating 0 as no choice. The second pass writes the IDs only if
        /// no message was collected, so any failure leaves BridgeDecision unchanged. For example,
        /// cause 1 = 3 with principle 0 returns false and writes nothing.
        /// </summary>
        bool ValidateDecision()
        {
            errorMessage = string.Empty;


            // The cause value is unboxed directly to int. The principle and rehab values go
            // through Convert.ToInt32, which turns a null SelectedValue (nothing selected) into 0,
            // so an empty dropdown counts as missing.
            if ((int)cbMainDetorCause1.SelectedValue != 0)
            {
                if (Convert.ToInt32(cbPrincipleRemIntervension1.SelectedValue) == 0)
                {
                    errorMessage += "Please select Principle of Remedical Intervention for cause 1";
                }
                if (Convert.ToInt32(cbRehabMethod1.SelectedValue) == 0)
                {
                    errorMessage += "Please select Method of Rehabilitation/Repair for cause 1";
                }
            }

            if ((int)cbMainDetorCause2.SelectedValue != 0)
            {
                if (Convert.ToInt32(cbPrincipleRemIntervension2.SelectedValue) == 0)
                {
                    errorMessage += "Please select Principle of Remedical Intervention for cause 2";
                }
                if (Convert.ToInt32(cbRehabMethod2.SelectedValue) == 0)
                {
                    errorMessage += "Please select Method of Rehabilitation/Repair for cause 2";
                }
            }

            if ((int)cbMainDetorCause3.SelectedValue != 0)
            {
                if (Convert.ToInt32(cbPrincipleRemIntervension3.SelectedValue) == 0)
                {
                    errorMessage += "Please select Principle of Remedical Intervention for cause 3";
                }
                if (Convert.ToInt32(cbRehabMethod3.SelectedValue) == 0)
                {
                    errorMessage += "Please select Method of Rehabilitation/Repair for cause 3";
                }
            }

            // A slot whose cause is 0 is skipped, so the values stored earlier for that slot stay
            // as they were.
            if (string.IsNullOrEmpty(errorMessage))
            {
                var bridgeDecision = _bridgeOutput.BridgeDecision;
                if ((int)cbMainDetorCause1.SelectedValue != 0)
                {
                    bridgeDecision.MainDetorCause1 = (int)cbMainDetorCause1.SelectedValue;
                    bridgeDecision.RemedialIntervension1 = (int)cbPrincipleRemIntervension1.SelectedValue;
                    bridgeDecision.RehabMethod1 = (int)cbRehabMethod1.SelectedValue;
                }

                if ((int)cbMainDetorCause2.SelectedValue != 0)
                {
                    bridgeDecision.MainDetorCause2 = (int)cbMainDetorCause2.SelectedValue;
                    bridgeDecision.RemedialIntervension2 = (int)cbPrincipleRemIntervension2.SelectedValue;
                    bridgeDecision.RehabMethod2 = (int)cbRehabMethod2.SelectedValue;
                }

                if ((int)cbMainDetorCause3.SelectedValue != 0)
                {
                    bridgeDecision.MainDetorCause3 = (int)cbMainDetorCause3.SelectedValue;
                    bridgeDecision.RemedialIntervension3 = (int)cbPrincipleRemIntervension3.SelectedValue;
                    bridgeDecision.RehabMethod3 = (int)cbRehabMethod3.SelectedValue;
                }
                return true;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// Loads the chosen cause's principle methods into the first intervention dropdown. An item
        /// with ID 0 loads nothing, so the intervention dropdown keeps its previous list. The rehab
        /// dropdown is not touched here and keeps its list until a new principle is chosen.
        /// </summary>
        private void cbMainDetorCause1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cbMainDetorCause1.SelectedItem is DetorCauseMethod detorCauseMethod && detorCauseMethod.ID != 0)
            {
                cbPrincipleRemIntervension1.DataContext = detorCauseMethod.PrincipleMethod;
                cbPrincipleRemIntervension1.DisplayMemberPath = "MethodName";
                cbPrincipleRemIntervension1.SelectedValuePath = "ID";
            }
        }

        /// <summary>
        /// Same cascade as the first slot, feeding the second intervention dropdown.
        /// </summary>
        private void cbMainDetorCause2_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cbMainDetorCause2.SelectedItem is DetorCauseMethod detorCauseMethod && detorCauseMethod.ID != 0)
            {
                cbPrincipleRemIntervension2.DataContext = detorCauseMethod.PrincipleMethod;
                cbPrincipleRemIntervension2.DisplayMemberPath = "MethodName";
                cbPrincipleRemIntervension2.SelectedValuePath = "ID";
            }
        }

        /// <summary>
        /// Same cascade as the first slot, feeding the third intervention dropdown.
        /// </summary>
        private void cbMainDetorCause3_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cbMainDetorCause3.SelectedItem is DetorCauseMethod detorCauseMethod && detorCauseMethod.ID != 0)
            {
                cbPrincipleRemIntervension3.DataContext = detorCauseMethod.PrincipleMethod;
                cbPrincipleRemIntervension3.DisplayMemberPath = "MethodName";
                cbPrincipleRemIntervension3.SelectedValuePath = "ID";
            }
        }

        /// <summary>
        /// Loads the chosen principle's method examples into the first rehab dropdown, shown by
        /// Name with ID as the value that ValidateDecision reads. A principle with ID 0 leaves the
        /// list as it was.
        /// </summary>
        private void cbPrincipleRemIntervension1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cbPrincipleRemIntervension1.SelectedItem is PrincipleMethod principleMethod && principleMethod.ID != 0)
            {
                cbRehabMethod1.DataContext = principleMethod.MethodExamples;
                cbRehabMethod1.DisplayMemberPath = "Name";
                cbRehabMethod1.SelectedValuePath = "ID";
            }
        }

        /// <summary>
        /// Same as the first slot, for the second rehab dropdown.
        /// </summary>
        private void cbPrincipleRemIntervension2_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cbPrincipleRemIntervension2.SelectedItem is PrincipleMethod principleMethod && principleMethod.ID != 0)
            {
                cbRehabMethod2.DataContext = principleMethod.MethodExamples;
                cbRehabMethod2.DisplayMemberPath = "Name";
                cbRehabMethod2.SelectedValuePath = "ID";
            }
        }

        /// <summary>
        /// Same as the first slot, for the third rehab dropdown.
        /// </summary>
        private void cbPrincipleRemIntervension3_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cbPrincipleRemIntervension3.SelectedItem is PrincipleMethod principleMethod && principleMethod.ID != 0)
            {
                cbRehabMethod3.DataContext = principleMethod.MethodExamples;
                cbRehabMethod3.DisplayMemberPath = "Name";
                cbRehabMethod3.SelectedValuePath = "ID";
            }
        }

        /// <summary>
        /// Builds an A3 PDF made of a header, the adequacy and social grids, the protocol table,
        /// and then the bridge status with the chosen decision. Any exception, such as a missing
        /// logo file, is shown to the user and logged.
        /// </summary>
        private void Print_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Microsoft.Win32.SaveFileDialog saveFileDialog = new Microsoft.Win32.SaveFileDialog();
                saveFileDialog.Filter = "PDF (*.pdf)|*.pdf";
                // The name follows the pattern BridgeName_inspection date as
                // dd-MM-yyyy_DecisionMaking_current time as ddMMyyyy_HHmmss.pdf. The trailing
                // timestamp gives each export made in a different second its own suggested name.
                saveFileDialog.FileName = $"{_bridgeOutput.BridgeName}_{_inspection.InspectionDate.ToString("dd-MM-yyyy")}_DecisionMaking_{DateTime.Now.ToString("ddMMyyyy_HHmmss")}.pdf";
                // Process save file dialog box results
                if (saveFileDialog.ShowDialog() == true)
                {
                    // Save document
                    using (System.IO.FileStream fs = new System.IO.FileStream(saveFileDialog.FileName, System.IO.FileMode.Create))
                    {
                        // The margins are left 10, right 10, top 70 and bottom 35 points. The
                        // larger top margin leaves room above the body on each page.
                        var doc = new Document(PageSize.A3, 10f, 10f, 70f, 35f);
                        PdfWriter writer = PdfWriter.GetInstance(doc, fs);
                        // The page event handler is attached before doc.Open so it receives events
                        // from the first page onward.
                        writer.PageEvent = new ITextEvents();
                        doc.Open();

                        // The logo is read from the Images folder under the application's base
                        // directory, not from the current working directory.
                        string logoPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images\\logo.png");
                        iTextSharp.text.Image logo = iTextSharp.text.Image.GetInstance(logoPath);
                        logo.Alignment = iTextSharp.text.Image.ALIGN_LEFT;
                        logo.ScaleAbsolute(120f, 90f);
                        logo.BorderColor = new BaseColor(System.Drawing.Color.White);
                        logo.BorderWidth = 0f;

                        // The relative widths 25:75:25 give the centre title 75/125, or 60%, of
                        // the header width. The logo and the user name take 20% each.
                        PdfPTable headerTable = new PdfPTable(3);
                        headerTable.SetWidths(new float[] { 25f, 75f, 25f });
                        var logoCell = new PdfPCell(logo);
                        logoCell.BorderWidth = 0f;
                        headerTable.AddCell(logoCell);
                        headerTable.AddCell(iTextSharpPdf.getCell("GLOBAL ANALYTICS FOR BRIDGE MANAGEMENT TOOL", Element.ALIGN_CENTER));
                        // The user name from LANNEZOConfig is right-aligned in the last header
                        // column.
                        headerTable.AddCell(iTextSharpPdf.getCell(LANNEZOConfig.LoggedInUser, Element.ALIGN_RIGHT));
                        doc.Add(headerTable);

                        Paragraph heading = new Paragraph($"{_bridgeOutput.BridgeName}-{_inspection.InspectionDate.ToString("dd-MM-yyyy")}" + System.Environment.NewLine);
                        heading.Alignment = Element.ALIGN_CENTER;
                        heading.SpacingAfter = 15f;
                        doc.Add(heading);

                        var para3 = new Paragraph(System.Environment.NewLine);
                        para3.Alignment = Element.ALIGN_CENTER;
                        para3.SpacingAfter = 15f;
                        doc.Add(para3);

                        // Each section is a borderless one-column table that holds a centred title
                        // cell and then the grid rendered as a table.
                        PdfPTable table = new PdfPTable(1);
                        table.DefaultCell.Border = 0;
                        var cell = new PdfPCell(new Phrase("Adequecy Parameters"));
                        cell.HorizontalAlignment = Element.ALIGN_CENTER;
                        cell.Border = 0;

                        table.AddCell(cell);
                        table.AddCell(iTextSharpPdf.GetTableData(gridAdequacyParams));
                        doc.Add(table);

                        var para1 = new Paragraph(System.Environment.NewLine);
                        para1.Alignment = Element.ALIGN_CENTER;
                        para1.SpacingAfter = 5f;
                        doc.Add(para1);

                        PdfPTable table1 = new PdfPTable(1);
                        table1 .DefaultCell.Border = 0;
                        var cell1 = new PdfPCell(new Phrase("Social Parameters"));
                        cell1.HorizontalAlignment = Element.ALIGN_CENTER;
                        cell1.Border = 0;

                        table1.AddCell(cell1);
                        table1.AddCell(iTextSharpPdf.GetTableData(gridSocialParams));
                        doc.Add(table1);

                        var para = new Paragraph(System.Environment.NewLine);
                        para.Alignment = Element.ALIGN_CENTER;
                        para.SpacingAfter = 1f;
                        doc.Add(para);

                        // This section's title cell is empty, so the protocol table is printed
                        // without a heading.
                        PdfPTable table2 = new PdfPTable(1);
                        table2.DefaultCell.Border = 0;
                        var cell2 = new PdfPCell(new Phrase());
                        cell2.HorizontalAlignment = Element.ALIGN_CENTER;
                        cell2.Border = 0;

                        table2.AddCell(cell2);
                        table2.AddCell(iTextSharpPdf.GetTableData(gridProtocolDecision));
                        doc.Add(table2);

                        var para2 = new Paragraph(System.Environment.NewLine);
                        para2.Alignment = Element.ALIGN_CENTER;
                        para2.SpacingAfter = 5f;
                        doc.Add(para2);

                        // The decision rows come from the read-only labels, not from the
                        // dropdowns. There are always three rows, and an unresolved cause gives a
                        // blank row.
                        DataTable dt = new DataTable();
                        dt.Columns.Add("Main Cause of deterioration");
                        dt.Columns.Add("Principle of Remedical Intervention");
                        dt.Columns.Add("Method of Rehabilitation/Repair");

                        dt.Rows.Add(Convert.ToString(lblMainDetorCause1.Content), Convert.ToString(lblPrincipleRemIntervension1.Content), Convert.ToString(lblRehabMethod1.Content));
                        dt.Rows.Add(Convert.ToString(lblMainDetorCause2.Content), Convert.ToString(lblPrincipleRemIntervension2.Content), Convert.ToString(lblRehabMethod2.Content));
                        dt.Rows.Add(Convert.ToString(lblMainDetorCause3.Content), Convert.ToString(lblPrincipleRemIntervension3.Content), Convert.ToString(lblRehabMethod3.Content));


                        // Three columns, one for each DataTable column. PdfPTable fills cells row
                        // by row, so the 3 header cells and 9 data cells form 4 rows.
                        PdfPTable table3 = new PdfPTable(dt.Columns.Count);
                        PdfPCell cell3 = new PdfPCell();
                        cell3.HorizontalAlignment = Element.ALIGN_LEFT;
                        cell3.Border = 0;

                        // Both fonts are 8-point Helvetica. Bold is used for the header row and
                        // normal weight for the data cells.
                        Font fontHeader = new Font(Font.HELVETICA, 8, Font.BOLD);
                        Font fontData = new Font(Font.HELVETICA, 8, Font.NORMAL);

                        // The header cells are added first so the column names form the top row.
                        for (int j = 0; j < dt.Columns.Count; j++)
                        {
                            var cell4 = new PdfPCell(new Phrase(dt.Columns[j].ColumnName, fontHeader));                            
                            table3.AddCell(cell4);
                        }

                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            for (int j = 0; j < dt.Columns.Count; j++)
                            {
                                cell3 = new PdfPCell(new Phrase(new Chunk(dt.Rows[i][j].ToString(), fontData)));
                                table3.AddCell(cell3);
                            }
                        }

                        // The status text is followed by two blank lines and then the decision
                        // table, nested in one borderless outer table so both appear together.
                        PdfPTable table4 = new PdfPTable(1);
                        table4.DefaultCell.Border = 0;
                        var cell4SC = new PdfPCell(new Phrase(lblBridgeStatus.Content.ToString() + System.Environment.NewLine + System.Environment.NewLine));
                        cell4SC.HorizontalAlignment = Element.ALIGN_LEFT;
                        cell4SC.Border = 0;

                        table4.AddCell(cell4SC);
                        table4.AddCell(table3);

                        doc.Add(table4);

                        PdfPTable table5 = new PdfPTable(1);
                       
                        PdfPTable table6 = new PdfPTable(1);
                        table6.DefaultCell.Border = 0;
                        table5.DefaultCell.Border = 0;
                        
                        // doc.Close writes the remaining PDF content, so it has to run before the
                        // file stream is closed.
                        doc.Close();
                        fs.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // The message shown to the user includes the exception text, and the same text is
                // logged.
                Messages.Error("Error while printing the decision: " + ex.Message);
                logger.Error(ex.Message);
            }
        }


    }
}
