/*
 * Holds sync items, removable by ushort ID, and is told of file loads, network state changes and
 * shutdown.
 */
using Foundation;

namespace TELTANEX.VALRIBEX.Storage
{
    public interface ISyncItemCollection
    {
        void Add(SyncItem syncItem);

        uint OtherPopupNeeded { get; set; }

        bool Remove(ushort ID);

        bool Suspended { get; set; }

        void FileLoadOperationOccurred();

        void NetworkStateChanged(bool networkActive);

        void Shutdown();
    }
}
