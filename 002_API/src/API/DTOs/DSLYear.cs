/*
 * Pairs a rating with mechanical, physical and chemical decimal values.
 */
namespace API
{
    public class DSLYear
    {
        public int Rating { get; set; }
        public decimal Mechanical { get; set; }
        public decimal Physical { get; set; }
        public decimal Chemical { get; set; }
    }
}
