using System;

namespace Foundation.Enumerations
{
    /// <summary>
    /// <para>
    /// CircuitIndications defines the types of indicators that can be
    /// applied to circuit levels&#58;
    /// </para>
    /// <list type="table">
    /// <listheader>
    /// <description>
    /// <para>value</para>
    /// </description>
    /// <para>description</para>
    /// </listheader>
    /// <item>
    /// <term>
    /// <para>Empty</para>
    /// </term>
    /// <description>
    /// <para>An empty indicator, should be ignored and no
    /// indicator area should be shown.</para>
    /// </description>
    /// </item>
    /// <item>
    /// <term>
    /// <para>Bandpasses</para>
    /// </term>
    /// <description>
    /// <para>An CircuitIndicator for the low and high limiter
    /// bandpass values (in Hz) - they should always be shown
    /// together with a single line between or above them for
    /// horizontal / vertical space problems where one of the
    /// values will be collapsed.
    /// </para>
    /// </description>
    /// </item>
    /// <item>
    /// <term>
    /// <para>TestMode</para>
    /// </term>
    /// <description>
    /// <para>An CircuitIndicator that the LevelObject is currently
    /// in TestMode.</para>
    /// </description>
    /// </item>
    /// <item>
    /// <term>
    /// <para>ReadOnlyTestMode</para>
    /// </term>
    /// <description>
    /// <para>An CircuitIndicator that the LevelObject is currently
    /// in Read-Only TestMode.  This is only used in auto-measure mode where
    /// the components are disabled so our TestMode level is always read-onlt.</para>
    /// </description>
    /// </item>
    /// <item>
    /// <term>
    /// <para>InputSourceSelect</para>
    /// </term>
    /// <description>
    /// <para>An CircuitIndicator for showing that an input may be
    /// freely selectable.
    /// </para>
    /// </description>
    /// </item>
    /// <item>
    /// <term>
    /// <para>CircuitInputSourceSelect</para>
    /// </term>
    /// <description>
    /// <para>An CircuitIndicator for showing that the circuit level may be
    /// freely selectable.
    /// </para>
    /// </description>
    /// </item>
    /// <item>
    /// <term>
    /// <para>DelaySeconds</para>
    /// </term>
    /// <description>
    /// <para>
    /// An CircuitIndicator for showing that an input has a delay
    /// value in seconds.
    /// </para>
    /// </description>
    /// </item>
    /// <item>
    /// <term>
    /// <para>DelayFeet</para>
    /// </term>
    /// <description>
    /// <para>
    /// An CircuitIndicator for showing that an input has a delay
    /// value in feet.
    /// </para>
    /// </description>
    /// </item>
    /// <item>
    /// <term>
    /// <para>DelayMeters</para>
    /// </term>
    /// <description>
    /// <para>
    /// An CircuitIndicator for showing that an input has a delay
    /// value in meters.
    /// </para>
    /// </description>
    /// </item>
    /// <item>
    /// <term>
    /// <para>SystemMeters</para>
    /// </term>
    /// <description>
    /// <para>An CircuitIndicator for showing that the level has
    /// both In and Out meters: one for component, one for system.
    /// </para>
    /// </description>
    /// </item>
    /// <item>
    /// <term>
    /// <para>ComponentMeters</para>
    /// </term>
    /// <description>
    /// <para>An CircuitIndicator for showing that the level has
    /// both In and Out Meters: both for component.
    /// </para>
    /// </description>
    /// </item>
    /// <item>
    /// <term>
    /// <para>Load</para>
    /// </term>
    /// <description>
    /// <para>An CircuitIndicator for showing the estimated load on an
    /// amplifier
    /// </para>
    /// </description>
    /// </item>
    /// <item>
    /// <term>
    /// <para>SystemThermal</para>
    /// </term>
    /// <description>
    /// <para>An CircuitIndicator for showing the system thermal state
    /// </para>
    /// </description>
    /// </item>
    /// <item>
    /// <term>
    /// <para>ComponentThermal</para>
    /// </term>
    /// <description>
    /// <para>An CircuitIndicator for showing the component thermal state
    /// </para>
    /// </description>
    /// </item>
    /// <item>
    /// <term>
    /// <para>SystemAC</para>
    /// </term>
    /// <description>
    /// <para>An CircuitIndicator for showing the System AC voltage state
    /// </para>
    /// </description>
    /// </item>
    /// <item>
    /// <term>
    /// <para>ComponentAC</para>
    /// </term>
    /// <description>
    /// <para>An CircuitIndicator for showing the Component AC voltage state
    /// </para>
    /// </description>
    /// </item>
    /// <item>
    /// <term>
    /// <para>SystemHealth</para>
    /// </term>
    /// <description>
    /// <para>An CircuitIndicator for showing the System Health of an amplifier
    /// </para>
    /// </description>
    /// </item>
    /// <item>
    /// <term>
    /// <para>InputAttenuation</para>
    /// </term>
    /// <description>
    /// <para>An CircuitIndicator for showing the Amplifier Input Attenuation
    /// </para>
    /// </description>
    /// </item>
    /// <item>
    /// <term>
    /// <para>NonMutingSubMode</para>
    /// </term>
    /// <description>
    /// <para>An CircuitIndicator for showing a Non-Muting modified Subwoofer mode.
    /// </para>
    /// </description>
    /// </item>
    /// <item>
    /// <term>
    /// <para>SpeakerTunings</para>
    /// </term>
    /// <description>
    /// <para>An CircuitIndicator for showing the Speaker Tunings in Use
    /// </para>
    /// </description>
    /// </item>
    /// <item>
    /// <term>
    /// <para>ArrayVolume</para>
    /// </term>
    /// <description>
    /// <para>An CircuitIndicator for showing the Array Volume
    /// </para>
    /// </description>
    /// </item>
    /// <item>
    /// <term>
    /// <para>ArrayLevelAndShading</para>
    /// </term>
    /// <description>
    /// <para>An CircuitIndicator for showing the Array Level and Shading
    /// </para>
    /// </description>
    /// </item>
    /// <item>
    /// <term>
    /// <para>PriorityInputStatus</para>
    /// </term>
    /// <description>
    /// <para>An CircuitIndicator for showing the Priority Input 1 Status
    /// </para>
    /// </description>
    /// </item>
    /// <item>
    /// <term>
    /// <para>AESStatus</para>
    /// </term>
    /// <description>
    /// <para>An CircuitIndicator for showing the AES Lock/Sync Status
    /// </para>
    /// </description>
    /// </item>
    /// <item>
    /// <term>
    /// <para>AESTrims</para>
    /// </term>
    /// <description>
    /// <para>An CircuitIndicator for showing the AES Input Trim1 and Trim2
    /// </para>
    /// </description>
    /// </item>
    /// </list>
    /// </summary>
    public enum CircuitIndications
    {
        /// <summary>
        /// No indicators to display
        /// </summary>
        Empty,

