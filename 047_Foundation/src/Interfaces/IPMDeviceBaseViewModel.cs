/*
 * Contract for a device view model on the venue, combining the data-model, container-child,
 * rack-size, search, audio-routing, sync-request and mouse-capture roles with its own size,
 * passive, rear-firing and reversal flags.
 */
using System.Windows;
using Caliburn.Micro;
using Foundation.Interfaces.Application;

namespace Foundation.Interfaces
{
    public interface IPMDeviceBaseViewModel : IDeviceViewModel, IHandleModeChanged<IModeChangedMessage>, IHaveExtendedRectangleBounds,
        IHaveDataModel<IVenueDevice>, IContainerChild, IHaveRackSize, IDoubleClickAction, ISearchSupport, IRouteAudioSupport,
        IHandle<ISessionChangedMessage>, IHandle<ApplicationPreferencesEvent>, IBlockMouseCapture, IHavePMSyncRequest
    {
        int Height { get; }
        int Width { get; }
        bool IsPassive { get; set; }
        bool IsRearFiring { get; set; }
        IDeviceInfo DeviceInfo { get; }
        bool CantReverseDevice { get; set; }
        void RefreshBindings();
    }
}
