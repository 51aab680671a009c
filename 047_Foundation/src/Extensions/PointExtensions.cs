namespace Foundation.Extensions
{
    public static class PointExtensions
    {
        /// <summary>The surface point as a whole-number drawing point (fractions dropped).</summary>
        public static System.Drawing.Point ToDrawingPoint(this System.Windows.Point point)
        {
            return new System.Drawing.Point((int)point.X, (int)point.Y);
        }
    }
}
