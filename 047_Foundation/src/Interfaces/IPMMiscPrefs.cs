/*
 * Miscellaneous user preference settings: display toggles, theme, sleep prevention, network
 * adapter, version-check string and DPDA options.
 */
using Foundation.Enumerations;

namespace Foundation.Interfaces
{
    public interface IPMMiscPrefs
    {
        bool ShowDeviceNames { get; set; }

        bool PreventComputerFromSleep { get; set; }

        bool ShowContainerNames { get; set; }

        bool AutomaticZoomFitEnabled { get; set; }

        PMThemes PMTheme { get; set; }

        byte DPDAVersion { get; set; }

        bool ShowDPDAEducation { get; set; }

        /// <summary>
        /// Two independent flags choosing which venue data device matching uses: node addresses and
        /// rack names.
        /// </summary>
        bool MatchDevicesUsesVenueNodeAddresses { get; set; }
        bool MatchDevicesUsesVenueRackNames { get; set; }

        bool OpenNetworkAdapter { get; set; }

        string LastVersionCheckedString { get; set; }
    }
}
