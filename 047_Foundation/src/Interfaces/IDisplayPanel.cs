using Utilities;

namespace Foundation.Interfaces
{
    /// <summary>
    /// The application's way to show a device panel handed to it by a device or control.
    /// </summary>
    public interface IDisplayPanel
    {
        void DisplayPanel(FormProxy formProxy);
    }
}
