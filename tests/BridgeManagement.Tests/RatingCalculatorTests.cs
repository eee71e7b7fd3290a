/*
 * Runs RatingCalculator's two steps, CalculateCauseFromLocation then CalculateCauseFromSymptom, on
 * symptom sets built the way AddBridgeForm builds them. It checks the cause ratings written into a
 * CauseMatrix and the component ratings written into a BSRN. Each test starts from every symptom
 * marked "NA" and sets only the symptoms under test, so the expected figures come from the bridge
 * age and those symptoms alone. The cases cover a crack with a question answered, spalling with
 * disintegration, the age of 30, independence from crack order, and a wrong combination reported
 * until corrected.
 */
using API;
using BridgeManagement.DAL;
using System.Collections.Generic;
using Xunit;

namespace BridgeManagement.Tests
{
    /// <summary>The symptom-to-cause "AI" tool of AddBridgeForm: ratings of causes and BSRN from the symptoms.</summary>
    public class RatingCalculatorTests
    {
        /// <summary>Symptoms as AddBridgeForm collects them, every one "NA" (-1).</summary>
        private static SymptomToCauseResult NoSymptoms(int bridgeAge)
        {
            // Four crack rows with details 1 to 4, then the six single symptoms, all at severity
            // -1; tests replace rows or inputs rather than add to them.
            var result = new SymptomToCauseResult { BridgeAge = bridgeAge };
            for (int detail = 1; detail <= 4; detail++)
                result.CrackInputs.Add(new SymptomToCauseInput { SymptomDetail = detail, SymptomSeverity = -1 });
            foreach (var input in new[] { result.DelaminationInput, result.SpallingInput, result.DistressNearExpansion_of_JoinInput,
                                          result.ConcreteDisintegrationInput, result.Distress_in_BearingPadInput, result.Misalignment_of_BridgeStructureInput })
                input.SymptomSeverity = -1;
            return result;
        }

        private static string Calculate(SymptomToCauseResult symptoms, CauseMatrix cm, BSRN bsrn)
        {
            // The location check returns an error text, or empty when the combination is allowed.
            // The symptom step runs only after an empty result, and its own return value is what
            // the tests expect to be empty.
            string error = RatingCalculator.CalculateCauseFromLocation(symptoms, cm, bsrn);
            return string.IsNullOrEmpty(error) ? RatingCalculator.CalculateCauseFromSymptom(symptoms, cm, bsrn) : error;
        }

        [Fact]
        public void CoastalBridgeWithSevereVerticalCrackAtSupport()
        {
            var symptoms = NoSymptoms(40);
            // An active question with ID 1, answered yes.
            symptoms.Questions.Add(new Question { ID = 1, Yes = true, IsActive = true });
            // Replaces the first crack row (detail 1) with location 2 and severity 3, leaving the
            // other three rows at NA.
            symptoms.CrackInputs[0] = new SymptomToCauseInput { SymptomDetail = 1, SymptomLocation = 2, SymptomSeverity = 3 };
            var cm = new CauseMatrix();
            var bsrn = new BSRN();

            // Both steps fill cm and bsrn in place; the empty string means neither step reported
            // an error.
            Assert.Equal("", Calculate(symptoms, cm, bsrn));

            Assert.Equal(new[] { 1.625M, 1.125M, 1.125M, 1.625M, 1.125M }, new[] { cm.MECH_M1, cm.MECH_M2, cm.MECH_M3, cm.MECH_M4, cm.MECH_M5 });
            Assert.Equal(new[] { 1.75M, 1.125M, 1.625M }, new[] { cm.PHY_P1, cm.PHY_P2, cm.PHY_P3 });
            Assert.Equal(new[] { 1.25M, 1.75M, 1.75M, 1.25M }, new[] { cm.CHEM_C1, cm.CHEM_C2, cm.CHEM_C3, cm.CHEM_C4 });
            Assert.Equal(new[] { 2.125M, 2.125M, 2.125M, 1.875M }, new[] { bsrn.Deck, bsrn.Superstructure, bsrn.Substructure, bsrn.Foundation });
        }

