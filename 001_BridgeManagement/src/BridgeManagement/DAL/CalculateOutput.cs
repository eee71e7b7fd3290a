/*
 * Turns one bridge inspection into a stored assessment result. CreateBridgeWithOutput copies
 * bridge and inspection ratings into an InputFields object, calls Calculate, and on success
 * attaches the inspection, a caution message and the three top deterioration causes before handing
 * the bridge to CommonClass.AddBridgeJson. Calculate derives service-life figures from a
 * mechanical, physical and chemical cause matrix, optionally adjusted through the SHM reduction
 * matrices. It then builds a 100-year life-cycle cost and benefit table with internal rates of
 * return and folds these into engineering, financial, sustainability and risk indices. Calculate
 * writes many derived values back onto the InputFields it receives, and any exception inside it
 * yields null.
 */
using API;
using BridgeManagement.Core;
using BridgeManagement.DAL.Extensions;
using BridgeManagement.Logger;
using BridgeManagement.Setttings;
using Excel.FinancialFunctions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace BridgeManagement.DAL
{
    /// <summary>
    /// Holds no fields, so an instance carries no state between calls; the static entry point
    /// creates a fresh instance only to reach the instance helpers.
    /// </summary>
    public class CalculateOutput
    {
        /// <summary>
        /// Returns true only when Calculate produced an Output. In that case the inspection is
        /// stamped, added to bridge.BridgeInspection and given the Output, and the bridge is handed
        /// on together with newInspection. On false nothing is added to the bridge. riskAnalysis
        /// may be null, in which case the risk index stays 0.
        /// </summary>
        public static Boolean CreateBridgeWithOutput(Bridge bridge, BridgeInspection inspection, RiskAnalysis riskAnalysis = null, Boolean newInspection = false)
        {
            InputFields input = new InputFields();

            input.BridgeId = bridge.BridgeId;
            // Year is the current calendar year, not the inspection year; Calculate uses it to
            // place the life-cycle table and as the reference for periodic maintenance, while the
            // standard cost table is looked up by InspectionDate.Year.
            input.Year = DateTime.Now.Year;
            input.InspectionDate = inspection.InspectionDate;

            input.BridgeName = bridge.BridgeName;
            input.LengthInMtr = bridge.OverallLength;
            input.TotalSpan = bridge.NoOfSpans;
            input.SpanLength = bridge.MaxSpanLength;
            input.TrafficLane = bridge.TrafficLane;
            input.RoadType = bridge.TypeOfRoad;
            input.BridgeAge = inspection.BridgeAge;
            input.PayLoad = bridge.LoadCapacity;
            input.DeckRating = inspection.DeckRating;
            input.SuperStructure = inspection.SuperStructure;
            input.SubStructure = inspection.SubStructure;
            input.Scour = inspection.Foundation;
            // BSRN averages the four condition ratings; for example 2, 3, 3 and 4 give 12 / 4 = 3.
            // It is later combined with BFRN into BSFRN, which Calculate rounds to a whole rating
            // for the critical weight lookup.
            input.BSRN = (input.DeckRating + input.SuperStructure + input.SubStructure + input.Scour) / 4;

            //Second Page Inputs
            //BFRN ---> Bridge Functionality Rating Number
            input.DeckGeometry = inspection.DeckGeometry;
            input.VerticalClearance = inspection.VerticalClearance;
            input.WaterWay = inspection.Waterway;
            input.ADT = inspection.ADT;
            // ADT here is a rating, since it is averaged into BFRN on the next line, and PCU is
            // the traffic weight Ratings maps that rating to; Calculate turns PCU into the yearly
            // vehicle volume BDV.
            input.PCU = Ratings.GetWeightByRating(input.ADT);
            input.BFRN = (input.DeckGeometry + input.VerticalClearance + input.WaterWay + input.ADT) / 4;
            // BSFRN is the mean of the structural and functional numbers; with BSRN 3 and BFRN 5
            // it is 4.
            input.BSFRN = (input.BSRN + input.BFRN) / 2;

            //SERN-->Network Importance Rating
            input.SERN.SocialImp = inspection.SocialImp;
            input.SERN.EconomicGrowth = inspection.EconimcGrowth;
            input.SERN.AlternateRoute = inspection.AlternateRoute;
            input.SERN.EnvImpact = inspection.EnvImpact;
            // SEBR averages the four network-importance ratings. The individual ratings are also
            // kept, because Calculate uses each of them as a key into the five-row socio-economic
            // cost table.
            input.SERN.SEBR = (input.SERN.SocialImp + input.SERN.EconomicGrowth + input.SERN.AlternateRoute + input.SERN.EnvImpact) / 4;

            //Thrid Page Inputs
            input.Impact_m1 = inspection.Impact;
            input.Abrasion_m2 = inspection.Abrasion;
            input.Erosion_m3 = inspection.Erosion;
            input.Overload_m4 = inspection.Overload;
            input.Fatigue_m5 = inspection.Fatigue;

            input.Temparature_p1 = inspection.Temperature;
            input.Shrinkage_p2 = inspection.Shrinkage;
            input.Settlment_p3 = inspection.Settlement;

            input.Chloride_c1 = inspection.Chloride;
            input.Sulphate_c2 = inspection.Sulphates;
            input.Carbonation_c3 = inspection.Carbonation;
            input.Alkal_Agg_c4 = inspection.AlkaliAggregate;

            // The twelve cause ratings are summed here only for reporting; Calculate copies this
            // total into IntermidiateCalc.TotalCause and rebuilds its own per-cause weights from
            // the individual fields.
            input.ToalOfCauseRating = (input.Impact_m1 + input.Abrasion_m2 + input.Erosion_m3 + input.Overload_m4 + input.Fatigue_m5 + input.Temparature_p1
                                    + input.Shrinkage_p2 + input.Settlment_p3 + input.Chloride_c1 + input.Sulphate_c2 + input.Carbonation_c3 + input.Alkal_Agg_c4);

            //Fourth Page Inputs
            //---- SHM Support for FRet
            input.IncludeSHM = inspection.IncludeSHM;
            // The SHM change rating is read only when SHM is included and is 0 otherwise; the
            // reduction step later adds 1 to it, and only the results 2, 3 and 4 select a
            // transition matrix.
            input.SHMChageRating = input.IncludeSHM ? Convert.ToInt32(inspection.SHMChageRating) : 0;

            //-- Cost Inputs
            input.ConstructionCostPerKm = inspection.ConstructionCost;
            // InvestmentPeriod shifts the start of the 100-year cost table, and ConRatioFinToEco
            // scales every yearly financial cost into the economic cost used in the benefit sums.
            input.InvestmentPeriod = inspection.InvestmentYears;
            input.ConRatioFinToEco = inspection.ConversionRatio;
            input.EstimateForRehabilitation = inspection.EstimateForRehabilitation;

            // A new instance is needed because Calculate and all its helpers are instance methods.
            DAL.CalculateOutput calculateOutput = new DAL.CalculateOutput();

            // Calculate also fills further fields of input (costs, weights, CauseOfDistress and
            // others) as a side effect, so input carries those values after this call. It returns
            // null on any exception or when no standard cost exists for the inspection year.
            Output result = calculateOutput.Calculate(input, bridge, riskAnalysis);

            if (result != null)
            {
                inspection.CreatedDate = DateTime.Now;
                inspection.URCbResult = input.URCbResult;
                // The inspection is attached only after a successful calculation, so a failed run
                // leaves the bridge's inspection list unchanged.
                bridge.BridgeInspection.Add(inspection);

                // The default message is replaced when any of sixteen ratings, the four condition
                // ratings and the twelve cause ratings, equals 4.
                result.CautionMessage = "Bridge is Safe";
                if (inspection.DeckRating == 4 || inspection.SuperStructure == 4 || inspection.SubStructure == 4 || inspection.Foundation == 4
                    || inspection.Impact == 4 || inspection.Erosion == 4 || inspection.Abrasion == 4 || inspection.Overload == 4 || inspection.Fatigue == 4 || inspection.Temperature == 4 || inspection.Shrinkage == 4 || inspection.Settlement == 4 ||
                   inspection.Chloride == 4 || inspection.Sulphates == 4 || inspection.Carbonation == 4 || inspection.AlkaliAggregate == 4)
                    result.CautionMessage = "-Bridge is in severe distress";
                // This test runs after the rating-4 test, so a single rating of 5 overrides the
                // severe-distress message; for example DeckRating 4 with Chloride 5 ends with the
                // extreme-danger text.
                if (inspection.DeckRating == 5 || inspection.SuperStructure == 5 || inspection.SubStructure == 5 || inspection.Foundation == 5
                    || inspection.Impact == 5 || inspection.Erosion == 5 || inspection.Abrasion == 5 || inspection.Overload == 5 || inspection.Fatigue == 5 || inspection.Temperature == 5 || inspection.Shrinkage == 5 || inspection.Settlement == 5 ||
                  inspection.Chloride == 5 || inspection.Sulphates == 5 || inspection.Carbonation == 5 || inspection.AlkaliAggregate == 5)
                    result.CautionMessage = "-Bridge is in extreme danger and should be closed for traffic";

                BridgeDecision bridgeDecision = result.BridgeDecision;
                // GetTopCauseRatings ranks the cause ratings held in input; the first three
                // entries are read by index, so the list must contain at least three or an
                // ArgumentOutOfRangeException leaves this method, which has no catch.
                List<CauseRating> causeRatings = DecisionMakingAlogorithm.GetTopCauseRatings(input);
                bridgeDecision.MainDetorCause1 = causeRatings[0].CauseId;
                bridgeDecision.MainDetorCause2 = causeRatings[1].CauseId;
                bridgeDecision.MainDetorCause3 = causeRatings[2].CauseId;

                inspection.Output = result;
                // The bridge is handed to CommonClass.AddBridgeJson last, after the Output and
                // decision causes are set, so it receives the complete result.
                CommonClass.AddBridgeJson(bridge, newInspection);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Runs the assessment in a fixed order: cause matrix and deterioration times, optional SHM
        /// adjustment, zeroing of design lives the bridge has outlived, year-specific cost
        /// constants, socio-economic cost table, 100-year life-cycle table with IRRs, then the
        /// three impact indices and the Output. Later stages read values earlier stages stored on
        /// input, so steps cannot be reordered freely. Any exception, including a division by zero,
        /// is logged and turned into a null result.
        /// </summary>
        public Output Calculate(InputFields input, Bridge bridge, RiskAnalysis riskAnalysis)
        {
            try
            {
                CauseMatrixOld causeMatrix = new CauseMatrixOld();
                // Each cause rating is inverted against W = 5, so rating 1 weighs 4, rating 4
                // weighs 1 and rating 5 weighs 0.
                Int32 W = 5;
                causeMatrix.MECH_M1 = W - input.Impact_m1;
                causeMatrix.MECH_M2 = W - input.Abrasion_m2;
                causeMatrix.MECH_M3 = W - input.Erosion_m3;
                causeMatrix.MECH_M4 = W - input.Overload_m4;
                causeMatrix.MECH_M5 = W - input.Fatigue_m5;
                causeMatrix.PHY_P1 = W - input.Temparature_p1;
                causeMatrix.PHY_P2 = W - input.Shrinkage_p2;
                causeMatrix.PHY_P3 = W - input.Settlment_p3;
                causeMatrix.CHEM_C1 = W - input.Chloride_c1;
                causeMatrix.CHEM_C2 = W - input.Sulphate_c2;
                causeMatrix.CHEM_C3 = W - input.Carbonation_c3;
                causeMatrix.CHEM_C4 = W - input.Alkal_Agg_c4;

                // Per-process totals of the inverted weights; all ratings 3 give 10 mechanical, 6
                // physical and 8 chemical, 24 in all.
                causeMatrix.Sum_M = causeMatrix.MECH_M1 + causeMatrix.MECH_M2 + causeMatrix.MECH_M3 + causeMatrix.MECH_M4 + causeMatrix.MECH_M5;
                causeMatrix.Sum_P = causeMatrix.PHY_P1 + causeMatrix.PHY_P2 + causeMatrix.PHY_P3;
                causeMatrix.Sum_C = causeMatrix.CHEM_C1 + causeMatrix.CHEM_C2 + causeMatrix.CHEM_C3 + causeMatrix.CHEM_C4;
                causeMatrix.Sum_M_P_C = causeMatrix.Sum_M + causeMatrix.Sum_P + causeMatrix.Sum_C;

                // Each cause weight is divided by the total of all twelve weights and rounded to
                // four places. Example: all ratings 3 give weights of 2, a total of 24 and 2 / 24
                // = 0.0833 for each cause. When every rating is 5 the total is 0, the decimal
                // division throws and Calculate returns null.
                causeMatrix.Avg_MECH_M1 = (causeMatrix.MECH_M1 / (decimal)causeMatrix.Sum_M_P_C).Round(4);
                causeMatrix.Avg_MECH_M2 = (causeMatrix.MECH_M2 / (decimal)causeMatrix.Sum_M_P_C).Round(4);
                causeMatrix.Avg_MECH_M3 = (causeMatrix.MECH_M3 / (decimal)causeMatrix.Sum_M_P_C).Round(4);
                causeMatrix.Avg_MECH_M4 = (causeMatrix.MECH_M4 / (decimal)causeMatrix.Sum_M_P_C).Round(4);
                causeMatrix.Avg_MECH_M5 = (causeMatrix.MECH_M5 / (decimal)causeMatrix.Sum_M_P_C).Round(4);

                causeMatrix.Avg_PHY_P1 = (causeMatrix.PHY_P1 / (decimal)causeMatrix.Sum_M_P_C).Round(4);
                causeMatrix.Avg_PHY_P2 = (causeMatrix.PHY_P2 / (decimal)causeMatrix.Sum_M_P_C).Round(4);
                causeMatrix.Avg_PHY_P3 = (causeMatrix.PHY_P3 / (decimal)causeMatrix.Sum_M_P_C).Round(4);

                causeMatrix.Avg_CHEM_C1 = (causeMatrix.CHEM_C1 / (decimal)causeMatrix.Sum_M_P_C).Round(4);
                causeMatrix.Avg_CHEM_C2 = (causeMatrix.CHEM_C2 / (decimal)causeMatrix.Sum_M_P_C).Round(4);
                causeMatrix.Avg_CHEM_C3 = (causeMatrix.CHEM_C3 / (decimal)causeMatrix.Sum_M_P_C).Round(4);
                causeMatrix.Avg_CHEM_C4 = (causeMatrix.CHEM_C4 / (decimal)causeMatrix.Sum_M_P_C).Round(4);

                // AM, AP and AC are plain averages of the raw ratings per process, rounded to two
                // places; with all ratings 3 each is 3.00.
                causeMatrix.AM = ((decimal)(input.Impact_m1 + input.Abrasion_m2 + input.Erosion_m3 + input.Overload_m4 + input.Fatigue_m5) / 5).Round(2);
                causeMatrix.AP = ((decimal)(input.Temparature_p1 + input.Shrinkage_p2 + input.Settlment_p3) / 3).Round(2);
                causeMatrix.AC = ((decimal)(input.Chloride_c1 + input.Sulphate_c2 + input.Carbonation_c3 + input.Alkal_Agg_c4) / 4).Round(2);
                // The largest process average decides the governing process below; ties are
                // resolved in mechanical, physical, chemical order.
                causeMatrix.Max_AM_AP_AC = (new[] { causeMatrix.AM, causeMatrix.AP, causeMatrix.AC }).Max();

                // The averages are rounded to whole ratings to index the 5- and 10-year percentage
                // tables; a value outside 1 to 5 makes those tables return 0.
                Int32 rounded_AM = (Int32)causeMatrix.AM.Round(0);
                Int32 rounded_AP = (Int32)causeMatrix.AP.Round(0);
                Int32 rounded_AC = (Int32)causeMatrix.AC.Round(0);
                Int32 rounded_maxAvg_M_P_C = Convert.ToInt32(causeMatrix.Max_AM_AP_AC);

                //Table 5-Year Values(%)
                causeMatrix.MYear_5 = GetMPCYearValue_Table5("M", rounded_AM);
                causeMatrix.PYear_5 = GetMPCYearValue_Table5("P", rounded_AP);
                causeMatrix.CYear_5 = GetMPCYearValue_Table5("C", rounded_AC);

                //Table 10-Year Values(%)
                causeMatrix.MYear_10 = GetMPCYearValue_Table10("M", rounded_AM);
                causeMatrix.PYear_10 = GetMPCYearValue_Table10("P", rounded_AP);
                causeMatrix.CYear_10 = GetMPCYearValue_Table10("C", rounded_AC);

                // The normalised weights are regrouped per process; with all ratings 3 the sums
                // are 0.4165 mechanical, 0.2499 physical and 0.3332 chemical, which need not add
                // up to exactly 1 because of the four-place rounding.
                causeMatrix.Sum_Avg_M = causeMatrix.Avg_MECH_M1 + causeMatrix.Avg_MECH_M2 + causeMatrix.Avg_MECH_M3 + causeMatrix.Avg_MECH_M4 + causeMatrix.Avg_MECH_M5;
                causeMatrix.Sum_Avg_P = causeMatrix.Avg_PHY_P1 + causeMatrix.Avg_PHY_P2 + causeMatrix.Avg_PHY_P3;
                causeMatrix.Sum_Avg_C = causeMatrix.Avg_CHEM_C1 + causeMatrix.Avg_CHEM_C2 + causeMatrix.Avg_CHEM_C3 + causeMatrix.Avg_CHEM_C4;
                causeMatrix.Sum_Avg_M_P_C = causeMatrix.Sum_Avg_M + causeMatrix.Sum_Avg_P + causeMatrix.Sum_Avg_C;
                // The deterioration times are divided by the age: a bridge in its first year counts as one year old
                causeMatrix.BridgeAge = Math.Max(input.BridgeAge, 1);

                // Because Max_AM_AP_AC is taken from the same three values, one branch always
                // matches, so process never stays None here and the median-life divisors below are
                // non-zero.
                Process process = Process.None;
                if (causeMatrix.AM == causeMatrix.Max_AM_AP_AC)
                {
                    process = Process.Mechanical;
                    input.CauseOfDistress = "MECHANICAL";
                }
                else if (causeMatrix.AP == causeMatrix.Max_AM_AP_AC)
                {
                    process = Process.Physical;
                    input.CauseOfDistress = "PHYSICAL";
                }
                else if (causeMatrix.AC == causeMatrix.Max_AM_AP_AC)
                {
                    process = Process.Chemical;
                    input.CauseOfDistress = "CHEMICAL";
                }

                // Median service lives are fixed per governing process, for example 21.86 and
                // 36.65 for mechanical, and act as divisors for the second age ratio.
                causeMatrix.Min50Years = GetMin50Years(process);
                causeMatrix.Min100Years = GetMin100Years(process);

                // This block computes a parallel set of deterioration times from the SHM reduction
                // matrices; when SHM is off the PostSHM fields keep their initial values.
                if (input.IncludeSHM)
                {
                    List<CM> cm = new List<CM>();
                    // Five rows pair the causes by position: row 1 holds impact, temperature and
                    // chloride, row 4 has no physical cause and row 5 holds only fatigue.
                    // GetPerformanceReductionRatings reads these rows by index, so the order
                    // matters.
                    cm.Add(new CM { M = input.Impact_m1, P = input.Temparature_p1, C = input.Chloride_c1 });
                    cm.Add(new CM { M = input.Abrasion_m2, P = input.Shrinkage_p2, C = input.Sulphate_c2 });
                    cm.Add(new CM { M = input.Erosion_m3, P = input.Settlment_p3, C = input.Carbonation_c3 });
                    cm.Add(new CM { M = input.Overload_m4, C = input.Alkal_Agg_c4 });
                    cm.Add(new CM { M = input.Fatigue_m5 });

                    // The raw change rating is passed on; the callee increments it to choose one
                    // of three transition bands.
                    DetetiotionLife shmRatings = CalculateSHMIntegration(cm, input.SHMChageRating);
                    causeMatrix.Sum_50TimeMultiPostSHM = shmRatings.Deteriotion50YearLife;
                    causeMatrix.Sum_100TimeMultiPostSHM = shmRatings.Deteriotion100YearLife;

                    // The PostSHM ratios follow the same pattern as the plain ones below but round
                    // to three places instead of two.
                    causeMatrix.Age50Times1PostSHM = ((causeMatrix.Sum_50TimeMultiPostSHM / causeMatrix.BridgeAge)).Round(3);
                    causeMatrix.Age100Times1PostSHM = ((causeMatrix.Sum_100TimeMultiPostSHM / causeMatrix.BridgeAge)).Round(3);

                    // The SHM ratios share the median-life divisors of the plain figures, so the
                    // governing process also steers the SHM results.
                    causeMatrix.Age50Times2PostSHM = ((causeMatrix.Sum_50TimeMultiPostSHM / causeMatrix.Min50Years)).Round(3);
                    causeMatrix.Age100Times2PostSHM = ((causeMatrix.Sum_100TimeMultiPostSHM / causeMatrix.Min100Years)).Round(3);

                    causeMatrix.Sum_50Times_1_2PostSHM = causeMatrix.Age50Times1PostSHM + causeMatrix.Age50Times2PostSHM;
                    causeMatrix.Sum_100Times_1_2PostSHM = causeMatrix.Age100Times1PostSHM + causeMatrix.Age100Times2PostSHM;

                    causeMatrix.Abl50YearsPostSHM = (causeMatrix.Sum_50TimeMultiPostSHM * causeMatrix.Sum_50Times_1_2PostSHM).Round(2);
                    causeMatrix.Abl100YearsPostSHM = (causeMatrix.Sum_100TimeMultiPostSHM * causeMatrix.Sum_100Times_1_2PostSHM).Round(2);
                }
                // The 50-year deterioration time weights each process's share by its 5-year table
                // value. With all ratings 3: 0.4165 × 4 + 0.2499 × 3 + 0.3332 × 2 = 3.0821,
                // rounded to 3.08. The 100-year figure uses the 10-year table in the same way.
                causeMatrix.Sum_50TimeMulti = ((causeMatrix.Sum_Avg_M * causeMatrix.MYear_5) + (causeMatrix.Sum_Avg_P * causeMatrix.PYear_5) + (causeMatrix.Sum_Avg_C * causeMatrix.CYear_5)).Round(2);
                causeMatrix.Sum_100TimeMulti = ((causeMatrix.Sum_Avg_M * causeMatrix.MYear_10) + (causeMatrix.Sum_Avg_P * causeMatrix.PYear_10) + (causeMatrix.Sum_Avg_C * causeMatrix.CYear_10)).Round(2);

                // Age50Times1 compares the deterioration time with the bridge age, which is at
                // least 1, and Age50Times2 with the median life. Continuing the example at age 10
                // with a mechanical process: 3.08 / 10 = 0.31 and 3.08 / 21.86 = 0.14.
                causeMatrix.Age50Times1 = ((causeMatrix.Sum_50TimeMulti / causeMatrix.BridgeAge)).Round(2);
                causeMatrix.Age100Times1 = ((causeMatrix.Sum_100TimeMulti / causeMatrix.BridgeAge)).Round(2);
                causeMatrix.Age50Times2 = ((causeMatrix.Sum_50TimeMulti / causeMatrix.Min50Years)).Round(2);
                causeMatrix.Age100Times2 = ((causeMatrix.Sum_100TimeMulti / causeMatrix.Min100Years)).Round(2);

                causeMatrix.Sum_50Times_1_2 = causeMatrix.Age50Times1 + causeMatrix.Age50Times2;
                causeMatrix.Sum_100Times_1_2 = causeMatrix.Age100Times1 + causeMatrix.Age100Times2;

                // Absolute balance life multiplies the deterioration time by the sum of its two
                // ratios: 3.08 × (0.31 + 0.14) = 3.08 × 0.45 = 1.39 in the running example.
                causeMatrix.Abl50Years = (causeMatrix.Sum_50TimeMulti * causeMatrix.Sum_50Times_1_2).Round(2);
                causeMatrix.Abl100Years = (causeMatrix.Sum_100TimeMulti * causeMatrix.Sum_100Times_1_2).Round(2);



                // Graph keys depend only on the governing process and may be replaced with NA
                // below.
                causeMatrix.Graph50Years = Get50YearsGraph(process);
                causeMatrix.Graph100Years = Get100YearsGraph(process);



                // A bridge older than 50 years has outlived the 50-year design life, so every
                // 50-year figure, the SHM ones included, is zeroed and its graph set to NA; this
                // overwrites values computed above, so it must stay after them.
                if (input.BridgeAge > 50)
                {
                    causeMatrix.Sum_50TimeMulti = 0;
                    causeMatrix.Min50Years = 0;
                    causeMatrix.Abl50Years = 0;

                    causeMatrix.Sum_50TimeMultiPostSHM = 0;
                    causeMatrix.Abl50YearsPostSHM = 0;

                    causeMatrix.Graph50Years = "NA";

                    // Only bridges older than 100 years also lose the 100-year figures; an age of
                    // exactly 50 or 100 keeps its results.
                    if (input.BridgeAge > 100)
                    {
                        causeMatrix.Sum_100TimeMulti = 0;
                        causeMatrix.Min100Years = 0;
                        causeMatrix.Abl100Years = 0;

                        causeMatrix.Sum_100TimeMultiPostSHM = 0;
                        causeMatrix.Abl100YearsPostSHM = 0;

                        causeMatrix.Graph100Years = "NA";
                    }

                }



                //Year Specific Constatnts
                StandardCost standardCost = CommonClass.GetStandardCost(input.InspectionDate.Year);
                Decimal AvgSalInAus = Constants.AvgSalInAus;
                Decimal FuelCostperLtr = Constants.FuelCostperLtr;
                Decimal PassengerPerVehicle = Constants.PassengerPerVehicle;
                Int32 AvgSpeedperHr = Constants.AvgSpeedperHr;
                Int32 EmmissionPerLtr_In_Gm = Constants.EmmissionPerLtr_In_Gm;
                Int32 ConsumtionRatePerLtr = Constants.ConsumtionRatePerLtr;
                // The Constants defaults are overwritten whenever a standard cost exists; without
                // one Calculate returns null at once, so the caller reports failure and stores
                // nothing.
                if (standardCost != null)
                {
                    AvgSalInAus = standardCost.AvgSalary;
                    FuelCostperLtr = standardCost.FuelCost;
                    PassengerPerVehicle = standardCost.PassangerPerVehical;
                    AvgSpeedperHr = standardCost.AvgSpeed;
                    EmmissionPerLtr_In_Gm = standardCost.EmmisionPerLtr;
                    ConsumtionRatePerLtr = standardCost.ConsumtionRate;
                }
                else
                {
                    return null;
                }
                //Financial Calculation
                Decimal BDV = (decimal)(input.PCU * 365) / 1000000; //Average Daily Traffic in * 365/Number of Vehicles in Million
                // The coefficients turn salary and fuel price into cost per vehicle; the
                // time-based ones divide the salary by 40, so a salary value of 1200 with 1.5
                // passengers per vehicle gives 1200 / 40 × 1.5 = 45.
                Decimal VOTCoefficentBase = AvgSalInAus / 40 * PassengerPerVehicle;
                Decimal VOCCoefficentGrowth = AvgSalInAus / 40 * FuelCostperLtr * 0.4M;
                Decimal VOCCoefficentEI = 0.4M * FuelCostperLtr * AvgSalInAus / 5;
                Decimal VOCCoefficentAlternateRoute = (FuelCostperLtr / ConsumtionRatePerLtr);
                Decimal VOTCoefficentAlternateRoute = AvgSalInAus / 40 * PassengerPerVehicle;
                // The environmental coefficient is negative by construction: 2000 grams per litre
                // at a consumption rate of 10 gives -2000 × 10 / 1000 = -20. Its sign carries
                // through to IEI and NegativeEI, and the intangible benefit ratio later negates it
                // back.
                Decimal VOCCoefficentEnvImpact = (decimal)(-1 * EmmissionPerLtr_In_Gm) * ConsumtionRatePerLtr / 1000;

                #region Pending
                //    (1)	Social Impact ($/m*365days*1,000,000)
                List<LCCA_SocioEconomic> socialImpactMatrix = new List<LCCA_SocioEconomic>();
                socialImpactMatrix.Add(new LCCA_SocioEconomic
                {
                    Rating = 1,
                    SocialImp = (VOTCoefficentBase * 0.015M * BDV).Round(2),
                    EconomicGrowth = ((VOCCoefficentGrowth + VOCCoefficentEI * 0.2M) * BDV).Round(2),
                    AlternateRoute = ((VOCCoefficentAlternateRoute + 0.0833M * VOTCoefficentAlternateRoute) * BDV).Round(2),
                    EnvImpact = (VOCCoefficentEnvImpact * 0.05M * BDV).Round(2),
                });
                socialImpactMatrix.Add(new LCCA_SocioEconomic
                {
                    Rating = 2,
                    SocialImp = (VOTCoefficentBase * 0.025M * BDV).Round(2),
                    EconomicGrowth = ((VOCCoefficentGrowth + VOCCoefficentEI * 0.4M) * BDV).Round(2),
                    AlternateRoute = ((10 * VOCCoefficentAlternateRoute + 0.25M * VOTCoefficentAlternateRoute) * BDV).Round(2),
                    EnvImpact = (VOCCoefficentEnvImpact * 0.15M * BDV).Round(2),
                });
                socialImpactMatrix.Add(new LCCA_SocioEconomic
                {
                    Rating = 3,
                    SocialImp = (VOTCoefficentBase * 0.04M * BDV).Round(2),
                    EconomicGrowth = ((VOCCoefficentGrowth + VOCCoefficentEI * 0.6M) * BDV).Round(2),
                    AlternateRoute = ((20 * VOCCoefficentAlternateRoute + 0.416666667M * VOTCoefficentAlternateRoute) * BDV).Round(2),
                    EnvImpact = (VOCCoefficentEnvImpact * 0.3M * BDV).Round(2),
                });
                socialImpactMatrix.Add(new LCCA_SocioEconomic
                {
                    Rating = 4,
                    SocialImp = (VOTCoefficentBase * 0.065M * BDV).Round(2),
                    EconomicGrowth = ((VOCCoefficentGrowth + VOCCoefficentEI * 0.75M) * BDV).Round(2),
                    AlternateRoute = ((30 * VOCCoefficentAlternateRoute + 0.666666667M * VOTCoefficentAlternateRoute) * BDV).Round(2),
                    EnvImpact = (VOCCoefficentEnvImpact * 0.4M * BDV).Round(2),
                });
                socialImpactMatrix.Add(new LCCA_SocioEconomic
                {
                    Rating = 5,
                    SocialImp = (VOTCoefficentBase * 0.1M * BDV).Round(2),
                    EconomicGrowth = ((VOCCoefficentGrowth + VOCCoefficentEI * 0.9M) * BDV).Round(2),
                    AlternateRoute = ((50 * VOCCoefficentAlternateRoute + VOTCoefficentAlternateRoute) * BDV).Round(2),
                    EnvImpact = (VOCCoefficentEnvImpact * 0.7M * BDV).Round(2),
                });

                //    (2)   Economic Gross($/m2*365days*1,000,000)=###
                List<Vehical> vehicles = StaticTable.GetVehicalsData();
                // Each vehicle coefficient is summed over the whole table and divided by a fixed
                // 5, which equals the mean only when the table holds five rows.
                decimal varA = vehicles.Sum(x => x.A) / 5;
                decimal varB = vehicles.Sum(x => x.B) / 5;
                decimal varC0 = vehicles.Sum(x => x.C0) / 5;
                decimal varC1 = vehicles.Sum(x => x.C1) / 5;
                decimal varC2 = vehicles.Sum(x => x.C2) / 5;

                // VOC falls with speed through B / speed, while VOT is a quadratic in speed; their
                // mean times BDV becomes the yearly operating saving stored in input.VOC.
                decimal VOC = varA + varB / AvgSpeedperHr;
                decimal VOT = varC0 + varC1 * AvgSpeedperHr + varC2 * AvgSpeedperHr * AvgSpeedperHr;
                decimal Average_VOCVOT = (VOC + VOT) / 2;

                decimal TimeCostPerAvgVehical = Average_VOCVOT * BDV;  //Depreciation + Fuel + Time+maintenance      VOC
                // The disruption time cost applies a 0.4 factor and a divisor of 35 to the salary;
                // multiplied by BDV it becomes input.VOT, the yearly time saving.
                decimal TimeCostPerAvgVehicalForDisruption = 0.4M * AvgSalInAus / 35 * PassengerPerVehicle;
                decimal TimeCostPerAvgVehicalForDisruption_ByDay = TimeCostPerAvgVehicalForDisruption * BDV;

                // Maintenance rates are fractions of the capital investment: 0.002 yearly for the
                // first ten years, 1.4 times that (0.0028) up to year 40 and 1.5 times again
                // (0.0042) afterwards; periodic work is 0.01, then 1.25 times that (0.0125) after
                // 40 years, and inspection and repair 0.015.
                decimal cost2dot85 = 0.002M;
                decimal cost14dot15 = 1.4M * cost2dot85;
                decimal cost20 = 1.5M * cost14dot15;
                decimal cost50 = 0.01M;
                decimal cost125 = 1.25M * cost50;
                decimal cost500 = 0.015M;

                input.DepartmentalBudget = standardCost.DepartmentalCost;
                // CostPerLane is the construction cost per kilometre split across the traffic
                // lanes; GetCapitalCost uses it for the charge at offset 40 and the later 4%
                // charges.
                input.CostPerLane = input.ConstructionCostPerKm / input.TrafficLane;
                // Capital investment converts the per-kilometre cost to the bridge length:
                // 5,000,000 per km over 200 m gives 1,000,000, making the yearly maintenance
                // 2,000, 2,800 and 4,200 and inspection and repair 15,000.
                input.CapitalInvestment = ((input.ConstructionCostPerKm * input.LengthInMtr) / 1000);
                input.AnualMaintCostPerKmPerYear = cost2dot85 * input.CapitalInvestment;
                input.AnualMaintCostFirst10To40Yr = cost14dot15 * input.CapitalInvestment;
                input.AnualMaintCostPost40Yrs = cost20 * input.CapitalInvestment;
                input.PeriodicMaintCostPerKmPer7YearTo40Yrs = cost50 * input.CapitalInvestment;
                input.PeriodicMaintCostPerKmPerAfter40Yrs = cost125 * input.CapitalInvestment;
                input.InspectionAndRepairCost = cost500 * input.CapitalInvestment;
                input.VOC = TimeCostPerAvgVehical;
                input.VOT = Convert.ToDecimal(TimeCostPerAvgVehicalForDisruption_ByDay);

                // The four division shares of 20%, 25%, 30% and 25% add up to the whole capital
                // investment; they become the four leading rows of the cash flow.
                input.Division1 = input.CapitalInvestment * 0.2M;
                input.Division2 = input.CapitalInvestment * 0.25M;
                input.Division3 = input.CapitalInvestment * 0.3M;
                input.Division4 = input.CapitalInvestment * 0.25M;

                // Crossing time is the length in kilometres divided by 50; 200 m gives 0.2 / 50 =
                // 0.004.
                input.TimeToCross = (decimal)input.LengthInMtr / 1000 / 50;//Km this is Time to cross the length in KM
                input.LengthRating = Ratings.GetLengthRating(input.LengthInMtr);
                input.SpanLengthRating = Ratings.GetSpanLengthRating(input.SpanLength);
                input.PayloadRating = Ratings.GetPayloadRating(input.PayLoad);

                // Both the structural-functional and the network numbers are rounded to whole
                // ratings before the critical-weight lookup; CW plus the influence weight IW gives
                // WSum, which enters the engineering index divided by 100.
                input.CW = Ratings.GetCriticalRating((Int32)input.BSFRN.Round(0), (Int32)input.SERN.SEBR.Round(0));
                input.AvgRatingRLLS = (decimal)(input.RoadType + input.LengthRating + input.SpanLengthRating + input.PayloadRating) / 4;
                // Math.Round uses AwayFromZero here, so an average of 2.5 becomes 3, where the
                // default banker's rounding would give 2.
                input.IW = Ratings.GetInfluenceRating((Int32)Math.Round(input.AvgRatingRLLS, MidpointRounding.AwayFromZero), input.ADT);
                input.WSum = input.CW + input.IW;

                // Each SERN rating selects its row of the socio-economic table; a rating outside 1
                // to 5 finds no row and the cost falls back to 0.
                LCCA_SocioEconomic lCCA_sI = socialImpactMatrix.FirstOrDefault(x => x.Rating == input.SERN.SocialImp);
                input.ISI = lCCA_sI != null ? lCCA_sI.SocialImp : 0;
                LCCA_SocioEconomic lCCA_eG = socialImpactMatrix.FirstOrDefault(x => x.Rating == input.SERN.EconomicGrowth);
                input.IEG = lCCA_eG != null ? lCCA_eG.EconomicGrowth : 0;
                LCCA_SocioEconomic lCCA_aR = socialImpactMatrix.FirstOrDefault(x => x.Rating == input.SERN.AlternateRoute);
                input.IAR = lCCA_aR != null ? lCCA_aR.AlternateRoute : 0;
                LCCA_SocioEconomic lCCA_eI = socialImpactMatrix.FirstOrDefault(x => x.Rating == input.SERN.EnvImpact);
                input.IEI = lCCA_eI != null ? lCCA_eI.EnvImpact : 0;



                List<LCCA> lCCAsInWhile = new List<LCCA>();
                // Division rows carry only capital cost, with every benefit at 0, so each enters
                // the cash flow as a negative net benefit; GetLCCA labels them with the given text
                // instead of a year.
                List<LCCA> divisionList = new List<LCCA>() {
                    GetLCCA(input, 0, 0, input.Division1, 0, 0, true, "1st Division")
                    ,GetLCCA(input, 0, 0, input.Division2, 0, 0, true, "2nd Division")
                    ,GetLCCA(input, 0, 0, input.Division3, 0, 0, true, "3rd Division")
                    ,GetLCCA(input, 0, 0, input.Division4, 0, 0, true, "4th Division")
                };



                Int32 i = 0;
                Int32 firstCapitalCostEndYear = 0;

                // startYear places offset 0 of the table at the current year minus the age plus
                // the investment period; a current year Y, age 10 and period 2 give Y − 8. The
                // cast drops any fractional part of InvestmentPeriod.
                Int32 startYear = input.Year - input.BridgeAge + (Int32)input.InvestmentPeriod;
                firstCapitalCostEndYear = startYear;

                // Because the divisions sum to the full investment, this is 4% of the capital
                // investment, such as 40,000 for 1,000,000; the loop keeps this amount for the
                // rows below offset 20.
                decimal totalCapitalCost = divisionList.Sum(x => x.CapitalCost) * 0.04M;
                // firstCapitalCostEndYear equals startYear at this point, so the first tier
                // applies and the opening row carries the 0.002 rate.
                decimal regularMaint = (firstCapitalCostEndYear < startYear + 10) ? input.AnualMaintCostPerKmPerYear : (firstCapitalCostEndYear < startYear + 40) ? input.AnualMaintCostFirst10To40Yr : (firstCapitalCostEndYear > startYear + 40) ? input.AnualMaintCostPost40Yrs : 0;


                // MPCYear supplies minimum and maximum ages per process for the 5- and 10-year
                // schedules; each logical test is true only when the bridge age lies strictly
                // between them.
                MPCYear mpcYear = new MPCYear();

                ///Assuming data is valid
                mpcYear.LogicalTest_5Yr_M = input.BridgeAge < mpcYear.MaxAge_5Yr_M && input.BridgeAge > mpcYear.MinAge_5Yr_M;
                mpcYear.LogicalTest_5Yr_P = input.BridgeAge < mpcYear.MaxAge_5Yr_P && input.BridgeAge > mpcYear.MinAge_5Yr_P;
                mpcYear.LogicalTest_5Yr_C = input.BridgeAge < mpcYear.MaxAge_5Yr_C && input.BridgeAge > mpcYear.MinAge_5Yr_C;

                mpcYear.LogicalTest_10Yr_M = input.BridgeAge < mpcYear.MaxAge_10Yr_M && input.BridgeAge > mpcYear.MinAge_10Yr_M;
                mpcYear.LogicalTest_10Yr_P = input.BridgeAge < mpcYear.MaxAge_10Yr_P && input.BridgeAge > mpcYear.MinAge_10Yr_P;
                mpcYear.LogicalTest_10Yr_C = input.BridgeAge < mpcYear.MaxAge_10Yr_C && input.BridgeAge > mpcYear.MinAge_10Yr_C;

                // The schedule bounds of the governing process are picked here; process is never
                // None at this point, so the 0 and false fallbacks are not reached.
                decimal MinAge_5Yr_S = (process == Process.Mechanical) ? mpcYear.MinAge_5Yr_M : (process == Process.Physical) ? mpcYear.MinAge_5Yr_P : (process == Process.Chemical) ? mpcYear.MinAge_5Yr_C : 0;
                decimal MaxAge_5Yr_S = (process == Process.Mechanical) ? mpcYear.MaxAge_5Yr_M : (process == Process.Physical) ? mpcYear.MaxAge_5Yr_P : (process == Process.Chemical) ? mpcYear.MaxAge_5Yr_C : 0;
                bool LogicalTest_5Yr_S = (process == Process.Mechanical) ? mpcYear.LogicalTest_5Yr_M : (process == Process.Physical) ? mpcYear.LogicalTest_5Yr_P : (process == Process.Chemical) ? mpcYear.LogicalTest_5Yr_C : false;


                decimal MinAge_10Yr_S = (process == Process.Mechanical) ? mpcYear.MinAge_10Yr_M : (process == Process.Physical) ? mpcYear.MinAge_10Yr_P : (process == Process.Chemical) ? mpcYear.MinAge_10Yr_C : 0;
                decimal MaxAge_10Yr_S = (process == Process.Mechanical) ? mpcYear.MaxAge_10Yr_M : (process == Process.Physical) ? mpcYear.MaxAge_10Yr_P : (process == Process.Chemical) ? mpcYear.MaxAge_10Yr_C : 0;
                bool LogicalTest_10Yr_S = (process == Process.Mechanical) ? mpcYear.LogicalTest_10Yr_M : (process == Process.Physical) ? mpcYear.LogicalTest_10Yr_P : (process == Process.Chemical) ? mpcYear.LogicalTest_10Yr_C : false;


                // Each schedule starts at the bridge age when the age lies inside the process's
                // window, otherwise at the window's maximum age.
                decimal _5YrScount = LogicalTest_5Yr_S ? input.BridgeAge : MaxAge_5Yr_S;
                decimal _10YrScount = LogicalTest_10Yr_S ? input.BridgeAge : MaxAge_10Yr_S;

                List<MajorCost> Mpc_C2_C4_values = new List<MajorCost>(); //BG~L Data
                // Six schedule rows are built; after each row both counters advance by the maximum
                // age, so C2 runs start, start + max and so on. Row 6 keeps only the 10-year
                // values, with C1 and C3 at 0. Costs switch to the after-40-years periodic rate
                // once the running count reaches 40: with a maximum and start of 10, counts run 10
                // to 60 and rows 4 to 6 use the higher rate.
                for (var u = 1; u <= 6; u++)
                {
                    Mpc_C2_C4_values.Add(new MajorCost
                    {
                        Name = Convert.ToString(u),
                        C1 = u == 6 ? 0 : _5YrScount,
                        C2 = _10YrScount,
                        C3 = u == 6 ? 0 : (_5YrScount < 40) ? ((input.PeriodicMaintCostPerKmPer7YearTo40Yrs * input.LengthInMtr / 1000) + input.InspectionAndRepairCost) : ((input.PeriodicMaintCostPerKmPerAfter40Yrs * input.LengthInMtr / 1000) + input.InspectionAndRepairCost),
                        C4 = (_10YrScount < 40) ? (input.PeriodicMaintCostPerKmPer7YearTo40Yrs * input.LengthInMtr / 1000 + input.InspectionAndRepairCost) : (input.PeriodicMaintCostPerKmPerAfter40Yrs * input.LengthInMtr / 1000 + input.InspectionAndRepairCost),
                    });
                    _5YrScount += MaxAge_5Yr_S;
                    _10YrScount += MaxAge_10Yr_S;
                }
                // The opening row looks up the offset startYear − Year, that is InvestmentPeriod
                // minus BridgeAge, in the schedule; an offset with no matching C2 gives 0.
                decimal periodicMaintCost = CalculatePeriodicMaintCost(startYear, input.Year, Mpc_C2_C4_values);

                lCCAsInWhile.Add(GetLCCA(input, startYear, startYear, totalCapitalCost, regularMaint, periodicMaintCost));

                // 99 further rows follow the opening one, so the table covers startYear to
                // startYear + 99 and holds 100 entries.
                for (i = 1; i < 100; i++)
                {
                    int _year = startYear + i;
                    // Capital cost stays at the opening 4% amount for offsets below 20, then
                    // GetCapitalCost takes over: 0 up to offset 39, the lane cost over the length
                    // at offset 40, 4% of that from 41 to 59 and 0 afterwards.
                    totalCapitalCost = (_year < startYear + 20) ? totalCapitalCost : GetCapitalCost(_year, startYear, input);
                    // Regular maintenance uses the 0.002 rate for offsets below 10, 0.0028 from 10
                    // to 40 inclusive and 0.0042 from 41 on.
                    regularMaint = (_year < startYear + 10) ? input.AnualMaintCostPerKmPerYear : (_year <= startYear + 40) ? input.AnualMaintCostFirst10To40Yr : (_year > startYear + 40) ? input.AnualMaintCostPost40Yrs : 0;
                    periodicMaintCost = CalculatePeriodicMaintCost(_year, input.Year, Mpc_C2_C4_values);
                    lCCAsInWhile.Add(GetLCCA(input, startYear, _year, totalCapitalCost, regularMaint, periodicMaintCost));
                }

                // The row whose offset equals the bridge age supplies the per-age benefit figures;
                // ages above 99 are clamped to the last row.
                LCCA refLCCA = lCCAsInWhile[Math.Min(input.BridgeAge, lCCAsInWhile.Count - 1)];
                input.VOC_As_Per_Age = refLCCA.VOCCostSaving;
                input.VOT_As_Per_Age = refLCCA.VOTTimeSaving;
                input.ISI_As_Per_Age = refLCCA.ISI;
                input.IEG_As_Per_Age = refLCCA.IEG;
                input.IAR_As_Per_Age = refLCCA.IAR;
                input.IEI_As_Per_Age = refLCCA.NegativeEI;

                LCCASheet lCCAS = new LCCASheet();
                // The four division rows are placed before the 100 yearly rows, so the cash flows
                // start with four cost-only entries and hold 104 values.
                divisionList.AddRange(lCCAsInWhile);
                lCCAS.DivisionYearList = divisionList;
                // The sums run over all 104 rows, so the division capital costs count toward the
                // economic cost alongside the yearly costs.
                lCCAS.SumEconomicCost = divisionList.Sum(x => x.EconomicCost);
                lCCAS.SumTotalBenefit = divisionList.Sum(x => x.TotalOfBenefits);
                // Direct benefit is the total of time and operating savings minus economic cost;
                // the net benefit below also counts the indirect socio-economic items.
                lCCAS.SumDirectBenefit = lCCAS.SumTotalBenefit - lCCAS.SumEconomicCost;

                lCCAS.SumISI = divisionList.Sum(x => x.ISI);
                lCCAS.SumIEG = divisionList.Sum(x => x.IEG);
                lCCAS.SumIAR = divisionList.Sum(x => x.IAR);
                lCCAS.SumNegativeEI = divisionList.Sum(x => x.NegativeEI);
                lCCAS.SumTotalInDirectBenefit = divisionList.Sum(x => x.TotalInDirectBenefit);

                lCCAS.SumTotalOfAllBenefits = divisionList.Sum(x => x.TotalOfAllBenefits);
                lCCAS.SumNetBenefit = lCCAS.SumTotalOfAllBenefits - lCCAS.SumEconomicCost;

                Int32 count = divisionList.Count;

                // Net flows are rounded to two places and copied into double arrays because
                // Financial.Irr works on doubles.
                double[] arrDirectNetBenefit = new double[count];
                double[] arrNetBenefit = new double[count];

                for (var u = 0; u < count; u++)
                {
                    arrDirectNetBenefit[u] = (double)divisionList[u].NetDirectBenefit.Round(2);
                    arrNetBenefit[u] = (double)divisionList[u].NetBenefit.Round(2);
                }

                // The standard IRR uses only direct benefits with a 0.1 starting guess; the
                // enhanced IRR includes the indirect ones with 0.25. If Irr throws, for example
                // when no rate is found, Calculate's catch returns null.
                lCCAS.NetDirectBenefitIIR = GetIIR(arrDirectNetBenefit, 0.1);
                lCCAS.NetBenefitIIR = GetIIR(arrNetBenefit, 0.25);

                #endregion

                // IntermidiateCalc gathers the ratios behind the indices. A zero standard IRR,
                // zero tangible benefit or cost, or zero NegativeEI makes its divisions throw,
                // which ends in a null result. RoadType and LoadingImpact map rating 1 to 1, 2 to
                // 0.8, 3 to 0.6, 4 to 0.4 and anything else to 0.2, and RepairCost is the C4 cost
                // of the third schedule row.
                IntermidiateCalc intermidiateCalcDataSet = new IntermidiateCalc()
                {
                    BridgeName = input.BridgeName
                    ,
                    TotalBSRN = input.DeckRating + input.SuperStructure + input.SubStructure + input.Scour
                    ,
                    TotalBFRN = input.DeckGeometry + input.VerticalClearance + input.WaterWay + input.ADT
                    ,
                    TotalSERN = (Int32)(input.SERN.SocialImp + input.SERN.EconomicGrowth + input.SERN.AlternateRoute + input.SERN.EnvImpact)
                    ,
                    TotalCause = input.ToalOfCauseRating
                    ,
                    Wsum = input.WSum
                    ,
                    IRRRatio = (lCCAS.NetBenefitIIR / lCCAS.NetDirectBenefitIIR).Round(2)
                    ,
                    BenefitRatio = (lCCAS.SumTotalInDirectBenefit / lCCAS.SumTotalBenefit).Round(2)
                    ,
                    TanBenefitToTanCostRatio = (lCCAS.SumTotalBenefit / lCCAS.SumEconomicCost).Round(2)
                    ,
                    IntanBenefitToIntanCostRatio = (-1 * ((lCCAS.SumISI + lCCAS.SumIEG + lCCAS.SumIAR) / lCCAS.SumNegativeEI)).Round(2)
                    ,
                    RoadType = (decimal)(input.RoadType == 1 ? 1 : input.RoadType == 2 ? 0.8 : input.RoadType == 3 ? 0.6 : input.RoadType == 4 ? 0.4 : 0.2)
                    ,
                    LoadingImpact = (decimal)(input.PayloadRating == 1 ? 1 : input.PayloadRating == 2 ? 0.8 : input.PayloadRating == 3 ? 0.6 : input.PayloadRating == 4 ? 0.4 : 0.2)
                    ,
                    RepairCost = Mpc_C2_C4_values[2].C4.Round(2)
                };



                // Engineering index: rating totals over 20, plus the road and loading factors,
                // plus WSum over 100. Totals summing to 40, road type 2 (0.8), payload rating 3
                // (0.6) and WSum 50 give 2 + 0.8 + 0.6 + 0.5 = 3.9.
                decimal engineeringIndex = (intermidiateCalcDataSet.TotalBSRN + intermidiateCalcDataSet.TotalBFRN + intermidiateCalcDataSet.TotalSERN) / 20 + intermidiateCalcDataSet.RoadType + intermidiateCalcDataSet.LoadingImpact + intermidiateCalcDataSet.Wsum / 100;
                // Financial index adds the IRR ratio, the indirect-to-direct benefit share and the
                // tangible benefit-to-cost ratio without further weighting.
                decimal financialIndex = (intermidiateCalcDataSet.IRRRatio + intermidiateCalcDataSet.BenefitRatio + intermidiateCalcDataSet.TanBenefitToTanCostRatio);
                // Sustainability index adds the intangible ratio to a quarter of the SERN total
                // and divides by 10; indirect items of 300 against NegativeEI of -100 give a ratio
                // of 3, and with a SERN total of 12 the index is (3 + 3) / 10 = 0.6.
                decimal sustainabilityIndex = (intermidiateCalcDataSet.IntanBenefitToIntanCostRatio + intermidiateCalcDataSet.TotalSERN / 4) / 10;

                decimal EIndexOriginal = engineeringIndex.Round(2);
                decimal FIndexOriginal = financialIndex.Round(2);
                decimal SIndexOriginal = sustainabilityIndex.Round(2);
                decimal riskIndex = default(decimal);
                // Without a risk analysis the risk index stays 0.
                if (riskAnalysis != null)
                    riskIndex = RiskIndexCalculator.GetRiskIndex(input, riskAnalysis);

                // The Output copies the service-life figures, already zeroed for outlived design
                // lives, the SHM figures, both IRRs and the indices. GetDecision reads the values
                // this method stored on input, so it must run after all of them are set.
                Output output = new Output()
                {
                    BridgeId = input.BridgeId
                    ,
                    BridgeName = input.BridgeName
                    ,
                    DeteriorationTime50Years = causeMatrix.Sum_50TimeMulti.Round(2)
                    ,
                    MedianServiceLife50Years = causeMatrix.Min50Years.Round(2)
                    ,
                    AbsoluteBalanceServiceLife50years = causeMatrix.Abl50Years.Round(2)
                    ,
                    DeteriorationTime100Years = causeMatrix.Sum_100TimeMulti.Round(2)
                    ,
                    MedianServiceLife100Years = causeMatrix.Min100Years.Round(2)
                    ,
                    AbsoluteBalanceServiceLife100years = causeMatrix.Abl100Years.Round(2)
                    ,
                    WSum = input.WSum
                    ,
                    DeteriorationTime50YearsPostSHM = causeMatrix.Sum_50TimeMultiPostSHM.Round(2)
                    ,
                    AbsoluteBalanceServiceLife50yearsPostSHM = causeMatrix.Abl50YearsPostSHM.Round(2)
                    ,
                    DeteriorationTime100YearsPostSHM = causeMatrix.Sum_100TimeMultiPostSHM.Round(2)
                    ,
                    AbsoluteBalanceServiceLife100yearsPostSHM = causeMatrix.Abl100YearsPostSHM.Round(2)
                    ,
                    SHMChangeRating = input.IncludeSHM ? input.SHMChageRating : 0
                    ,
                    StandardIRR = lCCAS.NetDirectBenefitIIR
                    ,
                    EnhancedIRR = lCCAS.NetBenefitIIR
                    ,
                    EngineeringImpactIndex = EIndexOriginal
                    ,
                    FinnacialImpactIndex = FIndexOriginal.Round(2)
                    ,
                    SustainabilityIndex = SIndexOriginal.Round(2)
                    ,
                    RiskIndex = riskIndex.Round(2)
                    ,
                    Graph50Years = causeMatrix.Graph50Years
                    ,
                    Graph100Years = causeMatrix.Graph100Years
                    ,
                    CauseOfDistress = input.CauseOfDistress
                    ,
                    DepartmentalBudget = standardCost != null ? standardCost.DepartmentalCost : 0
                    ,
                    BridgeDecision = DecisionMakingAlogorithm.GetDecision(input),
                    RiskAnalysis = riskAnalysis
                };

                // Two service-life rows, for 50 and 100 years, repeat the Output's own figures in
                // list form.
                output.serviceLives.Add(new ServiceLife() { DesignedLife = "50 Years", AbsoluteBalanceLife = output.AbsoluteBalanceServiceLife50years, BalancedServiceLife = output.DeteriorationTime50Years, MedianServiceLife = output.MedianServiceLife50Years, AbsoluteBalanceLifePostSHM = output.AbsoluteBalanceServiceLife50yearsPostSHM, BalancedServiceLifePostSHM = output.DeteriorationTime50YearsPostSHM
                });
                output.serviceLives.Add(new ServiceLife() { DesignedLife = "100 Years", AbsoluteBalanceLife = output.AbsoluteBalanceServiceLife100years, BalancedServiceLife = output.DeteriorationTime100Years, MedianServiceLife = output.MedianServiceLife100Years, AbsoluteBalanceLifePostSHM = output.AbsoluteBalanceServiceLife100yearsPostSHM, BalancedServiceLifePostSHM = output.DeteriorationTime100YearsPostSHM
                });

                return output;
            }
            catch (Exception ex)
            {
                // Every failure is logged with its message only and collapsed into null, which
                // CreateBridgeWithOutput turns into false.
                new Logger<CalculateOutput>().Error($"Error occured in Calculate Output: {ex.Message}");
                return null;
            }
        }

        /// <summary>
        /// Returns the capital charge for one year by its offset from startYear: 0 below 40, the
        /// full lane cost over the bridge length at exactly 40, 4% of that from 41 to 59, and 0
        /// from 60 on. A lane cost of 2,500,000 per km over 200 m gives 500,000 at offset 40 and
        /// 20,000 in each of the next nineteen years.
        /// </summary>
        public decimal GetCapitalCost(Int32 year, int startYear, InputFields inputs)
        {
            decimal CC = 0;

            if (year < (startYear + 40)) //1-39 Year
                CC = 0;
            else if (year == (startYear + 40)) //40th Year
                CC = inputs.CostPerLane * inputs.LengthInMtr / 1000;
            else if (year > (startYear + 40)) //Rest Years//60th Year
            {
                if (year < (startYear + 60))
                    CC = inputs.CostPerLane * inputs.LengthInMtr / 1000 * 0.04M;
                else
                    CC = 0;
            }
            return CC;
        }

        /// <summary>
        /// Builds one row of the life-cycle table. Costs are summed into TotalCost and scaled by
        /// ConRatioFinToEco into EconomicCost, so 42,000 at a ratio of 0.8 gives 33,600. Benefits
        /// come from the yearly amounts stored on inputs, grown by the offset from startYear; the
        /// derived totals are set after construction because they read the initialised fields.
        /// </summary>
        public LCCA GetLCCA(InputFields inputs, Int32 startYear, Int32 currentYear, decimal capitalCost, decimal regularMaint, decimal periodicMaintCost, bool divisionRec = false, string divisionText = "")
        {
            try
            {
                // Division rows ignore the years and carry no benefits, so NetDirectBenefit and
                // NetBenefit are both minus the economic cost.
                if (divisionRec)
                {
                    LCCA divisonMState = new LCCA()
                    {
                        Year = divisionText
                        ,
                        CapitalCost = capitalCost
                        ,
                        RegularMaint = regularMaint
                        ,
                        PeriodicMaintCost = periodicMaintCost
                        ,
                        TotalCost = (capitalCost + regularMaint + periodicMaintCost)
                        ,
                        EconomicCost = ((capitalCost + regularMaint + periodicMaintCost) * inputs.ConRatioFinToEco)
                        ,
                        VOTTimeSaving = 0
                        ,
                        VOCCostSaving = 0
                        ,
                        ISI = 0
                        ,
                        IEG = 0
                        ,
                        IAR = 0
                        ,
                        NegativeEI = 0
                    };
                    divisonMState.TotalOfBenefits = divisonMState.VOTTimeSaving + divisonMState.VOCCostSaving;
                    divisonMState.NetDirectBenefit = divisonMState.TotalOfBenefits - divisonMState.EconomicCost;
                    divisonMState.TotalInDirectBenefit = divisonMState.ISI + divisonMState.IEG + divisonMState.IAR + divisonMState.NegativeEI;
                    divisonMState.TotalOfAllBenefits = divisonMState.TotalInDirectBenefit + divisonMState.TotalOfBenefits;
                    divisonMState.NetBenefit = divisonMState.TotalOfAllBenefits - divisonMState.EconomicCost;

                    return divisonMState;
                }



                // Year rows use the current year as their label; the time and operating savings
                // and the four indirect items grow in the same 1.0, 1.1, 1.2 and 1.3 steps.
                LCCA lCCAState = new LCCA()
                {
                    Year = Convert.ToString(currentYear)
                    ,
                    CapitalCost = capitalCost
                    ,
                    RegularMaint = regularMaint
                    ,
                    PeriodicMaintCost = periodicMaintCost
                    ,
                    TotalCost = (capitalCost + regularMaint + periodicMaintCost)
                    ,
                    EconomicCost = ((capitalCost + regularMaint + periodicMaintCost) * inputs.ConRatioFinToEco)
                    ,
                    VOTTimeSaving = CalculateVOTTimeSaving(startYear, currentYear, inputs.VOT)
                    ,
                    VOCCostSaving = CalculateCost(startYear, currentYear, inputs.VOC)
                    ,
                    ISI = CalculateCost(startYear, currentYear, inputs.ISI)
                    ,
                    IEG = CalculateCost(startYear, currentYear, inputs.IEG)
                    ,
                    IAR = CalculateCost(startYear, currentYear, inputs.IAR)
                    ,
                    NegativeEI = CalculateCost(startYear, currentYear, inputs.IEI)
                };
                // TotalOfAllBenefits joins direct and indirect benefits; since NegativeEI is
                // negative it lowers the indirect total.
                lCCAState.TotalOfBenefits = lCCAState.VOTTimeSaving + lCCAState.VOCCostSaving;
                lCCAState.NetDirectBenefit = lCCAState.TotalOfBenefits - lCCAState.EconomicCost;
                lCCAState.TotalInDirectBenefit = lCCAState.ISI + lCCAState.IEG + lCCAState.IAR + lCCAState.NegativeEI;
                lCCAState.TotalOfAllBenefits = lCCAState.TotalInDirectBenefit + lCCAState.TotalOfBenefits;
                lCCAState.NetBenefit = lCCAState.TotalOfAllBenefits - lCCAState.EconomicCost;

                return lCCAState;
            }
            catch (Exception ex)
            {
                // The exception is rethrown, so it reaches Calculate's catch and yields a null
                // result.
                throw ex;
            }
        }

        /// <summary>
        /// Converts SHM into 50- and 100-year deterioration times. Each of the first four original
        /// performance levels gives NewRating = 0.5 raised to 1 / Period, so a period of 2 gives
        /// 0.7071. The reduction matrices built from these are condensed into the largest
        /// per-process deterioration average, which selects rows of the 50- and 100-year DSL tables
        /// that weight the per-process probability sums.
        /// </summary>
        public DetetiotionLife CalculateSHMIntegration(List<CM> cm, int shmRating)
        {
            List<OriginalPerformanceLevel> originalPerformanceLevels = Ratings.GetOriginalPerformaceLevel();
            List<RatingChange> newRatingChangeList = new List<RatingChange>();



            for (Int32 u = 0; u < 4; u++)
            {
                // The loop reads exactly four levels, so GetOriginalPerformaceLevel must return at
                // least four entries or an index exception ends the calculation.
                Int32 Rating = Math.Abs(originalPerformanceLevels[u].Month12) - originalPerformanceLevels[u].Initial;
                decimal OldRating = 1M / originalPerformanceLevels[u].Period;
                decimal NewRating = (decimal)Math.Pow(0.5, (Double)OldRating);

                newRatingChangeList.Add(new RatingChange
                {
                    Rating = Rating,
                    OldRating = OldRating,
                    NewRating = NewRating
                });
            }

            ReductionByPointMatix reductionByPointMatix = GetPerformanceReductionRatings(cm, originalPerformanceLevels, newRatingChangeList, shmRating);



            // The largest of the three rounded deterioration averages, rounded again to a whole
            // rating and converted, is the key into both DSL tables.
            decimal maxAvg_M_P_C = new decimal[]
            { reductionByPointMatix.DeteriorationRatingAvg_M.Round(2),
              reductionByPointMatix.DeteriorationRatingAvg_P.Round(2),
              reductionByPointMatix.DeteriorationRatingAvg_C.Round(2)
            }.Max();

            Int32 rounded_maxAvg_M_P_C = Convert.ToInt32(maxAvg_M_P_C.Round(0));


            // If no DSL row has that rating, the object is null and the products below throw a
            // NullReferenceException, which Calculate's catch turns into a null result.
            DSLYear _50Years_Year_Obj = StaticTable.GetDSL50Years().FirstOrDefault(x => x.Rating == rounded_maxAvg_M_P_C); //Logic is not applied to filter data and get only top values like table 3.1-(b) and Table 3.2
            DSLYear _100Years_Year_Obj = StaticTable.GetDSL100Years().FirstOrDefault(x => x.Rating == rounded_maxAvg_M_P_C); //Logic is not applied to filter data and get only top values like table 3.1-(b) and Table 3.2

            DetetiotionLife detObj = new DetetiotionLife();

            // Math.Abs wraps only the mechanical product; the physical and chemical products are
            // added with their own signs before rounding to two places.
            detObj.Deteriotion50YearLife = (Math.Abs(reductionByPointMatix.ProbabilitySum_M * _50Years_Year_Obj.Mechanical)
                                           + reductionByPointMatix.ProbabilitySum_P * _50Years_Year_Obj.Physical
                                           + reductionByPointMatix.ProbabilitySum_C * _50Years_Year_Obj.Chemical)
                                           .Round(2);

            detObj.Deteriotion100YearLife = (Math.Abs(reductionByPointMatix.ProbabilitySum_M * _100Years_Year_Obj.Mechanical)
                                           + reductionByPointMatix.ProbabilitySum_P * _100Years_Year_Obj.Physical
                                           + reductionByPointMatix.ProbabilitySum_C * _100Years_Year_Obj.Chemical)
                                           .Round(2);

            return detObj;
        }

        /// <summary>
        /// Returns the periodic maintenance cost for a year by matching the offset of the first
        /// year argument from the second against each schedule row's C2. All six rows are checked
        /// and the last match wins; the comparison is exact, so a fractional C2 never matches and
        /// an unmatched offset returns 0.
        /// </summary>
        public decimal CalculatePeriodicMaintCost(Int32 startYear, Int32 currentYear, List<MajorCost> lccaBgData)
        {
            Int32 val = startYear - currentYear;
            decimal v = 0;

            if (val == lccaBgData[0].C2)
                v = lccaBgData[0].C4;
            if (val == lccaBgData[1].C2)
                v = lccaBgData[1].C4;
            if (val == lccaBgData[2].C2)
                v = lccaBgData[2].C4;
            if (val == lccaBgData[3].C2)
                v = lccaBgData[3].C4;
            if (val == lccaBgData[4].C2)
                v = lccaBgData[4].C4;
            if (val == lccaBgData[5].C2)
                v = lccaBgData[5].C4;

            return v.Round(2);
        }

        /// <summary>
        /// Scales the yearly time saving by the offset from startYear: unchanged below 15, times
        /// 1.1 below 30, 1.2 below 45, 1.3 below 100 and 0 from 100 on; within Calculate offsets
        /// stop at 99. A saving of 1,000 at offset 20 becomes 1,100.
        /// </summary>
        public decimal CalculateVOTTimeSaving(Int32 startYear, Int32 currentYear, decimal vot)
        {
            if (currentYear < startYear + 15)
                return vot;
            else if (currentYear < startYear + 30)
                return vot * 1.1M;
            else if (currentYear < startYear + 45)
                return vot * 1.2M;
            else if (currentYear < startYear + 100)
                return vot * 1.3M;
            else
                return 0;
        }

        /// <summary>
        /// Same stepped growth as CalculateVOTTimeSaving, applied to operating cost and the four
        /// indirect items; a negative input such as IEI stays negative and grows in size, so -20 at
        /// offset 50 becomes -26.
        /// </summary>
        public decimal CalculateCost(Int32 startYear, Int32 currentYear, decimal voc)
        {
            if (currentYear < startYear + 15)
                return voc;
            else if (currentYear < startYear + 30)
                return voc * 1.1M;
            else if (currentYear < startYear + 45)
                return voc * 1.2M;
            else if (currentYear < startYear + 100)
                return voc * 1.3M;
            else
                return 0;
        }

        /// <summary>
        /// Returns the 5-year percentage for a process letter and a whole rating from 1 to 5; the
        /// values fall as the rating rises, and any other letter or rating gives 0.
        /// </summary>
        public decimal GetMPCYearValue_Table5(string type, int from)
        {
            if (type == "M")
            {
                switch (from)
                {
                    case 1: return 10;
                    case 2: return 6;
                    case 3: return 4;
                    case 4: return 2;
                    case 5: return 0.75M;
                    default: return 0;
                }
            }
            else if (type == "P")
            {
                switch (from)
                {
                    case 1: return 8;
                    case 2: return 5;
                    case 3: return 3;
                    case 4: return 1;
                    case 5: return 0.15M;
                    default: return 0;
                }
            }
            else if (type == "C")
            {
                switch (from)
                {
                    case 1: return 6;
                    case 2: return 4;
                    case 3: return 2;
                    case 4: return 0.75M;
                    case 5: return 0.15M;
                    default: return 0;
                }
            }
            return 0;
        }


        /// <summary>
        /// The 10-year counterpart of the table above, with values at least as large for the same
        /// letter and rating; other letters or ratings also give 0.
        /// </summary>
        public decimal GetMPCYearValue_Table10(string type, int from)
        {
            if (type == "M")
            {
                switch (from)
                {
                    case 1: return 18;
                    case 2: return 10;
                    case 3: return 6;
                    case 4: return 3;
                    case 5: return 1;
                    default: return 0;
                }
            }
            else if (type == "P")
            {
                switch (from)
                {
                    case 1: return 16;
                    case 2: return 9;
                    case 3: return 6;
                    case 4: return 2;
                    case 5: return 0.15M;
                    default: return 0;
                }
            }
            else if (type == "C")
            {
                switch (from)
                {
                    case 1: return 12;
                    case 2: return 9;
                    case 3: return 4;
                    case 4: return 3;
                    case 5: return 1;
                    default: return 0;
                }
            }
            return 0;
        }


        /// <summary>
        /// Computes the internal rate of return with Excel.FinancialFunctions and turns it into a
        /// percentage rounded to two places, so a rate of 0.0835 is returned as 8.35. The guess
        /// only seeds the iteration.
        /// </summary>
        public decimal GetIIR(double[] arr, double guess)
        {
            var val = (decimal)(Financial.Irr(arr.AsEnumerable(), guess) * 100);
            return val.Round(2);
        }

        /// <summary>
        /// Builds the reduction, deterioration and probability matrices for the five cause rows.
        /// Each of the first four levels yields a probability 1 − NewRating, so 0.7071 gives 0.29.
        /// The incremented SHM rating chooses how many rating steps one transition spans: one for
        /// 2, two for 3, three for 4. For any other value no branch runs and the object is returned
        /// as constructed. Exceptions are reported through Messages.Error and rethrown.
        /// </summary>
        public ReductionByPointMatix GetPerformanceReductionRatings(List<CM> causeMatrix, List<OriginalPerformanceLevel> originalPerformanceLevel, List<RatingChange> changeRatingList, int shmRating)
        {
            try
            {
                ReductionByPointMatix reductionMatrix = new ReductionByPointMatix();

                // Rounding to two places happens once here, so all three branches share the same
                // probabilities.
                decimal[] newRatings = new decimal[4];
                for (Int32 i = 0; i < 4; i++)
                {
                    newRatings[i] = (1 - changeRatingList[i].NewRating).Round(2);
                }

                List<RMPoints> allPerformanceMatrix = new List<RMPoints>();
                List<RMPoints> performanceMatrixWithZero = new List<RMPoints>();

                // The incoming rating is shifted by one before the branch tests, so a change
                // rating of 1 selects the one-step branch.
                shmRating++;
                if (shmRating == 2)
                {
                    // With a one-step band, each level row keeps its probability p in FirstVal and
                    // the complement 1 − p in SecondVal.
                    for (Int32 i = 0; i < 4; i++)
                    {
                        decimal F6 = newRatings[i];
                        var firstVal = F6;
                        var secVal = 1 - F6;
                        allPerformanceMatrix.Add(new RMPoints()
                        {
                            Rating = (i + 1),
                            FirstVal = firstVal,
                            SecondVal = secVal
                        });
                    }

                    // The five-row matrix places each level's pair in consecutive columns starting
                    // on the diagonal of the next column, so row 2 uses columns 2 and 3, row 3
                    // columns 3 and 4, and row 5 is absorbing with FifthVal = 1. Row 1 adds a
                    // fourth column that brings its sum to 1.
                    for (Int32 i = 0; i < 5; i++)
                    {
                        var rating = i + 1;

                        decimal firstVal = 0;
                        decimal secVal = 0;
                        decimal thirdVal = 0;
                        decimal fourthVal = 0;
                        decimal fifthVal = 0;

                        if (i == 0)
                        {
                            firstVal = allPerformanceMatrix[i].FirstVal;
                            secVal = allPerformanceMatrix[i].SecondVal;
                            thirdVal = allPerformanceMatrix[i].ThirdVal;
                            fourthVal = 1 - (firstVal + secVal + thirdVal);
                            fifthVal = 1 - (firstVal + secVal + thirdVal + fourthVal);
                        }
                        else if (i == 1)
                        {
                            secVal = allPerformanceMatrix[i].FirstVal;
                            thirdVal = allPerformanceMatrix[i].SecondVal;
                        }
                        else if (i == 2)
                        {
                            thirdVal = allPerformanceMatrix[i].FirstVal;
                            fourthVal = allPerformanceMatrix[i].SecondVal;
                        }
                        else if (i == 3)
                        {
                            fourthVal = allPerformanceMatrix[i].FirstVal;
                            fifthVal = 1 - fourthVal;
                        }
                        else if (i == 4)
                        {
                            fifthVal = 1M;
                        }

                        performanceMatrixWithZero.Add(new RMPoints()
                        {
                            Rating = rating,
                            FirstVal = firstVal,
                            SecondVal = secVal,
                            ThirdVal = thirdVal,
                            FourthVal = fourthVal,
                            FifthVal = fifthVal
                        });
                    }

                    // Each cause row combines a rating with one matrix row: the rating times one
                    // column plus the rating minus 1 times the next. For the first cause row with
                    // M = 3 and column values 0.29 and 0.71: 3 × 0.29 + 2 × 0.71 = 2.29, so the
                    // deterioration rating is 5 − 2.29 = 2.71. The matrix row used differs per
                    // cause and per position, as each branch sets out.
                    for (Int32 i = 0; i < 5; i++)
                    {
                        Int32 rating = i + 1;

                        decimal Rating_M = 0;
                        decimal Rating_P = 0;
                        decimal Rating_C = 0;
                        decimal DetRatingMat_M = 0;
                        decimal DetRatingMat_P = 0;
                        decimal DetRatingMat_C = 0;

                        Int32 M = causeMatrix[i].M;
                        Int32 P = causeMatrix[i].P;
                        Int32 C = causeMatrix[i].C;

                        if (i == 0)
                        {
                            Rating_M = Math.Abs((M * performanceMatrixWithZero[1].SecondVal + (M - 1) * performanceMatrixWithZero[1].ThirdVal)).Round(2);
                            Rating_P = Math.Abs((P * performanceMatrixWithZero[2].ThirdVal + (P - 1) * performanceMatrixWithZero[2].FourthVal)).Round(2);
                            Rating_C = Math.Abs((C * performanceMatrixWithZero[3].FourthVal + (C - 1) * performanceMatrixWithZero[3].FifthVal)).Round(2);

                            // Deterioration ratings measure how far the expected rating lies below
                            // 5; a higher expected rating gives a smaller value.
                            DetRatingMat_M = 5 - Rating_M;
                            DetRatingMat_P = 5 - Rating_P;
                            DetRatingMat_C = 5 - Rating_C;
                        }
                        else if (i == 1)
                        {
                            Rating_M = Math.Abs((M * performanceMatrixWithZero[2].ThirdVal + (M - 1) * performanceMatrixWithZero[2].FourthVal)).Round(2);
                            Rating_P = Math.Abs((P * performanceMatrixWithZero[3].FourthVal + (P - 1) * performanceMatrixWithZero[3].FifthVal)).Round(2);
                            Rating_C = Math.Abs((C * performanceMatrixWithZero[2].ThirdVal + (C - 1) * performanceMatrixWithZero[2].FourthVal)).Round(2);

                            DetRatingMat_M = 5 - Rating_M;
                            DetRatingMat_P = 5 - Rating_P;
                            DetRatingMat_C = 5 - Rating_C;
                        }
                        else if (i == 2)
                        {
                            Rating_M = Math.Abs((M * performanceMatrixWithZero[3].FourthVal + (M - 1) * performanceMatrixWithZero[3].FifthVal)).Round(2);
                            Rating_P = Math.Abs((P * performanceMatrixWithZero[1].SecondVal + (P - 1) * performanceMatrixWithZero[1].ThirdVal)).Round(2);
                            Rating_C = Math.Abs((C * performanceMatrixWithZero[3].FourthVal + (C - 1) * performanceMatrixWithZero[3].FifthVal)).Round(2);

                            DetRatingMat_M = 5 - Rating_M;
                            DetRatingMat_P = 5 - Rating_P;
                            DetRatingMat_C = 5 - Rating_C;
                        }
                        else if (i == 3)
                        {
                            Rating_M = Math.Abs((M * performanceMatrixWithZero[2].ThirdVal + (M - 1) * performanceMatrixWithZero[2].FourthVal)).Round(2);
                            Rating_C = Math.Abs((C * performanceMatrixWithZero[3].FourthVal + (C - 1) * performanceMatrixWithZero[3].FifthVal)).Round(2);

                            DetRatingMat_M = 5 - Rating_M;
                            // The fourth cause row has no physical cause, so its physical
                            // deterioration rating is fixed at 0.
                            DetRatingMat_P = 0;
                            DetRatingMat_C = 5 - Rating_C;
                        }
                        else if (i == 4)
                        {
                            // The fifth row holds only fatigue, so only the mechanical values are
                            // set and the others stay 0.
                            Rating_M = Math.Abs((M * performanceMatrixWithZero[1].SecondVal + (M - 1) * performanceMatrixWithZero[1].ThirdVal)).Round(2);

                            DetRatingMat_M = 5 - Rating_M;
                        }

                        reductionMatrix.ReductionMatrix.Add(new RatingPoint()
                        {
                            Rating_M = Rating_M,
                            Rating_P = Rating_P,
                            Rating_C = Rating_C
                        });
                        reductionMatrix.DeteriorationRatingMatrix.Add(new RatingPoint()
                        {
                            Rating_M = DetRatingMat_M,
                            Rating_P = DetRatingMat_P,
                            Rating_C = DetRatingMat_C
                        });
                    }

                    // Column sums of both matrices are stored on the returned object for the
                    // caller.
                    reductionMatrix.ReductRatingSum_M = reductionMatrix.ReductionMatrix.Sum(x => x.Rating_M);
                    reductionMatrix.ReductRatingSum_P = reductionMatrix.ReductionMatrix.Sum(x => x.Rating_P);
                    reductionMatrix.ReductRatingSum_C = reductionMatrix.ReductionMatrix.Sum(x => x.Rating_C);

                    reductionMatrix.DeteriorationRatingSum_M = reductionMatrix.DeteriorationRatingMatrix.Sum(x => x.Rating_M);
                    reductionMatrix.DeteriorationRatingSum_P = reductionMatrix.DeteriorationRatingMatrix.Sum(x => x.Rating_P);
                    reductionMatrix.DeteriorationRatingSum_C = reductionMatrix.DeteriorationRatingMatrix.Sum(x => x.Rating_C);

                    for (Int32 i = 0; i < 5; i++)
                    {
                        reductionMatrix.ProbabilityMatrix.Add(new RatingPoint()
                        {
                            Rating_M = (reductionMatrix.DeteriorationRatingMatrix[i].Rating_M / reductionMatrix.DeteriorationRatingSum_M_P_C).Round(2),
                            Rating_P = (reductionMatrix.DeteriorationRatingMatrix[i].Rating_P / reductionMatrix.DeteriorationRatingSum_M_P_C).Round(2),
                            Rating_C = (reductionMatrix.DeteriorationRatingMatrix[i].Rating_C / reductionMatrix.DeteriorationRatingSum_M_P_C).Round(2)
                        });
                    }
                }
                // With a two-step band, each level row holds its own probability, the next level's
                // probability and the remainder 1 − (F6 + G6); the last level has no next one, so
                // G6 is 0 and its remainder is 1 − F6.
                if (shmRating == 3)
                {
                    for (Int32 i = 0; i < 4; i++)
                    {
                        decimal F6 = newRatings[i];
                        decimal G6 = i == 3 ? 0 : newRatings[i + 1];
                        var firstVal = F6;
                        var secondVal = G6;
                        var thirsVal = 1 - (F6 + G6);
                        var rating = i + 1;

                        allPerformanceMatrix.Add(new RMPoints()
                        {
                            Rating = rating,
                            FirstVal = firstVal,
                            SecondVal = secondVal,
                            ThirdVal = thirsVal
                        });
                    }


                    // The same five-row layout as before, but rows now span three columns where
                    // possible; row 2 closes its fourth column so the row sums to 1, and row 3
                    // reaches into the fifth column.
                    for (Int32 i = 0; i < 5; i++)
                    {
                        var rating = i + 1;

                        decimal firstVal = 0;
                        decimal secVal = 0;
                        decimal thirdVal = 0;
                        decimal fourthVal = 0;
                        decimal fifthVal = 0;

                        if (i == 0)
                        {
                            firstVal = allPerformanceMatrix[i].FirstVal;
                            secVal = allPerformanceMatrix[i].SecondVal;
                            thirdVal = allPerformanceMatrix[i].ThirdVal;
                            fourthVal = 1 - (firstVal + secVal + thirdVal);
                            fifthVal = 1 - (firstVal + secVal + thirdVal + fourthVal);
                        }
                        else if (i == 1)
                        {
                            secVal = allPerformanceMatrix[i].FirstVal;
                            thirdVal = allPerformanceMatrix[i].SecondVal;
                            fourthVal = 1 - (secVal + thirdVal);
                        }
                        else if (i == 2)
                        {
                            thirdVal = allPerformanceMatrix[i].FirstVal;
                            fourthVal = allPerformanceMatrix[i].SecondVal;
                            fifthVal = allPerformanceMatrix[i].ThirdVal;
                        }
                        else if (i == 3)
                        {
                            fourthVal = allPerformanceMatrix[i].FirstVal;
                            fifthVal = 1 - fourthVal;
                        }
                        else if (i == 4)
                        {
                            fifthVal = 1M;
                        }

                        performanceMatrixWithZero.Add(new RMPoints()
                        {
                            Rating = rating,
                            FirstVal = firstVal,
                            SecondVal = secVal,
                            ThirdVal = thirdVal,
                            FourthVal = fourthVal,
                            FifthVal = fifthVal
                        });
                    }


                    // Expected ratings now subtract up to two steps: M = 3 with column values
                    // 0.29, 0.5 and 0.21 gives 3 × 0.29 + 2 × 0.5 + 1 × 0.21 = 2.08, a
                    // deterioration rating of 2.92.
                    for (Int32 i = 0; i < 5; i++)
                    {
                        Int32 rating = i + 1;

                        decimal Rating_M = 0;
                        decimal Rating_P = 0;
                        decimal Rating_C = 0;
                        decimal DetRatingMat_M = 0;
                        decimal DetRatingMat_P = 0;
                        decimal DetRatingMat_C = 0;

                        Int32 M = causeMatrix[i].M;
                        Int32 P = causeMatrix[i].P;
                        Int32 C = causeMatrix[i].C;

                        if (i == 0)
                        {
                            Rating_M = Math.Abs((M * performanceMatrixWithZero[1].SecondVal + (M - 1) * performanceMatrixWithZero[1].ThirdVal + (M - 2) * performanceMatrixWithZero[1].FourthVal)).Round(2);
                            Rating_P = Math.Abs((P * performanceMatrixWithZero[2].ThirdVal + (P - 1) * performanceMatrixWithZero[2].FourthVal + (P - 2) * performanceMatrixWithZero[2].FifthVal)).Round(2);
                            Rating_C = Math.Abs((C * performanceMatrixWithZero[3].FourthVal + (C - 1) * performanceMatrixWithZero[3].FifthVal)).Round(2);

                            DetRatingMat_M = 5 - Rating_M;
                            DetRatingMat_P = 5 - Rating_P;
                            DetRatingMat_C = 5 - Rating_C;
                        }
                        else if (i == 1)
                        {
                            Rating_M = Math.Abs((M * performanceMatrixWithZero[2].ThirdVal + (M - 1) * performanceMatrixWithZero[2].FourthVal + (M - 2) * performanceMatrixWithZero[2].FifthVal)).Round(2);
                            Rating_P = Math.Abs((P * performanceMatrixWithZero[3].FourthVal + (P - 1) * performanceMatrixWithZero[3].FifthVal)).Round(2);
                            Rating_C = Math.Abs((C * performanceMatrixWithZero[2].ThirdVal + (C - 1) * performanceMatrixWithZero[2].FourthVal + (C - 2) * performanceMatrixWithZero[2].FifthVal)).Round(2);

                            DetRatingMat_M = 5 - Rating_M;
                            DetRatingMat_P = 5 - Rating_P;
                            DetRatingMat_C = 5 - Rating_C;
                        }
                        else if (i == 2)
                        {
                            Rating_M = Math.Abs((M * performanceMatrixWithZero[3].FourthVal + (M - 1) * performanceMatrixWithZero[3].FifthVal)).Round(2);
                            Rating_P = Math.Abs((P * performanceMatrixWithZero[1].SecondVal + (P - 1) * performanceMatrixWithZero[1].ThirdVal + (P - 2) * performanceMatrixWithZero[1].FourthVal)).Round(2);
                            Rating_C = Math.Abs((C * performanceMatrixWithZero[3].FourthVal + (C - 1) * performanceMatrixWithZero[3].FifthVal)).Round(2);

                            DetRatingMat_M = 5 - Rating_M;
                            DetRatingMat_P = 5 - Rating_P;
                            DetRatingMat_C = 5 - Rating_C;
                        }
                        else if (i == 3)
                        {
                            Rating_M = Math.Abs((M * performanceMatrixWithZero[2].ThirdVal + (M - 1) * performanceMatrixWithZero[2].FourthVal + (M - 2) * performanceMatrixWithZero[2].FifthVal)).Round(2);
                            Rating_C = Math.Abs((C * performanceMatrixWithZero[3].FourthVal + (C - 1) * performanceMatrixWithZero[3].FifthVal)).Round(2);

                            DetRatingMat_M = 5 - Rating_M;
                            DetRatingMat_P = 0;
                            DetRatingMat_C = 5 - Rating_C;
                        }
                        else if (i == 4)
                        {
                            Rating_M = Math.Abs((M * performanceMatrixWithZero[1].SecondVal + (M - 1) * performanceMatrixWithZero[1].ThirdVal + (M - 2) * performanceMatrixWithZero[1].FourthVal)).Round(2);

                            DetRatingMat_M = 5 - Rating_M;
                        }

                        reductionMatrix.ReductionMatrix.Add(new RatingPoint()
                        {
                            Rating_M = Rating_M,
                            Rating_P = Rating_P,
                            Rating_C = Rating_C
                        });
                        reductionMatrix.DeteriorationRatingMatrix.Add(new RatingPoint()
                        {
                            Rating_M = DetRatingMat_M,
                            Rating_P = DetRatingMat_P,
                            Rating_C = DetRatingMat_C
                        });
                    }

                    reductionMatrix.ReductRatingSum_M = reductionMatrix.ReductionMatrix.Sum(x => x.Rating_M);
                    reductionMatrix.ReductRatingSum_P = reductionMatrix.ReductionMatrix.Sum(x => x.Rating_P);
                    reductionMatrix.ReductRatingSum_C = reductionMatrix.ReductionMatrix.Sum(x => x.Rating_C);

                    reductionMatrix.DeteriorationRatingSum_M = reductionMatrix.DeteriorationRatingMatrix.Sum(x => x.Rating_M);
                    reductionMatrix.DeteriorationRatingSum_P = reductionMatrix.DeteriorationRatingMatrix.Sum(x => x.Rating_P);
                    reductionMatrix.DeteriorationRatingSum_C = reductionMatrix.DeteriorationRatingMatrix.Sum(x => x.Rating_C);

                    for (Int32 i = 0; i < 5; i++)
                    {
                        reductionMatrix.ProbabilityMatrix.Add(new RatingPoint()
                        {
                            Rating_M = (reductionMatrix.DeteriorationRatingMatrix[i].Rating_M / reductionMatrix.DeteriorationRatingSum_M_P_C).Round(2),
                            Rating_P = (reductionMatrix.DeteriorationRatingMatrix[i].Rating_P / reductionMatrix.DeteriorationRatingSum_M_P_C).Round(2),
                            Rating_C = (reductionMatrix.DeteriorationRatingMatrix[i].Rating_C / reductionMatrix.DeteriorationRatingSum_M_P_C).Round(2)
                        });
                    }
                }
                // With a three-step band, each level row holds up to three consecutive
                // probabilities; levels near the end get 0 where no later level exists, G6 for the
                // last level and H6 for the last two.
                if (shmRating == 4)
                {
                    for (Int32 i = 0; i < 4; i++)
                    {
                        decimal F6 = newRatings[i];
                        decimal G6 = i == 3 ? 0 : newRatings[i + 1];
                        decimal H6 = i >= 2 ? 0 : newRatings[i + 2];

                        var firstVal = F6;
                        var secVal = G6;
                        var thirdVal = H6;
                        var fourthVal = 1 - (F6 + G6 + H6);

                        var rating = i + 1;

                        allPerformanceMatrix.Add(new RMPoints()
                        {
                            Rating = rating,
                            FirstVal = firstVal,
                            SecondVal = secVal,
                            ThirdVal = thirdVal
                        });
                    }



                    // Rows 2 and 3 now close their band with a remainder column so each sums to 1,
                    // while row 1 spans three columns before its remainder.
                    for (Int32 i = 0; i < 5; i++)
                    {
                        Int32 rating = i + 1;

                        decimal firstVal = 0;
                        decimal secVal = 0;
                        decimal thirdVal = 0;
                        decimal fourthVal = 0;
                        decimal fifthVal = 0;

                        if (i == 0)
                        {
                            firstVal = allPerformanceMatrix[i].FirstVal;
                            secVal = allPerformanceMatrix[i].SecondVal;
                            thirdVal = allPerformanceMatrix[i].ThirdVal;
                            fourthVal = 1 - (firstVal + secVal + thirdVal);
                            fifthVal = 1 - (firstVal + secVal + thirdVal + fourthVal);
                        }
                        else if (i == 1)
                        {
                            secVal = allPerformanceMatrix[i].FirstVal;
                            thirdVal = allPerformanceMatrix[i].SecondVal;
                            fourthVal = allPerformanceMatrix[i].ThirdVal;
                            fifthVal = 1 - (secVal + thirdVal + fourthVal);
                        }
                        else if (i == 2)
                        {
                            thirdVal = allPerformanceMatrix[i].FirstVal;
                            fourthVal = allPerformanceMatrix[i].SecondVal;
                            fifthVal = 1 - (thirdVal + fourthVal);
                        }
                        else if (i == 3)
                        {
                            fourthVal = allPerformanceMatrix[i].FirstVal;
                            fifthVal = 1 - fourthVal;
                        }
                        else if (i == 4)
                        {
                            fifthVal = 1M;
                        }

                        performanceMatrixWithZero.Add(new RMPoints()
                        {
                            Rating = rating,
                            FirstVal = firstVal,
                            SecondVal = secVal,
                            ThirdVal = thirdVal,
                            FourthVal = fourthVal,
                            FifthVal = fifthVal
                        });
                    }




                    // Mechanical and physical terms now run up to three steps down (rating − 3)
                    // where the matrix row allows it; chemical terms still use two columns.
                    for (Int32 i = 0; i < 5; i++)
                    {
                        Int32 rating = i + 1;

                        decimal Rating_M = 0;
                        decimal Rating_P = 0;
                        decimal Rating_C = 0;
                        decimal DetRatingMat_M = 0;
                        decimal DetRatingMat_P = 0;
                        decimal DetRatingMat_C = 0;

                        Int32 M = causeMatrix[i].M;
                        Int32 P = causeMatrix[i].P;
                        Int32 C = causeMatrix[i].C;

                        if (i == 0)
                        {
                            Rating_M = Math.Abs((M * performanceMatrixWithZero[1].SecondVal
                                + (M - 1) * performanceMatrixWithZero[1].ThirdVal
                                + (M - 2) * performanceMatrixWithZero[1].FourthVal
                                + (M - 3) * performanceMatrixWithZero[1].FifthVal)).Round(2);

                            Rating_P = Math.Abs((P * performanceMatrixWithZero[2].ThirdVal
                                + (P - 1) * performanceMatrixWithZero[2].FourthVal
                                + (P - 2) * performanceMatrixWithZero[2].FifthVal)).Round(2);

                            Rating_C = Math.Abs((C * performanceMatrixWithZero[3].FourthVal
                                + (C - 1) * performanceMatrixWithZero[3].FifthVal)).Round(2);

                            DetRatingMat_M = 5 - Rating_M;
                            DetRatingMat_P = 5 - Rating_P;
                            DetRatingMat_C = 5 - Rating_C;
                        }
                        else if (i == 1)
                        {
                            Rating_M = Math.Abs((M * performanceMatrixWithZero[2].ThirdVal
                                + (M - 1) * performanceMatrixWithZero[2].FourthVal
                                + (M - 2) * performanceMatrixWithZero[2].FifthVal)).Round(2);

                            Rating_P = Math.Abs((P * performanceMatrixWithZero[3].FourthVal
                                + (P - 1) * performanceMatrixWithZero[3].FifthVal)).Round(2);

                            Rating_C = Math.Abs((C * performanceMatrixWithZero[2].ThirdVal
                                + (C - 1) * performanceMatrixWithZero[2].FourthVal
                                + (C - 2) * performanceMatrixWithZero[2].FifthVal)).Round(2);

                            DetRatingMat_M = 5 - Rating_M;
                            DetRatingMat_P = 5 - Rating_P;
                            DetRatingMat_C = 5 - Rating_C;
                        }
                        else if (i == 2)
                        {
                            Rating_M = Math.Abs((M * performanceMatrixWithZero[3].FourthVal
                                + (M - 1) * performanceMatrixWithZero[3].FifthVal)).Round(2);

                            Rating_P = Math.Abs((P * performanceMatrixWithZero[1].SecondVal
                                + (P - 1) * performanceMatrixWithZero[1].ThirdVal
                                + (P - 2) * performanceMatrixWithZero[1].FourthVal
                                + (P - 3) * performanceMatrixWithZero[1].FifthVal)).Round(2);

                            Rating_C = Math.Abs((C * performanceMatrixWithZero[3].FourthVal
                                + (C - 1) * performanceMatrixWithZero[3].FifthVal)).Round(2);

                            DetRatingMat_M = 5 - Rating_M;
                            DetRatingMat_P = 5 - Rating_P;
                            DetRatingMat_C = 5 - Rating_C;
                        }
                        else if (i == 3)
                        {
                            Rating_M = Math.Abs((M * performanceMatrixWithZero[2].ThirdVal
                                + (M - 1) * performanceMatrixWithZero[2].FourthVal
                                + (M - 2) * performanceMatrixWithZero[2].FifthVal)).Round(2);
                            Rating_C = Math.Abs((C * performanceMatrixWithZero[3].FourthVal
                                + (C - 1) * performanceMatrixWithZero[3].FifthVal)).Round(2);

                            DetRatingMat_M = 5 - Rating_M;
                            DetRatingMat_P = 0;
                            DetRatingMat_C = 5 - Rating_C;
                        }
                        else if (i == 4)
                        {
                            Rating_M = Math.Abs((M * performanceMatrixWithZero[1].SecondVal
                                + (M - 1) * performanceMatrixWithZero[1].ThirdVal
                                + (M - 2) * performanceMatrixWithZero[1].FourthVal
                                + (M - 3) * performanceMatrixWithZero[1].FifthVal)).Round(2);

                            DetRatingMat_M = 5 - Rating_M;
                        }

                        reductionMatrix.ReductionMatrix.Add(new RatingPoint()
                        {
                            Rating_M = Rating_M,
                            Rating_P = Rating_P,
                            Rating_C = Rating_C
                        });
                        reductionMatrix.DeteriorationRatingMatrix.Add(new RatingPoint()
                        {
                            Rating_M = DetRatingMat_M,
                            Rating_P = DetRatingMat_P,
                            Rating_C = DetRatingMat_C
                        });
                    }


                    reductionMatrix.ReductRatingSum_M = reductionMatrix.ReductionMatrix.Sum(x => x.Rating_M);
                    reductionMatrix.ReductRatingSum_P = reductionMatrix.ReductionMatrix.Sum(x => x.Rating_P);
                    reductionMatrix.ReductRatingSum_C = reductionMatrix.ReductionMatrix.Sum(x => x.Rating_C);

                    reductionMatrix.DeteriorationRatingSum_M = reductionMatrix.DeteriorationRatingMatrix.Sum(x => x.Rating_M);
                    reductionMatrix.DeteriorationRatingSum_P = reductionMatrix.DeteriorationRatingMatrix.Sum(x => x.Rating_P);
                    reductionMatrix.DeteriorationRatingSum_C = reductionMatrix.DeteriorationRatingMatrix.Sum(x => x.Rating_C);


                    for (Int32 i = 0; i < 5; i++)
                    {
                        reductionMatrix.ProbabilityMatrix.Add(new RatingPoint()
                        {
                            Rating_M = (reductionMatrix.DeteriorationRatingMatrix[i].Rating_M / reductionMatrix.DeteriorationRatingSum_M_P_C).Round(2),
                            Rating_P = (reductionMatrix.DeteriorationRatingMatrix[i].Rating_P / reductionMatrix.DeteriorationRatingSum_M_P_C).Round(2),
                            Rating_C = (reductionMatrix.DeteriorationRatingMatrix[i].Rating_C / reductionMatrix.DeteriorationRatingSum_M_P_C).Round(2)
                        });
                    }
                }


                // When the incremented rating selects no branch, the object comes back with no
                // rows added.
                return reductionMatrix;
            }
            catch (Exception ex)
            {
                // The error is reported through Messages.Error before being rethrown, so
                // Calculate's catch logs it as well.
                Messages.Error(ex.Message);

                throw ex;
            }
        }

        /// <summary>
        /// Median 50-year service life of the governing process; None gives 0.
        /// </summary>
        public Decimal GetMin50Years(Process process)
        {
            decimal v = 0.0M;

            if (process == Process.Mechanical)
                v = 21.86M;
            if (process == Process.Physical)
                v = 17.67M;
            if (process == Process.Chemical)
                v = 13.77M;

            return v;
        }

        /// <summary>
        /// Median 100-year service life, larger than the 50-year value for each process; None gives
        /// 0.
        /// </summary>
        public Decimal GetMin100Years(Process process)
        {
            decimal v = 0.0M;

            if (process == Process.Mechanical)
                v = 36.65M;
            if (process == Process.Physical)
                v = 32.86M;
            if (process == Process.Chemical)
                v = 26.92M;

            return v;
        }

        /// <summary>
        /// Odd picture numbers belong to the 50-year graphs, one per process; None yields an empty
        /// string.
        /// </summary>
        public String Get50YearsGraph(Process selectedProcess)
        {
            String v = "";

            if (selectedProcess == Process.Mechanical)
                v = "Picture-1";
            if (selectedProcess == Process.Physical)
                v = "Picture-3";
            if (selectedProcess == Process.Chemical)
                v = "Picture-5";

            return v;
        }

        /// <summary>
        /// Even picture numbers belong to the 100-year graphs, following the 50-year pictures
        /// process by process; None yields an empty string.
        /// </summary>
        public String Get100YearsGraph(Process selectedProcess)
        {
            String v = "";

            if (selectedProcess == Process.Mechanical)
                v = "Picture-2";
            if (selectedProcess == Process.Physical)
                v = "Picture-4";
            if (selectedProcess == Process.Chemical)
                v = "Picture-6";

            return v;
        }
    }
}
