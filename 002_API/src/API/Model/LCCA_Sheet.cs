using System.Collections.Generic;

namespace API
{
    /// <summary>
    /// LCCA Model
    /// </summary>
    public class LCCASheet
    {
        /// <summary>
        /// DivisionYearList starts empty, not null. The Sum and IIR fields are stored values, not
        /// computed from the list, so they stay 0 with no rows and can disagree with the rows if
        /// either side is changed alone.
        /// </summary>
        public LCCASheet()
        {
            this.DivisionYearList = new List<LCCA>();
        }

        /// <summary>
        /// DivisionYearList
        /// </summary>
        public List<LCCA> DivisionYearList { get; set; }

        /// <summary>
        /// Sum of EconomicCost
        /// </summary>
        public decimal SumEconomicCost { get; set; }

        /// <summary>
        /// Sum of TotalBenefit
        /// </summary>
        public decimal SumTotalBenefit { get; set; }

        #region Direct Benefit

        /// <summary>
        /// Sum of NetDirectBenefit
        /// </summary>
        public decimal SumDirectBenefit { get; set; }

        #endregion

        #region InDirect Benefit

        /// <summary>
        /// Sum ISI
        /// </summary>
        public decimal SumISI { get; set; }

        /// <summary>
        /// Sum IEG
        /// </summary>
        public decimal SumIEG { get; set; }

        /// <summary>
        /// Sum IAR
        /// </summary>
        public decimal SumIAR { get; set; }

        /// <summary>
        /// Sum NegativeEI
        /// </summary>
        public decimal SumNegativeEI { get; set; }

        /// <summary>
        /// Sum TotalInDirectBenefit
        /// </summary>
        public decimal SumTotalInDirectBenefit { get; set; }

        #endregion

        #region Net Benefit

        /// <summary>
        /// Sum TotalOfAllBenefits
        /// </summary>
        public decimal SumTotalOfAllBenefits { get; set; }

        /// <summary>
        /// Sum NetBenefit
        /// </summary>
        public decimal SumNetBenefit { get; set; }

        /// <summary>
        /// NetDirectBenefitIIR
        /// </summary>
        public decimal NetDirectBenefitIIR { get; set; }

        /// <summary>
        /// NetBenefitIIR
        /// </summary>
        public decimal NetBenefitIIR { get; set; }

        #endregion
    }
    /// <summary>
    /// LCCA Model
    /// </summary>
    public class LCCA
    {
        /// <summary>
        /// Year
        /// </summary>
        public string Year { get; set; }

        #region Economic Cost

        /// <summary>
        /// CapitalCost
        /// </summary>
        public decimal CapitalCost { get; set; }

        /// <summary>
        /// RegularMaint
        /// </summary>
        public decimal RegularMaint { get; set; }

        /// <summary>
        /// PeriodicMaintCost
        /// </summary>
        public decimal PeriodicMaintCost { get; set; }

        /// <summary>
        /// TotalCost
        /// </summary>
        public decimal TotalCost { get; set; }

        /// <summary>
        /// EconomicCost
        /// </summary>
        public decimal EconomicCost { get; set; }

        #endregion

        #region Direct Benefit

        /// <summary>
        /// VOTTimeSaving
        /// </summary>
        public decimal VOTTimeSaving { get; set; }

        /// <summary>
        /// VOCCostSaving
        /// </summary>
        public decimal VOCCostSaving { get; set; }

        /// <summary>
        /// TotalOfBenefits
        /// </summary>
        public decimal TotalOfBenefits { get; set; }

        /// <summary>
        /// NetDirectBenefit
        /// </summary>
        public decimal NetDirectBenefit { get; set; }

        #endregion

        #region InDirect Benefit

        /// <summary>
        /// ISI
        /// </summary>
        public decimal ISI { get; set; }

        /// <summary>
        /// IEG
        /// </summary>
        public decimal IEG { get; set; }

        /// <summary>
        /// IAR
        /// </summary>
        public decimal IAR { get; set; }

        /// <summary>
        /// NegativeEI
        /// </summary>
        public decimal NegativeEI { get; set; }

        /// <summary>
        /// TotalInDirectBenefit
        /// </summary>
        public decimal TotalInDirectBenefit { get; set; }

        #endregion

        #region Net Benefit

        /// <summary>
        /// TotalOfAllBenefits
        /// </summary>
        public decimal TotalOfAllBenefits { get; set; }

        /// <summary>
        /// NetBenefit
        /// </summary>
        public decimal NetBenefit { get; set; }

        #endregion
    }

    /// <summary>
    /// MajorCostRising
    /// </summary>
    public class MajorCost
    {
        /// <summary>
        /// Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// C1
        /// </summary>
        public decimal C1 { get; set; }

