namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>What a control is compatible with (a control sets it in its constructor).</summary>
    public enum eControlCompatibility
    {
        kSoft,
        Meter,
    }
}
