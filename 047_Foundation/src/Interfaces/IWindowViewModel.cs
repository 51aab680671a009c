using Caliburn.Micro;

namespace Foundation.Interfaces
{
    /// <summary>
    /// A view model shown in a window or docked pane.
    /// </summary>
    public interface IWindowViewModel : IScreen
    {
        void NotifyOfPropertyChange(string propertyName = null);
    }
}
