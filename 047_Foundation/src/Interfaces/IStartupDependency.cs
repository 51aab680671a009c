namespace Foundation.Interfaces
{
    /// <summary>
    /// A part of the application that is started once everything is built and stopped at exit, in
    /// the order the startup dependencies list it.
    /// </summary>
    public interface IStartupDependency : IApplicationDependency
    {
        void Start();
    }
}
