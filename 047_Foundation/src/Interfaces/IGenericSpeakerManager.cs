/*
 * Contract for a library of user-created devices held in an observable collection, with add,
 * delete, conflict and name-use checks, library and plain import and export, and XML reading and
 * writing.
 */
using System.Collections.ObjectModel;
using System.Xml;

namespace Foundation.Interfaces
{
    public interface IGenericSpeakerManager :ILinqXml
    {
        ObservableCollection<IDeviceInfo> UserCreatedDevices { get; }

        void Add(IDeviceInfo deviceInfo);
        void Delete(IDeviceInfo deviceInfo);
        bool IsGenericSpeakerConflict(IDeviceInfo info);
        bool DeviceNameInUse(string model);
        void ImportLibrary();
        void ExportLibrary();
        void ClearLibrary();
        void Import();
        void Export();
        void ToXml(XmlTextWriter writer);
        void FromXml(XmlTextReader r);
        void SerializeUsedTemplates(XmlTextWriter writer);
    }
}
