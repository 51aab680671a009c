using System.Windows.Media;

namespace PMShell
{
    /// <summary>
    /// Brushes the shell's own dialogs paint with.
    /// </summary>
    public static class CustomBrushes
    {
        /// <summary>The dark background of the shell's dialog content (frozen, shared by all).</summary>
        public static Brush DarkBackground { get; } = Frozen(Color.FromRgb(0x2D, 0x2D, 0x30));

        private static Brush Frozen(Color color)
        {
            var brush = new SolidColorBrush(color);
            brush.Freeze();
            return brush;
        }
    }
}
