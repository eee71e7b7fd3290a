/*
 * Moves bridge data between the application and Excel workbooks through Office interop, with
 * ExportBridgeData as the flat record of one bridge inspection plus its calculated output.
 * ImportFileData reads the first worksheet into a string-only DataTable, groups rows by their
 * BridgeId cell, checks a bridge-count limit, then builds each Bridge with a new GUID and hands
 * every inspection row to CalculateOutput.CreateBridgeWithOutput. ExportBridges runs the other
 * way: GetExportData flattens each stored inspection into one ExportBridgeData, ConvertToDataTable
 * turns those records into rows by reflection, and GenerateExcel writes and saves a new workbook.
 * Each Excel-using method starts its own Excel Application and closes and quits it on its normal
 * and caught-error paths.
 */
using API;
using BridgeManagement.Setttings;
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using DataTable = System.Data.DataTable;
using Range = Microsoft.Office.Interop.Excel.Range;

namespace BridgeManagement.DAL
{
    /// <summary>
    /// One exported row per bridge inspection; ConvertToDataTable makes a column from every public
    /// instance property, so adding or renaming a property changes the sheet's headers, and
    /// ImportFileData looks up its input columns by these same names.
    /// </summary>
    public class ExportBridgeData
    {
        /// <summary>
        /// Holds the per-export sequence number from GetExportData, not the stored GUID; all rows
        /// of one bridge share it, which is what ImportFileData groups on.
        /// </summary>
        public string BridgeId { get; set; }
        public string BridgeName { get; set; }
        public int OverallLength { get; set; }
        public int NoOfSpans { get; set; }
        public int MaxSpanLength { get; set; }
        public int SpanLength { get; set; }
        public int TrafficLane { get; set; }
        public int TypeOfRoad { get; set; }
        public int LoadCapacity { get; set; }
        /// <summary>
        /// Text in dd-MM-yyyy form; ImportFileData reads such text through Convert.ToDateTime,
        /// which follows the current culture's date rules.
        /// </summary>
        public string BridgeCreatedDate { get; set; }
        public string InspectionDate { get; set; }
        public int BridgeAge { get; set; }
        public int DeckRating { get; set; }
        public int SuperStructure { get; set; }
        public int SubStructure { get; set; }
        public int Foundation { get; set; }
        public int DeckGeometry { get; set; }
        public int VerticalClearance { get; set; }
        public int Waterway { get; set; }
        public int ADT { get; set; }
        public int SocialImp { get; set; }
        public int EconimcGrowth { get; set; }
        public int AlternateRoute { get; set; }
        public int EnvImpact { get; set; }
        public int Impact { get; set; }
        public int Abrasion { get; set; }
        public int Erosion { get; set; }
        public int Overload { get; set; }
        public int Fatigue { get; set; }
        public int Temperature { get; set; }
        public int Shrinkage { get; set; }
        public int Settlement { get; set; }
        public int Chloride { get; set; }
        public int Sulphates { get; set; }
        public int Carbonation { get; set; }
        public int AlkaliAggregate { get; set; }        
        public bool IncludeSHM { get; set; }
        public int SHMChageRating { get; set; }
        public decimal EstimateForRehabilitation { get; set; }
        public decimal ConstructionCost { get; set; }
        public int InvestmentYears { get; set; }
        public decimal ConversionRatio { get; set; }
        public decimal LCCAAsPerAge { get; set; }
        /// <summary>
        /// The inspection's own creation date, in the same dd-MM-yyyy text form as the other date
        /// columns.
        /// </summary>
        public string CreatedDate { get; set; }

        

