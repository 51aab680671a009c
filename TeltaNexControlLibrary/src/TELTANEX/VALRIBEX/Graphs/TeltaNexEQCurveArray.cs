namespace TELTANEX.VALRIBEX.Graphs
{
    /// <summary>List lookups on a channel's curves (EQChannel.Curves is an array).</summary>
    public static class TeltaNexEQCurveArray
    {
        /// <summary>Position of the curve among the curves, or -1.</summary>
        public static int IndexOf(this TeltaNexEQCurve[] curves, TeltaNexEQCurve curve)
        {
            return System.Array.IndexOf(curves, curve);
        }
    }
}
