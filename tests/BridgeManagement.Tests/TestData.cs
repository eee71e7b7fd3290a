/*
 * Builds the inputs the tests share: standard costs with fixed figures, bridges with a new GUID
 * and an empty inspection list, and inspections with fixed ratings whose highest causes drive the
 * expected decisions. SaveStandardCost stores a cost under its year, and evaluation needs one for
 * the year of each inspection.
 */
using API;
using BridgeManagement.Setttings;
using System;
using System.Collections.Generic;

namespace BridgeManagement.Tests
{
    /// <summary>Bridges and standard costs as the forms enter them.</summary>
    internal static class TestData
    {
        public static StandardCost StandardCost(int id, int year)
        {
            return new StandardCost
            {
                Id = id, Year = year, DepartmentalCost = 5000000, AvgSalary = 1775, FuelCost = 1.8M,
                PassangerPerVehical = 1.6M, AvgSpeed = 50, EmmisionPerLtr = 2350, ConsumtionRate = 10
            };
        }

        public static void SaveStandardCost(int year)
        {
            // The year doubles as the ID, so each saved year has its own ID.
            CommonClass.AddStandardCostJson(StandardCost(year, year));
        }

        public static Bridge NewBridge(string name)
        {
            // CreatedDate is fixed so the export and import tests can check that it comes back
            // unchanged; the inspection list starts empty.
            return new Bridge
            {
                BridgeId = Convert.ToString(Guid.NewGuid()), BridgeName = name, OverallLength = 120, NoOfSpans = 3, MaxSpanLength = 40,
                TrafficLane = 2, TypeOfRoad = 2, LoadCapacity = 40000, CreatedDate = new DateTime(2020, 3, 15),
                BridgeInspection = new List<BridgeInspection>()
            };
        }

        /// <summary>An inspection whose highest cause ratings are Overload (4), then Fatigue and Chloride (3).</summary>
        public static BridgeInspection NewInspection(int id, DateTime inspectionDate, int bridgeAge = 25)
        {
            // Only the ID, date and bridge age vary between calls; every rating, estimate and cost
            // here is shared, so the expected outputs across the tests rest on these figures.
            return new BridgeInspection
            {
                ID = id, InspectionDate = inspectionDate, BridgeAge = bridgeAge,
                DeckRating = 2, SuperStructure = 3, SubStructure = 2, Foundation = 2,
                DeckGeometry = 2, VerticalClearance = 1, Waterway = 2, ADT = 3,
                SocialImp = 2, EconimcGrowth = 3, AlternateRoute = 2, EnvImpact = 3,
                Impact = 2, Abrasion = 1, Erosion = 1, Overload = 4, Fatigue = 3,
                Temperature = 2, Shrinkage = 1, Settlement = 1,
                Chloride = 3, Sulphates = 2, Carbonation = 2, AlkaliAggregate = 1,
                EstimateForRehabilitation = 200, ConstructionCost = 5000, InvestmentYears = 2, ConversionRatio = 0.8M
            };
        }
    }
}
