namespace WelneTix
{
    /// <summary>
    /// State variable ids inside the device's objects. Ids restart in each object: the input
    /// router's, the channel attributes', the listener's (after its two stream variables) and the
    /// sample clock converter's.
    /// </summary>
    public enum ParameterID : ushort
    {
        InputRouterMode = 0,
        InputRouterDigitalSource = 1,
        InputRouterAnalogInput = 2,
        InputRouteEthAVStreamSlotID = 3,
        PostInputRouterMeter = 4,

        ChannelName = 0,

        ListenerMode = 2,

        SampleClockConverterMroSocKey = 0,
        SampleClockConverterAvbClockDomain = 1,
    }
}
