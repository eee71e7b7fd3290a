using System;

namespace API
{
    /// <summary>
    /// FunctionalAdequacy parameter
    /// </summary>
    public class FunctionalAdequacy
    {
        /// <summary>
        /// Inadequacy Status
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// Lane Adequacy
        /// </summary>
        public int LaneAdequacy { get; set; }

        /// <summary>
        /// ADT Adequacy
        /// </summary>
        public int ADTAdequacy { get; set; }

        /// <summary>
        /// Vertical Clearance Adequacy
        /// </summary>
        public int VerticalClearanceAdequacy { get; set; }

        /// <summary>
        /// Span Length Adequacy
        /// </summary>
        public int SpanLengthAdequacy { get; set; }

        /// <summary>
        /// Waterway Adequacy
        /// </summary>
        public int WaterwayAdequacy { get; set; }

        /// <summary>
        /// Overtopping Adequacy
        /// </summary>
        public int OvertoppingAdequacy { get; set; }

        /// <summary>
        /// Lane Adequacy_Desc
        /// </summary>
        public string LaneAdequacy_Desc { get; set; }

        /// <summary>
        /// ADT Adequacy_Desc
        /// </summary>
        public string ADTAdequacy_Desc { get; set; }

        /// <summary>
        /// Vertical Clearance Adequacy_Desc
        /// </summary>
        public string VerticalClearanceAdequacy_Desc { get; set; }

        /// <summary>
        /// Span Length Adequacy_Desc
        /// </summary>
        public string SpanLengthAdequacy_Desc { get; set; }

        /// <summary>
        /// Waterway Adequacy_Desc
        /// </summary>
        public string WaterwayAdequacy_Desc { get; set; }

        /// <summary>
        /// Overtopping Adequacy_Desc
        /// </summary>
        public string OvertoppingAdequacy_Desc { get; set; }  
        
    }

    /// <summary>
    /// BridgeCriticality parameter
    /// </summary>
    public class BridgeCriticality
    {
        /// <summary>
        /// BridgeCriticality Status
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// Bridge Age
        /// </summary>
        public int BridgeAge { get; set; }
     
        /// <summary>
        /// Social Criticality
        /// </summary>
        public string SocialCriticality { get; set; }

        /// <summary>
        /// EcoGrowth Criticality
        /// </summary>
        public string EcoGrowthCriticality { get; set; }

        /// <summary>
        /// Alt Route Criticality
        /// </summary>
        public string AltRouteCriticality { get; set; }

        /// <summary>
        /// Two CenterConn Criticality
        /// </summary>
        public string TwoCenterConnCriticality { get; set; }

        /// <summary>
        /// EcoGrowthPotential
        /// </summary>
        public string EcoGrowthPotential { get; set; }
    }
}