        //added for output
        public decimal DepartmentalBudget { get; set; }
        /// <summary>
        /// The _50Years columns are copied from Output.serviceLives[0] and the _100Years columns
        /// from serviceLives[1]; ImportFileData reads none of the output columns back.
        /// </summary>
        public decimal AbsoluteBalanceLife_50Years { get; set; }
        public decimal BalancedServiceLife_50Years { get; set; }
        public decimal MedianServiceLife_50Years { get; set; }
        public decimal AbsoluteBalanceLifePostSHM_50Years { get; set; }
        public decimal BalancedServiceLifePostSHM_50Years { get; set; }
        public decimal AbsoluteBalanceLife_100Years { get; set; }
        public decimal BalancedServiceLife_100Years { get; set; }
        public decimal MedianServiceLife_100Years { get; set; }
        public decimal AbsoluteBalanceLifePostSHM_100Years { get; set; }
        public decimal BalancedServiceLifePostSHM_100Years { get; set; }
        public decimal StandardIRR { get; set; }
        public decimal EnhancedIRR { get; set; }
        public string CauseOfDistress { get; set; }
        public int WSum { get; set; }
        public string CautionMessage { get; set; }
        public string Alert { get; set; }
        public decimal EngineeringImpactIndex { get; set; }
        /// <summary>
        /// Filled from Output.FinnacialImpactIndex, whose spelling differs from this property's.
        /// </summary>
        public decimal FinancialImpactIndex { get; set; }
        public decimal SustainabilityIndex { get; set; }
        public decimal RiskIndex { get; set; }
        public decimal FinalCostIndex { get; set; }        

    }
	
	
	/// <summary>
	/// Each method that touches Excel creates its own Application instance, so nothing is shared
	/// between calls.
	/// </summary>
	public class ExportImportDatabase
    {

