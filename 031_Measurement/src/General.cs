namespace Measurement
{
    public static class General
    {
        /// <summary>
        /// The GDI colour of a WPF colour, alpha included, for drawing traces on the WinForms graph.
        /// </summary>
        public static System.Drawing.Color ToDrawingColor(System.Windows.Media.Color color)
        {
            return System.Drawing.Color.FromArgb(color.A, color.R, color.G, color.B);
        }
    }
}
