namespace PMComponents
{
    /// <summary>
    /// A move of an element on the venue surface, in surface units.
    /// </summary>
    public class Vector2D
    {
        public Vector2D(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; private set; }

        public double Y { get; private set; }
    }
}
