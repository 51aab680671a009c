namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>Where a fader takes the mouse: only on its cap, or anywhere along it.</summary>
    public enum FaderHotSpot
    {
        FaderCap,
        Knob = FaderCap,
        OnlyHotSpot = FaderCap,
        Outside
    }
}
