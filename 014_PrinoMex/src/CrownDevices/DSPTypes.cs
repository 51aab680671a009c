namespace CrownDevices
{
    /// <summary>State variable class ids of the MCH filter parameters.</summary>
    public enum DSPTypes : ushort
    {
        FilterType = 120,
    }
}
