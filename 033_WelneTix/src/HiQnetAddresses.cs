namespace WelneTix
{
    /// <summary>Virtual device (block) addresses of the device's AVB objects.</summary>
    public enum HiQnetAddresses : byte
    {
        ChannelAttributesBA = 1,
        AVBTalkerBA = 2,
        AVBListenerBA = 3,
        SampleClockConverter = 4,
    }
}
