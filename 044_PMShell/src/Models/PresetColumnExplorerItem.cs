using System.Drawing;
using Explorer.ViewModels;
using Foundation.Interfaces;
using PMShell;

namespace TELTANEX.VALRIBEX.Controls.Models
{
    /// <summary>
    /// Tree item of one preset under its preset group.
    /// </summary>
    public class PresetColumnExplorerItem : VenueExplorerItem<ExplorerPresetColumnModel, Image>
    {
        public PresetColumnExplorerItem(ExplorerPresetColumnModel model, IVenueExplorerItem parent, IExplorer explorer, IRalrarexPresetKey key)
            : base(model, parent)
        {
        }
    }
}