        /// <summary>
        /// Returns "Success" or a limit message; any other problem, such as a missing column or
        /// unparsable cell, is thrown after Excel is closed. Row 1 of the first worksheet must hold
        /// headers matching the names read below, BridgeId included.
        /// </summary>
        public static string ImportFileData(string fileName)
        {
            Microsoft.Office.Interop.Excel.Application excelApp = new Microsoft.Office.Interop.Excel.Application();
            // Opened editable because a successful import ends with Close(true), which saves the
            // workbook back to fileName.
            Workbook excelWorkBook = excelApp.Workbooks.Open(Filename: fileName, IgnoreReadOnlyRecommended: true, Editable :true );
            Microsoft.Office.Interop.Excel.Worksheet excelWorkSheet = (Microsoft.Office.Interop.Excel.Worksheet)excelWorkBook.Worksheets[1];
            try
            {

                // Loop bounds come from the used range's row and column counts, while cells are
                // addressed from A1.
                Range range = excelWorkSheet.UsedRange;
                string value = "";

                int r = 0;            
                DataTable st = new DataTable();
            
                // Every column is typed string, so all cell values are kept as text and converted
                // field by field later; a repeated header name makes Columns.Add throw.
                for (r = 1; r <= range.Columns.Count; r++)
                {
                    string colname = (excelWorkSheet.Cells[1, r] as Microsoft.Office.Interop.Excel.Range).Value2;
                    st.Columns.Add(colname, typeof(string));
                }
                // Data starts at row 2 because row 1 holds the headers.
                for (int count = 2; count <= range.Rows.Count; count++)
                {
                    List<string> row1 = new List<string>();
                    for (r = 1; r <= range.Columns.Count; r++)
                    {
                        // If turning the cell into text throws, the cell is read again as a double
                        // and that number's ToString is stored instead.
                        try
                        {
                            value = Convert.ToString((excelWorkSheet.Cells[count, r] as Microsoft.Office.Interop.Excel.Range).Value2);
                            row1.Add(value);
                        }
                        catch (Exception ex)
                        {
                            double d = (excelWorkSheet.Cells[count, r] as Microsoft.Office.Interop.Excel.Range).Value2;
                            row1.Add(d.ToString());
                        }
                    }
                    // The array has one entry per column in header order, so each value lands
                    // under its own header.
                    st.Rows.Add(row1.ToArray());
                }
                List<Bridge> lstBridgesBefore;
                List<string> NewBridges = new List<string>();

                // Distinct keeps first-seen order, so rows with BridgeId 1, 1, 2 give ["1","2"]:
                // two new bridges, the first with two inspections.
                foreach (DataRow row in st.Rows)
                {
                    NewBridges.Add(row["BridgeId"].ToString());
                              
                }
                NewBridges = NewBridges.Distinct().ToList();
            
                lstBridgesBefore = CommonClass.GetBridges();
                // Existing bridges (none when GetBridges returns null) plus distinct incoming ids
                // must stay under 50: 40 existing plus 10 new is 50 and rejects the whole file,
                // while 40 plus 9 is accepted.
                if ((NewBridges.Count + (lstBridgesBefore == null ? 0 : lstBridgesBefore.Count)) >= 50)
                {
                    // Nothing has been imported yet, so the workbook is closed unsaved before the
                    // message is returned.
                    excelWorkBook.Close(false);
                    excelApp.Quit();
                    return "These many bridges will not be impoted as you are not subscribed to add " + (NewBridges.Count + (lstBridgesBefore == null ? 0 : lstBridgesBefore.Count)) + " brideges.";
                }
                else
                {
                    foreach (string item in NewBridges)
                    {
                        Bridge b = new Bridge();
                        b.BridgeInspection = new List<BridgeInspection>();
                        int brCounter = 0;
                        // Apostrophes are doubled so an id such as a'b becomes the filter literal
                        // 'a''b' and still matches its own rows.
                        foreach (DataRow row in st.Select("BridgeId = '" + item.Replace("'", "''") + "'"))
                        {
                            string BridgeName = row["BridgeName"].ToString();
                            // Only the first matched row sets the bridge-level fields and a fresh
                            // GUID; later rows with the same id add inspections, and their bridge
                            // columns are ignored. The sheet's BridgeId serves only for grouping
                            // and is not stored.
                            if (brCounter == 0)
                            {
                                b.BridgeId = Convert.ToString(Guid.NewGuid());
                                b.BridgeName = BridgeName;
                                b.OverallLength =Convert.ToInt32(row["OverallLength"].ToString());
                                b.NoOfSpans = Convert.ToInt32(row["NoOfSpans"].ToString());
                                b.MaxSpanLength = Convert.ToInt32(row["MaxSpanLength"].ToString());
                                b.TrafficLane = Convert.ToInt32(row["TrafficLane"].ToString());
                                b.TypeOfRoad = Convert.ToInt32(row["TypeOfRoad"].ToString());
                                b.LoadCapacity = Convert.ToInt32(row["LoadCapacity"].ToString());
                            
                                // A cell that parses as a number is treated as an OLE Automation
                                // date serial, the form Excel uses for date cells; any other text
                                // goes through Convert.ToDateTime with current-culture parsing.
                                if (Double.TryParse(row["BridgeCreatedDate"].ToString(), out _))
                                {
                                    b.CreatedDate = DateTime.FromOADate(Convert.ToDouble(row["BridgeCreatedDate"]));
                                }
                                else
                                {
                                    b.CreatedDate = Convert.ToDateTime( row["BridgeCreatedDate"]);
                                }
                            }
                            BridgeInspection BInsp = new BridgeInspection();
                            BInsp.BridgeId = b.BridgeId;
                            // Inspections of each bridge are numbered 1, 2, 3 in the order their
                            // rows were matched.
                            BInsp.ID = brCounter + 1;
                            if (Double.TryParse(row["InspectionDate"].ToString(), out _))
                            {
                                BInsp.InspectionDate = DateTime.FromOADate(Convert.ToDouble(row["InspectionDate"]));
                            }
                           else
                            {
                                BInsp.InspectionDate = Convert.ToDateTime(row["InspectionDate"]);
                            }
                        
                            // Convert.ToInt32 throws on empty or non-integer text: a cell holding
                            // 3 is read as "3" and parses, but 2.5 throws. That exception reaches
                            // the outer catch and ends the import, and nothing here undoes bridges
                            // already passed to CreateBridgeWithOutput.
                            BInsp.BridgeAge =Convert.ToInt32(row["BridgeAge"].ToString());
                            BInsp.DeckRating =Convert.ToInt32(row["DeckRating"].ToString());
                            BInsp.SuperStructure = Convert.ToInt32(row["SuperStructure"].ToString());
                            BInsp.SubStructure =Convert.ToInt32(row["SubStructure"].ToString());
                            BInsp.Foundation = Convert.ToInt32(row["Foundation"].ToString());
                            BInsp.DeckGeometry = Convert.ToInt32(row["DeckGeometry"].ToString());
                            BInsp.VerticalClearance = Convert.ToInt32(row["VerticalClearance"].ToString());
                            BInsp.Waterway =Convert.ToInt32(row["Waterway"].ToString());
                            BInsp.ADT = Convert.ToInt32(row["ADT"].ToString());
                            BInsp.SocialImp =Convert.ToInt32(row["SocialImp"].ToString());
                            BInsp.EconimcGrowth = Convert.ToInt32(row["EconimcGrowth"].ToString());
                            BInsp.AlternateRoute = Convert.ToInt32(row["AlternateRoute"].ToString());
                            BInsp.EnvImpact =Convert.ToInt32(row["EnvImpact"].ToString());
                            BInsp.Impact =Convert.ToInt32(row["Impact"].ToString());
                            BInsp.Abrasion =Convert.ToInt32(row["Abrasion"].ToString());
                            BInsp.Erosion = Convert.ToInt32(row["Erosion"].ToString());
                            BInsp.Overload =Convert.ToInt32(row["Overload"].ToString());
                            BInsp.Fatigue = Convert.ToInt32(row["Fatigue"].ToString());
                            BInsp.Temperature = Convert.ToInt32(row["Temperature"].ToString());
                            BInsp.Shrinkage =Convert.ToInt32(row["Shrinkage"].ToString());
                            BInsp.Settlement = Convert.ToInt32(row["Settlement"].ToString());
                            BInsp.Chloride = Convert.ToInt32(row["Chloride"].ToString());
                            BInsp.Sulphates =Convert.ToInt32(row["Sulphates"].ToString());
                            BInsp.Carbonation = Convert.ToInt32(row["Carbonation"].ToString());
                            BInsp.AlkaliAggregate =Convert.ToInt32(row["AlkaliAggregate"].ToString());
                            // Convert.ToBoolean accepts only "True" or "False", ignoring case;
                            // Excel boolean cells arrive in that form, while text such as "Yes" or
                            // "1" throws.
                            BInsp.IncludeSHM = Convert.ToBoolean(row["IncludeSHM"].ToString());
                            BInsp.SHMChageRating = Convert.ToInt32(row["SHMChageRating"].ToString());
                            BInsp.EstimateForRehabilitation =Convert.ToDecimal( row["EstimateForRehabilitation"].ToString());
                            BInsp.ConstructionCost =Convert.ToDecimal(row["ConstructionCost"].ToString());
                            BInsp.InvestmentYears =Convert.ToInt32(row["InvestmentYears"].ToString());
                            BInsp.ConversionRatio =Convert.ToDecimal( row["ConversionRatio"].ToString());
                            BInsp.LCCAAsPerAge =Convert.ToDecimal( row["LCCAAsPerAge"].ToString());

                       

                            if (Double.TryParse(row["CreatedDate"].ToString(), out _))
                            {
                                BInsp.CreatedDate = DateTime.FromOADate(Convert.ToDouble(row["CreatedDate"]));
                            }
                            else
                            {
                                BInsp.CreatedDate = Convert.ToDateTime(row["CreatedDate"]);
                            }

                            // The last argument is false for the first row of a bridge and true
                            // for its later rows; a false return becomes an exception handled by
                            // the outer catch.
                            if (!CalculateOutput.CreateBridgeWithOutput(b, BInsp, null, brCounter != 0))
                                throw new Exception("Output could not be calculated for bridge " + b.BridgeName);

                            brCounter++;
                        }
                    }

                    // Success saves the workbook back to its source file before Excel is quit.
                    excelWorkBook.Close(true);
                    excelApp.Quit();
                    return "Success";
                }
            }
            catch
            {
                // Any failure inside the try closes the workbook unsaved, quits Excel, and
                // rethrows the same exception with its stack trace intact.
                excelWorkBook.Close(false);
                excelApp.Quit();
                throw;
            }

            
        }
        
