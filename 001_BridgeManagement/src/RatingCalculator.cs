/*
 * Builds two sets of bridge scores in place from an inspection result. One is the cause matrix cm,
 * whose MECH, PHY and CHEM entries weight possible causes. The other is the bsrn ratings for deck,
 * superstructure, substructure and foundation. CalculateCauseFromLocation resets both to an
 * age-based baseline and adds fixed steps for each yes answer. CalculateCauseFromSymptom adds
 * severity-based steps for each observed symptom. Because the first method assigns rather than
 * adds, it has to run before the second. Invalid input combinations are collected as text in the
 * static errorMessage and returned.
 */
using API;
using System;

namespace BridgeManagement.DAL
{
    public class RatingCalculator
    {
        /// <summary>
        /// Static, so every caller of the class shares it; CalculateCauseFromLocation clears it and
        /// ShowIncorrectCombination appends to it, so messages pile up across
        /// CalculateCauseFromSymptom calls until the next clear.
        /// </summary>
        private static String errorMessage = "";
        /// <summary>
        /// The numeric values match the severity codes 1 to 3 that the methods below compare as
        /// plain integers; those methods skip an input whose severity is -1 and give any other code
        /// a weight of zero.
        /// </summary>
        public enum SymptomSeverity
        {
            Low = 1,
            Moderate = 2,
            Severe = 3

        }
        //Update BSRN calculation
        public static String CalculateCauseFromLocation(SymptomToCauseResult sToCResult, CauseMatrix cm, BSRN bsrn)
        {
            // Clearing here drops any messages left by an earlier CalculateCauseFromSymptom call;
            // nothing in this method appends to it.
            errorMessage = "";
            // F is 0.125, the step most yes answers add to a cause or rating; F3 below is 0.075.
            var F = (decimal)12.5 / 100;
            // F2 is the age step: 0.125 for a bridge older than 30 and 0.1 otherwise, so an age of
            // exactly 30 still gets 0.1.
            var F2 = sToCResult.BridgeAge > 30 ? F : (decimal).1;
            var F3 = (decimal)7.5 / 100;
            // ach is assigned only in the branch for questions 2 and 3, where it carries the 0.1
            // step from the deck to the other three ratings.
            decimal ach;

            // Every cause entry is assigned, not incremented, to 1 + F2 (1.1 or 1.125), which
            // discards whatever the matrix held before this call, including steps added by
            // CalculateCauseFromSymptom.
            cm.MECH_M1 = 1 + F2;
            cm.MECH_M2 = 1 + F2;
            cm.MECH_M3 = 1 + F2;
            cm.MECH_M4 = 1 + F2;
            cm.MECH_M5 = 1 + F2;
            cm.PHY_P1 = 1 + F2;
            cm.PHY_P2 = 1 + F2;
            cm.PHY_P3 = 1 + F2;
            cm.CHEM_C1 = 1 + F2;
            cm.CHEM_C2 = 1 + F2;
            cm.CHEM_C3 = 1 + F2;
            cm.CHEM_C4 = 1 + F2;
            // A second age band on top of F2: 30 or under gives 0.1, over 30 and under 50 gives
            // 0.125, and 50 or more gives 0.15.
            decimal BridgeAgeWeightage = 0.1M;
            if (sToCResult.BridgeAge <= 30)
                BridgeAgeWeightage = 0.1M;
            else if (sToCResult.BridgeAge > 30 && sToCResult.BridgeAge < 50)
                BridgeAgeWeightage = 0.125M;
            else
                BridgeAgeWeightage = 0.15M;

            // Each rating starts at 1 + F2 + BridgeAgeWeightage, for example 1.2 at age 20, 1.25
            // at age 40 and 1.275 at age 60, and like the matrix it overwrites earlier values.
            bsrn.Deck = 1 + F2 + BridgeAgeWeightage;
            bsrn.Superstructure = 1 + F2 + BridgeAgeWeightage;
            bsrn.Substructure = 1 + F2 + BridgeAgeWeightage;
            bsrn.Foundation = 1 + F2 + BridgeAgeWeightage;

            //Raise ahc Matrix wrt condition
            foreach (var q in sToCResult.Questions)
            {
                // Only yes answers add anything; a no answer, or a yes answer whose ID is outside
                // 1 to 13, changes neither structure.
                if (q.Yes)
                {
                    // Steps accumulate across answers: at age 40 with questions 1 and 7 answered
                    // yes, Deck goes 1.25 + 0.125 + 0.125 = 1.5, and PHY_P1 goes 1.125 + 0.125 =
                    // 1.25 from question 1 alone.
                    switch (q.ID)
                    {
                        // Question 1 raises the first physical cause, all four chemical causes and
                        // all four ratings by the full 0.125 step.
                        case 1:
                            {
                                cm.PHY_P1 += F;
                                cm.CHEM_C1 += F;
                                cm.CHEM_C2 += F;
                                cm.CHEM_C3 += F;
                                cm.CHEM_C4 += F;
                                bsrn.Deck += F;
                                bsrn.Superstructure += F;
                                bsrn.Substructure += F;
                                bsrn.Foundation += F;
                                break;
                            }
                        // Questions 2 and 3 share one branch: two physical causes rise by 0.125
                        // while each rating rises by only 0.1.
                        case 2:
                        case 3:
                            {
                                cm.PHY_P1 += F;
                                cm.PHY_P2 += F;
                                // The assignment inside the compound addition stores 0.1 in ach
                                // first and then adds it to Deck; the next three lines reuse that
                                // value.
                                bsrn.Deck += ach = ((decimal)10 / 100);
                                bsrn.Superstructure += ach;
                                bsrn.Substructure += ach;
                                bsrn.Foundation += ach;
                                break;
                            }
                        // Questions 4, 5 and 6 share a rating pattern, 0.075 on deck and
                        // superstructure and 0.1 on substructure and foundation, and differ only
                        // in which causes they raise.
                        case 4:
                            cm.PHY_P1 += F;
                            cm.PHY_P2 += F;
                            cm.CHEM_C1 += F;
                            cm.CHEM_C2 += F;
                            cm.CHEM_C3 += F;
                            cm.CHEM_C4 += F;
                            bsrn.Deck += F3;
                            bsrn.Superstructure += F3;
                            //BSRN Substructure =10%
                            bsrn.Substructure += (decimal).1;
                            //BSRN Foundation = 10%
                            bsrn.Foundation += (decimal).1;
                            break;
                        // Question 5 raises only the four chemical causes, without the two
                        // physical causes that question 4 also raises.
                        case 5:
                            cm.CHEM_C1 += F;
                            cm.CHEM_C2 += F;
                            cm.CHEM_C3 += F;
                            cm.CHEM_C4 += F;
                            bsrn.Deck += F3;
                            bsrn.Superstructure += F3;
                            //BSRN Substructure =10%
                            bsrn.Substructure += (decimal).1;
                            //BSRN Foundation = 10%
                            bsrn.Foundation += (decimal).1;
                            break;
                        // Question 6 raises MECH_M3 and PHY_P3 along with three chemical causes.
                        case 6:
                            cm.MECH_M3 += F;
                            cm.PHY_P3 += F;
                            cm.CHEM_C2 += F;
                            cm.CHEM_C3 += F;
                            cm.CHEM_C4 += F;

                            bsrn.Deck += F3;
                            bsrn.Superstructure += F3;
                            //BSRN Substructure =10%
                            bsrn.Substructure += (decimal).1;
                            //BSRN Foundation = 10%
                            bsrn.Foundation += (decimal).1;
                            break;
                        // Questions 7 and 8 raise the same three causes; only the rating step
                        // differs between them.
                        case 7:
                        case 8:
                            cm.MECH_M1 += F;
                            cm.PHY_P2 += F;
                            cm.PHY_P3 += F;
                            // The rating step is 0.125 for question 7 and 0.1 for question 8,
                            // applied equally to all four ratings.
                            var nBSRN = q.ID == 7 ? 12.5M / 100 : (decimal)10 / 100;
                            bsrn.Deck += nBSRN;
                            bsrn.Superstructure += nBSRN;
                            bsrn.Substructure += nBSRN;
                            bsrn.Foundation += nBSRN;
                            break;
                        // Questions 9 and 10 give deck and superstructure the full 0.125 and
                        // substructure and foundation 0.1, differing only in their causes.
                        case 9:
                            cm.MECH_M4 += F;
                            cm.PHY_P1 += F;
                            cm.CHEM_C2 += F;
                            bsrn.Deck += (decimal)12.5 / 100;
                            bsrn.Superstructure += (decimal)12.5 / 100;
                            //BSRN Substructure =10%
                            bsrn.Substructure += (decimal).1;
                            //BSRN Foundation = 10%
                            bsrn.Foundation += (decimal).1;
                            break;
                        case 10:
                            cm.MECH_M1 += F;
                            cm.MECH_M4 += F;
                            cm.MECH_M5 += F;
                            cm.PHY_P2 += F;
                            cm.CHEM_C1 += F;
                            bsrn.Deck += (decimal)12.5 / 100;
                            bsrn.Superstructure += (decimal)12.5 / 100;
                            //BSRN Substructure =10%
                            bsrn.Substructure += (decimal).1;
                            //BSRN Foundation = 10%
                            bsrn.Foundation += (decimal).1;
                            break;
                        // Questions 11 and 12 add 0.1 to deck, superstructure and substructure but
                        // only 0.075 to the foundation.
                        case 11:
                            cm.MECH_M2 += F;
                            cm.MECH_M3 += F;
                            cm.CHEM_C1 += F;
                            cm.CHEM_C3 += F;
                            cm.CHEM_C4 += F;
                            //BSRN Deck =10%
                            bsrn.Deck += (decimal)10 / 100;
                            //BSRN Superstructure=10%
                            bsrn.Superstructure += (decimal)10 / 100;
                            //BSRN Substructure =10%
                            bsrn.Substructure += (decimal)10 / 100;
                            //BSRN Foundation = 7.5%
                            bsrn.Foundation += (decimal)7.5 / 100;
                            break;
                        case 12:
                            cm.CHEM_C1 += F;
                            cm.CHEM_C3 += F;
                            //BSRN Deck =10%
                            bsrn.Deck += (decimal)10 / 100;
                            //BSRN Superstructure=10%
                            bsrn.Superstructure += (decimal)10 / 100;
                            //BSRN Substructure =10%
                            bsrn.Substructure += (decimal)10 / 100;
                            //BSRN Foundation = 7.5%
                            bsrn.Foundation += (decimal)7.5 / 100;
                            break;
                        // Question 13 raises two mechanical causes and no rating.
                        case 13:
                            cm.MECH_M4 += F;
                            cm.MECH_M5 += F;
                            break;
                    }
                }
            }
            return errorMessage;
        }

