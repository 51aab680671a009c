using System.Collections.Generic;
using Foundation.ControlPanels;

namespace Foundation.Interfaces
{
    /// <summary>
    /// The venue's custom control panels; emptied when the venue is reset to its default state.
    /// </summary>
    public interface ICustomPanelGallery : IHaveDefaultState
    {
        IList<IGalleryHandle> Panels { get; }

        void AddCustomPanel(IGalleryHandle panel, object owner, bool select, bool show);

        /// <summary>Adds the panels of a panel file.</summary>
        void Import(string fileName);
    }
}
