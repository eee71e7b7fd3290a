using System;

namespace API
{
    /// <summary>
    /// Input fields
    /// </summary>
    public class InputFields
    {
        public InputFields()
        {
            // SERN is created eagerly so that reading SERN.Rating or the other factors on a fresh
            // instance does not throw; its members all start at 0. The setter still accepts null.
            this.SERN = new LCCA_SocioEconomic();
        }

        /// <summary>
        /// Bridge ID
        /// </summary>
        public string BridgeId { get; set; }
        /// <summary>
        /// Bridge Name
        /// </summary>
        public string BridgeName { get; set; }

        /// <summary>
        /// Year
        /// </summary>
        public int Year { get; set; }

        /// <summary>
        /// LengthInMtr
        /// </summary>
        public int LengthInMtr { get; set; }

        /// <summary>
        /// Width
        /// </summary>
        public int Width { get; set; }

        /// <summary>
        /// Total_Span
        /// </summary>
        public int TotalSpan { get; set; }

        /// <summary>
        /// Span_Length
        /// </summary>
        public int SpanLength { get; set; }

        /// <summary>
        /// Bridge_Classification_NO
        /// </summary>
        public int BridgeClassificationNo { get; set; }

        /// <summary>
        /// Traffic_Lane
        /// </summary>
        public int TrafficLane { get; set; }

        /// <summary>
        /// Road_Type
        /// </summary>
        public int RoadType { get; set; }

        /// <summary>
        /// Bridge_Age
        /// </summary>
        public int BridgeAge { get; set; }

        /// <summary>
        /// --Urban(1)Rural(2)
        /// </summary>
        public int BridgeCrossing { get; set; }

        /// <summary>
        /// pay load
        /// </summary>
        public int PayLoad { get; set; }

        /// <summary>
        /// Inspection_Date
        /// </summary>
        public DateTime InspectionDate { get; set; }

        /// <summary>
        /// PCU
        /// </summary>
        public int PCU { get; set; }

        /// <summary>
        /// DeckRating
        /// </summary>
        public int DeckRating { get; set; }

        /// <summary>
        /// Superstructure
        /// </summary>
        public int SuperStructure { get; set; }

        /// <summary>
        /// Substructure
        /// </summary>
        public int SubStructure { get; set; }

        /// <summary>
        /// Scour
        /// </summary>
        public int Scour { get; set; }

        /// <summary>
        /// BSRN
        /// </summary>
        public decimal BSRN { get; set; }

        /// <summary>
        /// Deck_Geometry
        /// </summary>
        public int DeckGeometry { get; set; }

        /// <summary>
        /// Vertical_Clearance
        /// </summary>
        public int VerticalClearance { get; set; }

        /// <summary>
        /// Waterway
        /// </summary>
        public int WaterWay { get; set; }

        /// <summary>
        /// ADT
        /// </summary>
        public int ADT { get; set; }

        /// <summary>
        /// BFRN
        /// </summary>
        public decimal BFRN { get; set; }

        /// <summary>
        /// BSFRN
        /// </summary>
        public decimal BSFRN { get; set; }

        /// <summary>
        /// SERN
        /// </summary>
        public LCCA_SocioEconomic SERN { get; set; }

        /// <summary>
        /// Impact_m1
        /// </summary>
        public int Impact_m1 { get; set; }

        /// <summary>
        /// Abrasion_m2
        /// </summary>
        public int Abrasion_m2 { get; set; }

        /// <summary>
        /// Erosion_m3
        /// </summary>
        public int Erosion_m3 { get; set; }

        /// <summary>
        /// Overload_m4
        /// </summary>
        public int Overload_m4 { get; set; }

        /// <summary>
        /// Fatigue_m5
        /// </summary>
        public int Fatigue_m5 { get; set; }

        /// <summary>
        /// Temparature_p1
        /// </summary>
        public int Temparature_p1 { get; set; }

        /// <summary>
        /// Shrinkage_p2
        /// </summary>
        public int Shrinkage_p2 { get; set; }

        /// <summary>
        /// Settlment_p3
        /// </summary>
        public int Settlment_p3 { get; set; }

        /// <summary>
        /// Chloride_c1
        /// </summary>
        public int Chloride_c1 { get; set; }

        /// <summary>
        /// Sulphate_c2
        /// </summary>
        public int Sulphate_c2 { get; set; }

        /// <summary>
        /// Carbonation_c3
        /// </summary>
        public int Carbonation_c3 { get; set; }

        /// <summary>
        /// Alkal_Agg_c4
        /// </summary>
        public int Alkal_Agg_c4 { get; set; }

        /// <summary>
        /// ToalOfCauseRating
        /// </summary>
        public int ToalOfCauseRating { get; set; }

        /// <summary>
        /// SHM
        /// </summary>
        public bool IncludeSHM { get; set; }

        /// <summary>
        /// SHM Chage Rating
        /// </summary>
        public int SHMChageRating { get; set; }
        /// <summary>
        /// Construction Cost Per Km
        /// </summary>
        public decimal ConstructionCostPerKm { get; set; }

