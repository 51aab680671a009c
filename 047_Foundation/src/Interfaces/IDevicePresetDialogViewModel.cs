using System;
using System.Collections.Generic;

namespace Foundation.Interfaces
{
    /// <summary>
    /// Disposable, so callers should dispose the dialog when it closes.
    /// </summary>
    public interface IDevicePresetDialogViewModel : IDisposable
    {
        /// <summary>
        /// Initializes the specified is store dialog.
        /// </summary>
        /// <param name="isStoreDialog">if set to <c>true</c> [is store dialog].</param>
        void Initialize(Boolean isStoreDialog);
        /// <summary>
        /// Sets the devices.
        /// </summary>
        /// <param name="devices">The devices.</param>
        void SetDevices(List<IVenueDevice> devices);
    }
}