        /// <summary>
        /// Returns false only when GetBridges gives null; true is returned even when the user
        /// cancels the dialog and no file is written.
        /// </summary>
        public static bool ExportBridges()
        {
            List<Bridge> lstBridges = BridgeManagement.Setttings.CommonClass.GetBridges();
            if (lstBridges != null)
            {
                Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
                // The suggested name carries the local time as ddMMyyyy_HHmmss, so repeated
                // exports get distinct default names.
                dlg.FileName = string.Format("Zenteto_BridgeData_{0}.xlsx", DateTime.Now.ToString("ddMMyyyy_HHmmss"));
                // ShowDialog returns bool?, so comparing with true treats both cancel (false) and
                // null as no save.
                if (dlg.ShowDialog() == true)
                {
                    GenerateExcel(ConvertToDataTable<ExportBridgeData>(GetExportData(lstBridges)), dlg.FileName);
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// One row for each inspection of each bridge
        /// </summary>
        public static List<ExportBridgeData> GetExportData(List<Bridge> lstBridges)
        {
            List<ExportBridgeData> lstBr = new List<ExportBridgeData>();
                // Incremented once per bridge, after its inspections, so bridges A with two
                // inspections and B with one give rows "1","1","2"; a bridge with no inspections
                // still uses a number but writes no row.
                int cCounter = 1;
                    foreach (Bridge bridge in lstBridges)
                    {
                        foreach (BridgeInspection bridgeInspection in bridge.BridgeInspection)
                        {
                            ExportBridgeData EBD = new ExportBridgeData();
                            EBD.BridgeId = Convert.ToString( cCounter);
                            EBD.BridgeName = bridge.BridgeName;
                            EBD.OverallLength = bridge.OverallLength;
                            EBD.NoOfSpans = bridge.NoOfSpans;
                            EBD.MaxSpanLength = bridge.MaxSpanLength;
                            EBD.TrafficLane = bridge.TrafficLane;
                            EBD.TypeOfRoad = bridge.TypeOfRoad;
                            EBD.LoadCapacity = bridge.LoadCapacity;
                            EBD.BridgeCreatedDate = bridge.CreatedDate.ToString("dd-MM-yyyy");

                            EBD.InspectionDate = bridgeInspection.InspectionDate.ToString("dd-MM-yyyy");
                            EBD.BridgeAge = bridgeInspection.BridgeAge;
                            EBD.DeckRating = bridgeInspection.DeckRating;
                            EBD.SuperStructure = bridgeInspection.SuperStructure;
                            EBD.SubStructure = bridgeInspection.SubStructure;
                            EBD.Foundation = bridgeInspection.Foundation;
                            EBD.DeckGeometry = bridgeInspection.DeckGeometry;
                            EBD.VerticalClearance = bridgeInspection.VerticalClearance;
                            EBD.Waterway = bridgeInspection.Waterway;
                            EBD.ADT = bridgeInspection.ADT;
                            EBD.SocialImp = bridgeInspection.SocialImp;
                            EBD.EconimcGrowth = bridgeInspection.EconimcGrowth;
                            EBD.AlternateRoute = bridgeInspection.AlternateRoute;
                            EBD.EnvImpact = bridgeInspection.EnvImpact;
                            EBD.Impact = bridgeInspection.Impact;
                            EBD.Abrasion = bridgeInspection.Abrasion;
                            EBD.Erosion = bridgeInspection.Erosion;
                            EBD.Overload = bridgeInspection.Overload;
                            EBD.Fatigue = bridgeInspection.Fatigue;
                            EBD.Temperature = bridgeInspection.Temperature;
                            EBD.Shrinkage = bridgeInspection.Shrinkage;
                            EBD.Settlement = bridgeInspection.Settlement;
                            EBD.Chloride = bridgeInspection.Chloride;
                            EBD.Sulphates = bridgeInspection.Sulphates;
                            EBD.Carbonation = bridgeInspection.Carbonation;
                            EBD.AlkaliAggregate = bridgeInspection.AlkaliAggregate;
                            EBD.IncludeSHM = bridgeInspection.IncludeSHM;
                            EBD.SHMChageRating = bridgeInspection.SHMChageRating;
                            EBD.EstimateForRehabilitation = bridgeInspection.EstimateForRehabilitation;
                            EBD.ConstructionCost = bridgeInspection.ConstructionCost;
                            EBD.InvestmentYears = bridgeInspection.InvestmentYears;
                            EBD.ConversionRatio = bridgeInspection.ConversionRatio;
                            EBD.LCCAAsPerAge = bridgeInspection.LCCAAsPerAge;

                            //added for output
                            Output output = bridgeInspection.Output;
                            // Every inspection must carry an Output whose serviceLives list has at
                            // least two entries, or these reads throw.
                            EBD.DepartmentalBudget = output.DepartmentalBudget;
                            
                            EBD.CauseOfDistress = output.CauseOfDistress;
                            EBD.AbsoluteBalanceLife_50Years = output.serviceLives[0].AbsoluteBalanceLife;
                            EBD.BalancedServiceLife_50Years = output.serviceLives[0].BalancedServiceLife;
                            EBD.MedianServiceLife_50Years = output.serviceLives[0].MedianServiceLife;
                            EBD.AbsoluteBalanceLifePostSHM_50Years = output.serviceLives[0].AbsoluteBalanceLifePostSHM;
                            EBD.BalancedServiceLifePostSHM_50Years = output.serviceLives[0].BalancedServiceLifePostSHM;

                            EBD.AbsoluteBalanceLife_100Years = output.serviceLives[1].AbsoluteBalanceLife;
                            EBD.BalancedServiceLife_100Years = output.serviceLives[1].BalancedServiceLife;
                            EBD.MedianServiceLife_100Years = output.serviceLives[1].MedianServiceLife;
                            EBD.AbsoluteBalanceLifePostSHM_100Years = output.serviceLives[1].AbsoluteBalanceLifePostSHM;
                            EBD.BalancedServiceLifePostSHM_100Years = output.serviceLives[1].BalancedServiceLifePostSHM;

                            EBD.StandardIRR = output.StandardIRR;
                            EBD.EnhancedIRR = output.EnhancedIRR;
                            EBD.WSum = output.WSum;
                            EBD.EngineeringImpactIndex = output.EngineeringImpactIndex;
                            EBD.FinancialImpactIndex = output.FinnacialImpactIndex;
                            EBD.SustainabilityIndex = output.SustainabilityIndex;
                            EBD.RiskIndex = output.RiskIndex;
                            EBD.FinalCostIndex = output.FinalCostIndex;

                            EBD.CreatedDate = bridgeInspection.CreatedDate.ToString("dd-MM-yyyy");
                            EBD.CautionMessage = output.CautionMessage;
                            EBD.Alert = output.Alert;
                            lstBr.Add(EBD);
                        }
                        cCounter++;
                    }
            return lstBr;
        }
        /// <summary>
        /// Columns added by name alone are string columns, so every property value is stored as
        /// text; a null property value is stored as DBNull, which GenerateExcel writes as an empty
        /// cell.
        /// </summary>
        public static DataTable ConvertToDataTable<T>(List<T> models)
        {
            // creating a data table instance and typed it as our incoming model   
            DataTable dataTable = new DataTable(typeof(T).Name);
            //Get all the properties by using reflection   
            PropertyInfo[] Props = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);
            // Columns follow the order GetProperties returns, and the value loop below reuses the
            // same Props array, so each value stays under its property's column.
            foreach (PropertyInfo prop in Props)
            {
                //Setting column names as Property names  
                dataTable.Columns.Add(prop.Name);
            }
            foreach (T item in models)
            {
                var values = new object[Props.Length];
                for (int i = 0; i < Props.Length; i++)
                {
                    //inserting property values to datatable rows  
                    values[i] = Props[i].GetValue(item, null);
                }
                dataTable.Rows.Add(values);
            }
            return dataTable;
        }

        /// <summary>
        /// Writes headers into row 1 and data from row 2 of a new sheet named after the table,
        /// which is the record type's name when the table comes from ConvertToDataTable, then saves
        /// to path.
        /// </summary>
        public static void GenerateExcel(DataTable dataTable, string path)
        {

            Microsoft.Office.Interop.Excel.Application excel;
            Microsoft.Office.Interop.Excel.Workbook excelworkBook;
            Microsoft.Office.Interop.Excel.Worksheet excelSheet;
            Microsoft.Office.Interop.Excel.Range excelCellrange;

            excel = new Microsoft.Office.Interop.Excel.Application();
            excelworkBook = excel.Workbooks.Add(Missing.Value);
            excelSheet = excelworkBook.Sheets.get_Item(1);
            excelCellrange = excelSheet.UsedRange;
            // Worksheets.Add inserts a new sheet and returns it, and every write below targets
            // that sheet.
            excelSheet = excelworkBook.Worksheets.Add();
            excelSheet.Name = dataTable.TableName;
            for (int i = 1; i < dataTable.Columns.Count + 1; i++)
            {
                excelSheet.Cells[1, i] = dataTable.Columns[i - 1].ColumnName;
                // AutoFit runs while only headers are present, so widths fit the header text, not
                // the data written later.
                excelSheet.Columns.AutoFit();
            }
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                for (int j = 0; j < dataTable.Columns.Count; j++)
                {
                    // Excel cells are 1-based and row 1 holds headers, so DataTable row 0, column
                    // 0 goes to cell A2; values are written as strings, so numbers arrive as text.
                    excelSheet.Cells[i + 2, j + 1] = dataTable.Rows[i].ItemArray[j].ToString();
                }
            }
            try
            {
                // Missing.Value leaves each optional SaveAs argument at Excel's default; if saving
                // fails, the workbook is closed unsaved, Excel is quit, and the error is rethrown.
                excelworkBook.SaveAs(path, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, XlSaveAsAccessMode.xlNoChange, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
            }
            catch
            {
                excelworkBook.Close(false);
                excel.Quit();
                throw;
            }
            // The workbook has just been saved, so Close with default arguments has no pending
            // changes before Excel is quit.
            excelworkBook.Close(Missing.Value, Missing.Value, Missing.Value);
            excel.Quit();
            
        }
    }
}
