namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>Banner scroll speed of a text box.</summary>
    public enum ScrollSpeed
    {
        Stop,
        Slow,
        Fast
    }
}
