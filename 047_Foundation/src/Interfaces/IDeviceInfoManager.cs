/*
 * Declares management of user-created device definitions, held in an observable collection, plus
 * library import, export and clearing.
 */
using System.Collections.ObjectModel;

namespace Foundation.Interfaces
{
    public interface IDeviceInfoManager
    {
        ObservableCollection<IDeviceInfo> UserCreatedDevices { get; }

        void Add(IDeviceInfo deviceInfo);
        void Delete(IDeviceInfo deviceInfo);
        bool IsGenericSpeakerConflict(IDeviceInfo info);
        bool DeviceNameInUse(string model);
        void ImportLibrary();
        void ExportLibrary();
        void ClearLibrary();
    }
}
