/*
 * Derives a decision hypothesis for one inspection from its InputFields, using only the fixed
 * tables below and no shared mutable state. GetDetorCauses builds the cause, principle and method
 * choice lists, in which each level's ID equals its list index and ID 0 is the "--Select--" entry.
 * GetDecision rates functional adequacy and criticality, ranks the twelve cause ratings to pick
 * three main causes, and preselects intervention and method ID 1. It then computes the
 * DecisionPrinciple, whose ratios and costs GetProtocolDecision turns into the protocol texts.
 * Service-life limits come from DesignServiceLife, and from CalculateOutput through
 * MedianServiceLife.
 */
using API;
using BridgeManagement.DAL.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BridgeManagement
{
    /// <summary>
    /// Decision hypothesis for a bridge inspection: functional adequacy, criticality, main causes of
    /// deterioration with their remedial interventions, and the protocol decision on repair cost and age.
    /// </summary>
    public static class DecisionMakingAlogorithm
    {
        /// <summary>
        /// Name of the placeholder entry at ID 0 of causes, principles and methods.
        /// </summary>
        private const string Select = "--Select--";
        /// <summary>
        /// Ratings at or below this count as adequate, or as high for the socio-economic ratings;
        /// above it they count as poor.
        /// </summary>
        private const int AdequateRating = 2;

        /// <summary>
        /// A cause's ID is its index here plus 1, and GetTopCauseRatings lists the ratings in this
        /// same order, so this array, CausePrinciples and that rating array must be reordered
        /// together.
        /// </summary>
        private static readonly string[] CauseNames =
        {
            "Impact (M1)", "Abrasion (M2)", "Erosion (M3)", "Overload (M4)", "Fatigue (M5)",
            "Temperature (P1)", "Shrinkage (P2)", "Settlement (P3)",
            "Chloride Attack (C1)", "Sulphates (C2)", "Carbonation (C3)", "Alkali-Aggregate (C4)"
        };

        /// <summary>
        /// A method's ID is its position here plus 1, after the placeholder. Every name used in
        /// CausePrinciples must be a key here.
        /// </summary>
        private static readonly Dictionary<string, string[]> Principles = new Dictionary<string, string[]>
        {
            { "Structural strengthening", new[] { "Jacketing", "Post-tensioning", "Surface strengthening", "Core concrete grouting" } },
            { "Concrete restoration", new[] { "Surface cover replacement", "Polymer modified concrete cover replacement", "Shotcreting" } },
            { "Protection against ingress", new[] { "Crack bridging", "Carbonation preventive coating", "Corrosion inhibition coating" } },
            { "Preserving or restoring passivity", new[] { "Corrosion preventive measures", "Corroded rebar replacement", "Rebar splicing" } }
        };

        /// <summary>Principles of each cause, in the order of CauseNames; the first is the one suggested.</summary>
        private static readonly string[][] CausePrinciples =
        {
            new[] { "Structural strengthening", "Concrete restoration" },
            new[] { "Concrete restoration", "Protection against ingress" },
            new[] { "Concrete restoration", "Protection against ingress" },
            new[] { "Structural strengthening", "Concrete restoration" },
            new[] { "Structural strengthening", "Protection against ingress" },
            new[] { "Protection against ingress", "Concrete restoration" },
            new[] { "Protection against ingress", "Concrete restoration" },
            new[] { "Structural strengthening", "Concrete restoration" },
            new[] { "Preserving or restoring passivity", "Concrete restoration", "Protection against ingress" },
            new[] { "Concrete restoration", "Protection against ingress" },
            new[] { "Protection against ingress", "Preserving or restoring passivity", "Concrete restoration" },
            new[] { "Protection against ingress", "Structural strengthening", "Concrete restoration" }
        };

        /// <summary>
        /// The causes of deterioration; each list's index is its ID, and ID 0 is the "--Select--" entry.
        /// </summary>
        public static List<DetorCauseMethod> GetDetorCauses()
        {
            // The cause placeholder has an empty principle list, so selecting ID 0 offers no
            // principles.
            var causes = new List<DetorCauseMethod> { new DetorCauseMethod { ID = 0, MethodName = Select, PrincipleMethod = new List<PrincipleMethod>() } };
            for (int c = 0; c < CauseNames.Length; c++)
            {
                var principles = new List<PrincipleMethod> { new PrincipleMethod { ID = 0, MethodName = Select, MethodExamples = new List<MethodExample>() } };
                foreach (string principle in CausePrinciples[c])
                {
                    var methods = new List<MethodExample> { new MethodExample { ID = 0, Name = Select } };
                    // Select's index gives IDs 1..n after the placeholder: for "Concrete
                    // restoration", Surface cover replacement is 1, Polymer modified concrete
                    // cover replacement is 2 and Shotcreting is 3. A principle name missing from
                    // Principles throws KeyNotFoundException here.
                    methods.AddRange(Principles[principle].Select((name, m) => new MethodExample { ID = m + 1, Name = name }));
                    // The ID is the count before adding, so after the placeholder the IDs run 1,
                    // 2, 3 in CausePrinciples order. For Chloride Attack, Preserving or restoring
                    // passivity is 1, Concrete restoration is 2 and Protection against ingress is
                    // 3.
                    principles.Add(new PrincipleMethod { ID = principles.Count, MethodName = principle, MethodExamples = methods });
                }
                causes.Add(new DetorCauseMethod { ID = c + 1, MethodName = CauseNames[c], PrincipleMethod = principles });
            }
            return causes;
        }

        /// <summary>
        /// Cause ratings of the inspection, highest first (equal ratings in cause order).
        /// </summary>
        public static List<CauseRating> GetTopCauseRatings(InputFields input)
        {
            int[] ratings =
            {
                input.Impact_m1, input.Abrasion_m2, input.Erosion_m3, input.Overload_m4, input.Fatigue_m5,
                input.Temparature_p1, input.Shrinkage_p2, input.Settlment_p3,
                input.Chloride_c1, input.Sulphate_c2, input.Carbonation_c3, input.Alkal_Agg_c4
            };
            // OrderByDescending is a stable sort, so equal ratings keep cause order. With Overload
            // and Chloride at 4 and Erosion and Fatigue at 3, the result starts with IDs 4, 9, 3,
            // 5.
            return ratings.Select((rating, i) => new CauseRating { CauseId = i + 1, Rating = rating })
                          .OrderByDescending(x => x.Rating).ToList();
        }

        public static BridgeDecision GetDecision(InputFields input)
        {
            var decision = new BridgeDecision();
            decision.AdequacyParam.Add(GetFunctionalAdequacy(input));
            decision.SocialParams.Add(GetBridgeCriticality(input));

            // The list always holds twelve entries, so the first three indexes exist; on ties the
            // choice follows cause order.
            List<CauseRating> topCauses = GetTopCauseRatings(input);
            decision.MainDetorCause1 = topCauses[0].CauseId;
            decision.MainDetorCause2 = topCauses[1].CauseId;
            decision.MainDetorCause3 = topCauses[2].CauseId;
            // ID 1 is the first real principle of each cause, which is the suggested one, together
            // with the first method of that principle.
            decision.RemedialIntervension1 = decision.RemedialIntervension2 = decision.RemedialIntervension3 = 1;
            decision.RehabMethod1 = decision.RehabMethod2 = decision.RehabMethod3 = 1;

            // The principle reads the interventions set above, and the protocol reads the
            // principle's ratios and costs, so these steps must run in this order.
            decision.DecisionPrinciple = GetDecisionPrinciple(input, decision);
            decision.ProtocolDecision = GetProtocolDecision(input, decision.DecisionPrinciple);
            return decision;
        }

        /// <summary>
        /// Lanes pass with two or more lanes or with an adequate ADT, so ADT 4 on one lane fails
        /// both the lane and ADT checks. Overtopping passes only at waterway rating 1, so a
        /// waterway rating of 2 passes the waterway check but still makes the bridge inadequate.
        /// </summary>
        private static FunctionalAdequacy GetFunctionalAdequacy(InputFields input)
        {
            // Ratings run from 1 (good) to 5 (failed); 1 and 2 are adequate, as for every rating of the inspection.
            var adequacy = new FunctionalAdequacy
            {
                LaneAdequacy = input.TrafficLane >= 2 || input.ADT <= AdequateRating ? 1 : 0,
                ADTAdequacy = input.ADT <= AdequateRating ? 1 : 0,
                VerticalClearanceAdequacy = input.VerticalClearance <= AdequateRating ? 1 : 0,
                SpanLengthAdequacy = input.DeckGeometry <= AdequateRating ? 1 : 0,
                WaterwayAdequacy = input.WaterWay <= AdequateRating ? 1 : 0,
                OvertoppingAdequacy = input.WaterWay <= 1 ? 1 : 0
            };
            adequacy.LaneAdequacy_Desc = adequacy.LaneAdequacy == 1 ? $"{input.TrafficLane} lane(s) carry the traffic" : "A single lane cannot carry the traffic: widening is needed";
            adequacy.ADTAdequacy_Desc = adequacy.ADTAdequacy == 1 ? "Daily traffic is within the bridge's capacity" : "Daily traffic exceeds the bridge's capacity";
            adequacy.VerticalClearanceAdequacy_Desc = adequacy.VerticalClearanceAdequacy == 1 ? "Vertical clearance is adequate" : "Vertical clearance is below 4.57 meters";
            adequacy.SpanLengthAdequacy_Desc = adequacy.SpanLengthAdequacy == 1 ? $"Roadway over the {input.SpanLength} m span is wide enough" : $"Roadway over the {input.SpanLength} m span is too narrow";
            adequacy.WaterwayAdequacy_Desc = adequacy.WaterwayAdequacy == 1 ? "Waterway is adequate" : "Waterway is inadequate: overtopping delays traffic";
            adequacy.OvertoppingAdequacy_Desc = adequacy.OvertoppingAdequacy == 1 ? "Little chance of overtopping" : "Deck and approaches are overtopped";
            // The bridge is adequate only when all six flags are 1.
            bool adequate = adequacy.LaneAdequacy + adequacy.ADTAdequacy + adequacy.VerticalClearanceAdequacy + adequacy.SpanLengthAdequacy
                            + adequacy.WaterwayAdequacy + adequacy.OvertoppingAdequacy == 6;
            adequacy.Status = adequate ? "Functionally Adequate" : "Functionally Inadequate";
            return adequacy;
        }

        /// <summary>
        /// Status turns critical on a social-importance or economic-growth rating of 2 or less, or
        /// when age reaches the design service life. Alternate route and environmental impact only
        /// set their descriptions. By DesignServiceLife, age 50 is critical (50 &gt;= 50), ages 51
        /// to 99 are not (the limit becomes 100), and ages of 100 and over are.
        /// </summary>
        private static BridgeCriticality GetBridgeCriticality(InputFields input)
        {
            var sern = input.SERN;
            // Social importance 1 means the bridge is the only link; 1 and 2 make the bridge critical.
            bool critical = sern.SocialImp <= AdequateRating || sern.EconomicGrowth <= AdequateRating || input.BridgeAge >= DesignServiceLife(input);
            return new BridgeCriticality
            {
                Status = critical ? "Critical" : "Non Critical",
                BridgeAge = input.BridgeAge,
                SocialCriticality = sern.SocialImp <= AdequateRating ? "High: the bridge is an important or only link" : "Low: alternate links exist",
                EcoGrowthCriticality = sern.EconomicGrowth <= AdequateRating ? "High: the bridge joins inter-dependent economic areas" : "Low: negligible economic effect",
                AltRouteCriticality = sern.AlternateRoute <= AdequateRating ? "High: the alternate route is 15 Km or longer" : "Low: a short alternate route exists",
                TwoCenterConnCriticality = sern.SocialImp <= AdequateRating && sern.EconomicGrowth <= AdequateRating ? "Connects two important centres" : "No important connection",
                EcoGrowthPotential = sern.EnvImpact <= AdequateRating ? "Growth potential with low environmental impact" : "Growth limited by environmental impact"
            };
        }

        /// <summary>
        /// Age 15 gives an AgeToDSL of 15 / 50 = 0.3, and age 60 gives 60 / 100 = 0.6, so a bridge
        /// over 50 stays below 1 until age 100. The PricipleCause values copy the intervention IDs
        /// that GetDecision preset to 1.
        /// </summary>
        private static DecisionPrinciple GetDecisionPrinciple(InputFields input, BridgeDecision decision)
        {
            decimal dsl = DesignServiceLife(input);
            decimal estimate = input.EstimateForRehabilitation;
            var principle = new DecisionPrinciple
            {
                PricipleCause1 = decision.RemedialIntervension1,
                PricipleCause2 = decision.RemedialIntervension2,
                PricipleCause3 = decision.RemedialIntervension3,
                BridgeLocationCondition = input.WaterWay,
                AvgBSRN = input.BSRN,
                AgeToDSL = (input.BridgeAge / dsl).Round(2),
                AgeToMSL = input.BridgeAge > MedianServiceLife(input) ? "Age exceeds the median service life" : "Age is within the median service life",
                EstimateForRehabilitation = estimate,
                RICostToBudget = Ratio(estimate, input.DepartmentalBudget),
                RIToConstructionCost = Ratio(estimate, input.CapitalInvestment),
                LCCAAsPerAge = input.VOC_As_Per_Age + input.VOT_As_Per_Age
            };
            // Years of departmental budget the repair takes, and 5% escalation of its cost a year.
            principle.RIImplementationTime = principle.RICostToBudget;
            // An estimate of 6,000,000 against a budget of 5,000,000 gives a ratio of 1.2 years
            // and a loss of 6,000,000 × 0.05 × 1.2 = 360,000. A zero budget gives a ratio of 0 and
            // so no loss.
            principle.RIImplementationLoss = (estimate * 0.05M * principle.RIImplementationTime).Round(2);
            // Diversion, safety and speed: the longer the alternate route (rating 1: 35-50 Km), the dearer.
            decimal diversion = input.SERN.AlternateRoute >= 1 && input.SERN.AlternateRoute <= 5 ? (5 - input.SERN.AlternateRoute) * 0.05M : 0;
            principle.Diversion_Safty_Speed_Cost = (estimate * diversion).Round(2);
            // This 10% applies when fatigue, overload or chloride is rated worse than 2, and it
            // counts only in RevisedCostOfRI_AgedBridges.
            principle.Fatigue_Overload_Corrosion_Cost = input.Fatigue_m5 > AdequateRating || input.Overload_m4 > AdequateRating || input.Chloride_c1 > AdequateRating
                ? (estimate * 0.1M).Round(2) : 0;
            // This 25% applies for BSRN 4 or more; below 4 the high-BSRN revised cost equals the
            // diversion-revised cost.
            principle.HighBSRNCost = input.BSRN >= 4 ? (estimate * 0.25M).Round(2) : 0;
            return principle;
        }

        private static ProtocolDecision GetProtocolDecision(InputFields input, DecisionPrinciple principle)
        {
            decimal estimate = principle.EstimateForRehabilitation;
            // The diversion-revised cost is the base of the last three revised costs.
            decimal revised = estimate + principle.Diversion_Safty_Speed_Cost;
            // Reconstruction is advised when the repair costs half the construction cost or more,
            // or when AgeToDSL reaches 1, which means age 50, or age 100 and over.
            bool reconstruct = principle.RIToConstructionCost >= 0.5M || principle.AgeToDSL >= 1;
            // BSRN 1 or 2 gives high efficiency, 3 moderate, and 4 or more low. The aged-bridge
            // cost is a string that reads "Not Applicable" while the bridge is within its design
            // service life.
            return new ProtocolDecision
            {
                RICostComparedToBudget = reconstruct
                    ? "Yes, the repair costs half the construction or more, or the bridge has outlived its design service life: reconstruction is recommended"
                    : "No, the bridge can be repaired",
                RICostComparedToBudget2 = estimate <= input.DepartmentalBudget
                    ? "Yes, the remedial intervention is within the departmental budget"
                    : "No, the remedial intervention exceeds the departmental budget",
                RIEfficiency = input.BSRN <= AdequateRating ? "High: the structure is in good or satisfactory condition"
                    : input.BSRN < 4 ? "Moderate: the structure is in poor condition" : "Low: the structure is in critical condition",
                AgeWRTDSL = principle.AgeToDSL >= 1 ? "Yes, the bridge has outlived its design service life: load testing and structural assessment are essential"
                    : principle.AgeToDSL >= 0.5M ? "Yes, the bridge is past half its design service life: inspections are due every year"
                    : "No special requirement",
                AgeWRTDSL2 = input.BridgeAge > MedianServiceLife(input) ? "Yes, the bridge is older than the median service life for its cause of distress: strengthening is essential"
                    : "No critical issue",
                RevisedCostOfRI_Time = (estimate + principle.RIImplementationLoss).Round(2),
                RevisedCostOfRI_Diversion_Safty_Speed = revised.Round(2),
                RevisedCostOfRI_AgedBridges = principle.AgeToDSL >= 1 ? Convert.ToString((revised + principle.Fatigue_Overload_Corrosion_Cost).Round(2)) : "Not Applicable",
                RevisedCostOfRI_HighBSRN = (revised + principle.HighBSRNCost).Round(2)
            };
        }

        /// <summary>The design service life that applies: 50 years, or 100 for older bridges.</summary>
        private static decimal DesignServiceLife(InputFields input)
        {
            // Age 50 still gets 50 years while age 51 gets 100, which halves AgeToDSL: 50 / 50 = 1
            // but 51 / 100 = 0.51.
            return input.BridgeAge <= 50 ? 50 : 100;
        }

        private static decimal MedianServiceLife(InputFields input)
        {
            // Parsing ignores case, and a null or unparseable CauseOfDistress falls back to
            // Process.None. The split at age 50 matches DesignServiceLife.
            Process process = Enum.TryParse(input.CauseOfDistress, true, out Process cause) ? cause : Process.None;
            var calculateOutput = new DAL.CalculateOutput();
            return input.BridgeAge <= 50 ? calculateOutput.GetMin50Years(process) : calculateOutput.GetMin100Years(process);
        }

        private static decimal Ratio(decimal value, decimal of)
        {
            // A zero denominator gives 0 instead of throwing DivideByZeroException; 200 of 600
            // gives about 0.33.
            return of == 0 ? 0 : (value / of).Round(2);
        }
    }
}
