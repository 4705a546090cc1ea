/*
 * Clamps a double into [min, max]; if min exceeds max, the result is max.
 */
using System;

namespace Cyteno.Core.Extensions
{
    public static class Doubles
    {
        public static Double Clamp(this Double self, Double min, Double max)
        {
            return Math.Min(max, Math.Max(self, min));
        }
    }
}