        /// <summary>
        /// An CircuitIndicator for the low and high limiter bandpass values (in Hz)
        /// </summary>
        Bandpasses,

        /// <summary>
        /// An CircuitIndicator for showing the level is in Test Mode
        /// </summary>
        TestMode,

        /// <summary>
        /// An CircuitIndicator for showing the level is in Read-Only TestMode
        /// </summary>
        ReadOnlyTestMode,

        /// <summary>
        /// An CircuitIndicator for showing an input is selectable
        /// </summary>
        InputSourceSelect,

        /// <summary>
        /// An CircuitIndicator for showing a circuit level is selectable
        /// </summary>
        CircuitInputSourceSelect,

        /// <summary>
        /// An CircuitIndicator for showing an input has a delay value in seconds
        /// </summary>
        DelaySeconds,

        /// <summary>
        /// An CircuitIndicator for showing an input has a delay value in feet
        /// </summary>
        DelayFeet,

        /// <summary>
        /// An CircuitIndicator for showing an input has a delay value in meters
        /// </summary>
        DelayMeters,

        /// <summary>
        /// An CircuitIndicator for showing the level has both In and Out meters: one for component and one for system
        /// </summary>
        SystemMeters,

        /// <summary>
        /// An CircuitIndicator for showing the level has both In and Out meters: both for component
        /// </summary>
        ComponentMeters,

        /// <summary>
        /// An CircuitIndicator for showing the estimated Load
        /// </summary>
        Load,

