namespace Foundation.Interfaces.VELROVEL
{
    /// <summary>A state of a country, which zip codes belong to.</summary>
    public interface IZipState
    {
        long state_id { get; set; }
        string name { get; set; }
        long? country_fk { get; set; }
    }
}
