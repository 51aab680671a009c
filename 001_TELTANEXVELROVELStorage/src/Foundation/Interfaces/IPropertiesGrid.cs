namespace Foundation.Interfaces
{
    /// <summary>The properties grid view shown beside the wireless screens and in the PM shell; emptied when the file is closed.</summary>
    public interface IPropertiesGrid : IHaveDefaultState
    {
    }
}