        /// <summary>
        /// An CircuitIndicator for showing the system thermal state
        /// </summary>
        SystemThermal,

        /// <summary>
        /// An CircuitIndicator for showing the component thermal state
        /// </summary>
        ComponentThermal,

        /// <summary>
        /// An CircuitIndicator for showing the system AC voltage state
        /// </summary>
        SystemAC,

        /// <summary>
        /// An CircuitIndicator for showing the component AC voltage state
        /// </summary>
        ComponentAC,

        /// <summary>
        /// An CircuitIndicator for showing the System Health of an amplifier
        /// </summary>
        SystemHealth,

        /// <summary>
        /// An CircuitIndicator for showing the Amplifer Input Attenuation
        /// </summary>
        InputAttenuation,

        /// <summary>
        /// An CircuitIndicator for showing a Non-Muting Subwoofer mode
        /// </summary>
        NonMutingSubMode,

        /// <summary>
        /// An CircuitIndicator for showing the Speaker Tunings in use
        /// </summary>
        SpeakerTunings,

        /// <summary>
        /// An CircuitIndicator for showing the Array Volume
        /// </summary>
        ArrayVolume,

        /// <summary>
        /// An CircuitIndicator for showing the Array Level and Shading
        /// </summary>
        ArrayLevelAndShading,

        /// <summary>
        /// An CircuitIndicator for showing the Priority Input 1 Status
        /// </summary>
        PriorityInputStatus,

        /// <summary>
        /// An CircuitIndicator for showing the AES Lock/Sync Status
        /// </summary>
        AESStatus,

        /// <summary>
        /// An CircuitIndicator for showing the AES Input Trim1 and Trim2
        /// </summary>
        AESTrims,

        /// <summary>
        /// An CircuitIndicator for showing the Amp Global Thermal
        /// </summary>
        AmpGlobalThermal,
        AlignmentDelays,
        AmpAC,
        AmpACSummary,
        AmpAssignStatus,
        AmpGlobalSummaryAndThermal,
        AmpHealth,
        AmpInputPriority,
        AmpMode,
        AmpMute,
        AmpThermal,
        AmpThermalSummary,
        ArrayDelays,
        ArrayInputSource,
        ArrayLevel,
        Attenuate,
        Blue,
        Both,
        Broadcast,
        Capture,
        ChannelInputSource,
        Component,
        Connect,
        Custom,
        CustomRackConfigurationGraphic,
        CustomRackConfigurationSettings,
        DSPWarning,
        Delay,
        DelayFT,
        DelayMS,
        DelayOrInputAttenuation,
        DelayRack,
        DelaySpeaker,
        EqGraph,
        EqGroupConfig,
        Feet,
        GR,
        Hidden,
        Impedance,
        ImpedanceResults,
        InEditMode,
        InputAESTrims,
        InputAttenuationMeters,
        InputEqContinuousSource,
        InputEqDiscreteSource,
        InputLevelMonitors,
        InputLevelShading,
        InputSource,
        LIMIT,
        Laser,
        ManualDelay,
        MasterDelay,
        MeasIO,
        Meter,
        MeterLevel,
        MeterLevelGmax,
        Meters,
        MilliSeconds,
        Mix,
        Monitor,
        Mute,
        NonMutingTestMode,
        None,
        Normal,
        OutputAESTrims,
        Over,
        PIN,
        Paging,
        PinkNoise,
        Polarity,
        PrimaryAnalogSource,
        ProtOff,
        ProtOn,
        PwrOff,
        RearFiring,
        Red,
        Router,
        ShortenedTopLevelSpinner,
        Show,
        ShowValues,
        Sig,
        Simulator,
        Standard,
        Steer,
        Subwoofer,
        System,
        Test,
        Undefined,
        Under60L,
        UnderPower,
        Bandpass = Bandpasses,
        SpeakerTuning = SpeakerTunings
    }

    /// <summary>
    /// Defines how to display the Amp Global Thermal state
    /// </summary>
    public enum AmpGlobalThermalDisplayMode
    {
        /// <summary>
        /// Displays the Amp Global Thermal state as text
        /// </summary>
        Text,
        /// <summary>
        /// Displays the Amp Global Thermal as a discrete state of the meter
        /// </summary>
        Meter,
        NoneWarning
    }
}
