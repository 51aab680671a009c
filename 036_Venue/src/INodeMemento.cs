namespace Foundation.Interfaces
{
    /// <summary>
    /// A snapshot of a venue device and the container it sat in; it needs the node aggregator and
    /// the product factory (Initialize) before GetState can rebuild the device.
    /// </summary>
    public interface INodeMemento : IMemento
    {
        IVenueElementKey ParentKey { get; }

        void Initialize(INodeAggregator nodeAggregator);

        void Initialize(TELTANEX.VALRIBEX.Storage.Interfaces.IProductFactory productFactory);
    }
}
