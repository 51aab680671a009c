namespace Foundation.Interfaces
{
    /// <summary>
    /// Dialog showing one channel's or trace's measurement info; Initialize comes before it is
    /// shown.
    /// </summary>
    public interface IChannelTraceInfoViewModel
    {
        void Initialize(IMeasurementInfo channelInfo, bool isInTransferMode, bool isInRTAMode, bool isChannel);
    }
}
