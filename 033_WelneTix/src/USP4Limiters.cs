namespace WelneTix
{
    /// <summary>State variable ids of the limiter suite object.</summary>
    public enum USP4Limiters : ushort
    {
        Enable = 0,
        ControlMode = 1,
    }
}
