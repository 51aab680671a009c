namespace Foundation.Interfaces
{
    /// <summary>
    /// The state of the device at a node address changed.
    /// </summary>
    public delegate void DeviceStateChangedHandler(ushort nodeAddress, enDeviceState deviceState);

    /// <summary>
    /// A device became matched or unmatched with a device on the network.
    /// </summary>
    public delegate void IsMatchedChangedHandler(IAddressableDevice device);

    /// <summary>
    /// A device moved from one node address to another.
    /// </summary>
    public delegate void LegacyNodeAddressChangedHandler(ushort nodeAddressOld, ushort nodeAddressNew);
}
