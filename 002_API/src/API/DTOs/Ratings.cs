/*
 * Maps raw bridge and road figures onto ratings from 1 to 5 and returns fixed lookup tables.
 * Larger lengths, spans and payloads give lower ratings. GetCriticalRating and GetInfluenceRating
 * return percentages and fall back to 100 when no row matches. Each table method builds a new list
 * on every call, so a caller may change the result without affecting later calls.
 * GetRoadTypeRating is an instance method, while the rest are static, but it uses no instance
 * state.
 */
using System;
using System.Collections.Generic;

namespace API
{
    public class Ratings
    {
        /// <summary>
        /// Returns 1 for the four codes EX, MA, SA and CS, and 5 for any other string, including
        /// null, because a switch on a null string goes to default. Matching is case-sensitive, so
        /// "ex" gives 5.
        /// </summary>
        public int GetRoadTypeRating(String type)
        {
            int adtWeightge = 5;
            switch (type)
            {
                case "EX":
                    adtWeightge = 1;
                    break;
                case "MA":
                    adtWeightge = 1;
                    break;
                case "SA":
                    adtWeightge = 1;
                    break;
                case "CS":
                    adtWeightge = 1;
                    break;
                default:
                    break;
            }

            return adtWeightge;
        }

        public static int GetLengthRating(int len)
        {
            var result = 0;

            // The bands cover every int, so this method never returns 0: below 30 gives 5, 30 to
            // 149 gives 4, 150 to 1649 gives 3, 1650 to 3649 gives 2, and 3650 or more gives 1.
            // Negative lengths give 5, and 200 gives 3.
            if (len < 30) result = 5;
            else if (len >= 30 && len < 150) result = 4;
            else if (len >= 150 && len < 1650) result = 3;
            else if (len >= 1650 && len < 3650) result = 2;
            else if (len >= 3650) result = 1;

            return result;
        }

        public static int GetSpanLengthRating(int spanLen)
        {
            // Each band includes its upper bound: 50 gives 5, 51 and 100 give 4, 500 gives 3, 1000
            // gives 2, and 1001 gives 1. Zero and negative spans give 5.
            if (spanLen <= 50) return 5;
            if ((spanLen > 50) && (spanLen <= 100)) return 4;
            if ((spanLen > 100) && (spanLen <= 500)) return 3;
            if ((spanLen > 500) && (spanLen <= 1000)) return 2;
            if (spanLen > 1000) return 1;
            else return 0;
        }

        public static int GetPayloadRating(int payLoad)
        {
            if (payLoad > 0)
            {
                // Integer division drops the remainder before the bands are tested. So 107999
                // becomes 107 and rates 4, while 108000 becomes 108 and rates 3. Inputs from 1 to
                // 999 become 0 and rate 5, 180 still rates 3, 181 to 360 rate 2, and above 360
                // rates 1. Zero or negative payloads return 0 before the division.
                payLoad = payLoad / 1000;
                if (payLoad < 50) return 5;
                if (payLoad >= 50 && payLoad < 108) return 4;
                if (payLoad >= 108 && payLoad <= 180) return 3;
                if (payLoad > 180 && payLoad <= 360) return 2;
                if (payLoad > 360) return 1;
                else return 0;
            }
            else return 0;
        }

        public static int GetWeightByRating(int rating)
        {
            // Ratings 1 to 5 map to 5000 through 17000 in steps of 3000, and any other rating
            // gives 0.
            switch (rating)
            {
                case 1: return 5000;
                case 2: return 8000;
                case 3: return 11000;
                case 4: return 14000;
                case 5: return 17000;
                default: return 0;
            }
        }

        public static int GetCriticalRating(int bsfrn, int sebr)
        {
            // Only the row for the given bsfrn can match, and sebr must reach that row's minimum.
            // For example, bsfrn 3 with sebr 3 gives 50, but bsfrn 3 with sebr 2 falls through to
            // 100, as does any bsfrn outside 1 to 5.
            if (bsfrn == 1 && sebr >= 5) return 80;
            if (bsfrn == 2 && sebr >= 4) return 70;
            if (bsfrn == 3 && sebr >= 3) return 50;
            if (bsfrn == 4 && sebr >= 2) return 25;
            if (bsfrn == 5 && sebr >= 1) return 10;
            else return 100;
        }

        public static int GetInfluenceRating(int rlls, int adt)
        {
            // Uses adt as an upper limit, and the limit tightens as rlls rises: rlls 1 matches
            // when adt is at most 5, and rlls 5 only when adt is at most 1. For example, rlls 4
            // with adt 2 gives 70, but rlls 4 with adt 3 gives 100. The percentages run in the
            // opposite order to GetCriticalRating.
            if (rlls == 1 && !(adt > 5)) return 10;
            if (rlls == 2 && !(adt > 4)) return 25;
            if (rlls == 3 && !(adt > 3)) return 50;
            if (rlls == 4 && !(adt > 2)) return 70;
            if (rlls == 5 && !(adt > 1)) return 80;
            else return 100;
        }

        public static List<OriginalPerformanceLevel> GetOriginalPerformaceLevel()
        {
            // Has four rows, for periods 2 to 5, and no row for period 1.
            return new List<OriginalPerformanceLevel>() {
                new OriginalPerformanceLevel() { Period = 2, Initial = 1, Month4 = 1, Month8 = 1, Month12 = 2 },
                new OriginalPerformanceLevel() { Period = 3, Initial = 1, Month4 = 1, Month8 = 1, Month12 = 3 },
                new OriginalPerformanceLevel() { Period = 4,  Initial = 2, Month4 = 2, Month8 = 1, Month12 = 3},
                new OriginalPerformanceLevel() { Period = 5,  Initial = 4, Month4 = 3, Month8 = 1, Month12 = 5}
            };
        }

        public static List<DSLYear> GetDeteriorationYears()
        {
            // Holds the same values as StaticTable.GetDSL100Years, but as a separate list, so
            // editing one table leaves the other unchanged. Every value falls as the rating rises.
            return new List<DSLYear>()
            {
                 new DSLYear() {Rating = 1, Mechanical = 18, Physical = 16, Chemical = 12},
                 new DSLYear() {Rating = 2, Mechanical = 10, Physical = 9, Chemical = 9},
                 new DSLYear() {Rating = 3, Mechanical = 6, Physical = 6, Chemical = 4},
                 new DSLYear() {Rating = 4, Mechanical = 3, Physical = 2, Chemical = 3},
                 new DSLYear() {Rating = 5, Mechanical = 1, Physical = 0.15M, Chemical = 1},
            };
        }
    }
}
