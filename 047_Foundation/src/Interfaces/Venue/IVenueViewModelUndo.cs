using Caliburn.Micro;

namespace Foundation.Interfaces.Venue
{
    /// <summary>
    /// Combines the screen lifecycle, clipboard, import and export, zoom, selection and mode-change
    /// handling into one contract, so an implementer must satisfy every listed interface.
    /// </summary>
    public interface IVenueViewModelUndo : ISurface, IScreen, IHaveDisplayName, IActivate, IDeactivate, IGuardClose, IClose,
        INotifyPropertyChangedEx, System.ComponentModel.INotifyPropertyChanged, IEdit, IDelete, IOrder, ISupportImportExport,
        IImport, IExport, IZoomSupport, IHaveSelectedItems, IClipboardCommands, IGuardClipboardCommands,
        ICanClipboard<System.Runtime.Serialization.ISerializable>, IHaveClipboardReadyItems, IControlNavigationVisibility,
        IHandle<Foundation.Events.SelectionEvent>, IHandle, IHandleModeChanged<IModeChangedMessage>, IHaveCustomMenu,
        System.IDisposable
    {
        /// <summary>
        /// Just removes the object from its owner.
        /// </summary>
        /// <param name="viewModel">Item to remove.</param>
        void Remove(IVenueObject viewModel, bool removeChildren = true, bool removeModel = true);


        /// <summary>
        /// creationSettings is passed by ref, so the implementation may replace the caller's
        /// settings object, and the caller sees the replacement after the call.
        /// </summary>
        System.Collections.Generic.List<IVenueObject> DoAddDevicesFromToolbox(QuantityItem<IProductInfo> toolboxItem, System.Windows.Point dropPoint,
           System.Collections.Generic.IList<IVenueElementKey> keys, IVenueElementKey containerKey, ref IDeviceCreationSettings creationSettings);

        /// <summary>
        /// Expression to determine if the main venue tab is the active document this is here just for ADD broadcasts
        /// eventually it should go to some common ADD/MOVE event.
        /// </summary>
        bool IsMainActiveDocument { get; }


        /// <summary>
        /// Factory to create venue objects.
        /// </summary>
        IVenueViewModelFactory _vmFactory { get; }
        /// <summary>
        /// Gives direct access to the underlying venue model behind this view.
        /// </summary>
        IVenueModel Model { get; }
    }
}