        /// <summary>
        /// Appends one line naming the rejected input to the shared errorMessage; because it is
        /// public and static, messages from any caller join the same text until
        /// CalculateCauseFromLocation clears it.
        /// </summary>
        public static void ShowIncorrectCombination(string sympton)
        {
            errorMessage = errorMessage + "Incorrect Combination choosen in the inputs for " + sympton + Environment.NewLine;
        }


        #region
        /// <summary>
        /// Adds one severity step to all four ratings: 0.2 for code 1, 0.35 for code 2, 0.5 for
        /// code 3 and nothing for any other code. An input whose Component is -1 is skipped
        /// whatever its severity, so its caller still raises causes but no ratings.
        /// </summary>
        private static void UpdateBSRN(SymptomToCauseInput crackInput, BSRN bsrn)
        {
            if (crackInput.Component != -1)
            {
                var RatingBasedOnSeverity = (decimal)0 / 100;
                if (crackInput.SymptomSeverity == 1)
                    RatingBasedOnSeverity = (decimal)20 / 100;
                else if (crackInput.SymptomSeverity == 2)
                    RatingBasedOnSeverity = (decimal)35 / 100;
                else if (crackInput.SymptomSeverity == 3)
                    RatingBasedOnSeverity = (decimal)50 / 100;
                // The same value goes to every rating, unlike the crack helper, which gives the
                // foundation a smaller step.
                bsrn.Deck += RatingBasedOnSeverity;
                bsrn.Superstructure += RatingBasedOnSeverity;
                bsrn.Substructure += RatingBasedOnSeverity;
                bsrn.Foundation += RatingBasedOnSeverity;
            }
        }
        #endregion

