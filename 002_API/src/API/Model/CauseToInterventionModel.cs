namespace API
{
    /// <summary>
    /// Model for Cause to Intervension Model
    /// </summary>
    public class DecisionPrinciple
    {
        /// <summary>
        /// PricipleCause1
        /// </summary>
        public int PricipleCause1 { get; set; }

        /// <summary>
        /// PricipleCause2
        /// </summary>
        public int PricipleCause2 { get; set; }

        /// <summary>
        /// PricipleCause3
        /// </summary>
        public int PricipleCause3 { get; set; }

        /// <summary>
        /// BridgeLocationCondition
        /// </summary>
        public int BridgeLocationCondition { get; set; }

        /// <summary>
        /// AvgBSRN
        /// </summary>
        public decimal AvgBSRN { get; set; }

        /// <summary>
        /// Age To DSL
        /// </summary>
        public decimal AgeToDSL { get; set; }

        /// <summary>
        /// Age To MSL
        /// </summary>
        public string AgeToMSL { get; set; }

        /// <summary>
        /// EstimateForRehabilitation
        /// </summary>
        public decimal EstimateForRehabilitation { get; set; }

        /// <summary>
        /// RICostToBudget
        /// </summary>
        public decimal RICostToBudget { get; set; }

        /// <summary>
        /// RIToConstructionCost
        /// </summary>
        public decimal RIToConstructionCost { get; set; }

        /// <summary>
        /// RIImplementationTime
        /// </summary>
        public decimal RIImplementationTime { get; set; }

        /// <summary>
        /// RIImplementationLoss
        /// </summary>
        public decimal RIImplementationLoss { get; set; }

        /// <summary>
        /// Diversion_Safty_Speed_Cost
        /// </summary>
        public decimal Diversion_Safty_Speed_Cost { get; set; }

        /// <summary>
        /// Fatigue_Overload_Corrosion_Cost
        /// </summary>
        public decimal Fatigue_Overload_Corrosion_Cost { get; set; }

        /// <summary>
        /// HighBSRNCost
        /// </summary>
        public decimal HighBSRNCost { get; set; }

        /// <summary>
        /// LCCAAsPerAge
        /// </summary>
        public decimal LCCAAsPerAge { get; set; }        
    }

    /// <summary>
    ///   Results as per Revised Protocols for Bridge Development based on project
    ///conditions and improved organizational efficiency has been implemented in the
    ///existing template shown in following figure.
    /// </summary>
    public class ProtocolDecision
    {
        /// <summary>
        /// Age With Respect To Design Service Life
        /// </summary>
        public string AgeWRTDSL { get; set; }

        /// <summary>
        /// Age With Respect To Design Service Life2
        /// </summary>
        public string AgeWRTDSL2 { get; set; }

        /// <summary>
        /// Repair and Intervention Efficiency
        /// </summary>
        public string RIEfficiency { get; set; }

        /// <summary>
        /// Repair and Intervention Cost Compared To Budget
        /// </summary>
        public string RICostComparedToBudget { get; set; }

        /// <summary>
        /// Repair and Intervention Cost Compared To Budget
        /// </summary>
        public string RICostComparedToBudget2 { get; set; }

        /// <summary>
        /// Revised Cost Of RI_Time
        /// </summary>
        public decimal RevisedCostOfRI_Time { get; set; }

        /// <summary>
        /// Revised Cost Of RI_Diversion_Safty_Speed
        /// </summary>
        public decimal RevisedCostOfRI_Diversion_Safty_Speed { get; set; }

        /// <summary>
        /// RevisedCostOfRI_AgedBridges
        /// </summary>
        public string RevisedCostOfRI_AgedBridges { get; set; }

        /// <summary>
        /// RevisedCostOfRI_HighBSRN
        /// </summary>
        public decimal RevisedCostOfRI_HighBSRN { get; set; }
    }
}
