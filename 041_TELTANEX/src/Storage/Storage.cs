namespace Storage
{
    /// <summary>
    /// Sort orders for device lists.
    /// </summary>
    public enum StorageSortby
    {
        ByAddress,
        ByName,
        ByType,
        ByBrand
    }

    /// <summary>
    /// Lower value means higher priority: Primary is 0 and Low is 4, so ascending numeric order
    /// ranks inputs by precedence; None is -1 and sits outside that range.
    /// </summary>
    public enum InputStatus
    {
        Low = 4,
        Backup = 3,
        Med = 2,
        High = 1,
        Primary = 0,
        None = -1,
        // input-priority states the 044 run-show ribbon shows (appended with values of their own)
        UnknownOrOffline = 5,
        Secondary = 6,
        Tertiary = 7,
        Error = 8
    }
}
