using System;

namespace Galritec.Domain
{
    public static class DecimalExtension
    {
        /// <summary>
        /// True when the two values differ by no more than the tolerance.
        /// </summary>
        public static bool IsApproximatelyEqual(this decimal value, decimal other, decimal tolerance)
        {
            return Math.Abs(value - other) <= tolerance;
        }
    }
}
