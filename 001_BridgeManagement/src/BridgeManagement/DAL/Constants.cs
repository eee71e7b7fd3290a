/*
 * Shared numeric settings held as public static fields, one int or decimal each, read without
 * creating an instance and reassignable by any code.
 */
using API;

namespace BridgeManagement.DAL
{
    public class Constants
    {
        public Constants()
        {

        }
        public static int AvgSalInAus = 1775;
        public static decimal FuelCostperLtr = 1.8M;
        public static decimal PassengerPerVehicle = 1.6M;
        public static int AvgSpeedperHr = 50;
        public static int EmmissionPerLtr_In_Gm=2350;
        public static int ConsumtionRatePerLtr=10;
    }

}
