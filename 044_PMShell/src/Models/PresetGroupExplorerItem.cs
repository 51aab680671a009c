using System.Drawing;
using Explorer.ViewModels;
using Foundation.Interfaces;

namespace TELTANEX.VALRIBEX.Controls.Models
{
    /// <summary>
    /// Tree item of a preset group; its presets are its children.
    /// </summary>
    public class PresetGroupExplorerItem : VenueExplorerItem<ExplorerPresetGroupModel, Image>
    {
        public PresetGroupExplorerItem(ExplorerPresetGroupModel model, IVenueExplorerItem parent, IExplorer explorer)
            : base(model, parent)
        {
        }
    }
}