        /// <summary>
        /// C2
        /// </summary>
        public decimal C2 { get; set; }

        /// <summary>
        /// C3
        /// </summary>
        public decimal C3 { get; set; }

        /// <summary>
        /// C4
        /// </summary>
        public decimal C4 { get; set; }
    }

    /// <summary>
    /// MPCYear
    /// </summary>
    public class MPCYear
    {
        #region 5 Yr

        #region Constraint

        /// <summary>
        /// These flags are plain auto-properties that default to false. Nothing in this class sets
        /// them from the age bounds below.
        /// </summary>
        public bool LogicalTest_5Yr_M { get; set; }

        public bool LogicalTest_5Yr_P { get; set; }

        public bool LogicalTest_5Yr_C { get; set; }

        #endregion

        #region Year

        /// <summary>
        /// The age bounds are public mutable fields, not properties or constants. Each instance
        /// starts with these values, but any caller can change them, and serializers set to handle
        /// properties only will leave them out. For 5 years the ranges are M 10.00–21.86, P
        /// 8.00–17.67 and C 6.00–13.77.
        /// </summary>
        public decimal MinAge_5Yr_M = 10.00m;

        public decimal MinAge_5Yr_P = 8.00m;

        public decimal MinAge_5Yr_C = 6.00m;

        /// <summary>
        /// In both the min and max sets, M is above P and P is above C. Each max is above its min;
        /// for M the span is 21.86 − 10.00 = 11.86.
        /// </summary>
        public decimal MaxAge_5Yr_M = 21.86m;

        public decimal MaxAge_5Yr_P = 17.67m;

        public decimal MaxAge_5Yr_C = 13.77m;

        #endregion

        #endregion

        #region 10 Yr

        #region Constraint

        /// <summary>
        /// Default to false, the same as the 5-year flags; the 10-year bounds below do not set
        /// them.
        /// </summary>
        public bool LogicalTest_10Yr_M { get; set; }

        public bool LogicalTest_10Yr_P { get; set; }

        public bool LogicalTest_10Yr_C { get; set; }

        #endregion

        #region Fields

        /// <summary>
        /// Each 10-year bound is higher than the matching 5-year bound, for example M 18.00–36.65
        /// against 10.00–21.86. The M &gt; P &gt; C order holds here too.
        /// </summary>
        public decimal MinAge_10Yr_M = 18.00m;

        public decimal MinAge_10Yr_P = 16.00m;

        public decimal MinAge_10Yr_C = 12.00m;

        public decimal MaxAge_10Yr_M = 36.65m;

        public decimal MaxAge_10Yr_P = 32.86m;

        public decimal MaxAge_10Yr_C = 26.92m;
        #endregion

        #endregion
    }

    /// <summary>
    /// IntermidiateCalc
    /// </summary>
    public class IntermidiateCalc
    {
        /// <summary>
        /// BridgeName
        /// </summary>
        public string BridgeName { get; set; }

        /// <summary>
        /// TotalBSRN
        /// </summary>
        public int TotalBSRN { get; set; }

        /// <summary>
        /// TotalBFRN
        /// </summary>
        public int TotalBFRN { get; set; }

        /// <summary>
        /// TotalSERN
        /// </summary>
        public int TotalSERN { get; set; }

        /// <summary>
        /// TotalCause
        /// </summary>
        public int TotalCause { get; set; }

        /// <summary>
        /// WSum
        /// </summary>
        public int Wsum { get; set; }

        /// <summary>
        /// IRRRatio
        /// </summary>
        public decimal IRRRatio { get; set; }

        /// <summary>
        /// BenefitRatio
        /// </summary>
        public decimal BenefitRatio { get; set; }

        /// <summary>
        /// TanBenefitToTanCostRatio
        /// </summary>
        public decimal TanBenefitToTanCostRatio { get; set; }

        /// <summary>
        /// IntanBenefitToIntanCostRatio
        /// </summary>
        public decimal IntanBenefitToIntanCostRatio { get; set; }

        /// <summary>
        /// RoadType
        /// </summary>
        public decimal RoadType { get; set; }

        /// <summary>
        /// LoadingImpact
        /// </summary>
        public decimal LoadingImpact { get; set; }

        /// <summary>
        /// RepairCost
        /// </summary>
        public decimal RepairCost { get; set; }
    }

    #region 
    /// <summary>
    /// DetetiotionLife
    /// </summary>
    public class DetetiotionLife
    {
        /// <summary>
        /// Deteriotion50YearLife
        /// </summary>
        public decimal Deteriotion50YearLife { get; set; }

        /// <summary>
        /// Deteriotion100YearLife
        /// </summary>
        public decimal Deteriotion100YearLife { get; set; }
    }
    #endregion
}
