namespace Foundation.Interfaces
{
    /// <summary>
    /// A venue view that can open a device file into, and save one from, the device selected on it
    /// (the rack context menu offers both when its surface is one).
    /// </summary>
    public interface IVenueViewModel
    {
        bool CanOpenDeviceFile { get; }

        void OpenDeviceFile();

        bool CanSaveDeviceFile { get; }

        void SaveDeviceFile();
    }
}