        //Update BSRN calculation
        public static String CalculateCauseFromSymptom(SymptomToCauseResult input, CauseMatrix cm, BSRN bsrn)
        {
            // Holds the cause step for the symptom being handled; each section below sets it from
            // that symptom's own severity before using it.
            decimal iWC = 0.01M;

            // Several crack observations can be given, and each adds its own steps to the matrix
            // and ratings.
            var crackInputs = input.CrackInputs;

            // A vertical crack gives the deck and superstructure ratings, a horizontal one only where there is none
            var CalculatedBSRNForDeckSuper = crackInputs.Exists(c => c.SymptomDetail == 1 && c.SymptomSeverity != -1);
            // Cracks with a detail code other than 1 to 4 pass through the loop without effect and
            // without a message.
            foreach (var crackInput in crackInputs)
            {
                // A severity of -1 marks a crack to skip entirely: no causes, no ratings, no
                // message.
                if (crackInput.SymptomSeverity == -1)
                    continue;
                // Severity 1, 2 or 3 gives a cause step of 0.25, 0.3 or 0.5.
                iWC = getIncrementalWeightage(crackInput);
                //Vertical Cracking
                if (crackInput.SymptomDetail == 1)
                {
                    CalculatedBSRNForDeckSuper = true;
                    // The ratings are raised before the location is checked, so a vertical crack
                    // with a location other than 1, 2 or -1 still raises them while adding no
                    // causes and recording a message. At severity 2, deck, superstructure and
                    // substructure each gain 0.5 and the foundation 0.2.
                    CalculateBSRNForVertical_HorizontalCrack(crackInput, bsrn);

                    // Location codes 1 and 2 pick different cause sets, but both add the same
                    // step, for example 0.3 to MECH_M4 at severity 2.
                    if (crackInput.SymptomLocation == 1)//Central 1/3rd the portion
                    {
                        cm.MECH_M4 += iWC;
                        cm.PHY_P1 += iWC;
                        cm.PHY_P2 += iWC;
                        cm.CHEM_C1 += iWC;
                        cm.CHEM_C2 += iWC;
                        cm.CHEM_C3 += iWC;
                    }
                    else if (crackInput.SymptomLocation == 2)//At the support  & Near the support (1/3rd length from the support)
                    {
                        cm.MECH_M1 += iWC;
                        cm.MECH_M4 += iWC;
                        cm.PHY_P1 += iWC;
                        cm.PHY_P3 += iWC;
                        cm.CHEM_C2 += iWC;
                        cm.CHEM_C3 += iWC;
                    }
                    else
                    {
                        ShowIncorrectCombination("Cracking - Symptom Details = Vertical Location should be Central 1/3rd the portion OR At the support  & Near the support (1/3rd length from the support)");
                    }
                }//Horizontal Crack
                else
                if (crackInput.SymptomDetail == 2)
                {
                    // When no usable vertical crack exists, each horizontal crack adds its own
                    // crack ratings, so two horizontal cracks add twice.
                    if (!CalculatedBSRNForDeckSuper)
                        CalculateBSRNForVertical_HorizontalCrack(crackInput, bsrn);
                    // Component 1 covers deck, superstructure and substructure and 2 the
                    // foundation; any other code adds no causes and records a message, though the
                    // ratings above may already have been raised.
                    if (crackInput.Component == 1) //Deck/Superstructure/Substructure
                    {
                        cm.MECH_M4 += iWC;
                        cm.PHY_P1 += iWC;
                        cm.PHY_P2 += iWC;
                        cm.CHEM_C1 += iWC;
                        cm.CHEM_C4 += iWC;
                    }
                    else if (crackInput.Component == 2)//Foundation
                    {
                        cm.MECH_M1 += iWC;
                        cm.MECH_M4 += iWC;
                        cm.PHY_P1 += iWC;
                        cm.PHY_P2 += iWC;
                        cm.PHY_P3 += iWC;
                        cm.CHEM_C1 += iWC;
                        cm.CHEM_C3 += iWC;
                    }
                    else
                    {
                        ShowIncorrectCombination("Cracking - Symptom Details = Horizontal Crack - Component should be Deck/Superstructure/Substructure OR Foundation");
                    }
                }//Diagonal Cracking
                else
                if (crackInput.SymptomDetail == 3)
                {
                    // A diagonal crack splits its ratings by component: code 1 raises deck,
                    // superstructure and substructure and code 2 only the foundation, each by 0.2,
                    // 0.5 or 0.75 for severity 1 to 3.
                    if (crackInput.Component == 1)//Deck/Superstructure/Substructure
                    {
                        cm.MECH_M4 += iWC;
                        cm.PHY_P1 += iWC;
                        cm.PHY_P2 += iWC;
                        cm.PHY_P3 += iWC;
                        cm.CHEM_C2 += iWC;
                        cm.CHEM_C3 += iWC;
                        var tempVal = GetIncremetalRatingForBSRN(crackInput);
                        bsrn.Deck += tempVal;
                        bsrn.Superstructure += tempVal;
                        bsrn.Substructure += tempVal;
                    }
                    else if (crackInput.Component == 2)//Foundation
                    {
                        cm.MECH_M2 += iWC;
                        cm.MECH_M3 += iWC;
                        cm.MECH_M4 += iWC;
                        cm.MECH_M5 += iWC;
                        cm.PHY_P1 += iWC;
                        cm.PHY_P2 += iWC;
                        cm.PHY_P3 += iWC;
                        cm.CHEM_C2 += iWC;
                        cm.CHEM_C3 += iWC;
                        var tempVal = GetIncremetalRatingForBSRN(crackInput);
                        bsrn.Foundation += tempVal;
                    }
                    else
                    {
                        ShowIncorrectCombination("Cracking - Symptom Details = Diagonal Crack - Component should be Deck/Superstructure/Substructure OR Foundation");
                    }
                }//Longitudinal Crack-Along the length of the component
                else
                if (crackInput.SymptomDetail == 4)
                {

                    // A longitudinal crack has no location or component check; it raises a fixed
                    // cause set and, through UpdateBSRN, all four ratings unless its Component is
                    // -1.
                    cm.MECH_M4 += iWC;
                    cm.PHY_P1 += iWC;
                    cm.PHY_P2 += iWC;
                    cm.CHEM_C2 += iWC;
                    cm.CHEM_C3 += iWC;
                    cm.CHEM_C4 += iWC;
                    UpdateBSRN(crackInput, bsrn);
                }
            }//end of crackInput

            #region
            // Each remaining symptom is a single input, skipped when its severity is -1;
            // delamination applies its causes and the UpdateBSRN step with no location or detail
            // check.
            var DelaminationInput = input.DelaminationInput;
            if (DelaminationInput.SymptomSeverity != -1)
            {
                iWC = getIncrementalWeightage(DelaminationInput);
                cm.MECH_M1 += iWC;
                cm.MECH_M4 += iWC;
                cm.MECH_M5 += iWC;
                cm.PHY_P3 += iWC;
                cm.CHEM_C1 += iWC;
                UpdateBSRN(DelaminationInput, bsrn);
            }
            #endregion
            #region SpallingInput
            var SpallingInput = input.SpallingInput;
            if (SpallingInput.SymptomSeverity != -1)
            {
                iWC = getIncrementalWeightage(SpallingInput);
                // Spalling counts only at location 1 or 2; any other location adds neither causes
                // nor ratings and records a message.
                if (SpallingInput.SymptomLocation == 1 || SpallingInput.SymptomLocation == 2) //Single OR Multiple Locations
                {
                    cm.MECH_M1 += iWC;
                    cm.MECH_M4 += iWC;
                    cm.MECH_M5 += iWC;
                    cm.CHEM_C1 += iWC;
                    UpdateBSRN(SpallingInput, bsrn);
                }
                else
                {
                    ShowIncorrectCombination("Spalling - Location Should be Single OR Multiple Locations");
                }
            }

            #endregion SpallingInput
            #region
            var DistressNearExpansion_of_JoinInput = input.DistressNearExpansion_of_JoinInput;
            if (DistressNearExpansion_of_JoinInput.SymptomSeverity != -1)
            {
                iWC = getIncrementalWeightage(DistressNearExpansion_of_JoinInput);
                // Ratings are raised before the detail code is checked, so a detail outside 1 to 3
                // still raises them while adding no causes and recording a message.
                UpdateBSRN(DistressNearExpansion_of_JoinInput, bsrn);
                if (DistressNearExpansion_of_JoinInput.SymptomDetail == 1) //Cracks,Deformation
                {
                    cm.MECH_M2 += iWC;
                    cm.MECH_M4 += iWC;
                    cm.PHY_P1 += iWC;
                    cm.PHY_P2 += iWC;
                    cm.CHEM_C1 += iWC;
                }
                else

                if (DistressNearExpansion_of_JoinInput.SymptomDetail == 2) //Joint separation/movement
                {
                    cm.MECH_M4 += iWC;
                    cm.CHEM_C1 += iWC;

                }
                else
                if (DistressNearExpansion_of_JoinInput.SymptomDetail == 3) //Misalignment 
                {
                    cm.MECH_M1 += iWC;
                    cm.MECH_M4 += iWC;
                }
                else
                {
                    ShowIncorrectCombination("Distress Near Expansion of Join  - Deatils Should be Cracks, Deformation OR Joint separation/Movement /Misalignment");
                }
            }

            #endregion
            #region
            var ConcreteDisintegrationInput = input.ConcreteDisintegrationInput;
            if (ConcreteDisintegrationInput.SymptomSeverity != -1)
            {
                // This uses the same severity table as UpdateBSRN, but here the component decides
                // which ratings receive it: 1 gives only the deck, and 2 gives superstructure,
                // substructure and foundation.
                var RatingBasedOnSeverity = (decimal)0 / 100;
                if (ConcreteDisintegrationInput.SymptomSeverity == 1)
                    RatingBasedOnSeverity = (decimal)20 / 100;
                else if (ConcreteDisintegrationInput.SymptomSeverity == 2)
                    RatingBasedOnSeverity = (decimal)35 / 100;
                else if (ConcreteDisintegrationInput.SymptomSeverity == 3)
                    RatingBasedOnSeverity = (decimal)50 / 100;

                iWC = getIncrementalWeightage(ConcreteDisintegrationInput);
                // A component other than 1 or 2 adds nothing and, unlike the other sections,
                // records no message.
                if (ConcreteDisintegrationInput.Component == 1) // 'Deck 
                {
                    cm.MECH_M1 += iWC;
                    cm.MECH_M4 += iWC;
                    cm.MECH_M5 += iWC;
                    bsrn.Deck += RatingBasedOnSeverity;
                }
                else

                if (ConcreteDisintegrationInput.Component == 2) // 'Superstructure/Beam/Girder
                {
                    cm.MECH_M1 += iWC;
                    cm.MECH_M4 += iWC;
                    cm.MECH_M5 += iWC;
                    cm.PHY_P3 += iWC;
                    bsrn.Superstructure += RatingBasedOnSeverity;
                    bsrn.Substructure += RatingBasedOnSeverity;
                    bsrn.Foundation += RatingBasedOnSeverity;
                }
            }

            #endregion
            #region
            var Distress_in_BearingPadInput = input.Distress_in_BearingPadInput;
            if (Distress_in_BearingPadInput.SymptomSeverity != -1)
            {
                iWC = getIncrementalWeightage(Distress_in_BearingPadInput);
                var RatingBasedOnSeverity = (decimal)0 / 100;
                if (Distress_in_BearingPadInput.SymptomSeverity == 1)
                    RatingBasedOnSeverity = (decimal)20 / 100;
                else if (Distress_in_BearingPadInput.SymptomSeverity == 2)
                    RatingBasedOnSeverity = (decimal)35 / 100;
                else if (Distress_in_BearingPadInput.SymptomSeverity == 3)
                    RatingBasedOnSeverity = (decimal)50 / 100;

                // Location 1 adds the severity rating to the superstructure only; location 2
                // raises causes, including PHY_P3, but no rating.
                if (Distress_in_BearingPadInput.SymptomLocation == 1) //'Cracks,Breakage, Distortion, Deterioration & deformation of the bearing pad area
                {
                    cm.MECH_M1 += iWC;
                    cm.MECH_M4 += iWC;
                    cm.MECH_M5 += iWC;
                    bsrn.Superstructure += RatingBasedOnSeverity;
                }
                else

                if (Distress_in_BearingPadInput.SymptomLocation == 2) //'Misalignment, Excessive movement, Loss of contact of the bearing pad
                {
                    cm.MECH_M1 += iWC;
                    cm.MECH_M4 += iWC;
                    cm.MECH_M5 += iWC;
                    cm.PHY_P3 += iWC;
                }
                else
                    ShowIncorrectCombination("BEARING PAD  - Component Should be Cracks, Breakage, Distortion, Deterioration & deformation of the bearing pad area OR Misalignment, Excessive movement, Loss of contact of the bearing pad");
            }

            #endregion
            #region 
            var Misalignment_of_BridgeStructureInput = input.Misalignment_of_BridgeStructureInput;
            if (Misalignment_of_BridgeStructureInput.SymptomSeverity != -1)
            {
                iWC = getIncrementalWeightage(Misalignment_of_BridgeStructureInput);
                // Only vertical misalignment raises the ratings; horizontal misalignment adds
                // causes alone.
                if (Misalignment_of_BridgeStructureInput.SymptomDetail == 1) //'vertical Misalignment
                {
                    cm.MECH_M1 += iWC;
                    cm.MECH_M4 += iWC;
                    cm.MECH_M5 += iWC;
                    cm.PHY_P3 += iWC;
                    UpdateBSRN(Misalignment_of_BridgeStructureInput, bsrn);
                }
                else

                if (Misalignment_of_BridgeStructureInput.SymptomDetail == 2) //'Horizontal Misalignment/ Movement
                {
                    cm.MECH_M1 += iWC;
                    cm.MECH_M4 += iWC;
                    cm.MECH_M5 += iWC;
                }
                else
                {
                    ShowIncorrectCombination("MISALIGNMENT OF BRIDGE STRUCTURE  - Deatils Should be vertical Horizontal Misalignment/ Movement");
                }
            }
            #endregion

            // The returned text holds every message appended since errorMessage was last cleared,
            // not just the messages from this call.
            return errorMessage;
        }