        [Fact]
        public void YoungBridgeWithSpallingAndDeckDisintegration()
        {
            var symptoms = NoSymptoms(20);
            symptoms.SpallingInput = new SymptomToCauseInput { SymptomLocation = 2, SymptomSeverity = 2 };
            symptoms.ConcreteDisintegrationInput = new SymptomToCauseInput { Component = 1, SymptomSeverity = 1 };
            var cm = new CauseMatrix();
            var bsrn = new BSRN();

            Assert.Equal("", Calculate(symptoms, cm, bsrn));

            Assert.Equal(new[] { 1.65M, 1.1M, 1.1M, 1.65M, 1.65M }, new[] { cm.MECH_M1, cm.MECH_M2, cm.MECH_M3, cm.MECH_M4, cm.MECH_M5 });
            Assert.Equal(new[] { 1.1M, 1.1M, 1.1M }, new[] { cm.PHY_P1, cm.PHY_P2, cm.PHY_P3 });
            Assert.Equal(new[] { 1.4M, 1.1M, 1.1M, 1.1M }, new[] { cm.CHEM_C1, cm.CHEM_C2, cm.CHEM_C3, cm.CHEM_C4 });
            Assert.Equal(new[] { 1.75M, 1.55M, 1.55M, 1.55M }, new[] { bsrn.Deck, bsrn.Superstructure, bsrn.Substructure, bsrn.Foundation });
        }

        [Fact]
        public void BridgeOfThirtyYearsTakesTheYoungAgeWeight()
        {
            var bsrn = new BSRN();

            Assert.Equal("", Calculate(NoSymptoms(30), new CauseMatrix(), bsrn));

            // Age 30 with no symptoms is checked against a deck rating of 1.2, which pins down the
            // age weight that this boundary value takes.
            Assert.Equal(1.2M, bsrn.Deck);
        }

        [Fact]
        public void CrackRatingsDoNotDependOnTheOrderOfTheCracks()
        {
            var vertical = new SymptomToCauseInput { SymptomDetail = 1, SymptomLocation = 1, SymptomSeverity = 2 };
            var horizontal = new SymptomToCauseInput { SymptomDetail = 2, Component = 1, SymptomSeverity = 3 };
            var verticalFirst = NoSymptoms(40);
            // The crack list is replaced by just these two rows in both orders, a vertical crack
            // given by location and a horizontal one given by component; the four component
            // ratings must come out equal.
            verticalFirst.CrackInputs = new List<SymptomToCauseInput> { vertical, horizontal };
            var horizontalFirst = NoSymptoms(40);
            horizontalFirst.CrackInputs = new List<SymptomToCauseInput> { horizontal, vertical };
            BSRN first = new BSRN(), second = new BSRN();

            Assert.Equal("", Calculate(verticalFirst, new CauseMatrix(), first));
            Assert.Equal("", Calculate(horizontalFirst, new CauseMatrix(), second));

            Assert.Equal(new[] { first.Deck, first.Superstructure, first.Substructure, first.Foundation },
                         new[] { second.Deck, second.Superstructure, second.Substructure, second.Foundation });
        }

        [Fact]
        public void WrongCombinationIsReportedOnlyUntilTheInputsAreCorrected()
        {
            var symptoms = NoSymptoms(20);
            // Location 0 together with a spalling severity is a combination the location check
            // rejects.
            symptoms.SpallingInput = new SymptomToCauseInput { SymptomLocation = 0, SymptomSeverity = 2 };

            Assert.Contains("Spalling - Location Should be Single OR Multiple Locations", Calculate(symptoms, new CauseMatrix(), new BSRN()));

            // Correcting only the location on the same symptoms object clears the error, so the
            // result follows the current inputs and not an earlier failed call; fresh cm and bsrn
            // are passed each time.
            symptoms.SpallingInput.SymptomLocation = 1;
            Assert.Equal("", Calculate(symptoms, new CauseMatrix(), new BSRN()));
        }
    }
}
