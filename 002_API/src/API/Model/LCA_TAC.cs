namespace API
{
    /// <summary>
    /// Vehicle
    /// </summary>
    public class Vehical
    {
        /// <summary>
        /// VehicleType
        /// </summary>
        public string VehicleType { get; set; }

        /// <summary>
        /// A
        /// </summary>
        public decimal A { get; set; }

        /// <summary>
        /// B
        /// </summary>
        public decimal B { get; set; }

        /// <summary>
        /// C0
        /// </summary>
        public decimal C0 { get; set; }

        /// <summary>
        /// C1
        /// </summary>
        public decimal C1 { get; set; }

        /// <summary>
        /// C2
        /// </summary>
        public decimal C2 { get; set; }
    }
}
