namespace Foundation.Interfaces.VELROVEL
{
    /// <summary>Display data of a channel row.</summary>
    public interface IChannelUIData
    {
        ushort ChannelNodeAddress { get; set; }
        int ChannelRowFontSize { get; set; }
    }
}
