namespace Foundation.Interfaces
{
    /// <summary>
    /// Makes the view model of a venue item, and releases it.
    /// </summary>
    public interface IVenueViewModelFactory
    {
        IVenueObject Create(IVenueItem model, ISurface surface);

        void Release(IVenueObject instance);

        void Release(ICollectionViewModel instance);
    }
}
