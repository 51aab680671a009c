namespace Foundation.Interfaces.Storage
{
    /// <summary>
    /// A device whose channels carry user labels.
    /// </summary>
    public interface IChannelInfo
    {
        /// <summary>The state variable holding channel n's user label; null for a channel without one.</summary>
        IDeviceStateVariable GetUserLabel(int channelNumber);
    }
}
