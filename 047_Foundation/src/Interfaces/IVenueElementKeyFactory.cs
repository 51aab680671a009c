namespace Foundation.Interfaces
{
    /// <summary>
    /// Makes venue element keys: new ones, or from their stored string form.
    /// </summary>
    public interface IVenueElementKeyFactory
    {
        IVenueElementKey MakeNewKey(VenueElementKeyType type);

        IVenueElementKey MakeKeyFromString(string value, VenueElementKeyType type);
    }
}
