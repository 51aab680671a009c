using System.IO;
using Foundation.ControlPanels;

namespace PMShell
{
    /// <summary>
    /// Rebuilds the control panels a venue file holds: a custom panel comes back as a gallery
    /// entry, a master panel registers itself.
    /// </summary>
    public interface IPanelDesignerFactory
    {
        IGalleryHandle CreateCustomPanelDesigner(Stream stream);

        void CreateMasterPanelDesigner(Stream stream);
    }
}
