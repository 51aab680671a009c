namespace Foundation.Interfaces
{
    /// <summary>Marks a London processor that carries the BLU-link sync property.</summary>
    public interface ISupportBLULinkSyncProperty
    {
    }
}
