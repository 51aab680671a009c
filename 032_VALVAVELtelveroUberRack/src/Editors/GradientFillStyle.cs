namespace VALVAVEL.telvero.UberRack.Editors
{
    /// <summary>Where a gradient meter's bar is drawn from: the meter's minimum, or its zero point (an empty bar then shows as a one-pixel line).</summary>
    public enum GradientFillStyle
    {
        FillFromMin,
        FillFromZero
    }
}
