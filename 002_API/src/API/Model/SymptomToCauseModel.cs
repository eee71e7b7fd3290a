/*
 * Carries the answers for a symptom-to-cause evaluation: a bridge age, a list of yes/no questions
 * and one symptom input per distress type, with cracks kept as a list of entries. The constructor
 * creates every list and input object, so a new result has no null members.
 */
using System.Collections.Generic;

namespace API
{
    public class SymptomToCauseResult
    {
        public SymptomToCauseResult()
        {
            this.Questions = new List<Question>();
            this.CrackInputs = new List<SymptomToCauseInput>();
            this.DelaminationInput = new SymptomToCauseInput();
            this.SpallingInput = new SymptomToCauseInput();
            this.DistressNearExpansion_of_JoinInput = new SymptomToCauseInput();
            this.ConcreteDisintegrationInput = new SymptomToCauseInput();
            this.Distress_in_BearingPadInput = new SymptomToCauseInput();
            this.Misalignment_of_BridgeStructureInput = new SymptomToCauseInput();
        }
        public int BridgeAge { get; set; }

        public List<Question> Questions { get; set; }

        /// <summary>
        /// Cracks take a list so several crack entries can be kept, while every other distress type
        /// holds a single SymptomToCauseInput.
        /// </summary>
        public List<SymptomToCauseInput> CrackInputs { get; set; }
        
        public SymptomToCauseInput DelaminationInput { get; set; }
        
        public SymptomToCauseInput SpallingInput { get; set; }
        
        public SymptomToCauseInput DistressNearExpansion_of_JoinInput { get; set; }
        
        public SymptomToCauseInput ConcreteDisintegrationInput { get; set; }
        public SymptomToCauseInput Distress_in_BearingPadInput { get; set; }
        public SymptomToCauseInput Misalignment_of_BridgeStructureInput { get; set; }
    }
    public class Question
    {
        public int ID { get; set; }
        public string QuestionText { get; set; }
        public bool Yes { get; set; }
        public bool IsActive { get; set; }
    }
    /// <summary>
    /// All four fields are integer codes, and this class does not define what the codes mean.
    /// </summary>
    public class SymptomToCauseInput
    {
        public int Component { get; set; }
        public int SymptomDetail { get; set; }
        public int SymptomLocation { get; set; }
        public int SymptomSeverity { get; set; }
    }
}
