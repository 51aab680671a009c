using TELTANEX.VALRIBEX.Controls.Interfaces;

namespace PMShell
{
    /// <summary>
    /// Declared around reading a venue file's custom control panels.
    /// </summary>
    public class CustomPanelBeingCreatedContext : ICustomPanelBeingCreatedContext
    {
        public bool IsDisposed { get; private set; }

        public void Dispose()
        {
            IsDisposed = true;
        }
    }
}
