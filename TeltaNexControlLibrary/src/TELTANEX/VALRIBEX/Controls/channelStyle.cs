namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>How a selector draws a channel.</summary>
    public enum channelStyle
    {
        regular,
        Single = regular,
        Solid,
        Rectangle,
        shdwFull,
        CaretChannel,
        NotchRight
    }
}
