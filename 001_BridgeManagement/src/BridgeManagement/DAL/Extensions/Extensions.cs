/*
 * Adds a decimal Round extension that rounds halves away from zero: 2.345 becomes 2.35.
 */
using System;

namespace BridgeManagement.DAL.Extensions
{
    public static class Extensions
    {
        public static decimal Round(this decimal value, int decimals = 2)
        {
            return Math.Round(value, decimals, MidpointRounding.AwayFromZero);
        }
    }
}
