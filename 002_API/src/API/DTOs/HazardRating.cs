/*
 * Describes one hazard rating with its weights, damage text and partial repair share.
 */
namespace API
{
    public class HazardRating
    {
        public string Hazard { get; set; }
        public int Rating { get; set; }
        public string Description { get; set; }
        public decimal Weightage { get; set; }
        public decimal Wc { get; set; }
        public decimal Wh { get; set; }
        public string DamageExtend { get; set; }
        public decimal PartialRepairPercent { get; set; }

        public int CQbhc
        {
            get
            {
                // Takes PartialRepairPercent as a share of 1200 and truncates toward zero. For
                // example, 25 gives 25 / 100 * 1200 = 300, and 12.34 gives 148.08, which becomes
                // 148.
                return (int)(PartialRepairPercent / 100 * 1200);
            }
        }
    }
}
