namespace PMShell
{
    /// <summary>
    /// A room's device collection (the other product's containers; Performance Manager makes none,
    /// PMNodeCollectionFactory.CreateRoomCollection throws).
    /// </summary>
    public interface IRoomCollectionModel
    {
    }
}
