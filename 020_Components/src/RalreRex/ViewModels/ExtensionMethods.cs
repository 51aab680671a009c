/*
 * Overlap tests on integer rectangles and tolerant equality of doubles; IsEqualTo delegates to the
 * tolerance check with a fixed limit.
 */
using System;
using System.Windows;

namespace RalreRex.ViewModels
{
    public static class ExtensionMethods
    {
        public static bool IntersectsWith(this Int32Rect rect1, Int32Rect rect2)
        {
            // Both rectangles are copied into WPF Rect values so that Rect's own intersection test
            // does the work.
            var r1 = new Rect(new Point(rect1.X, rect1.Y), new Size(rect1.Width, rect1.Height));
            var r2 = new Rect(new Point(rect2.X, rect2.Y), new Size(rect2.Width, rect2.Height));
            return r1.IntersectsWith(r2);
        }

        public static bool IsEqualTo(this double initialValue, double value)
        {
            return initialValue.IsApproximatelyEqualTo(value, 0.00001);
        }

        public static bool IsApproximatelyEqualTo(this double initialValue, double value, double maximumDifferenceAllowed)
        {
            // Strict comparison: a difference exactly equal to the limit counts as unequal.
            return Math.Abs(initialValue - value) < maximumDifferenceAllowed;
        }
    }
}
