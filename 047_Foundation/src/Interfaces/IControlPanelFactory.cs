using Utilities;

namespace Foundation.Interfaces
{
    /// <summary>
    /// Opens control panel windows; HostForm reopens one saved with the venue (its FormState).
    /// </summary>
    public interface IControlPanelFactory
    {
        void HostForm(FormState form);
    }
}
