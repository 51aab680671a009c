namespace Foundation.Interfaces.VELROVEL
{
    /// <summary>A TV station on a channel at a position, whose frequencies a wireless system avoids.</summary>
    public interface IZipTvChannel
    {
        long tv_channel_id { get; set; }
        long? channel { get; set; }
        string type { get; set; }
        string call_letters { get; set; }
        double? latitude { get; set; }
        double? longitude { get; set; }
        long? country_fk { get; set; }
    }
}
