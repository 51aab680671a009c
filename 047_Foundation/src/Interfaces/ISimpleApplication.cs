using System.Windows.Forms;

namespace Foundation.Interfaces
{
    /// <summary>
    /// The host application as device code sees it: its window, its changed state, and blocking
    /// user input.
    /// </summary>
    public interface ISimpleApplication
    {
        bool IsDirty { get; set; }

        IWin32Window WindowHandle { get; }

        void BlockInput(bool blocking);
    }
}
