/*
 * Checks DecisionMakingAlogorithm against the one baseline from Input(), changing single fields
 * for the contrasting cases.
 */
using API;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace BridgeManagement.Tests
{
    /// <summary>The decision rules that FrmDecisionMaking shows and that CalculateOutput stores.</summary>
    public class DecisionMakingTests
    {
        /// <summary>
        /// In this baseline, all adequacy ratings are 2 or less with two lanes, the age is 15 and
        /// BSRN is 2. The estimate of 200 compares with a construction cost of 600 and a budget of
        /// 5,000,000. The highest cause ratings are Overload and Chloride at 4, then Erosion and
        /// Fatigue at 3.
        /// </summary>
        private static InputFields Input()
        {
            return new InputFields
            {
                BridgeAge = 15, TrafficLane = 2, SpanLength = 40, ADT = 2, DeckGeometry = 1, VerticalClearance = 1, WaterWay = 1,
                BSRN = 2, CauseOfDistress = "MECHANICAL", EstimateForRehabilitation = 200, DepartmentalBudget = 5000000, CapitalInvestment = 600,
                Impact_m1 = 2, Abrasion_m2 = 1, Erosion_m3 = 3, Overload_m4 = 4, Fatigue_m5 = 3, Temparature_p1 = 1, Shrinkage_p2 = 1,
                Settlment_p3 = 1, Chloride_c1 = 4, Sulphate_c2 = 1, Carbonation_c3 = 2, Alkal_Agg_c4 = 1
            };
        }

        [Fact]
        public void CausesPrinciplesAndMethodsAreSelectedByTheirIds()
        {
            List<DetorCauseMethod> causes = DecisionMakingAlogorithm.GetDetorCauses();

            // The list holds twelve causes plus the placeholder.
            Assert.Equal(13, causes.Count);
            Assert.Equal("--Select--", causes[0].MethodName);
            Assert.Equal("Overload (M4)", causes[4].MethodName);
            Assert.Equal("Alkali-Aggregate (C4)", causes[12].MethodName);
            Assert.All(causes, cause => Assert.Equal(causes.IndexOf(cause), cause.ID));
            // Placeholder principles (ID 0) are skipped because their MethodExamples lists are
            // empty.
            foreach (var principle in causes.Skip(1).SelectMany(c => c.PrincipleMethod).Where(p => p.ID != 0))
            {
                Assert.Equal("--Select--", principle.MethodExamples[0].Name);
                Assert.All(principle.MethodExamples, m => Assert.Equal(principle.MethodExamples.IndexOf(m), m.ID));
            }
            Assert.All(causes.Skip(1), c => Assert.Equal(Enumerable.Range(0, c.PrincipleMethod.Count), c.PrincipleMethod.Select(p => p.ID)));
        }

        [Fact]
        public void TopCausesAreTheHighestRatingsInCauseOrder()
        {
            List<CauseRating> ratings = DecisionMakingAlogorithm.GetTopCauseRatings(Input());

            // Ties at 4 keep cause order, so Overload (4) comes before Chloride (9), and likewise
            // Erosion (3) before Fatigue (5).
            Assert.Equal(new[] { 4, 9, 3, 5 }, ratings.Take(4).Select(r => r.CauseId));
            Assert.Equal(new[] { 4, 4, 3, 3 }, ratings.Take(4).Select(r => r.Rating));

            BridgeDecision decision = DecisionMakingAlogorithm.GetDecision(Input());
            // The decision takes the first three entries of that list.
            Assert.Equal(new[] { 4, 9, 3 }, new[] { decision.MainDetorCause1, decision.MainDetorCause2, decision.MainDetorCause3 });
            Assert.Equal(1, decision.RemedialIntervension1);
            Assert.Equal(1, decision.RehabMethod3);
        }

        [Fact]
        public void AdequacyFollowsTrafficAndLanes()
        {
            FunctionalAdequacy adequate = DecisionMakingAlogorithm.GetDecision(Input()).AdequacyParam.Single();
            Assert.Equal("Functionally Adequate", adequate.Status);

            InputFields busy = Input();
            busy.ADT = 4;
            busy.TrafficLane = 1;
            // With ADT 4 the ADT check fails, and with one lane the lane check fails as well,
            // while clearance stays adequate.
            FunctionalAdequacy inadequate = DecisionMakingAlogorithm.GetDecision(busy).AdequacyParam.Single();
            Assert.Equal("Functionally Inadequate", inadequate.Status);
            Assert.Equal(0, inadequate.LaneAdequacy);
            Assert.Equal(0, inadequate.ADTAdequacy);
            Assert.Equal(1, inadequate.VerticalClearanceAdequacy);
        }

        [Fact]
        public void ProtocolWeighsCostAgainstBudgetAndAgeAgainstDesignLife()
        {
            ProtocolDecision repair = DecisionMakingAlogorithm.GetDecision(Input()).ProtocolDecision;
            // A ratio of 200 / 600, about 0.33, is under half, and 15 / 50 = 0.3 is under 1, so
            // the bridge is repaired. The 200 fits within the 5,000,000 budget, and BSRN 2 adds no
            // high-BSRN cost, so the two revised costs are equal.
            Assert.StartsWith("No", repair.RICostComparedToBudget);
            Assert.StartsWith("Yes", repair.RICostComparedToBudget2);
            Assert.Equal("No critical issue", repair.AgeWRTDSL2);
            Assert.Equal(repair.RevisedCostOfRI_Diversion_Safty_Speed, repair.RevisedCostOfRI_HighBSRN);

            InputFields aged = Input();
            aged.BridgeAge = 60;
            aged.BSRN = 4;
            aged.EstimateForRehabilitation = 6000000;
            // A cost ratio of 6,000,000 / 600 = 10,000 advises reconstruction even though 60 / 100
            // = 0.6 is under the design life. The estimate of 6,000,000 exceeds the budget, and
            // BSRN 4 adds 25%, which is 1,500,000. The age check relies on the median service life
            // that CalculateOutput gives for MECHANICAL being below 60.
            ProtocolDecision rebuild = DecisionMakingAlogorithm.GetDecision(aged).ProtocolDecision;
            Assert.StartsWith("Yes", rebuild.RICostComparedToBudget);
            Assert.StartsWith("No", rebuild.RICostComparedToBudget2);
            Assert.StartsWith("Yes", rebuild.AgeWRTDSL2);
            Assert.True(rebuild.RevisedCostOfRI_HighBSRN > rebuild.RevisedCostOfRI_Diversion_Safty_Speed);
        }
    }
}
