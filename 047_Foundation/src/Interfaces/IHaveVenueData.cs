namespace Foundation.Interfaces
{
    /// <summary>A venue item that carries its venue data (container placement).</summary>
    public interface IHaveVenueData
    {
        VenueData VenueData { get; }
    }
}
