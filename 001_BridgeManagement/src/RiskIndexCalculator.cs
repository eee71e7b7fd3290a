/*
 * Computes a bridge's risk index from hazard data and component ratings, writing each intermediate
 * result into the RiskAnalysis it receives. For each checked hazard, CalculateHazardsDetails
 * derives recency and damage values, which combine with a rating-table lookup into that hazard's
 * cost RCbhc. These costs are divided by cost, safety, mobility and environment weights built from
 * lanes, length and ADT rating, then summed into URCb. URCb is scaled against the largest URCb
 * among stored bridges' latest inspections. The index min-max scales the hazard costs and
 * multiplies by a factor chosen from the average component rating.
 */
using API;
using BridgeManagement.Core;
using BridgeManagement.DAL.Extensions;
using BridgeManagement.Setttings;
using System;
using System.Linq;

namespace BridgeManagement.DAL
{
    public class RiskIndexCalculator
    {
        /// <summary>
        /// Calculate Risk Index wrt Deck Rating,SubStructure,SuperStructure,Scour of Bridge
        /// </summary>
        /// <param name="input"></param>
        /// <param name="riskAnalysis"></param>
        /// <returns></returns>
        public static decimal GetRiskIndex(InputFields input, RiskAnalysis riskAnalysis)
        {
            try
            {
                var Flooding = riskAnalysis.Flooding;
                var Cyclone = riskAnalysis.Cyclone;
                var Landslide = riskAnalysis.Landslide;
                var Earthquake = riskAnalysis.Earthquake;

                // Only checked hazards get a fresh RCbhc; an unchecked hazard keeps whatever value
                // it already holds, and that value still enters the sums, maximum, minimum and
                // shares below.
                if (riskAnalysis.FloodingChecked)
                {
                    CalculateHazardsDetails(Flooding, input.InspectionDate);
                    var selectedFloodingRating = Flooding.HazardRating;
                    var _Floodings = CommonFunctions.GetFloodingRatings();
                    // The hazard's chosen rating selects a row of weights; RCbhc is the product of
                    // Wc, Wh and CQbhc with the recency value Lebh and the bucketed damage value
                    // LdbhValue, so a damage bucket of 0 makes the hazard cost 0.
                    HazardRating floodingHazard = _Floodings.FirstOrDefault(f => f.Rating == selectedFloodingRating);
                    Flooding.RCbhc = floodingHazard.Wc * floodingHazard.Wh * floodingHazard.CQbhc * Flooding.Lebh * Flooding.LdbhValue;
                }
                if (riskAnalysis.CycloneChecked)
                {
                    CalculateHazardsDetails(Cyclone, input.InspectionDate);
                    var selectedCycloneRating = Cyclone.HazardRating;

                    var _Cyclones = CommonFunctions.GetCycloneRatings();
                    HazardRating cycloneHazard = _Cyclones.FirstOrDefault(f => f.Rating == selectedCycloneRating);

                    Cyclone.RCbhc = cycloneHazard.Wc * cycloneHazard.Wh * cycloneHazard.CQbhc * Cyclone.Lebh * Cyclone.LdbhValue;
                }
                if (riskAnalysis.LandslideChecked)
                {
                    CalculateHazardsDetails(Landslide, input.InspectionDate);
                    var selectedLandslideRating = Landslide.HazardRating;

                    var _Landslides = CommonFunctions.GetLandslideRatings();
                    HazardRating landslideHazard = _Landslides.FirstOrDefault(f => f.Rating == selectedLandslideRating);

                    Landslide.RCbhc = landslideHazard.Wc * landslideHazard.Wh * landslideHazard.CQbhc * Landslide.Lebh * Landslide.LdbhValue;
                }
                if (riskAnalysis.EarthquakeChecked)
                {
                    CalculateHazardsDetails(Earthquake, input.InspectionDate);
                    var selectedEarthquakeRating = Earthquake.HazardRating;
                    var _Earthquakes = CommonFunctions.GetEarthquakeRatings();
                    HazardRating earthquakeHazard = _Earthquakes.FirstOrDefault(f => f.Rating == selectedEarthquakeRating);
                    Earthquake.RCbhc = earthquakeHazard.Wc * earthquakeHazard.Wh * earthquakeHazard.CQbhc * Earthquake.Lebh * Earthquake.LdbhValue;
                }

                //Total Social Cost=SC=Summation of RcBHC
                riskAnalysis.SocialCost = Flooding.RCbhc + Cyclone.RCbhc + Landslide.RCbhc + Earthquake.RCbhc;

                //RCmax=Max(RCbhc for Flood, RCbhc for Cyclone, RCbhc for Landslides, RCbhc for Earthquake)
                riskAnalysis.MaxRC = (new[] { Flooding.RCbhc, Cyclone.RCbhc, Landslide.RCbhc, Earthquake.RCbhc }).Max();

                //RCmin=Min(RCbhc for Flood, RCbhc for Cyclone, RCbhc for Landslides, RCbhc for Earthquake)
                riskAnalysis.MinRC = (new[] { Flooding.RCbhc, Cyclone.RCbhc, Landslide.RCbhc, Earthquake.RCbhc }).Min();



                // The cost weight is 3.70 per lane-metre; for example, 2 lanes over 50 m give 370.
                // It is computed in double and converted to decimal below.
                var Costwt = (3.70 * input.TrafficLane * input.LengthInMtr);
                var Safetywt = (Ratings.GetWeightByRating(input.ADT));
                var detourLength = GetDetorLength(input.ADT);
                //3(b) URCbhs
                //Structural-weightage formula values
                var w = riskAnalysis.StructuralWeightage;
                w.Cost = Math.Abs((decimal)Costwt);
                w.Safety = Math.Abs((decimal)Safetywt);
                // Mobility and environment use the same product, safety weight times detour
                // length, so they always hold equal values.
                w.Mobility = Math.Abs(Safetywt * detourLength);
                w.Environment = Math.Abs(Safetywt * detourLength);
                // With no detour length (ADT rating 5) mobility and environment weigh nothing and add nothing
                decimal Share(decimal rc, decimal weight) => weight == 0 ? 0 : rc / weight;

                // Each hazard list receives four shares: its RCbhc divided by the cost, safety,
                // mobility and environment weights, in that order. The sums below read indices 0
                // to 3, so these lists must be empty on entry for the results to describe this
                // call.
                riskAnalysis.FloddingHS1.Add(Flooding.RCbhc / w.Cost); riskAnalysis.FloddingHS1.Add(Flooding.RCbhc / w.Safety);
                riskAnalysis.FloddingHS1.Add(Share(Flooding.RCbhc, w.Mobility)); riskAnalysis.FloddingHS1.Add(Share(Flooding.RCbhc, w.Environment));
                riskAnalysis.CyclonesHS2.Add(Cyclone.RCbhc / w.Cost); riskAnalysis.CyclonesHS2.Add(Cyclone.RCbhc / w.Safety);
                riskAnalysis.CyclonesHS2.Add(Share(Cyclone.RCbhc, w.Mobility)); riskAnalysis.CyclonesHS2.Add(Share(Cyclone.RCbhc, w.Environment));
                riskAnalysis.LandSlideHS3.Add(Landslide.RCbhc / w.Cost); riskAnalysis.LandSlideHS3.Add(Landslide.RCbhc / w.Safety);
                riskAnalysis.LandSlideHS3.Add(Share(Landslide.RCbhc, w.Mobility)); riskAnalysis.LandSlideHS3.Add(Share(Landslide.RCbhc, w.Environment));
                riskAnalysis.EarthquakeHS4.Add(Earthquake.RCbhc / w.Cost); riskAnalysis.EarthquakeHS4.Add(Earthquake.RCbhc / w.Safety);
                riskAnalysis.EarthquakeHS4.Add(Share(Earthquake.RCbhc, w.Mobility)); riskAnalysis.EarthquakeHS4.Add(Share(Earthquake.RCbhc, w.Environment));
                // URCbSummation holds one total per hazard in the order flooding, cyclone,
                // landslide, earthquake; URCbResult adds those four and is also copied onto the
                // input.
                riskAnalysis.URCbSummation.Add(riskAnalysis.FloddingHS1[0] + riskAnalysis.FloddingHS1[1] + riskAnalysis.FloddingHS1[2] + riskAnalysis.FloddingHS1[3]);
                riskAnalysis.URCbSummation.Add(riskAnalysis.CyclonesHS2[0] + riskAnalysis.CyclonesHS2[1] + riskAnalysis.CyclonesHS2[2] + riskAnalysis.CyclonesHS2[3]);
                riskAnalysis.URCbSummation.Add(riskAnalysis.LandSlideHS3[0] + riskAnalysis.LandSlideHS3[1] + riskAnalysis.LandSlideHS3[2] + riskAnalysis.LandSlideHS3[3]);
                riskAnalysis.URCbSummation.Add(riskAnalysis.EarthquakeHS4[0] + riskAnalysis.EarthquakeHS4[1] + riskAnalysis.EarthquakeHS4[2] + riskAnalysis.EarthquakeHS4[3]);
                riskAnalysis.URCbResult = riskAnalysis.URCbSummation[0] + riskAnalysis.URCbSummation[1] + riskAnalysis.URCbSummation[2] + riskAnalysis.URCbSummation[3];
                input.URCbResult = riskAnalysis.URCbResult;

                var _bridges = BridgeManagement.Setttings.CommonClass.GetBridges();
                // The divisor starts at 1.0 and only grows, taking the largest URCbResult found on
                // any stored bridge's latest inspection; bridges without an inspection are passed
                // over.
                decimal MaxURCB = 1.0M;

                if (_bridges != null)
                {
                    foreach (Bridge item in _bridges)
                    {
                        var latestInspection = CommonClass.GetLatestInspection(item);
                        if (latestInspection != null)
                            if (MaxURCB < latestInspection.URCbResult)
                                MaxURCB = latestInspection.URCbResult;
                    }
                }

                //used for risk analysis
                //AvgBSRN is the arrerage of 4 components (Deck.Super,Sub,Scourcing)
                var AvgBSRN = Extensions.Extensions.Round((decimal)(input.DeckRating + input.SubStructure + input.SuperStructure + input.Scour) / 4, 1);
                // With all four ratings at 3 the average is 3.0, which falls in the band above
                // 2.75 up to 3.25 and gives a multiplier of 1.333333333.
                var RiskMultiplier = GetRiskMultiplierUsingAvgBSRN(AvgBSRN);
                //4(a) Vb
                riskAnalysis.Vb = (riskAnalysis.URCbResult / MaxURCB) * RiskMultiplier;
                //4(b) Utility
                riskAnalysis.Utility = (1 - riskAnalysis.Vb) * 100;


                // Each hazard's cost is scaled to the range 0 to 1 between the smallest and
                // largest of the four, and the index averages only the hazards that sit above the
                // minimum.
                var TotalRcbhs = riskAnalysis.MaxRC - riskAnalysis.MinRC;
                if (TotalRcbhs == 0) // every hazard costs the least: none counts
                    TotalRcbhs = 1;
                var a1 = (Flooding.RCbhc - riskAnalysis.MinRC) / TotalRcbhs;
                var a2 = (Cyclone.RCbhc - riskAnalysis.MinRC) / TotalRcbhs;
                var a3 = (Landslide.RCbhc - riskAnalysis.MinRC) / TotalRcbhs;
                var a4 = (Earthquake.RCbhc - riskAnalysis.MinRC) / TotalRcbhs;
                // Example: costs 10, 20, 30 and 10 give a range of 20 and shares 0, 0.5, 1 and 0;
                // two are above zero, so the average is 0.75, and with multiplier 1.333333333 the
                // index rounds to 1.00.
                var Sum = a1 + a2 + a3 + a4;
                var n = 0;
                if (a1 > 0) n++;
                if (a2 > 0) n++;
                if (a3 > 0) n++;
                if (a4 > 0) n++;
                // If no hazard lies above the minimum, n stays 0 and the index is 0 rather than a
                // division by zero.
                riskAnalysis.RiskIndex = n > 0 ? Extensions.Extensions.Round(Sum / n * RiskMultiplier, 2) : 0;

                return riskAnalysis.RiskIndex;
                //RiskMultiplier
                //if AvgBSRN <=2.25 Then RiskMultiplier = 2 "Very Low - EXCELLENT"
                //If "Low - GOOD" Then RiskMultiplier = 2.5
                //If "Moderate - FAIR" Then RiskMultiplier = 3
                //If "Substantial - POOR" Then RiskMultiplier = 3.5
                //If "Severe - CRITICAL" Then RiskMultiplier = 4
                //If "Critical  unsafe" Then RiskMultiplier = 4.5
            }
            catch (Exception)
            {
                // The error is reported and the same exception rethrown, so the caller still sees
                // the failure and receives no index.
                Messages.Error("Error while calculateing Risk Index");
                throw;
            }
        }

