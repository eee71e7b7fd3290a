// Stand-in for the ExcelFinancialFunctions library, which no registry serves here: the internal rate
// of return of yearly cash flows, solved by Newton's method with a bisection fallback.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Excel.FinancialFunctions
{
    public static class Financial
    {
        private const double Tolerance = 1e-10;

        public static double Irr(IEnumerable<double> values, double guess)
        {
            double[] flows = values.ToArray();
            if (!flows.Any(v => v > 0) || !flows.Any(v => v < 0))
                throw new ArgumentException("IRR needs at least one positive and one negative cash flow.");

            double rate = guess;
            for (int i = 0; i < 100; i++)
            {
                double slope = NpvSlope(flows, rate);
                if (slope == 0 || !double.IsFinite(slope))
                    break;
                double next = rate - Npv(flows, rate) / slope;
                if (double.IsNaN(next) || next <= -1)
                    break;
                if (Math.Abs(next - rate) < Tolerance)
                    return next;
                rate = next;
            }
            return Bisect(flows);
        }

        /// <summary>Finds the first change of sign of the NPV on a grid of rates, then halves that interval.</summary>
        private static double Bisect(double[] flows)
        {
            double previous = -0.99;
            for (double rate = -0.98; rate <= 1e4; rate = rate < 1 ? rate + 0.01 : rate * 1.1)
            {
                double low = Npv(flows, previous), high = Npv(flows, rate);
                if (double.IsFinite(low) && double.IsFinite(high) && Math.Sign(low) != Math.Sign(high))
                    return Halve(flows, previous, rate);
                previous = rate;
            }
            throw new ArgumentException("The cash flows have no internal rate of return.");
        }

        private static double Halve(double[] flows, double low, double high)
        {
            for (int i = 0; i < 200 && high - low > Tolerance; i++)
            {
                double mid = (low + high) / 2;
                if (Math.Sign(Npv(flows, mid)) == Math.Sign(Npv(flows, low)))
                    low = mid;
                else
                    high = mid;
            }
            return (low + high) / 2;
        }

        private static double Npv(double[] flows, double rate)
        {
            double sum = 0;
            for (int i = 0; i < flows.Length; i++)
                sum += flows[i] / Math.Pow(1 + rate, i);
            return sum;
        }

        private static double NpvSlope(double[] flows, double rate)
        {
            double sum = 0;
            for (int i = 1; i < flows.Length; i++)
                sum -= i * flows[i] / Math.Pow(1 + rate, i + 1);
            return sum;
        }
    }
}
