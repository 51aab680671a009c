namespace Foundation.Interfaces
{
    /// <summary>
    /// The venue's data: its devices and collections.
    /// </summary>
    public interface IVenueModel
    {
        int MatchedDeviceCount { get; }

        void Add(IVenueItem item);

        IVenueItem Find(IVenueElementKey key);

        void Remove(IVenueItem item);
    }
}
