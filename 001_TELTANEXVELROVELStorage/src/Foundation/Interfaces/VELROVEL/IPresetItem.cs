namespace Foundation.Interfaces.VELROVEL
{
    /// <summary>An entry of a wireless device's preset list.</summary>
    public interface IPresetItem
    {
    }
}
