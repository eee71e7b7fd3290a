/*
 * Provides fixed lookup tables as static methods, each building a new list on every call, and
 * declares the Process enum. The 50-year and 100-year tables share one shape: ratings 1 to 5 with
 * mechanical, physical and chemical values that shrink as the rating rises. The vehicle table
 * gives five vehicle types, each with A, B, C0, C1 and C2 coefficients.
 */
using System.Collections.Generic;

namespace API
{
    public class StaticTable
    {
        public static List<DSLYear> GetDSL50Years()
        {
            return new List<DSLYear>()
            {
                new DSLYear(){ Rating =1, Mechanical = 10, Physical = 8, Chemical = 6 },
                new DSLYear(){ Rating =2, Mechanical = 6, Physical = 5, Chemical = 4 },
                new DSLYear(){ Rating =3, Mechanical = 4, Physical = 3, Chemical = 2 },
                new DSLYear(){ Rating =4, Mechanical = 2, Physical = 1, Chemical = 0.75M },
                new DSLYear(){ Rating =5, Mechanical = 0.5M, Physical = 0.15M, Chemical = 0.15M },
            };
        }

        /// <summary>
        /// Holds the same values as Ratings.GetDeteriorationYears. For every rating, each value
        /// here is at least the matching value in the 50-year table.
        /// </summary>
        public static List<DSLYear> GetDSL100Years()
        {
            return new List<DSLYear>()
            {
                new DSLYear(){ Rating =1, Mechanical = 18, Physical = 16, Chemical = 12 },
                new DSLYear(){ Rating =2, Mechanical = 10, Physical = 9, Chemical = 9 },
                new DSLYear(){ Rating =3, Mechanical = 6, Physical = 6, Chemical = 4 },
                new DSLYear(){ Rating =4, Mechanical = 3, Physical = 2, Chemical = 3 },
                new DSLYear(){ Rating =5, Mechanical = 1, Physical = 0.15M, Chemical = 1 },
            };
        }

        /// <summary>
        /// Every row has a negative C1 and a positive C2, and decimal literals keep the
        /// coefficients exact.
        /// </summary>
        public static List<Vehical> GetVehicalsData()
        {
            return new List<Vehical>()
            {
                new Vehical() { VehicleType="Small car",A=12.5242M,B=838.2969M,C0=25.7952M,C1=-0.1253M,C2=0.001M},
                new Vehical() { VehicleType="Medium car",A=12.6514M,B=1315.5178M,C0=35.047M,C1=-0.1751M,C2=0.0012M},
                new Vehical() { VehicleType="Large car",A=14.4297M,B=1838.4754M,C0=46.1765M,C1=-0.2221M,C2=0.0014M},
                new Vehical() { VehicleType="heavy bus",A=64.5569M,B=4632.1535M,C0=124.7014M,C1=-0.68M,C2=0.0066M},
                new Vehical() { VehicleType="4 axle",A=84.5711M,B=3323.0102M,C0=111.6621M,C1=-0.724M,C2=0.0072M},
            };
        }
    }

    /// <summary>
    /// The members are declared in the order Mechanical, Physical, Chemical, None, so their
    /// underlying values are 0 to 3. This makes default(Process) Mechanical, not None.
    /// </summary>
    public enum Process
    {
        Mechanical,
        Physical,
        Chemical,
        None
    }

}
