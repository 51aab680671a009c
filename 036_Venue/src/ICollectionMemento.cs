using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Foundation.Interfaces
{
    /// <summary>
    /// A snapshot of a venue collection; enumerating it gives the snapshots of its children. It
    /// needs the venue model (Initialize) before GetState can rebuild the collection.
    /// </summary>
    public interface ICollectionMemento : IMemento, IEnumerable<ISerializable>
    {
        void Initialize(IVenueModel venueModel);
    }
}
