namespace API
{
    /// <summary>
    /// CM
    /// </summary>
    public class CM
    {
        /// <summary>
        /// M
        /// </summary>
        public int M { get; set; }

        /// <summary>
        /// P
        /// </summary>
        public int P { get; set; }

        /// <summary>
        /// C
        /// </summary>
        public int C { get; set; }        
    }

    /// <summary>
    /// CauseMatrixOld
    /// </summary>
    public class CauseMatrixOld
    {
        /// <summary>
        /// Mechanical Damage 1
        /// </summary>
        public int MECH_M1 { get; set; }

        /// <summary>
        /// Mechanical Damage 2
        /// </summary>
        public int MECH_M2 { get; set; }

        /// <summary>
        /// Mechanical Damage 3
        /// </summary>
        public int MECH_M3 { get; set; }

        /// <summary>
        /// Mechanical Damage 4
        /// </summary>
        public int MECH_M4 { get; set; }

        /// <summary>
        /// Mechanical Damage 5
        /// </summary>
        public int MECH_M5 { get; set; }

        /// <summary>
        /// Physical Damage 1
        /// </summary>
        public int PHY_P1 { get; set; }

        /// <summary>
        /// Physical Damage 2
        /// </summary>
        public int PHY_P2 { get; set; }

        /// <summary>
        /// Physical Damage 3
        /// </summary>
        public int PHY_P3 { get; set; }

        /// <summary>
        /// Chemical Damage 1
        /// </summary>
        public int CHEM_C1 { get; set; }

        /// <summary>
        /// Chemical Damage 2
        /// </summary>
        public int CHEM_C2 { get; set; }

        /// <summary>
        /// Chemical Damage 3
        /// </summary>
        public int CHEM_C3 { get; set; }

        /// <summary>
        /// Chemical Damage 4
        /// </summary>
        public int CHEM_C4 { get; set; }

        /// <summary>
        /// Sum M
        /// </summary>
        public int Sum_M { get; set; }

        /// <summary>
        /// Sum P
        /// </summary>
        public int Sum_P { get; set; }

        /// <summary>
        /// Sum C
        /// </summary>
        public int Sum_C { get; set; }

        /// <summary>
        /// Sum M P C
        /// </summary>
        public int Sum_M_P_C { get; set; }

        /// <summary>
        /// Avg MECH M1
        /// </summary>
        public decimal Avg_MECH_M1 { get; set; }

        /// <summary>
        /// Avg MECH M2
        /// </summary>
        public decimal Avg_MECH_M2 { get; set; }

        /// <summary>
        /// Avg MECH M3
        /// </summary>
        public decimal Avg_MECH_M3 { get; set; }

        /// <summary>
        /// Avg MECH M4
        /// </summary>
        public decimal Avg_MECH_M4 { get; set; }

        /// <summary>
        /// Avg MECH M5
        /// </summary>
        public decimal Avg_MECH_M5 { get; set; }

        /// <summary>
        /// Avg PHY P1
        /// </summary>
        public decimal Avg_PHY_P1 { get; set; }

        /// <summary>
        /// Avg PHY P2
        /// </summary>
        public decimal Avg_PHY_P2 { get; set; }

        /// <summary>
        /// Avg PHY P3
        /// </summary>
        public decimal Avg_PHY_P3 { get; set; }

        /// <summary>
        /// Avg CHEM C1
        /// </summary>
        public decimal Avg_CHEM_C1 { get; set; }

        /// <summary>
        /// Avg CHEM C2
        /// </summary>
        public decimal Avg_CHEM_C2 { get; set; }

        /// <summary>
        /// Avg CHEM C3
        /// </summary>
        public decimal Avg_CHEM_C3 { get; set; }

        /// <summary>
        /// Avg CHEM C4
        /// </summary>
        public decimal Avg_CHEM_C4 { get; set; }
        /// <summary>
        /// Sum Avg M
        /// </summary>
        public decimal Sum_Avg_M { get; set; }

        /// <summary>
        /// Sum Avg P
        /// </summary>
        public decimal Sum_Avg_P { get; set; }

        /// <summary>
        /// Sum Avg C
        /// </summary>
        public decimal Sum_Avg_C { get; set; }

        /// <summary>
        /// Sum Avg M_P_C
        /// </summary>
        public decimal Sum_Avg_M_P_C { get; set; }

