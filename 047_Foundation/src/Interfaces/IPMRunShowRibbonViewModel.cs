namespace Foundation.Interfaces
{
    /// <summary>
    /// The run-show ribbon.
    /// </summary>
    public interface IPMRunShowRibbonViewModel : IDependency
    {
        void NotifyOfPropertyChange(string propertyName);
    }
}
