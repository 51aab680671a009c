namespace Foundation.Interfaces
{
    /// <summary>
    /// Makes venue element keys: new ones, or from their stored string form.
    /// </summary>
    public interface IVenueElementKeyFactory
    {
        IVenueElementKey MakeNewKey(VenueElementKeyType type);

        IVenueElementKey MakeKeyFromString(string value, VenueElementKeyType type);

        /// <summary>The key back from the element IVenueElementKey.ToXml wrote.</summary>
        IVenueElementKey MakeKeyFromXml(System.Xml.Linq.XElement element);
    }
}
