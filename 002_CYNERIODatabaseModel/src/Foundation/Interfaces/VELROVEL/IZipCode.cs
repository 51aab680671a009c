namespace Foundation.Interfaces.VELROVEL
{
    /// <summary>A postal code with its city, position, state and country.</summary>
    public interface IZipCode
    {
        long zipcode_id { get; set; }
        string city_name { get; set; }
        string zip { get; set; }
        double? latitude { get; set; }
        double? longitude { get; set; }
        long? state_fk { get; set; }
        long? country_fk { get; set; }
    }
}
