/*
 * Collects hazard selections, ratings and detail data for four hazards, together with social cost,
 * a cost range and the risk results. The constructor creates each HazardDetailData, the
 * StructWeightage and all five decimal lists, so callers can fill them in place without null
 * checks. The Checked flags and Rating ints are kept apart from the detail objects, and nothing
 * here keeps them consistent.
 */
using System.Collections.Generic;

namespace API
{
    public class RiskAnalysis
    {
        public RiskAnalysis()
        {
            Flooding = new HazardDetailData();
            Cyclone = new HazardDetailData();
            Landslide = new HazardDetailData();
            Earthquake = new HazardDetailData();

            StructuralWeightage = new StructWeightage();

            // The four per-hazard lists start empty, and nothing here ties their lengths to each
            // other.
            FloddingHS1 = new List<decimal>();
            CyclonesHS2 = new List<decimal>();
            LandSlideHS3 = new List<decimal>();
            EarthquakeHS4 = new List<decimal>();

            this.URCbSummation = new List<decimal>();
        }
        public bool FloodingChecked { get; set; }
        public bool CycloneChecked { get; set; }
        public bool LandslideChecked { get; set; }
        public bool EarthquakeChecked { get; set; }
        public int FloodingRating { get; set; }
        public int CycloneRating { get; set; }
        public int LandslideRating { get; set; }
        public int EarthquakeRating { get; set; }
        public HazardDetailData Flooding { get; set; }
        public HazardDetailData Cyclone { get; set; }
        public HazardDetailData Landslide { get; set; }
        public HazardDetailData Earthquake { get; set; }

        public decimal SocialCost { get; set; }

        public decimal MaxRC { get; set; }
        public decimal MinRC { get; set; }

        //calcultaion result

        public StructWeightage StructuralWeightage { get; set; }

        public List<decimal> FloddingHS1 { get; set; }

        public List<decimal> CyclonesHS2 { get; set; }

        public List<decimal> LandSlideHS3 { get; set; }

        public List<decimal> EarthquakeHS4 { get; set; }

        /// <summary>
        /// URCbSummation and URCbResult are independent here; the result is not computed from the
        /// list.
        /// </summary>
        public List<decimal> URCbSummation { get; set; }

        public decimal URCbResult { get; set; }

        public decimal Vb { get; set; }
        public decimal Utility { get; set; }

        /// <summary>
        /// The four per-hazard indices and the overall RiskIndex are plain settable values, with no
        /// computation between them in this class.
        /// </summary>
        public decimal RiskIndexH1 { get; set; }

        public decimal RiskIndexH2 { get; set; }

        public decimal RiskIndexH3 { get; set; }

        public decimal RiskIndexH4 { get; set; }

        public decimal RiskIndex { get; set; }
    }
}
