/*
 * Holds a rating with five ordered decimal values, FirstVal through FifthVal.
 */
namespace API
{
    public class RMPoints
    {
        public int Rating { get; set; }
        public decimal FirstVal { get; set; }
        public decimal SecondVal { get; set; }
        public decimal ThirdVal { get; set; }
        public decimal FourthVal { get; set; }
        public decimal FifthVal { get; set; }
    }
}
