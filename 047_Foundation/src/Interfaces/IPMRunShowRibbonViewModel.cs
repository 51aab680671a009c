namespace Foundation.Interfaces
{
    /// <summary>
    /// The run-show ribbon.
    /// </summary>
    public interface IPMRunShowRibbonViewModel
    {
        void NotifyOfPropertyChange(string propertyName);
    }
}
