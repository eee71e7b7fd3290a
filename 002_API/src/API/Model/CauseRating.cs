namespace API
{
    /// <summary>
    /// Model for Cause Rating
    /// </summary>
    public class CauseRating
    {            
        /// <summary>
        /// Cause Id
        /// </summary>
        public int CauseId { get; set; }

        /// <summary>
        /// Cause Rating
        /// </summary>
        public int Rating { get; set; }
    }
}
