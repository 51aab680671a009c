namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// One device waiting to be synchronized, known by its node address.
    /// </summary>
    public class SyncItem
    {
        public SyncItem(ushort id)
        {
            ID = id;
        }

        public ushort ID { get; private set; }
    }
}
