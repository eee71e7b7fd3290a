/*
 * Tests how bridges and inspections are stored through CalculateOutput and read back through
 * CommonClass. xUnit builds a new instance for each test, so the constructor resets the test home
 * and saves standard costs for 2023 and 2024 before every test. AddBridge stores one inspection
 * per given year and returns the bridge as read from the store.
 */
using API;
using BridgeManagement.Core;
using BridgeManagement.DAL;
using BridgeManagement.Setttings;
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace BridgeManagement.Tests
{
    /// <summary>Stored bridges as the output screen, bridge list, history and main menu use them.</summary>
    public class BridgeDataTests
    {
        public BridgeDataTests()
        {
            TestHome.Reset();
            TestData.SaveStandardCost(2023);
            TestData.SaveStandardCost(2024);
        }

        private static Bridge AddBridge(string name, params int[] years)
        {
            Bridge bridge = TestData.NewBridge(name);
            for (int i = 0; i < years.Length; i++)
            {
                bridge.BridgeInspection = new List<BridgeInspection>();
                // Inspection IDs run 1, 2 and so on, each dated 1 May of its year. The last
                // argument is false only for the first inspection.
                Assert.True(CalculateOutput.CreateBridgeWithOutput(bridge, TestData.NewInspection(i + 1, new DateTime(years[i], 5, 1), 25 + i), null, i > 0));
            }
            // The bridge is read back through GetBridges, so the caller sees every stored
            // inspection, not just the last one passed.
            return CommonClass.GetBridges().Single(b => b.BridgeId == bridge.BridgeId);
        }

        [Fact]
        public void NewIterationIsAddedToTheBridgeHistory()
        {
            Bridge bridge = AddBridge("Creek Bridge", 2023);
            // The new ID is one above the latest ID, here 2.
            BridgeInspection next = TestData.NewInspection(CommonClass.GetLatestInspection(bridge).ID + 1, new DateTime(2024, 8, 1), 26);
            next.Chloride = 5;
            bridge.BridgeInspection = new List<BridgeInspection>();

            Assert.True(CalculateOutput.CreateBridgeWithOutput(bridge, next, null, true));

            Bridge stored = Assert.Single(CommonClass.GetBridges());
            Assert.Equal(new[] { 1, 2 }, stored.BridgeInspection.Select(i => i.ID));
            // The first inspection keeps Chloride 3 while the second has 5, so adding an iteration
            // does not overwrite the earlier record.
            Assert.Equal(new[] { 3, 5 }, stored.BridgeInspection.Select(i => i.Chloride));
            Assert.Equal(new DateTime(2024, 8, 1), CommonClass.GetLatestInspection(stored).InspectionDate);
        }

        [Fact]
        public void ChangedMultipliersAreSavedToTheLatestInspection()
        {
            Bridge bridge = AddBridge("Creek Bridge", 2023, 2024);
            Output output = CommonClass.GetLatestInspection(bridge).Output;
            output.EngineeringImpactIndexMultiplier = 0.4M;
            output.FinnacialImpactIndexMultiplier = 0.2M;
            output.SustainabilityIndexMultiplier = 0.3M;
            output.RiskIndexMultiplier = 0.1M;

            Assert.True(CommonClass.SaveBridgeOutput(output));

            Bridge stored = Assert.Single(CommonClass.GetBridges());
            Output saved = CommonClass.GetLatestInspection(stored).Output;
            Assert.Equal(0.4M, saved.EngineeringImpactIndexMultiplier);
            // The saved FinalCostIndex is the sum of each index times its new multiplier: 0.4,
            // 0.2, 0.3 and 0.1.
            Assert.Equal(saved.EngineeringImpactIndex * 0.4M + saved.FinnacialImpactIndex * 0.2M + saved.SustainabilityIndex * 0.3M + saved.RiskIndex * 0.1M,
                         saved.FinalCostIndex);
            // The first inspection keeps its engineering multiplier of 0.25, so only the latest
            // inspection's output changes.
            Assert.Equal(0.25M, stored.BridgeInspection.First().Output.EngineeringImpactIndexMultiplier);
        }

        [Fact]
        public void BridgeListOffersTheInspectionYearsAndLatestInspections()
        {
            AddBridge("Creek Bridge", 2023);
            AddBridge("Hill Bridge", 2023, 2024);
            List<Bridge> bridges = CommonClass.GetBridges();

            List<Lookup> years = CommonFunctions.GetYears(bridges);

            // Id 0 comes first, ahead of 2023 and 2024, and 2023 is listed once although both
            // bridges have it.
            Assert.Equal(new[] { 0, 2023, 2024 }, years.Select(y => y.Id));
            Assert.Equal(new[] { 2023, 2024 }, bridges.Select(b => CommonClass.GetLatestInspection(b).InspectionDate.Year));
        }

        [Fact]
        public void ClearDataRemovesBridgesButKeepsStandardCosts()
        {
            AddBridge("Creek Bridge", 2023);

            CommonClass.ClearBridgeData();

            // After clearing, GetBridges gives null rather than an empty list.
            Assert.Null(CommonClass.GetBridges());
            Assert.NotNull(CommonClass.GetStandardCost(2023));
        }
    }
}