        /// <summary>
        /// AM
        /// </summary>
        public decimal AM { get; set; }

        /// <summary>
        /// AP
        /// </summary>
        public decimal AP { get; set; }

        /// <summary>
        /// AC
        /// </summary>
        public decimal AC { get; set; }

        /// <summary>
        /// Max (AM,AP,AC)
        /// </summary>
        public decimal Max_AM_AP_AC { get; set; }

        /// <summary>
        /// MYear_5
        /// </summary>
        public decimal MYear_5 { get; set; }

        /// <summary>
        /// PYear_5
        /// </summary>
        public decimal PYear_5 { get; set; }

        /// <summary>
        /// CYear_5
        /// </summary>
        public decimal CYear_5 { get; set; }

        /// <summary>
        /// MYear_10
        /// </summary>
        public decimal MYear_10 { get; set; }

        /// <summary>
        /// PYear_10
        /// </summary>
        public decimal PYear_10 { get; set; }

        /// <summary>
        /// CYear_10
        /// </summary>
        public decimal CYear_10 { get; set; }

        /// <summary>
        /// Sum_50TimeMulti
        /// </summary>
        public decimal Sum_50TimeMulti { get; set; }

        /// <summary>
        /// Sum_100TimeMulti
        /// </summary>
        public decimal Sum_100TimeMulti { get; set; }

        /// <summary>
        /// Sum_50TimeMultiPostSHM
        /// </summary>
        public decimal Sum_50TimeMultiPostSHM { get; set; }

        /// <summary>
        /// Sum_100TimeMultiPostSHM
        /// </summary>
        public decimal Sum_100TimeMultiPostSHM { get; set; }

        /// <summary>
        /// Bridge Age
        /// </summary>
        public int BridgeAge { get; set; }

        /// <summary>
        /// Age50Times1
        /// </summary>
        public decimal Age50Times1 { get; set; }

        /// <summary>
        /// Age100Times1
        /// </summary>
        public decimal Age100Times1 { get; set; }

        /// <summary>
        /// Age50Times1PostSHM
        /// </summary>
        public decimal Age50Times1PostSHM { get; set; }

        /// <summary>
        /// Age100Times1PostSHM
        /// </summary>
        public decimal Age100Times1PostSHM { get; set; }

        /// <summary>
        /// Age50Times2
        /// </summary>
        public decimal Age50Times2 { get; set; }

        /// <summary>
        /// Age100Times2
        /// </summary>
        public decimal Age100Times2 { get; set; }

        /// <summary>
        /// Min50Years
        /// </summary>
        public decimal Min50Years { get; set; }

        /// <summary>
        /// Min100Years
        /// </summary>
        public decimal Min100Years { get; set; }

        /// <summary>
        /// Age50Times2PostSHM
        /// </summary>
        public decimal Age50Times2PostSHM { get; set; }

        /// <summary>
        /// Age100Times2PostSHM
        /// </summary>
        public decimal Age100Times2PostSHM { get; set; }

        /// <summary>
        /// Sum50_Times1_2
        /// </summary>
        public decimal Sum_50Times_1_2 { get; set; }

        /// <summary>
        /// Sum100_Times1_2
        /// </summary>
        public decimal Sum_100Times_1_2 { get; set; }

        /// <summary>
        /// Sum50_Times1_2PostSHM
        /// </summary>
        public decimal Sum_50Times_1_2PostSHM { get; set; }

        /// <summary>
        /// Sum100_Times1_2PostSHM
        /// </summary>
        public decimal Sum_100Times_1_2PostSHM { get; set; }

        /// <summary>
        /// Abl50Years
        /// </summary>
        public decimal Abl50Years { get; set; }

        /// <summary>
        /// Abl100Years
        /// </summary>
        public decimal Abl100Years { get; set; }

        /// <summary>
        /// Abl50YearsPostSHM
        /// </summary>
        public decimal Abl50YearsPostSHM { get; set; }

        /// <summary>
        /// Abl100YearsPostSHM
        /// </summary>
        public decimal Abl100YearsPostSHM { get; set; }

        /// <summary>
        /// Graph50Years
        /// </summary>
        public string Graph50Years { get; set; }

        /// <summary>
        /// Graph100Years
        /// </summary>
        public string Graph100Years { get; set; }
    }
}
