using System;

namespace Foundation.Interfaces
{
    /// <summary>
    /// The application's stored preferences.
    /// </summary>
    public interface IPreferences
    {
        bool AllowDeviceExplorerVerbosity { get; }

        Guid AppGuid { set; }

        bool ConvertQtoBandwidth { get; }

        bool DeleteFirmwareUpdatesDirectory { get; }

        bool DisplayUtilitiesMenu { get; }

        bool EnableSave { get; }

        bool GoOnlineCheckedInfo { set; }

        bool UseHiQnetListener { get; set; }

        void Copy(IPreferences prefs);
    }
}
