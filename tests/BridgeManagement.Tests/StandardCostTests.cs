/*
 * Adds costs for 2023 and 2024 through CommonClass's standard-cost JSON, updates the 2024 entry,
 * deletes the 2023 one and reads each year back. The store is reset before the test, so no earlier
 * cost is present.
 */
using API;
using BridgeManagement.Setttings;
using Xunit;

namespace BridgeManagement.Tests
{
    /// <summary>Standard cost add, update and delete, as StandardCostForm does them.</summary>
    public class StandardCostTests
    {
        public StandardCostTests()
        {
            TestHome.Reset();
        }

        [Fact]
        public void CostsAreAddedUpdatedAndDeletedByYear()
        {
            // Runs CommonClass's constructor first, so the reads and adds start from the state it
            // sets up.
            new CommonClass();
            // A year with no saved cost reads as null.
            Assert.Null(CommonClass.GetStandardCost(2024));
            CommonClass.AddStandardCostJson(TestData.StandardCost(1, 2023));
            CommonClass.AddStandardCostJson(TestData.StandardCost(2, 2024));

            StandardCost changed = TestData.StandardCost(2, 2024);
            changed.FuelCost = 2.15M;
            changed.DepartmentalCost = 7000000;
            CommonClass.UpdateStandardCostJson(changed);
            // Deletion is asked with a freshly built cost carrying the same ID and year.
            CommonClass.DeleteStandardCostJson(TestData.StandardCost(1, 2023));

            Assert.Null(CommonClass.GetStandardCost(2023));
            StandardCost cost = CommonClass.GetStandardCost(2024);
            Assert.Equal(2.15M, cost.FuelCost);
            Assert.Equal(7000000, cost.DepartmentalCost);
            // AvgSalary keeps the 1775 that TestData gives every cost.
            Assert.Equal(1775, cost.AvgSalary);
        }
    }
}
