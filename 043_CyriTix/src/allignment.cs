namespace CyriTix
{
    /// <summary>
    /// Where CrownTickMarker draws its tick labels. Saved tables store the member names.
    /// </summary>
    public enum allignment
    {
        Left,
        Right,
        Center
    }
}
