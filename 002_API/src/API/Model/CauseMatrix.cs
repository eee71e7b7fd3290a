using System;
using System.Collections.Generic;

namespace API
{
    /// <summary>
    /// CauseMatrix Model
    /// </summary>
    public class CauseMatrix
    {
        /// <summary>
        /// Decimal versions of the integer MECH/PHY/CHEM fields in CauseMatrixOld, in three groups:
        /// five mechanical (M1–M5), three physical (P1–P3) and four chemical (C1–C4).
        /// </summary>
        public decimal MECH_M1 { get; set; }

        public decimal MECH_M2 { get; set; }

        public decimal MECH_M3 { get; set; }

        public decimal MECH_M4 { get; set; }

        public decimal MECH_M5 { get; set; }

        public decimal PHY_P1 { get; set; }

        public decimal PHY_P2 { get; set; }

        public decimal PHY_P3 { get; set; }

        public decimal CHEM_C1 { get; set; }

        public decimal CHEM_C2 { get; set; }

        public decimal CHEM_C3 { get; set; }

        public decimal CHEM_C4 { get; set; }
    }

    #region BSRN

    /// <summary>
    /// BSRN
    /// </summary>
    public class BSRN
    {
        /// <summary>
        /// Unlike InputFields, which holds deck, superstructure and substructure as int ratings and
        /// has no foundation field, these are decimals and include Foundation.
        /// </summary>
        public decimal Deck  {get;set;}
        public decimal Superstructure {get;set;}
        public decimal Substructure {get;set;}
        public decimal Foundation {get;set;}
    }
    #endregion

    #region Bridge Model

    /// <summary>
    /// BridgeModel
    /// </summary>
    public class Bridge
    {
        /// <summary>
        /// BridgeId
        /// </summary>
        public string BridgeId { get; set; }

        /// <summary>
        /// BridgeName
        /// </summary>
        public string BridgeName { get; set; }

        /// <summary>
        /// OverallLength
        /// </summary>
        public int OverallLength { get; set; }

        /// <summary>
        /// Number of Spans
        /// </summary>
        public int NoOfSpans { get; set; }

        /// <summary>
        /// MaxSpanLength
        /// </summary>
        public int MaxSpanLength { get; set; }

        /// <summary>
        /// Traffic Lane
        /// </summary>
        public int TrafficLane { get; set; }

        /// <summary>
        /// Type Of Road
        /// </summary>
        public int TypeOfRoad { get; set; }

        /// <summary>
        /// LoadCapacity
        /// </summary>
        public int LoadCapacity { get; set; }

        /// <summary>
        /// Bridge_Inspection Entity
        /// </summary>
        public List<BridgeInspection> BridgeInspection { get; set; }

        /// <summary>
        /// CreatedDate
        /// </summary>
        public DateTime CreatedDate { get; set; }
    } 

    #endregion
}
