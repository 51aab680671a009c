/*
 * Lists the application ribbon's tabs; values count up from Start at 0, and MEASUREMENT only
 * aliases Measurement.
 */
namespace Foundation
{
    /// <summary>
    /// The tabs of the application ribbon.
    /// </summary>
    public enum RibbonTabs
    {
        Start,
        PMVenue,
        PMOfflineDesign,
        PMOnlinePMConnect,
        PMOnlineEditGroup,
        PMOnlineSelectInputSource,
        PMOnlineTestSystem,
        PMOnlineRunShow,
        VenueOfflineDesignDesignTab,
        VenueOfflineDesignFinishTab,
        VenueOnlineEditTab,
        VenueOnlineInputSourceTab,
        VenueOnlineTestTab,
        VenueOnlineMeasureTab,
        VenueOnlineTuneTab,
        VenueOnlineRunShowTab,
        Devices,
        Measurement,
        MEASUREMENT = Measurement,
        /// <summary>
        /// RunShow takes Measurement's value plus one, since the alias adds no number.
        /// </summary>
        RunShow,
        Tools,
        PreferencesTab
    }
}
