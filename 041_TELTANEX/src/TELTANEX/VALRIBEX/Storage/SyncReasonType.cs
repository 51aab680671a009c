namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// Why a node's state is being loaded: a normal sync, a venue file load or a read from the
    /// device.
    /// </summary>
    public enum SyncReasonType
    {
        Normal,
        FILELOAD,
        LoadFromDevice
    }
}
