using Foundation.Interfaces;

namespace Explorer.ViewModels
{
    /// <summary>
    /// An item of the venue explorer tree. TImage is the image type the tree draws.
    /// </summary>
    public abstract class VenueExplorerItem<TModel, TImage> : ExplorerItemViewModel<IVenueElementKey, TModel>
    {
        protected VenueExplorerItem(TModel model, IVenueExplorerItem parent)
            : base(model, parent)
        {
        }

        /// <summary>Lets an item change the image the tree draws for it.</summary>
        protected virtual TImage GDIImageHook(TImage treeViewImage)
        {
            return treeViewImage;
        }

        /// <summary>What a drag of this item carries.</summary>
        public virtual object ProvideDataObject()
        {
            return _model;
        }
    }
}
