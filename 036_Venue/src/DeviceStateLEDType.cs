namespace Venue
{
    /// <summary>
    /// The kind of status LED a device tile draws.
    /// </summary>
    public enum DeviceStateLEDType
    {
        TriColor
    }
}
