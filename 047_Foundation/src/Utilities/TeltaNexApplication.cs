using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Effects;
using Foundation;
using Foundation.Enumerations;
using Foundation.Interfaces;

namespace Utilities
{
    /// <summary>
    /// The application's shared services and settings, set by the host at start (the PM shell or
    /// a standalone device application) and read by every part. The WPF-typed members keep their
    /// values in object fields, so WinForms hosts under Mono never load WPF through this class.
    /// </summary>
    public static class TeltaNexApplication
    {
        private static PMThemes _appTheme = PMThemes.MetroDark;
        private static object _appBrush;
        private static object _appEffect;
        private static IPMPreferences _pmPreferences;

        /// <summary>Raised for WPF bindings to the static properties (AppEffect, AppTheme …).</summary>
        public static event EventHandler<PropertyChangedEventArgs> StaticPropertyChanged;

        public static string AppName { get; set; }

        public static PMThemes AppTheme
        {
            get { return _appTheme; }
            set
            {
                _appTheme = value;
                OnStaticPropertyChanged(nameof(AppTheme));
                OnStaticPropertyChanged(nameof(AppInDaylight));
            }
        }

        public static bool AppInDaylight
        {
            get { return AppTheme == PMThemes.Daylight; }
        }

        /// <summary>The background brush of the current theme, set by the theme's owner.</summary>
        public static Brush AppBrush
        {
            get { return (Brush)_appBrush; }
            set { _appBrush = value; OnStaticPropertyChanged(nameof(AppBrush)); }
        }

        /// <summary>The effect the current theme lays over bound controls, set by the theme's owner.</summary>
        public static Effect AppEffect
        {
            get { return (Effect)_appEffect; }
            set { _appEffect = value; OnStaticPropertyChanged(nameof(AppEffect)); }
        }

        public static FormTypes ControlFormDisplayMode { get; set; } = FormTypes.Normal;

        public static FormTypes DeviceFormDisplayMode { get; set; } = FormTypes.Normal;

        /// <summary>A standalone kiosk application shows its device panels in kiosk form.</summary>
        public static bool RunningStandaloneKioskMode
        {
            get { return DeviceFormDisplayMode == FormTypes.Kiosk; }
        }

        public static IPreferences Preferences { get; set; }

        /// <summary>The PM shell's preferences; setting them also sets Preferences.</summary>
        public static IPMPreferences PMPreferences
        {
            get { return _pmPreferences; }
            set
            {
                _pmPreferences = value;
                Preferences = value;
            }
        }

        public static IGeneralSettingsPreferences GeneralSettingsPreferences
        {
            get { return _pmPreferences; }
        }

        public static IDisplayPanel IDisplayPanel { get; set; }

        public static ISystemFunctions SystemFunctions { get; set; }

        public static ILaunchPanelFunctions LaunchPanelFunctions { get; set; }

        public static IApplicationFeedback ApplicationFeedback { get; set; }

        public static IKioskModeProperties KioskModeProperties { get; set; }

        public static IVenueStorage VenueStorage { get; set; }

        public static IPropertyGrid PropertyGrid { get; set; }

        /// <summary>Class IDs of the DPDA amplifiers, filled by the parts that know them.</summary>
        public static List<ushort> DPDAClassIDs { get; } = new List<ushort>();

        /// <summary>Class IDs of the VRack devices: the amplifiers 041's VRack templates hold (classes 76 and 140).</summary>
        public static List<ushort> VRackClassIDs { get; } = new List<ushort> { 76, 140 };

        /// <summary>Container types that are built as collections when devices are added or pasted.</summary>
        public static List<DeviceContainerType> SUPPORTED_CONTAINERS { get; } = new List<DeviceContainerType>
        {
            DeviceContainerType.Rack,
            DeviceContainerType.VRack,
            DeviceContainerType.CustomRack,
            DeviceContainerType.PowerRack
        };

        /// <summary>Set false once the DPDA notice has been shown, so it shows once a session.</summary>
        public static bool HaveNotAlreadySeenDPDA { get; set; } = true;

        public static int SideBySidePadding
        {
            get { return 10; }
        }

        public static int DistributedFillPadding
        {
            get { return 20; }
        }

        public static bool IsWin10orAbove
        {
            get
            {
                return Environment.OSVersion.Platform == PlatformID.Win32NT
                       && Environment.OSVersion.Version.Major >= 10;
            }
        }

        public static string HelpNameSpace
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Help", "AudioArchitectHelp.chm"); }
        }

        public static string PerformanceManagerHelpNamespace
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Help", "Performance_Manager_Help.chm"); }
        }

        /// <summary>The preferences file's name inside the application's common data folder.</summary>
        public static string GetAppPreferencesFileName
        {
            get { return "PMPreferences.json"; }
        }

        public static string NetworkingFolderPath
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                    "TeltaNex", "Networking");
            }
        }

        /// <summary>The proxy list file: one "address:port active" line a proxy.</summary>
        public static string ProxyConnectionsFilePath
        {
            get { return Path.Combine(NetworkingFolderPath, "ProxyConnections.txt"); }
        }

        private static void OnStaticPropertyChanged(string propertyName)
        {
            StaticPropertyChanged?.Invoke(null, new PropertyChangedEventArgs(propertyName));
        }
    }
}