        /// <summary>
        /// Puts the average rating into one of six bands: up to 2.25, four half-point bands, and
        /// above 4.25. Each band maps to a fixed factor that rises with the band, from 1.052631579
        /// to 2.222222222.
        /// </summary>
        public static decimal GetRiskMultiplierUsingAvgBSRN(decimal avgBsrn)
        {
            decimal RiskMultiplier = 0;
            if (avgBsrn <= (decimal)2.25)//"Very Low - EXCELLENT"
                RiskMultiplier = 2;
            else if (avgBsrn > (decimal)2.25 && avgBsrn <= (decimal)2.75)//  Then RiskMultiplier = 2.5
                RiskMultiplier = (decimal)2.5;
            else if (avgBsrn > (decimal)2.75 && avgBsrn <= (decimal)3.25)//"Moderate - FAIR" 
                RiskMultiplier = 3;
            else if (avgBsrn > (decimal)3.25 && avgBsrn <= (decimal)3.75)//"Substantial - POOR" 
                RiskMultiplier = (decimal)3.5;
            else if (avgBsrn > (decimal)3.75 && avgBsrn <= (decimal)4.25)//"Severe - CRITICAL" 
                RiskMultiplier = 4;
            else if (avgBsrn > (decimal)4.25)//"Critical  unsafe" 
                RiskMultiplier = (decimal)4.5;

            // The band values 2 to 4.5 serve only as keys for this switch; the caller receives the
            // factor, not the band value.
            switch (RiskMultiplier)
            {
                case 2:
                    return 1.052631579M;
                case (decimal)2.5:
                    return 1.176470588M;
                case 3:
                    return 1.333333333M;
                case (decimal)3.5:
                    return 1.538461538M;
                case 4:
                    return 1.818181818M;
                case (decimal)4.5:
                    return 2.222222222M;
            }
            return 0;
        }

