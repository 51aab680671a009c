/*
 * Fill directions of a meter; y_up is another name for Vertical.
 */
namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>Direction a meter fills.</summary>
    public enum MeterOrientation
    {
        Vertical,
        y_up = Vertical,
        VerticalInverted,
        Horizontal
    }
}
