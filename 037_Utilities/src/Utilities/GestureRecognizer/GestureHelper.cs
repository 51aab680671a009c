using System.Windows;

namespace Utilities.GestureRecognizer
{
    /// <summary>
    /// Provides some convenience methods for use with gesture work.
    /// </summary>
    public static class GestureHelper
    {
        /// <summary>
        /// Calculates the distance between two points.
        /// </summary>
        /// <param name="point1">The first point.</param>
        /// <param name="point2">The second.</param>
        /// <returns>The distance between the two points.</returns>
        public static double GetDistanceBetweenTwoPoints(Point point1, Point point2)
        {
            // Euclidean distance, symmetric in its arguments; for example (0,0) and (3,4) give 5.
            // Only squared differences are used, so the order of subtraction does not matter.
            double deltaY = point1.Y - point2.Y;
            double deltaX = point1.X - point2.X;
            return System.Math.Sqrt(deltaX * deltaX + deltaY * deltaY);
        }
    }
}