        /// <summary>
        /// Adds the crack step to the ratings unless the location is -1. Deck, superstructure and
        /// substructure get 0.2, 0.5 or 0.75 and the foundation 0.1, 0.2 or 0.5 for severity 1 to
        /// 3; any other code adds zero.
        /// </summary>
        private static void CalculateBSRNForVertical_HorizontalCrack(SymptomToCauseInput input, BSRN bsrn)
        {
            if (input.SymptomLocation != -1)
            {
                var DR1 = (decimal)0 / 100;
                var DR2 = (decimal)0 / 100;
                if (input.SymptomSeverity == 1)
                {
                    DR1 = (decimal)20 / 100;
                    DR2 = (decimal)10 / 100;
                }
                else if (input.SymptomSeverity == 2)
                {
                    DR1 = (decimal)50 / 100;
                    DR2 = (decimal)20 / 100;
                }
                else if (input.SymptomSeverity == 3)
                {
                    DR1 = (decimal)75 / 100;
                    DR2 = (decimal)50 / 100;
                }
                bsrn.Deck = bsrn.Deck + DR1;
                bsrn.Superstructure = bsrn.Superstructure + DR1;
                bsrn.Substructure = bsrn.Substructure + DR1;
                bsrn.Foundation = bsrn.Foundation + DR2;
            }
        }

