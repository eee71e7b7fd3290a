/*
 * Holds three matrices of RatingPoint rows, each row carrying an _M, a _P and a _C value, along
 * with sums and averages for each column. Callers set the reduction and deterioration sums. Their
 * averages divide by fixed counts, 5 for _M, 3 for _P and 4 for _C, not by the number of rows in
 * the list. The probability sums are instead computed from ProbabilityMatrix on every read. The
 * constructor starts all three lists empty, so the probability sums read 0 until rows are added.
 */
using System.Collections.Generic;
using System.Linq;

namespace API
{
    public class ReductionByPointMatix
    {
        public ReductionByPointMatix()
        {
            ReductionMatrix = new List<RatingPoint>();
            DeteriorationRatingMatrix = new List<RatingPoint>();
            ProbabilityMatrix = new List<RatingPoint>();
        }
        public List<RatingPoint> ReductionMatrix { get; set; }
        public decimal ReductRatingSum_M { get; set; }
        public decimal ReductRatingSum_P { get; set; }
        public decimal ReductRatingSum_C { get; set; }
        public decimal ReductRatingAvg_M
        {
            get
            {
                // The divisor is fixed at 5: a sum of 10 gives 2 no matter how many rows
                // ReductionMatrix holds.
                return this.ReductRatingSum_M / 5;
            }
        }

        public decimal ReductRatingAvg_P
        {
            get
            {
                // The divisor is fixed at 3, so a sum of 4.5 gives 1.5.
                return this.ReductRatingSum_P / 3;
            }
        }

        public decimal ReductRatingAvg_C
        {
            get
            {
                // The divisor is fixed at 4, and decimal division keeps fractions, so a sum of 3
                // gives 0.75.
                return this.ReductRatingSum_C / 4;
            }
        }

        public decimal ApplicableYears_M { get; set; }
        public decimal ApplicableYears_P { get; set; }
        public decimal ApplicableYears_C { get; set; }

        public List<RatingPoint> DeteriorationRatingMatrix { get; set; }

        public decimal DeteriorationRatingSum_M { get; set; }
        public decimal DeteriorationRatingSum_P { get; set; }
        public decimal DeteriorationRatingSum_C { get; set; }

        public decimal DeteriorationRatingAvg_M
        {
            get
            {
                // The deterioration averages use the same fixed divisors of 5, 3 and 4 as the
                // reduction averages.
                return this.DeteriorationRatingSum_M / 5;
            }
        }

        public decimal DeteriorationRatingAvg_P
        {
            get
            {
                return this.DeteriorationRatingSum_P / 3;
            }
        }

        public decimal DeteriorationRatingAvg_C
        {
            get
            {
                return this.DeteriorationRatingSum_C / 4;
            }
        }

        public decimal DeteriorationRatingSum_M_P_C
        {
            get
            {
                // Adds the three stored deterioration sums, not their averages.
                return
                    this.DeteriorationRatingSum_M +
                    this.DeteriorationRatingSum_P +
                    this.DeteriorationRatingSum_C;
            }
        }

        public List<RatingPoint> ProbabilityMatrix { get; set; }

        public decimal ProbabilitySum_M
        {
            get
            {
                // Summed again from the list on every read. It is 0 for an empty list and throws
                // if ProbabilityMatrix has been set to null.
                return this.ProbabilityMatrix.Select(x => x.Rating_M).Sum();
            }
        }

        public decimal ProbabilitySum_P
        {
            get
            {
                return this.ProbabilityMatrix.Select(x => x.Rating_P).Sum();
            }
        }

        public decimal ProbabilitySum_C
        {
            get
            {
                return this.ProbabilityMatrix.Select(x => x.Rating_C).Sum();
            }
        }

        public decimal ProbabilitySum_M_P_C
        {
            get
            {
                // Adds the three computed column sums, so each read walks ProbabilityMatrix three
                // times.
                return
                    this.ProbabilitySum_M +
                    this.ProbabilitySum_P +
                    this.ProbabilitySum_C;
            }
        }

    }

    /// <summary>
    /// One row of a matrix, holding an _M, a _P and a _C value.
    /// </summary>
    public class RatingPoint
    {
        public decimal Rating_M { get; set; }
        public decimal Rating_P { get; set; }
        public decimal Rating_C { get; set; }
    }


}
