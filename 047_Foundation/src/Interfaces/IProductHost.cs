namespace Foundation.Interfaces
{
    /// <summary>
    /// Marks the application service that hosts product plug-ins.
    /// </summary>
    public interface IProductHost
    {
    }
}
