namespace Foundation.Interfaces
{
    /// <summary>
    /// Marks a London device whose BLU link settings are synchronized with the device.
    /// </summary>
    public interface ISupportBLULinkSyncProperty
    {
    }
}