        /// <summary>
        /// Maps ADT ratings 1 to 4 to detour lengths of 42.5, 25, 10.5 and 3; any other rating
        /// gives 0, which leaves mobility and environment with zero weight.
        /// </summary>
        private static decimal GetDetorLength(int adtRating)
        {
            if (adtRating == 1)
                return (decimal)42.5;
            else if (adtRating == 2)
                return 25;
            else if (adtRating == 3)
                return (decimal)10.5;
            else if (adtRating == 4)
                return 3;
            else return 0;
        }

        /// <summary>
        /// Fills the derived fields of one hazard from its damage percentages and event history,
        /// measured against the year before the inspection.
        /// </summary>
        private static void CalculateHazardsDetails(HazardDetailData hdd, DateTime inspectionDate)
        {
            int T = 60;
            // The not-damaged share is whatever remains of 100 after the heavily damaged and
            // failed shares; for example, 20 and 10 leave 70.
            hdd.NotDamagedPer = 100 - (hdd.HeavilyDamagedPer + hdd.FailedPer);
            var tempVal = inspectionDate.Year - 1;
            // Lebh grows as the latest event nears the year before inspection: an event four years
            // earlier gives 1 / (10 - 4), rounded to 0.1667, and an event in that same year gives
            // 0.1.
            hdd.Lebh = Math.Round((decimal)1 / (10 - (tempVal - hdd.LatestEventYear)), 4);

            // T multiplies and divides each term alike, so the damage share is the heavily damaged
            // percentage plus the not-damaged percentage scaled by the events in the last ten
            // years divided by 10.
            decimal Ldbh = Math.Abs((hdd.HeavilyDamagedPer * T / T) + (T * hdd.NotDamagedPer / T * (hdd.NoOfEventsInLast10Years / 10)));
            //Ldbh%            Value
            //<5               0
            //>= 5 and < 35    25
            //>=35 and <65     50
            //>=65             75
            //>95              100
            int LdbhValue = 0;
            // For example, an Ldbh of 40 falls in the 35-to-65 band and becomes 50, and exactly 95
            // still maps to 75.
            if (Ldbh < 5)
                LdbhValue = 0;
            else if (Ldbh < 35)
                LdbhValue = 25;
            else if (Ldbh < 65)
                LdbhValue = 50;
            else if (Ldbh <= 95)
                LdbhValue = 75;
            else if (Ldbh > 95)
                LdbhValue = 100;
            else LdbhValue = -1;

            // Both the raw percentage and its bucketed value are kept on the hazard; only
            // LdbhValue enters RCbhc.
            hdd.Ldbh = Ldbh;
            hdd.LdbhValue = LdbhValue;

        }
    }
}
