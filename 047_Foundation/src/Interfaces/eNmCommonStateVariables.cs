namespace Foundation.Interfaces
{
    /// <summary>
    /// State variables of a device's node manager that every device has, by ID.
    /// </summary>
    public enum eNmCommonStateVariables : ushort
    {
        /// <summary>The device's position in its container (rack), as the venue places it.</summary>
        DevicesPosition = 0xFFFE
    }
}
