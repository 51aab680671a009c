/*
 * Aggregate preferences contract gathering many preference interfaces, adding application log
 * settings and panel docking, serialising to a JSON string and cloneable through ICloneable;
 * redeclaring OpenNetworkAdapter with new gives callers one unambiguous member through
 * IPMPreferences.
 */
using System;

namespace Foundation.Interfaces
{
    public interface IPMPreferences : IPreferences, INetworkPreferences, IVenueViewPrefs, IPanelPreferences,
        IHiQnetStringPreferences, IGeneralSettingsPreferences, IAutoSaveSettings,
        ICustomControlPanelPreferences, ISortedPreferences, ICloneable, IDebugToolsPreferences, IApplicationCrashData,
        IWiringPreferences, IRealTimeLassoPreferences, IPMMiscPrefs, IHaveAutoAmplifyPreferences,
        IHaveMeasurementPreferences, IHaveSpeakerPreferences
    {
        PMApplicationLogPreferences ApplicationLogs { get; set; }

        /// <summary>The one setting IPreferences and IPMMiscPrefs both carry.</summary>
        new bool OpenNetworkAdapter { get; set; }

        /// <summary>Whether device panels open docked in the shell.</summary>
        bool DockPanels { get; set; }

        string ToJsonString();
        
    }

}
