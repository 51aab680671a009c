namespace Foundation.Interfaces
{
    /// <summary>
    /// A service the application starts and stops with itself.
    /// </summary>
    public interface IApplicationDependency : IDependency
    {
        void Stop();
    }
}
