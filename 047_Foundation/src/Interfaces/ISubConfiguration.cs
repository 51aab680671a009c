namespace Foundation.Interfaces
{
    /// <summary>
    /// A device sub-configuration, as shown by its explorer entry.
    /// </summary>
    public interface ISubConfiguration
    {
    }
}
