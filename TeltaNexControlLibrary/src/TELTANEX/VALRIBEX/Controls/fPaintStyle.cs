namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>How a label paints its background: plain back colour, or a gradient from LeftColor to RightColor.</summary>
    public enum fPaintStyle
    {
        BGRND,
        Gradient,
        LinearStyle = Gradient
    }
}
