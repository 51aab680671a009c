namespace BRATEMEX
{
    /// <summary>Narrow cabinet sizes as kept in nBoxSize (0 is a full-size box).</summary>
    public enum BoxSize
    {
        VT4803Narrow = 1,
        VT4806Narrow = 2,
        VT4809Narrow = 3,
        VT4812Narrow = 4
    }
}