        /// <summary>
        /// Maps severity 1, 2 and 3 to 0.2, 0.5 and 0.75 and anything else to zero, the same
        /// deck-side steps as the crack helper; the diagonal branch adds it only to the ratings
        /// that match the component.
        /// </summary>
        private static decimal GetIncremetalRatingForBSRN(SymptomToCauseInput input)
        {
            var BSRNWeightage = (decimal)0 / 100;
            if (input.SymptomSeverity == 1) //Low
                BSRNWeightage = (decimal)20 / 100;
            else if (input.SymptomSeverity == 2) //Moderate
                BSRNWeightage = (decimal)50 / 100;
            else if (input.SymptomSeverity == 3) //Severe
                BSRNWeightage = (decimal)75 / 100;
            return BSRNWeightage;
        }

        /// <summary>
        /// Turns severity into the cause step added to the matrix: 0.25, 0.3 or 0.5 for codes 1 to
        /// 3 and zero otherwise, so an unknown code raises no cause.
        /// </summary>
        private static decimal getIncrementalWeightage(SymptomToCauseInput input)
        {
            decimal iWC = 0.25M;
            var iWS = 0.30M;
            var iWL = 0.50M;
            if (input.SymptomSeverity == 1)
                return iWC;
            else if (input.SymptomSeverity == 2)
                return iWS;
            else if (input.SymptomSeverity == 3)
                return iWL;
            else
                return 0M;
        }
    }


}
