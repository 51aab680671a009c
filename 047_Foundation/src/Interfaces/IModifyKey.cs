namespace Foundation.Interfaces
{
    /// <summary>
    /// A venue item whose key can be replaced (undo and redo give a re-created item the key it had).
    /// </summary>
    public interface IModifyKey
    {
        void SetKey(IVenueElementKey key);
    }
}
