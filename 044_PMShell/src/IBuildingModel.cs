namespace PMShell
{
    /// <summary>
    /// A building of rooms (the other product's containers; Performance Manager makes none,
    /// PMNodeCollectionFactory.CreateBuilding throws).
    /// </summary>
    public interface IBuildingModel
    {
    }
}
