/*
 * Drives CalculateOutput.CreateBridgeWithOutput from start to finish. A standard cost is saved for
 * a year, then a bridge with one inspection is evaluated. The stored bridge is then read back
 * through CommonClass to check the output and decision saved with it. The three tests cover one
 * detailed evaluation, the bridge ages 0 and 120, and refusal when no standard cost matches the
 * inspection year.
 */
using API;
using BridgeManagement.DAL;
using BridgeManagement.Setttings;
using System;
using System.Linq;
using Xunit;

namespace BridgeManagement.Tests
{
    /// <summary>Adding a bridge inspection and evaluating it, as AddBridgeForm.Evaluate_Click does.</summary>
    public class EvaluateBridgeTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this reset runs before every test and each
        /// one starts with no stored bridges or costs.
        /// </summary>
        public EvaluateBridgeTests()
        {
            TestHome.Reset();
        }

        [Fact]
        public void NewBridgeIsEvaluatedAndStoredWithItsDecision()
        {
            // The inspection below is dated 2024, so a cost for that year must exist; the third
            // test shows that evaluation fails without it.
            TestData.SaveStandardCost(2024);
            Bridge bridge = TestData.NewBridge("River Bridge");
            BridgeInspection inspection = TestData.NewInspection(1, new DateTime(2024, 6, 10));

            Assert.True(CalculateOutput.CreateBridgeWithOutput(bridge, inspection));

            Bridge stored = Assert.Single(CommonClass.GetBridges());
            BridgeInspection latest = CommonClass.GetLatestInspection(stored);
            Output output = latest.Output;
            Assert.Equal("River Bridge", output.BridgeName);
            // 23 is the sum of the twelve cause ratings in TestData.NewInspection:
            // 2+1+1+4+3+2+1+1+3+2+2+1.
            Assert.Equal(23, latest.TotalOfCauseRating);
            Assert.Equal("MECHANICAL", output.CauseOfDistress);
            Assert.Equal("-Bridge is in severe distress", output.CautionMessage);
            // This is the DepartmentalCost of 5000000 that TestData.StandardCost sets.
            Assert.Equal(5000000, output.DepartmentalBudget);
            Assert.Equal(2, output.serviceLives.Count);
            Assert.NotEqual(0, output.StandardIRR);
            Assert.NotEqual(0, output.EnhancedIRR);

            BridgeDecision decision = output.BridgeDecision;
            // The three highest cause ratings are Overload (4), Fatigue (3) and Chloride (3), the
            // 4th, 5th and 9th causes in the order TestData lists them.
            Assert.Equal(new[] { 4, 5, 9 }, new[] { decision.MainDetorCause1, decision.MainDetorCause2, decision.MainDetorCause3 });
            Assert.NotEmpty(decision.AdequacyParam);
            Assert.False(string.IsNullOrEmpty(decision.ProtocolDecision.RICostComparedToBudget));
        }

        [Fact]
        public void NewAndCenturyOldBridgesAreEvaluatedIntoTheEmptyBridgeFile()
        {
            TestData.SaveStandardCost(2024);
            // Runs CommonClass's constructor first, so the two adds start from the state it sets
            // up.
            new CommonClass();

            // Ages 0 and 120 are each evaluated with the same ratings and the same 2024 cost.
            foreach (int age in new[] { 0, 120 })
                Assert.True(CalculateOutput.CreateBridgeWithOutput(TestData.NewBridge("Bridge " + age), TestData.NewInspection(1, new DateTime(2024, 6, 10), age)));

            Assert.Equal(new[] { "Bridge 0", "Bridge 120" }, CommonClass.GetBridges().Select(b => b.BridgeName));
        }

        [Fact]
        public void BridgeWithoutStandardCostForItsYearIsRefused()
        {
            TestData.SaveStandardCost(2023);
            Bridge bridge = TestData.NewBridge("River Bridge");

            Assert.False(CalculateOutput.CreateBridgeWithOutput(bridge, TestData.NewInspection(1, new DateTime(2024, 6, 10))));
            // Only a 2023 cost exists, so the 2024 inspection is refused and nothing is written;
            // with no bridge ever stored, GetBridges returns null rather than an empty list.
            Assert.Null(CommonClass.GetBridges());
        }
    }
}
