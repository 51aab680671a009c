namespace Foundation.Interfaces.VELROVEL
{
    /// <summary>The properties grid view shown beside the wireless screens.</summary>
    public interface IPropertiesGrid
    {
    }
}
