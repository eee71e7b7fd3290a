/*
 * Round-trips bridges through an Excel workbook. Bridges are evaluated and stored, then exported
 * to a temporary .xlsx file through GetExportData, ConvertToDataTable and GenerateExcel. The store
 * is then cleared and ImportFileData reads the file back. The tests check that every inspection,
 * date and SHM setting survives, that dates rewritten as text still import, and that an import
 * reaching 50 bridges is refused without storing any of it. Each test switches the current culture
 * to en-AU, so date text is written and read day first, and Dispose puts it back.
 */
using API;
using BridgeManagement.DAL;
using BridgeManagement.Setttings;
using ClosedXML.Excel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Xunit;

namespace BridgeManagement.Tests
{
    /// <summary>Export of the bridges to Excel (BridgeLayout) and import from Excel (FrmImport).</summary>
    public class ExportImportTests : IDisposable
    {
        /// <summary>
        /// Captured when the field is initialised, before the constructor changes the culture, so
        /// Dispose can restore it.
        /// </summary>
        private readonly CultureInfo culture = CultureInfo.CurrentCulture;
        /// <summary>
        /// A new GUID name for each test instance keeps every test's workbook separate; Dispose
        /// deletes it.
        /// </summary>
        private readonly string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xlsx");

        public ExportImportTests()
        {
            TestHome.Reset();
            CultureInfo.CurrentCulture = new CultureInfo("en-AU");
            // Both years are needed because AddBridge evaluates inspections dated 2023 and 2024,
            // and each inspection needs a cost for its own year.
            TestData.SaveStandardCost(2023);
            TestData.SaveStandardCost(2024);
        }

        public void Dispose()
        {
            CultureInfo.CurrentCulture = culture;
            File.Delete(file);
        }

        /// <summary>
        /// Stores a bridge with two inspections: one in 2023 with overload 4, then one in 2024 at
        /// age 26 with overload 5 and, if asked, SHM with a change rating of 2.
        /// </summary>
        private static void AddBridge(string name, bool shmOnSecondInspection)
        {
            Bridge bridge = TestData.NewBridge(name);
            Assert.True(CalculateOutput.CreateBridgeWithOutput(bridge, TestData.NewInspection(1, new DateTime(2023, 4, 20))));
            BridgeInspection second = TestData.NewInspection(2, new DateTime(2024, 11, 5), 26);
            second.Overload = 5;
            second.IncludeSHM = shmOnSecondInspection;
            second.SHMChageRating = shmOnSecondInspection ? 2 : 0;
            // The list is emptied and the call repeated with true as its last argument. The import
            // test shows that the stored bridge then holds both inspections, the first kept
            // alongside the new one.
            bridge.BridgeInspection = new List<BridgeInspection>();
            Assert.True(CalculateOutput.CreateBridgeWithOutput(bridge, second, null, true));
        }

        private void Export(List<Bridge> bridges)
        {
            // GetExportData flattens the bridges, ConvertToDataTable turns the result into a
            // DataTable, and GenerateExcel writes that table to the file.
            ExportImportDatabase.GenerateExcel(ExportImportDatabase.ConvertToDataTable(ExportImportDatabase.GetExportData(bridges)), file);
        }

        [Fact]
        public void ExportedBridgesImportWithAllTheirInspections()
        {
            AddBridge("North Bridge", false);
            AddBridge("South Bridge", true);
            Export(CommonClass.GetBridges());
            // Clearing the store makes the import the only source of the bridges read below.
            CommonClass.ClearBridgeData();

            Assert.Equal("Success", ExportImportDatabase.ImportFileData(file));

            List<Bridge> bridges = CommonClass.GetBridges().OrderBy(b => b.BridgeName).ToList();
            Assert.Equal(new[] { "North Bridge", "South Bridge" }, bridges.Select(b => b.BridgeName));
            foreach (Bridge bridge in bridges)
            {
                // CreatedDate comes from TestData.NewBridge and must come back as the same date,
                // along with the inspection dates.
                Assert.Equal(new DateTime(2020, 3, 15), bridge.CreatedDate);
                Assert.Equal(new[] { new DateTime(2023, 4, 20), new DateTime(2024, 11, 5) }, bridge.BridgeInspection.Select(i => i.InspectionDate));
                Assert.Equal(new[] { 4, 5 }, bridge.BridgeInspection.Select(i => i.Overload));
                BridgeInspection latest = CommonClass.GetLatestInspection(bridge);
                Assert.Equal(new DateTime(2024, 11, 5), latest.InspectionDate);
                // The 2024 inspection, with overload 5 at age 26, carries a stronger caution than
                // the "severe distress" of the single inspection in EvaluateBridgeTests.
                Assert.Equal("-Bridge is in extreme danger and should be closed for traffic", latest.Output.CautionMessage);
            }
            Assert.Equal(new[] { false, false }, bridges[0].BridgeInspection.Select(i => i.IncludeSHM));
            Assert.Equal(new[] { false, true }, bridges[1].BridgeInspection.Select(i => i.IncludeSHM));
            Assert.Equal(2, CommonClass.GetLatestInspection(bridges[1]).SHMChageRating);
        }

        [Fact]
        public void DatesKeptAsTextAreImported()
        {
            AddBridge("North Bridge", false);
            Export(CommonClass.GetBridges());
            using (var book = new XLWorkbook(file))
            {
                // Every cell that ClosedXML types as a date is replaced by its day-month-year
                // text, so the importer has to parse text dates as well as date cells.
                foreach (IXLCell cell in book.Worksheet(1).CellsUsed(c => c.DataType == XLDataType.DateTime))
                    cell.Value = cell.GetDateTime().ToString("dd-MM-yyyy");
                book.Save();
            }
            CommonClass.ClearBridgeData();

            Assert.Equal("Success", ExportImportDatabase.ImportFileData(file));

            Bridge bridge = Assert.Single(CommonClass.GetBridges());
            Assert.Equal(new DateTime(2020, 3, 15), bridge.CreatedDate);
            Assert.Equal(new[] { new DateTime(2023, 4, 20), new DateTime(2024, 11, 5) }, bridge.BridgeInspection.Select(i => i.InspectionDate));
        }

        [Fact]
        public void ImportPastTheBridgeLimitIsRefusedAndStoresNothing()
        {
            Bridge stored = TestData.NewBridge("Existing Bridge");
            Assert.True(CalculateOutput.CreateBridgeWithOutput(stored, TestData.NewInspection(1, new DateTime(2023, 4, 20))));
            string json = JsonConvert.SerializeObject(stored);
            // 49 JSON round trips of the stored bridge give separate copies that share its
            // BridgeId and name; one stored bridge plus 49 in the file makes 50.
            List<Bridge> fileBridges = Enumerable.Range(1, 49).Select(n => JsonConvert.DeserializeObject<Bridge>(json)).ToList();
            Export(fileBridges);

            string result = ExportImportDatabase.ImportFileData(file);

            // The whole file is refused, and the store keeps only its one existing bridge.
            Assert.Equal("These many bridges will not be impoted as you are not subscribed to add 50 brideges.", result);
            Assert.Equal("Existing Bridge", Assert.Single(CommonClass.GetBridges()).BridgeName);
        }
    }
}
