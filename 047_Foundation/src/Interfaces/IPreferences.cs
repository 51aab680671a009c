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

        bool ConvertQtoBandwidth { get; set; }

        bool ShowHiQnetAppWarning { get; set; }

        bool ShowWarnings { get; set; }

        bool LoadVenueFileOnStartup { get; set; }

        bool DeleteFirmwareUpdatesDirectory { get; }

        bool DisplayUtilitiesMenu { get; }

        bool EnableSave { get; }

        List<string> EthernetInfo { get; }

        EventLog.LogPreferences LogPrefs { get; }

        bool GoOnlineCheckedInfo { set; }

        bool UseHiQnetListener { get; set; }

        List<TELTANEX.VALRIBEX.Networking.IStaticRouteItem> StaticRoutes { get; set; }

        /// <summary>Meter subscription rate in ms (50 to 500).</summary>
        int MeterSubscriptionRate { get; set; }

        bool RecycleDevicePanel { get; set; }

        /// <summary>Set to open the options dialog on its network page.</summary>
        bool OpenNetworkAdapter { get; set; }

        void Copy(IPreferences prefs);
    }
}
