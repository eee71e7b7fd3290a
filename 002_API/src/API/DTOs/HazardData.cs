/*
 * Holds the inputs and derived values for one hazard. RiskAnalysis keeps one instance each for
 * flooding, cyclone, landslide and earthquake.
 */
namespace API
{
    public class HazardDetailData
    {
        public int HazardRating { get; set; }
        public int Duration { get; set; }
        public decimal AvgIntensity { get; set; }
        public int LastOccuredYear { get; set; }
        public decimal HeavilyDamagedPer { get; set; }
        public decimal FailedPer { get; set; }
        public decimal NotDamagedPer { get; set; }
        public decimal NoOfEventsInLast10Years { get; set; }
        public int LatestEventYear { get; set; }

        public decimal Lebh { get; set; }

        /// <summary>
        /// Ldbh is decimal and LdbhValue is int, and nothing here keeps the two in step.
        /// </summary>
        public decimal Ldbh { get; set; }

        public int LdbhValue { get; set; }

        public decimal RCbhc { get; set; }

    }
}
