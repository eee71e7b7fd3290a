/*
 * Holds one year's set of standard cost and traffic inputs, mixing whole numbers with decimal
 * salary, fuel cost and passengers per vehicle.
 */
namespace API
{
    public class StandardCost
    {
        public int Id { get; set; }
        public int Year { get; set; }
        public int DepartmentalCost { get; set; }
        public decimal AvgSalary { get; set; }
        public decimal FuelCost { get; set; }
        public decimal PassangerPerVehical { get; set; }
        public int AvgSpeed { get; set; }
        public int EmmisionPerLtr { get; set; }
        public int ConsumtionRate { get; set; }
    }
}
