/*
 * Holds four decimal weights for cost, safety, mobility and environment, and nothing here checks
 * what they add up to.
 */
using System;

namespace API
{
    public class StructWeightage
    {
        public decimal Cost { get; set; }
        public decimal Safety { get; set; }
        public decimal Mobility { get; set; }
        public decimal Environment { get; set; }
    }
}
