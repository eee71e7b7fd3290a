/*
 * Holds the per-bridge analysis result returned by the API and the rows used for the pre- and
 * post-SHM ranking tables. Output combines service-life figures, IRR values and four indices. It
 * derives FinalCostIndex on each read from those indices and four adjustable weights. Its
 * constructor fills the nested objects, so a fresh instance has none of them null. ServiceLife
 * rows collect in Output.serviceLives, while the two ranking models are flat rows that store their
 * index values directly.
 */
using System.Collections.Generic;

namespace API
{
    public class Output
    {
        /// <summary>
        /// Each weight starts at 0.25, so with the defaults FinalCostIndex is the plain mean of the
        /// four indices. The weights are not normalised, so changing one without the others changes
        /// the scale of the result.
        /// </summary>
        private decimal enggImactIndexMultiplier = new decimal(.25);
        private decimal finnImactIndexMultiplier = new decimal(.25);
        private decimal sustIndexMultiplier = new decimal(.25);
        private decimal riskIndexMultiplier = new decimal(.25);

        /// <summary>
        /// Creates the nested objects up front so callers can read RiskAnalysis or BridgeDecision
        /// and add to serviceLives without null checks. The setters can still replace them with
        /// null.
        /// </summary>
        public Output()
        {
            this.RiskAnalysis= new RiskAnalysis();
            this.serviceLives= new List<ServiceLife>();
            this.BridgeDecision = new BridgeDecision();
        }

        public string BridgeId { get; set; }

        public string BridgeName { get; set; }

        public decimal DeteriorationTime50Years { get; set; }

        public decimal MedianServiceLife50Years { get; set; }

        public decimal AbsoluteBalanceServiceLife50years { get; set; }

        public decimal DeteriorationTime100Years { get; set; }

        public decimal MedianServiceLife100Years { get; set; }

        public decimal AbsoluteBalanceServiceLife100years { get; set; }

        public decimal DeteriorationTime50YearsPostSHM { get; set; }

        public decimal AbsoluteBalanceServiceLife50yearsPostSHM { get; set; }

        public decimal DeteriorationTime100YearsPostSHM { get; set; }

        public decimal AbsoluteBalanceServiceLife100yearsPostSHM { get; set; }

        public decimal StandardIRR { get; set; }

        public decimal EnhancedIRR { get; set; }

        public decimal EngineeringImpactIndex { get; set; }

        public decimal FinnacialImpactIndex { get; set; }

        public decimal SustainabilityIndex { get; set; }

        public int BridgeRank { get; set; }

        public string Graph50Years { get; set; }

        public string Graph100Years { get; set; }

        public int SHMChangeRating { get; set; }

        public string CauseOfDistress { get; set; }

        public int WSum { get; set; }

        public string CautionMessage { get; set; }

        public List<ServiceLife> serviceLives { get; set; }

        public decimal DepartmentalBudget { get; set; }

        public string Alert { get; set; }

        public decimal RiskIndex { get; set; }

        /// <summary>
        /// Setting any of the four multipliers affects the next read of FinalCostIndex, because
        /// that value is computed on each get and not stored.
        /// </summary>
        public decimal EngineeringImpactIndexMultiplier
        {
            get { return enggImactIndexMultiplier; }
            set { enggImactIndexMultiplier = value; } 
        }

        public decimal FinnacialImpactIndexMultiplier
        {
            get { return finnImactIndexMultiplier; }
            set { finnImactIndexMultiplier = value; }
        }

        public decimal SustainabilityIndexMultiplier
        {
            get { return sustIndexMultiplier; }
            set { sustIndexMultiplier = value; }
        }

        public decimal RiskIndexMultiplier
        {
            get { return riskIndexMultiplier; }
            set { riskIndexMultiplier = value; }
        }

        /// <summary>
        /// Weighted sum computed on every read from the current index and multiplier values. With
        /// the defaults, Engineering 4, Financial 8, Sustainability 2 and Risk 6 give 4*0.25 +
        /// 8*0.25 + 2*0.25 + 6*0.25 = 5. With all indices at zero the result is zero.
        /// </summary>
        public decimal FinalCostIndex
        {
            get { return this.EngineeringImpactIndex * this.EngineeringImpactIndexMultiplier +
                          this.FinnacialImpactIndex * this.FinnacialImpactIndexMultiplier +
                          this.SustainabilityIndex * this.SustainabilityIndexMultiplier +
                          this.RiskIndex * this.RiskIndexMultiplier; }
        }

        public RiskAnalysis RiskAnalysis { get; set; }
        public BridgeDecision BridgeDecision { get; set; }
    }

    /// <summary>
    /// Bridge analysis model
    /// </summary>
    public class ServiceLife
    {
        /// <summary>
        /// DesignedLife is a text label, while the other six values pair a pre-SHM figure with its
        /// PostSHM counterpart.
        /// </summary>
        public string DesignedLife { get; set; }

        public decimal BalancedServiceLife { get; set; }

        public decimal MedianServiceLife { get; set; }

        public decimal AbsoluteBalanceLife { get; set; }

        public decimal BalancedServiceLifePostSHM { get; set; }

        public decimal MedianServiceLifePostSHM { get; set; }

        public decimal AbsoluteBalanceLifePostSHM { get; set; }
    }

    /// <summary>
    /// RankingModel
    /// </summary>
    public class PreSHMRankingModel
    {
        public int Rank { get; set; }
        public string BridgeId { get; set; }
        public string BridgeName { get; set; }
        public decimal BSL { get; set; }
        public decimal ABSL { get; set; }
        public decimal CostOfRepairs { get; set; }
        public decimal WSum { get; set; }
        public decimal EngineeringImpactIndex { get; set; }
        public decimal FinnacialImpactIndex { get; set; }
        public decimal SustainabilityIndex { get; set; }
        public decimal CommulativeRehabCost { get; set; }
        public decimal DepartmentalBudget { get; set; }
        public decimal RiskIndex { get; set; }
        public string ActionSuggested { get; set; }
    }

    /// <summary>
    /// RankingModel
    /// </summary>
    public class PostSHMRankingModel
    {
        public int Rank { get; set; }
        public string BridgeName { get; set; }
        public decimal BSL50YRS { get; set; }
        public decimal MSL50YRS { get; set; }
        public decimal ABSL50YRS { get; set; }
        public decimal BSL100YRS { get; set; }
        public decimal MSL100YRS { get; set; }
        public decimal ABSL100YRS { get; set; }
        public decimal EngineeringImpactIndex { get; set; }
        public decimal FinnacialImpactIndex { get; set; }
        public decimal SustainabilityIndex { get; set; }
        public decimal RiskIndex { get; set; }
        /// <summary>
        /// Stored as a plain value, unlike Output.FinalCostIndex, so it keeps whatever was assigned
        /// and does not follow later changes to the index fields in this row.
        /// </summary>
        public decimal FinalCostIndex { get; set; }
        public decimal Tangible { get; set; }
        public decimal InTangible { get; set; }
    }
}
