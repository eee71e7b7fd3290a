using API;
using BridgeManagement.DAL;
using System;
using Xunit;

namespace BridgeManagement.Tests
{
    /// <summary>Risk index of AddBridgeForm's risk assessment, for flooding and earthquake hazards.</summary>
    public class RiskIndexCalculatorTests
    {
        public RiskIndexCalculatorTests()
        {
            TestHome.Reset();
        }

        private static HazardDetailData Hazard(int rating)
        {
            return new HazardDetailData
            {
                HazardRating = rating, Duration = 3, AvgIntensity = 2, LastOccuredYear = 2020,
                HeavilyDamagedPer = 20, FailedPer = 10, NoOfEventsInLast10Years = 5, LatestEventYear = 2023
            };
        }

        /// <summary>
        /// All four structural ratings take the same value, so one number drives the BSRN
        /// multiplier.
        /// </summary>
        private static InputFields Input(int structuralRating, int adt = 3)
        {
            return new InputFields
            {
                InspectionDate = new DateTime(2024, 6, 10), TrafficLane = 2, LengthInMtr = 120, ADT = adt,
                DeckRating = structuralRating, SuperStructure = structuralRating, SubStructure = structuralRating, Scour = structuralRating
            };
        }

        private static decimal RiskIndex(int structuralRating)
        {
            // Both hazards have rating 2, with otherwise identical details.
            var risk = new RiskAnalysis { FloodingChecked = true, EarthquakeChecked = true, Flooding = Hazard(2), Earthquake = Hazard(2) };
            return RiskIndexCalculator.GetRiskIndex(Input(structuralRating), risk);
        }

        [Fact]
        public void RiskIndexGrowsWithTheStructuralRating()
        {
            // Flooding costs 0.5 x 0.5 x 216 and earthquake 0.5 x 1.05 x 216: (1 + 54 / 113.4) / 2 = 0.738 times the BSRN multiplier.
            Assert.Equal(0.78M, RiskIndex(1));
            // Results are rounded to two places: at rating 1, 0.738 x 1.0526 = 0.777, which gives
            // 0.78.
            Assert.Equal(1.34M, RiskIndex(4));
        }

        [Fact]
        public void RiskIndexWithoutHazardOrDetourIsCalculated()
        {
            // No hazard ticked: every hazard cost is the same, nought.
            Assert.Equal(0, RiskIndexCalculator.GetRiskIndex(Input(1), new RiskAnalysis()));
            // ADT rating 5 has no detour length: flooding alone gives 1 x 1.0526.
            Assert.Equal(1.05M, RiskIndexCalculator.GetRiskIndex(Input(1, 5), new RiskAnalysis { FloodingChecked = true, Flooding = Hazard(2) }));
        }
    }
}
