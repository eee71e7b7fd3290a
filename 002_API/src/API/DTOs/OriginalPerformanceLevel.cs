/*
 * One row of the table returned by Ratings.GetOriginalPerformaceLevel: a period with values at the
 * start and at months 4, 8 and 12.
 */
namespace API
{
    public class OriginalPerformanceLevel
    {
        public int Period { get; set; }
        public int Initial { get; set; }
        public int Month4 { get; set; }
        public int Month8 { get; set; }
        public int Month12 { get; set; }
    }
}
