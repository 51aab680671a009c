/*
 * Provides a minimal explorer item for an `IResizableModel` that uses the tree image unchanged and
 * is shown only under the `Input` filter.
 */
using Foundation;
using Foundation.Interfaces;
using System.Drawing;

namespace TELTANEX.VALRIBEX.Storage
{
    public class SimpleExplorerItem : Explorer.ViewModels.VenueExplorerItem<IResizableModel, Image>
    {
        public SimpleExplorerItem(IResizableModel model, IVenueExplorerItem parent)
            : base(model, parent)
        { }

        protected override Image GDIImageHook(Image treeViewImage)
        {
            return treeViewImage;
        }

        /// <summary>
        /// Unlike the rack and array items, this item follows the `Input` flag.
        /// </summary>
        public override bool IsFiltered(ExplorerFilter filter)
        {
            return filter.HasFlag(ExplorerFilter.Input);
        }
    }
}
