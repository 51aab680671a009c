namespace Foundation.Interfaces
{
    /// <summary>
    /// Marks a service that the application starts and cleans up as a dependency.
    /// </summary>
    public interface IDependency
    {
    }
}
