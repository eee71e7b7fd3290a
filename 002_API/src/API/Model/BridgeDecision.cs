using System.Collections.Generic;

namespace API
{
    /// <summary>
    /// Model for Decision Hypothesis
    /// </summary>
    public class BridgeDecision
    {
        /// <summary>
        /// Pre-creates the lists and nested result objects so callers can add items or set fields
        /// without a null check. The setters still accept null, which would undo this.
        /// </summary>
        public BridgeDecision()
        {
            this.AdequacyParam = new List<FunctionalAdequacy>();
            this.SocialParams = new List<BridgeCriticality>();
            this.DecisionPrinciple = new DecisionPrinciple();
            this.ProtocolDecision = new ProtocolDecision();
        }

        /// <summary>
        /// FunctionalAdequacy parameter
        /// </summary>
        public List<FunctionalAdequacy> AdequacyParam { get; set; }

        /// <summary>
        /// BridgeCriticality parameter
        /// </summary>
        public List<BridgeCriticality> SocialParams { get; set; }

        /// <summary>
        /// Root Cause of Deterioration
        /// </summary>
        public int MainDetorCause1 { get; set; }

        /// <summary>
        /// Second and third slots of the same set, stored as separate ints. A fourth slot would
        /// need a new property.
        /// </summary>
        public int MainDetorCause2 { get; set; }

        public int MainDetorCause3 { get; set; }

        /// <summary>
        ///Remedial Intervension Options
        /// </summary>
        public int RemedialIntervension1 { get; set; }

        /// <summary>
        /// Second and third remedial options, with the same three-slot layout as the causes.
        /// </summary>
        public int RemedialIntervension2 { get; set; }

        public int RemedialIntervension3 { get; set; }

        /// <summary>
        /// Rehabilitation Method
        /// </summary>
        public int RehabMethod1 { get; set; }

        /// <summary>
        /// Second and third rehabilitation methods, with the same three-slot layout.
        /// </summary>
        public int RehabMethod2 { get; set; }

        public int RehabMethod3 { get; set; }

        /// <summary>
        /// To distinguish between that decisions that has been made after explicit
        ///analysis and that which are deduced without explicit analysis.
        ///Explicit analysis refers to conscious judgement on development governing
        ///factors and protocols and explicitly describes rehabilitation of all deficient
        ///portions.
        /// </summary>
        public bool HasDecisionMadeExplicitly { get; set; }

        /// <summary>
        ///  Results as per decision principle 
        /// </summary>
        public DecisionPrinciple DecisionPrinciple { get; set; }

        /// <summary>
        ///   Results as per Revised Protocols for Bridge Development based on project
        ///conditions and improved organizational efficiency has been implemented in the
        ///existing template shown in following figure.
        /// </summary>
        public ProtocolDecision ProtocolDecision { get; set; }
    }

}