        /// <summary>
        /// Cost Per Lane
        /// </summary>
        public decimal CostPerLane { get; set; }

        /// <summary>
        /// Capital Investment at the year of construction (million $)
        /// </summary>
        public decimal CapitalInvestment { get; set; }

        /// <summary>
        /// Investment Period(yr)
        /// </summary>
        public decimal InvestmentPeriod { get; set; }

        /// <summary>
        /// D1 :Social Impact
        /// </summary>
        public decimal Division1 { get; set; }

        /// <summary>
        /// D2 :Economic Growth
        /// </summary>
        public decimal Division2 { get; set; }

        /// <summary>
        /// D3 :Alternate Route
        /// </summary>
        public decimal Division3 { get; set; }

        /// <summary>
        /// D4
        /// </summary>
        public decimal Division4 { get; set; }

        /// <summary>
        /// Construction Ratio between the fin cost to eco cost CRE (EAC) 
        /// </summary>
        public decimal ConRatioFinToEco { get; set; }

        /// <summary>
        /// Annual Maintance cost in $/km/yr
        /// </summary>
        public decimal AnualMaintCostPerKmPerYear { get; set; }

        /// <summary>
        /// Annual Maintance cost for first 10 to 40 yr in $/km/yr
        /// </summary>
        public decimal AnualMaintCostFirst10To40Yr { get; set; }

        /// <summary>
        /// Annual Maintance cost for post 40yrs in $/km/yr 
        /// </summary>
        public decimal AnualMaintCostPost40Yrs { get; set; }

        /// <summary>
        /// Periodic maintenance cost($/km) per 7 to 40yr 
        /// </summary>
        public decimal PeriodicMaintCostPerKmPer7YearTo40Yrs { get; set; }

        /// <summary>
        /// Periodic maintenance cost($/km) per Post 40yr 
        /// </summary>
        public decimal PeriodicMaintCostPerKmPerAfter40Yrs { get; set; }

        /// <summary>
        /// Inspection & repair cost($/km) per alternative year 
        /// </summary>
        public decimal InspectionAndRepairCost { get; set; }

        /// <summary>
        /// Vehicle operating cost(VOC)
        /// </summary>
        public decimal VOC { get; set; }

        /// <summary>
        /// Time cost ($/Passenger hur) VOT
        /// </summary>
        public decimal VOT { get; set; }

        /// <summary>
        /// VOC_As_Per_AgeAs per age
        /// </summary>
        public decimal VOC_As_Per_Age { get; set; }

        /// <summary>
        /// VOT_As_Per_AgeAs per age
        /// </summary>
        public decimal VOT_As_Per_Age { get; set; }

        /// <summary>
        /// Time(hrs) to cross the bridge T 
        /// </summary>
        public decimal TimeToCross { get; set; }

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
        /// IEI
        /// </summary>
        public decimal IEI { get; set; }

        /// <summary>
        /// ISI_As_Per_Age
        /// </summary>
        public decimal ISI_As_Per_Age { get; set; }

        /// <summary>
        /// IEG_As_Per_Age
        /// </summary>
        public decimal IEG_As_Per_Age { get; set; }

        /// <summary>
        /// IAR_As_Per_Age
        /// </summary>
        public decimal IAR_As_Per_Age { get; set; }

        /// <summary>
        /// IEI_As_Per_Age
        /// </summary>
        public decimal IEI_As_Per_Age { get; set; }

        /// <summary>
        /// LengthRating
        /// </summary>
        public int LengthRating { get; set; }

        /// <summary>
        /// SpanLengthRating
        /// </summary>
        public int SpanLengthRating { get; set; }

        /// <summary>
        /// Payload_Rating
        /// </summary>
        public int PayloadRating { get; set; }

        /// <summary>
        /// CW
        /// </summary>
        public int CW { get; set; }

        /// <summary>
        /// AvgRatingRLLS
        /// </summary>
        public decimal AvgRatingRLLS { get; set; }

        /// <summary>
        /// IW
        /// </summary>
        public int IW { get; set; }

        /// <summary>
        /// WSum
        /// </summary>
        public int WSum { get; set; }

        /// <summary>
        /// CauseOfDistress
        /// </summary>
        public string CauseOfDistress { get; set; }

        /// <summary>
        /// EstimateForRehabilitation
        /// </summary>
        public decimal EstimateForRehabilitation { get; set; }

        /// <summary>
        /// Departmental Budget
        /// </summary>
        public decimal DepartmentalBudget { get; set; }

        /// <summary>
        /// Bridge Condition Ratio
        /// </summary>
        public decimal URCbResult { get; set; }
    }

    /// <summary>
    /// RANK PRIORITY
    /// </summary>
    public class Rank_Priority
    {
        /// <summary>
        /// Y Axis
        /// </summary>
        public int YAxis { get; set; }

        /// <summary>
        /// X Axis
        /// </summary>
        public int XAxis { get; set; }

        /// <summary>
        /// Value
        /// </summary>
        public int Value { get; set; }
    }
}
