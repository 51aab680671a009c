namespace Foundation.Interfaces
{
    /// <summary>
    /// Shows the event-log window; a dependency the application starts with the others.
    /// </summary>
    public interface IDisplayEventLog : IDependency
    {
        void Display(IWindowGovernor windowGovernor);
    }
}
