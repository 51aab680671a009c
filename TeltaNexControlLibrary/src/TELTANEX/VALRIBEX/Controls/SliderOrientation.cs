namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>Direction a slider moves.</summary>
    public enum SliderOrientation
    {
        Vertical,
        Horizontal
    }
}
