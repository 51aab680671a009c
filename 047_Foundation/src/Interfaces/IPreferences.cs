using System;
using System.Collections.Generic;

namespace Foundation.Interfaces
{
    /// <summary>
    /// The application's stored preferences.
    /// </summary>
    public interface IPreferences : INetworkPreferences, IPanelPreferences
    {
        bool AllowDeviceExplorerVerbosity { get; }

        Guid AppGuid { set; }

        bool ConvertQtoBandwidth { get; }

        bool DeleteFirmwareUpdatesDirectory { get; }

        bool DisplayUtilitiesMenu { get; }

        bool EnableSave { get; }

        List<string> EthernetInfo { get; }

        EventLog.LogPreferences LogPrefs { get; }

        bool GoOnlineCheckedInfo { set; }

        bool UseHiQnetListener { get; set; }

        void Copy(IPreferences prefs);
    }
}
