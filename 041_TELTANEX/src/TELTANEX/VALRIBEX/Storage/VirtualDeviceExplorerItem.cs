using Foundation.Interfaces;
using System.Drawing;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// The explorer entry of a node's virtual device, shown under the device's entry by its name.
    /// </summary>
    public class VirtualDeviceExplorerItem : Explorer.ViewModels.VenueExplorerItem<VirtualDevice, Image>
    {
        public VirtualDeviceExplorerItem(VirtualDevice model, IVenueExplorerItem parent)
            : base(model, parent)
        {
            DisplayName = model.Name;
        }
    }
}
