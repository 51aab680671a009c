using System.Collections.Generic;
using Foundation.ControlPanels;

namespace Foundation.Interfaces
{
    /// <summary>The gallery of master control panels (each with its name as Text).</summary>
    public interface IMasterPanelGalleryViewModel : IHaveDefaultState
    {
        IList<IGalleryHandle> MasterPanelGallery { get; }
    }
}
