/*
 * Holds one bridge inspection record: identity and date, component and cause ratings kept as pairs
 * of Calc_ prefixed and plain fields, traffic and impact scores, cost inputs, and result fields.
 * The constructor starts FileUploads as an empty list and Output as a new object, so callers can
 * add to them without a null check. TotalOfCauseRating is not stored; it is summed from the plain
 * cause ratings each time it is read.
 */
using System;
using System.Collections.Generic;

namespace API
{
    public class BridgeInspection
    {
        public BridgeInspection()
        {
            FileUploads = new List<string>();
            Output = new Output();
        }
        public int ID { get; set; }
        public string BridgeId { get; set; }
        public DateTime InspectionDate { get; set; }
        public int BridgeAge { get; set; }
        /// <summary>
        /// Each Calc_ field sits beside a plain field of the same name, such as Calc_DeckRating and
        /// DeckRating, and nothing in this class copies one into the other or keeps them equal.
        /// </summary>
        public int Calc_DeckRating { get; set; }
        public int Calc_SuperStructure { get; set; }
        public int Calc_SubStructure { get; set; }
        public int Calc_Foundation { get; set; }
        public int DeckRating { get; set; }
        public int SuperStructure { get; set; }
        public int SubStructure { get; set; }
        public int Foundation { get; set; }
        public int DeckGeometry { get; set; }
        public int VerticalClearance { get; set; }
        public int Waterway { get; set; }
        public int ADT { get; set; }
        public int SocialImp { get; set; }
        public int EconimcGrowth { get; set; }
        public int AlternateRoute { get; set; }
        public int EnvImpact { get; set; }
        public int Calc_Impact { get; set; }
        public int Calc_Abrasion { get; set; }
        public int Calc_Erosion { get; set; }
        public int Calc_Overload { get; set; }
        public int Calc_Fatigue { get; set; }
        public int Calc_Temperature { get; set; }
        public int Calc_Shrinkage { get; set; }
        public int Calc_Settlement { get; set; }
        public int Calc_Chloride { get; set; }
        public int Calc_Sulphates { get; set; }
        public int Calc_Carbonation { get; set; }
        public int Calc_AlkaliAggregate { get; set; }
        public int Impact { get; set; }
        public int Abrasion { get; set; }
        public int Erosion { get; set; }
        public int Overload { get; set; }
        public int Fatigue { get; set; }
        public int Temperature { get; set; }
        public int Shrinkage { get; set; }
        public int Settlement { get; set; }
        public int Chloride { get; set; }
        public int Sulphates { get; set; }
        public int Carbonation { get; set; }
        public int AlkaliAggregate { get; set; }
        /// <summary>
        /// IncludeSHM and SHMChageRating are separate plain values, and nothing here makes the
        /// rating depend on the flag.
        /// </summary>
        public bool IncludeSHM { get; set; }
        public int SHMChageRating { get; set; }
        /// <summary>
        /// The cost fields and ConversionRatio are decimal so amounts keep their fractions, while
        /// InvestmentYears is a whole number.
        /// </summary>
        public decimal EstimateForRehabilitation { get; set; }
        public decimal ConstructionCost { get; set; }
        public int InvestmentYears { get; set; }
        public decimal ConversionRatio { get; set; }
        public bool RatingConfirmed { get; set; }
        public int TotalOfCauseRating
        {
            get {
                // Adds the twelve plain cause ratings from Impact through AlkaliAggregate and
                // ignores their Calc_ counterparts, so a change to any of the twelve shows on the
                // next read. For example, all twelve set to 2 gives 24. There is no clamping and
                // no check on range.
                return this.Impact + this.Abrasion + this.Erosion + this.Overload + this.Fatigue + this.Temperature + this.Shrinkage + this.Settlement + this.Chloride + this.Sulphates + this.Carbonation + this.AlkaliAggregate;
            }
        }
        public decimal URCbResult { get; set; }
        public List<string> FileUploads { get; set; }
        public Output Output { get; set; }
        public decimal LCCAAsPerAge { get; set; }
        public DateTime CreatedDate { get; set; }
    }
}
