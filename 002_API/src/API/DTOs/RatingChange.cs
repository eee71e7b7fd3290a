/*
 * Records a rating with its old and new decimal values.
 */
namespace API
{
    public class RatingChange
    {
        public int Rating { get; set; }
        public decimal OldRating { get; set; }
        public decimal NewRating { get; set; }
    }
}
