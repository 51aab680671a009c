using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using EventLog;
using Foundation;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Networking;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// The application's preferences common to every product: network address, panel mode,
    /// logging and the general switches. Copy takes another set's values.
    /// </summary>
    public class Preferences : IPreferences
    {
        private readonly List<string> _ethernetInfo = new List<string>();
        private LogPreferences _logPrefs = new LogPreferences();

        public bool AllowDeviceExplorerVerbosity { get; set; }
        public Guid AppGuid { get; set; }
        public bool ConvertQtoBandwidth { get; set; }
        public bool DeleteFirmwareUpdatesDirectory { get; set; }
        public bool DisplayUtilitiesMenu { get; set; }
        public bool EnableSave { get; set; }
        public List<string> EthernetInfo { get { return _ethernetInfo; } }
        public LogPreferences LogPrefs { get { return _logPrefs; } }
        public bool GoOnlineCheckedInfo { get; set; }
        public bool UseHiQnetListener { get; set; }
        public ushort AppIQNetAddrInfo { get; set; }
        public FormTypes DevicePanel_DefaultMode { get; set; }
        public bool AllowCrashReporting { get; set; }
        public bool RealTimeLassoSelection { get; set; }
        public bool DisplayAddressesInHex { get; set; }
        public bool DisplayMessageInHex { get; set; }

        /// <summary>Proxies to reach devices through (their classes live with the shell, so not serialized here).</summary>
        [XmlIgnore]
        public List<IProxyInfo> ProxyInfo { get; set; } = new List<IProxyInfo>();

        /// <summary>Static routes (kept in their own file on disk, so not serialized here).</summary>
        [XmlIgnore]
        public List<IStaticRouteItem> StaticRoutes { get; set; } = new List<IStaticRouteItem>();

        /// <summary>Milliseconds between meter updates the devices are asked for (the options page takes 50 to 500).</summary>
        public int MeterSubscriptionRate { get; set; } = 100;

        /// <summary>Reuse a device's panel window rather than open a new one.</summary>
        public bool RecycleDevicePanel { get; set; }

        /// <summary>Warn when another HiQnet application is on the network (until turned off).</summary>
        public bool ShowHiQnetAppWarning { get; set; } = true;

        /// <summary>Show the application's warning messages.</summary>
        public bool ShowWarnings { get; set; } = true;

        /// <summary>Open the last venue file when the application starts.</summary>
        public bool LoadVenueFileOnStartup { get; set; }

        /// <summary>The general setting OpenNetworkAdapter, stored with the other preferences.</summary>
        public bool OpenNetworkAdapter { get; set; }

        /// <summary>Show the bandpasses of powered speakers that are offline (otherwise they are hidden until the speaker is online).</summary>
        public static bool ShowOfflineBandpasses { get; set; } = true;

        /// <summary>A new set of the same kind holding these values (through Copy).</summary>
        public virtual object Clone()
        {
            Preferences p = (Preferences)Activator.CreateInstance(GetType());
            p.Copy(this);
            return p;
        }

        public virtual void Copy(IPreferences prefs)
        {
            AllowDeviceExplorerVerbosity = prefs.AllowDeviceExplorerVerbosity;
            ConvertQtoBandwidth = prefs.ConvertQtoBandwidth;
            DeleteFirmwareUpdatesDirectory = prefs.DeleteFirmwareUpdatesDirectory;
            DisplayUtilitiesMenu = prefs.DisplayUtilitiesMenu;
            EnableSave = prefs.EnableSave;
            _ethernetInfo.Clear();
            _ethernetInfo.AddRange(prefs.EthernetInfo);
            _logPrefs = prefs.LogPrefs;
            UseHiQnetListener = prefs.UseHiQnetListener;
            AppIQNetAddrInfo = prefs.AppIQNetAddrInfo;
            DevicePanel_DefaultMode = prefs.DevicePanel_DefaultMode;
            Preferences p = prefs as Preferences;
            if (p != null)
            {
                ProxyInfo = new List<IProxyInfo>(p.ProxyInfo);
                StaticRoutes = new List<IStaticRouteItem>(p.StaticRoutes);
                MeterSubscriptionRate = p.MeterSubscriptionRate;
                RecycleDevicePanel = p.RecycleDevicePanel;
                ShowHiQnetAppWarning = p.ShowHiQnetAppWarning;
                ShowWarnings = p.ShowWarnings;
                LoadVenueFileOnStartup = p.LoadVenueFileOnStartup;
                OpenNetworkAdapter = p.OpenNetworkAdapter;
            }
            IGeneralSettingsPreferences general = prefs as IGeneralSettingsPreferences;
            if (general != null) AllowCrashReporting = general.AllowCrashReporting;
            IRealTimeLassoPreferences lasso = prefs as IRealTimeLassoPreferences;
            if (lasso != null) RealTimeLassoSelection = lasso.RealTimeLassoSelection;
        }
    }
}
