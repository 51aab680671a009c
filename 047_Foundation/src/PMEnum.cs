/*
 * Declares the Foundation enumerations. Those with a SAPI_ prefix hold command codes and
 * averaging, data-type and band choices; PLOT_TYPE and the PM-prefixed enums hold mode, meter,
 * workflow and device-tool states. Most members take implicit values counted from zero in
 * declaration order, and many enums end with alias names that reuse an earlier value. Where an
 * alias carries Description or IconAttribute text, it repeats that of the member it shares a value
 * with. In many enums a member named Default is not first, so default(T), which is 0, names the
 * first member instead. Some members of PMMainWorkflow, PMPreShowWorkflow and PMOnlineControl
 * share a name with an enum declared later, such as PMOnlineControl.PMRunShow and the enum
 * PMRunShow; nothing in the declarations links them beyond that name.
 */
using System.ComponentModel;

namespace Foundation
{
    /// <summary>
    /// Command codes grouped in blocks of one hundred: the first three take 0, 1 and 2 implicitly,
    /// then come group commands in the 100s, measurement in the 200s, averaging in the 300s, delay
    /// in the 400s, generator in the 500s and trace capture at 600. An added name left without a
    /// number takes the previous value plus one, so one placed after sapiCmdMeasGetData would
    /// become 204.
    /// </summary>
    public enum SAPI_CMDS
    {
        sapiCmdEcho,
        sapiCmdGetAPIVersions,
        sapiCmdGetSmaartVersion,

        sapiCmdGroupGetNames = 100,
        sapiCmdGroupGetStatus = 101,
        sapiCmdGroupSetCurrent = 102,
        sapiCmdGroupGetCurrent = 103,
        /// <summary>
        /// The gap from 104 to 119 separates the single-group commands from the all-groups commands
        /// at 120 and above.
        /// </summary>
        sapiCmdGroupStopAll = 120,
        sapiCmdGroupStartAll = 121,
        sapiCmdGroupTrackAllOn = 122,
        sapiCmdGroupTrackAllOff = 123,

        sapiCmdMeasStop = 200,
        sapiCmdMeasStart = 201,
        sapiCmdMeasGetStatus = 202,
        sapiCmdMeasGetData = 203,

        sapiCmdAvgSet = 300,
        sapiCmdAvgReset = 301,

        sapiCmdDelaySet = 400,
        sapiCmdDelayFind = 401,
        sapiCmdDelayTrack = 402,

        sapiCmdGeneratorStop = 500,
        sapiCmdGeneratorStart = 501,
        sapiCmdGeneratorSetLevel = 502,
        sapiCmdGeneratorGetStatus = 503,

        sapiCmdTraceCapture = 600,
    }

    /// <summary>
    /// Numbered from 1, so default(SAPI_AVGFORM), the value of an unset field, is 0 and matches no
    /// named member.
    /// </summary>
    public enum SAPI_AVGFORM
    {
        sapiAvgFormDB = 1,
        sapiAvgFormPower = 2,
        sapiAvgFormPolar = 3,
        sapiAvgFormComplex = 4
    }
    /// <summary>
    /// The first block runs 0 to 17: sapiAvgNone is 0, the four FIFO members take 1 to 4, the ten
    /// timed members 5 to 14, then Fast 15, Slow 16 and Inf 17. Each carries short Description
    /// text, so sapiAvgVar3 has value 7 and the text "3 second".
    /// </summary>
    public enum SAPI_AVERAGE
    {
        [Description("None")]
        sapiAvgNone,

        [Description("2")]
        sapiAvgFIFO2,

        [Description("4")]
        sapiAvgFIFO4,

        [Description("8")]
        sapiAvgFIFO8,

        [Description("16")]
        sapiAvgFIFO16,

        [Description("1 second")]
        sapiAvgVar1,

        [Description("2 second")]
        sapiAvgVar2,

        [Description("3 second")]
        sapiAvgVar3,

        [Description("4 second")]
        sapiAvgVar4,

        [Description("5 second")]
        sapiAvgVar5,

        [Description("6 second")]
        sapiAvgVar6,

        [Description("7 second")]
        sapiAvgVar7,

        [Description("8 second")]
        sapiAvgVar8,

        [Description("9 second")]
        sapiAvgVar9,

        [Description("10 second")]
        sapiAvgVar10,

        [Description("Fast")]
        sapiAvgFast,

        [Description("Slow")]
        sapiAvgSlow,

        [Description("Inf")]
        sapiAvgInf,
        /// <summary>
        /// These names continue the implicit count in alphabetical order, EIGHT at 18 through TWO
        /// at 34, so no value matches its word. They carry no Description, so a description lookup
        /// finds no attribute for them.
        /// </summary>
        EIGHT,
        ELEVEN,
        FIVE,
        FOUR,
        FOURTEEN,
        MICPROFILE,
        MWADJ,
        NINE,
        ONE,
        PERPETUAL,
        SEVEN,
        SIX,
        TEN,
        THIRTEEN,
        THREE,
        TWELVE,
        TWO,
        /// <summary>
        /// NONE and AVG_OFF alias sapiAvgNone (0) with the same "None" text, so whichever of the
        /// three names a value-to-name lookup such as ToString returns, its description reads the
        /// same.
        /// </summary>
        [Description("None")]
        NONE = sapiAvgNone,
        [Description("None")]
        AVG_OFF = sapiAvgNone
    }

    /// <summary>
    /// Every nonzero value is a distinct power of two, so members can be joined with bitwise OR and
    /// tested with AND; sapiDataFreq | sapiDataMag | sapiDataCoh is 1 + 2 + 8 = 11. The type lacks
    /// the Flags attribute, so ToString on such a combination gives the number "11" rather than a
    /// list of names.
    /// </summary>
    public enum SAPI_DATA_TYPE
    {
        sapiDataFreq = 1,
        sapiDataMag = 2,
        sapiDataPhase = 4,
        sapiDataCoh = 8,
        /// <summary>
        /// NONE is 0, the empty combination, and also default(SAPI_DATA_TYPE).
        /// </summary>
        NONE = 0,
        /// <summary>
        /// FREQUENCY through COHERENCE are alias names for the four sapiData bits 1, 2, 4 and 8.
        /// </summary>
        FREQUENCY = sapiDataFreq,
        MAGNITUDE = sapiDataMag,
        PHASE = sapiDataPhase,
        COHERENCE = sapiDataCoh,
        /// <summary>
        /// From here the bits continue from 16 to 512 with no sapiData counterparts.
        /// </summary>
        SAPI_OUT_DATA = 16,
        SAPI_PWR_DATA = 32,
        DATA_TYPE_FORMATTED_X_DATA = 64,
        DATA_TYPE_AVERAGED_Y_DATA = 128,
        DATA_TYPE_PSOPHOMETRICALLY_SPECTRAL_Y_DATA = 256,
        DATA_TYPE_FORMATTED_COHERENCE_Y_DATA = 512
    }

    /// <summary>
    /// Implicit values run 0 to 6 from None through 1/48. The BAND_ and THIRD_OCT aliases reuse
    /// them with matching Description text, so BAND_1_3 and THIRD_OCT are both 2 and both read
    /// "1/3".
    /// </summary>
    public enum SAPI_BAND
    {
        [Description("None")]
        sapiBandNone,

        [Description("Oct")]
        sapiBandOct,

        [Description("1/3")]
        sapiBand3rd,

        [Description("1/6")]
        sapiBand6th,

        [Description("1/12")]
        sapiBand12th,

        [Description("1/24")]
        sapiBand24th,

        [Description("1/48")]
        sapiBand48th,
        [Description("Oct")]
        BAND_1_1 = sapiBandOct,
        [Description("1/3")]
        BAND_1_3 = sapiBand3rd,
        [Description("1/3")]
        THIRD_OCT = sapiBand3rd,
        [Description("1/6")]
        BAND_1_6 = sapiBand6th,
        [Description("1/12")]
        BAND_1_12 = sapiBand12th,
        [Description("1/24")]
        BAND_1_24 = sapiBand24th,
        [Description("1/48")]
        BAND_1_48 = sapiBand48th
    }
    public enum PLOT_TYPE
    {
        RTA,
        Spectrograph,
        Phase,
        Magnitude

    };

    public enum PMPrefMsrmt
    {
        OFF,
        ON,
        Default,
        Meas,
        Trad
    }
    /// <summary>
    /// Peak and RMS alias PMPeak (0) and PMRMS (1); Default sits at 3, so an unset field holds
    /// PMPeak.
    /// </summary>
    public enum PMMeterKind
    {
        PMPeak,
        PMRMS,
        PMGainReduction,
        Default,
        InputMeter,
        Peak = PMPeak,
        RMS = PMRMS
    }
    /// <summary>
    /// Connected and Disconnected alias On (0) and Off (1); since On is 0, an unset field reads as
    /// On, which is also Connected.
    /// </summary>
    public enum PMMsrmtConnectionStatus
    {
        On,
        Off,
        Default,
        Connected = On,
        Disconnected = Off
    }
    /// <summary>
    /// Three names alias PMOn (0) and MuteProtectOff aliases PMOff (1); since PMOn is 0, it is also
    /// the value of an unset field.
    /// </summary>
    public enum PMMuteProtection
    {
        PMOn,
        PMOff,
        AutoOff,
        AutoOn,
        MuteProtectionStart,
        MuteProtectOn = PMOn,
        MuteProtectionOn = PMOn,
        PMMuteProtectionOn = PMOn,
        MuteProtectOff = PMOff
    }
    public enum PMShowACType
    {
        PMMaxAC,
        PMMinAC,
        EmptySettingsMetersMode
    }
    /// <summary>
    /// HORIZONTAL aliases Horizontal (2); only GroundStack carries Description text,
    /// "Ground-Stacked".
    /// </summary>
    public enum RepeatingArrayOrientation
    {
        Suspended,

        [Description("Ground-Stacked")]
        GroundStack,
        Horizontal,
        Column,
        Row,
        Vertical,
        HORIZONTAL = Horizontal
    }

    /// <summary>
    /// SYMMETRIC and Sym alias Symmetric (2); only InsideOut (0) and Off (1) carry Description
    /// text.
    /// </summary>
    public enum RATSymmetry
    {
        [Description("Inside-Out")]
        InsideOut,

        [Description("OFF")]
        Off,
        Symmetric,
        Asym,
        OneToOne,
        OppositeHand,
        Standard,
        SYMMETRIC = Symmetric,
        Sym = Symmetric
    }

    public enum PMDelayType
    {
        PMSeconds,
        PMFeet,
        PMMeters,
        Default,
        Distance,
        Relative
    }
    /// <summary>
    /// The three PM members take 0 to 2, and the remaining names follow from 3 in ordinal
    /// alphabetical order with no aliases. Since every value is implicit, inserting a name
    /// renumbers every member after it, so a value kept or sent as a number would then map to
    /// another name.
    /// </summary>
    public enum PMPreShowWorkflow
    {
        PMOfflineDesign,
        PMGoOnline,
        PMOnlineControl,
        ActiveTesting,
        ActiveVenue,
        AllowOnlineControl,
        ClearOnlineDevices,
        ConfigDiscovery,
        ConfigUpdate,
        Connect,
        ConnectNodes,
        Default,
        Design,
        DeviceSelection,
        DisconnectAll,
        Discovery,
        EqMapping,
        FlashingDevices,
        GoingOnline,
        Idle,
        InterforwContainerGroups,
        Lobby,
        MatchingDevices,
        Off,
        Offline,
        On,
        Online,
        PassiveTesting,
        PostshowMode,
        PreShow,
        PreShowOffline,
        PreShowRootWorkflow,
        PreShowStarted,
        PreShowStopped,
        PreShowWorkflowMode,
        PreshowMode,
        Preview,
        Program,
        Ready,
        SEMOnline,
        Setup,
        Show,
        Stopped,
        Uninitialized
    }
    public enum PMMainWorkflow
    {
        PMPreShow,
        Default
    }
    /// <summary>
    /// The six PM members take 0 to 5, the plain names follow from 6, and the four aliases at the
    /// end reuse the PM values, so AddAmplifiers equals PMAddAmplifiers, 3.
    /// </summary>
    public enum PMOfflineDesign
    {
        PMAddArrayTemplates,
        PMAddSpeakers,
        PMImportDesign,
        PMAddAmplifiers,
        PMSetSpeakerTunings,
        PMAccessControlHidePanes,
        Active,
        AddAmps,
        AddGroups,
        AddOrRemoveAmplifiers,
        AddOrRemoveSpeakers,
        AddProducts,
        AddRoom,
        AddToDesign,
        AmpAdd,
        AmpTemplateAdd,
        AmplifierChannelDesign,
        AmplifierSetup,
        ArrayTemplates,
        BlueprintMode,
        Both,
        BoxAdd,
        Combined,
        Composing,
        Configure,
        CopyRoom,
        Default,
        DefaultMode,
        Design,
        DesignDevice,
        EditEQ,
        Entering,
        EqMapping,
        HasNoAmplifiers,
        Import,
        ImportDesignRoom,
        ImportEngines,
        InSiteMode,
        InitialStateDefinition,
        Leaving,
        Off,
        OfflineDesignMode,
        OfflineDrawing,
        OfflineOnlineSwitching,
        PresetMode,
        PreviewRackScaling,
        ProjectReadWrite,
        RackMode,
        RackScalingOffline,
        RackScalingOnline,
        Remap,
        Rename,
        SelectArrayLocationAndCount,
        SetArrayTuningAngles,
        SpeakerManufacturerTunings,
        SpeakerPlacement,
        SpeakerSetup,
        TuneSpeakers,
        Tuning,
        VenueHardwareDesign,
        AddAmplifiers = PMAddAmplifiers,
        AddArrayTemplates = PMAddArrayTemplates,
        AddSpeakers = PMAddSpeakers,
        ImportDesign = PMImportDesign
    }
    /// <summary>
    /// The eight PM members take 0 to 7, and the five aliases at the end reuse them, so RunShow
    /// equals PMRunShow, 6.
    /// </summary>
    public enum PMOnlineControl
    {
        PMEditGroups,
        PMSelectInputSources,
        PMTestSystem,
        PMCalibrateArrays,
        PMTuneSystem,
        PMMatchAndSyncMode,
        PMRunShow,
        PMMeasurementShow,
        AccessControl,
        AmplifierSetup,
        AppConfig,
        ApplyMode,
        Armed,
        ArrayConfiguration,
        ArrayTaperConfiguration,
        ArrayVolume,
        AudioTuning,
        BandPassGroupEdit,
        BgEditOffline,
        Bootup,
        BootupDeviceDiscovery,
        BootupProductDiscovery,
        Busy,
        Calibration,
        CheckBox,
        Connect,
        ConnectedMode,
        Connecting,
        Default,
        Device,
        DeviceReceive,
        DeviceSelection,
        DisableMuteProtection,
        DisconnectedMode,
        EditAmpGroups,
        EditInputSources,
        ExShowLockComplete,
        ExShowLocked,
        GoOnline,
        GoOnlineMode,
        IdentifyAndAssociation,
        Idle,
        Library,
        Logout,
        Look,
        MatchDevices,
        MatchUnitsMode,
        MeasureSystem,
        Measurement,
        ModeName,
        ModeSelection,
        MonitoringMode,
        NetworkDiscovery,
        NetworkSynchronization,
        Noise,
        Off,
        Offline,
        On,
        OnInputMeters,
        OnLcr,
        OnOutputMeters,
        OnSubMeters,
        Online,
        OnlineControl,
        OnlineControlEnabled,
        OnlineControlInitialized,
        OnlineControlMode,
        OnlineDeviceWindow,
        OnlineWaiting,
        PMIdentifyingAll,
        Pause,
        PresetControlOffline,
        RemediableOnly,
        Run,
        RunShowCircuitsDetail,
        RunShowCircuitsSummary,
        RunShowMode,
        RunShowSpeakersDetail,
        RunShowSpeakersSummary,
        SetupReady,
        ShowMeasurement,
        ShowMode,
        Solo,
        SpeakerSetup,
        Sync,
        Test,
        TestTone,
        Testing,
        TuneBox,
        VSend,
        EditGroups = PMEditGroups,
        SelectInputSources = PMSelectInputSources,
        TestSystem = PMTestSystem,
        TuneSystem = PMTuneSystem,
        RunShow = PMRunShow
    }
    /// <summary>
    /// None is 0 and the PM members run 1 to 17; the aliases reuse them, with GroupArrayTapering
    /// and ArrayTapering both 2 and Meter equal to PMMeters, 1.
    /// </summary>
    public enum PMModeFunctions
    {
        None,
        PMMeters,
        PMGroupArrayTapering,
        PMArrayShading,
        PMDelay,
        PMGroupEQ,
        PMMuteMatrix,
        PMArrayVolume,
        PMArrayLevelAndShading,
        PMSelectInputs,
        PMSelectCircuitInputs,
        PMMeters2,
        PMInputPriorityStatus,
        PMAESStatus,
        PMAESTrims,
        PMGeneratorMode,
        PMOK,
        PMCancel,
        Analyze,
        Aux,
        Bandpass,
        Broadcast,
        Configure,
        Default,
        DelayMode,
        DoSyncReMute,
        EQ,
        EQTuning,
        Edit,
        GripMode,
        Groups,
        Lock,
        Measurement,
        MuteMode,
        Muting,
        OfflineModeFunctionsMode,
        OnlineEdit,
        OnlineModeFunctionsMode,
        Paging,
        RecordPlaybackMode,
        RemedialInProgress,
        RemedialOnly,
        SELECT,
        SelectSources,
        SignalGenerator,
        SignalGeneratorRunning,
        Solo,
        SoloMute,
        SoundCheckInProgress,
        Test,
        ArrayVolume = PMArrayVolume,
        Delay = PMDelay,
        GroupArrayTapering = PMGroupArrayTapering,
        ArrayTapering = PMGroupArrayTapering,
        GroupEQ = PMGroupEQ,
        MuteMatrix = PMMuteMatrix,
        SelectInputs = PMSelectInputs,
        SignalGeneratorMode = PMGeneratorMode,
        Meter = PMMeters
    }
    /// <summary>
    /// Several names also appear in PMModeFunctions with other values, so a numeric cast between
    /// the two enums changes the name: PMSelectInputs is 1 here but 9 there, and PMAESStatus is 4
    /// here but 13 there.
    /// </summary>
    public enum PMSelectInputSources
    {
        None,
        PMSelectInputs,
        PMSelectCircuitInputs,
        PMAESTrims,
        PMAESStatus,
        PMDanteTrims,
        PMDanteConfiguration,
        PMMeters2,
        PMInputPriorityStatus,
        Default,
        SelectArrayInputSources,
        SelectSources
    }
    /// <summary>
    /// SpecRTA and XferMagnitude alias MsrmtSpecRTA (1) and MsrmtXferMagnitude (2), which differ
    /// from Magnitude at 12. DoRedraw, DoShow and DoHide come after the alphabetical names and take
    /// 23 to 25.
    /// </summary>
    public enum PMMeasurementShow
    {
        None,
        MsrmtSpecRTA,
        MsrmtXferMagnitude,
        MsrmtXferDelay,
        Amplitude,
        Configuration,
        DUAL_MEASUREMENT,
        Default,
        Delay,
        HumanResponse,
        InSpec,
        Live,
        Magnitude,
        Measurement,
        MeasurementShowRibbonTab,
        Phase,
        SINGLE_MEASUREMENT,
        SelectArray,
        SmoothingCriticalFreq,
        SmoothingHighFreq,
        SmoothingLowFreq,
        Spectrum,
        THERMO_HYGROMETER,
        DoRedraw,
        DoShow,
        DoHide,
        XferMagnitude = MsrmtXferMagnitude,
        SpecRTA = MsrmtSpecRTA
    }

    /// <summary>
    /// None is 0 and the PM members take 1 to 10; the five aliases reuse them, so Load is PMLoad
    /// (3) and ShowCircuitsThermal is PMCircuitThermal (5).
    /// </summary>
    public enum PMRunShow
    {
        None,
        PMSystemMeters,
        PMCircuitMeters,
        PMLoad,
        PMSystemThermal,
        PMCircuitThermal,
        PMSystemAC,
        PMCircuitAC,
        PMSystemHealth,
        PMInputPriority,
        PMAESStatus,
        Attenuate,
        Capture,
        Default,
        Delay,
        Mix,
        Monitor,
        Mute,
        Polarity,
        RearFiring,
        Router,
        Run,
        RunShowStopped,
        Running,
        ShowCircuits,
        ShowCircuitsAC,
        ShowMeters,
        Steer,
        Load = PMLoad,
        ShowAESStatus = PMAESStatus,
        ShowInputPriority = PMInputPriority,
        ShowSystemHealth = PMSystemHealth,
        ShowCircuitsThermal = PMCircuitThermal
    }

    public enum PMRunShowMeterSubModeType
    {
        None,
        PMSystemMetersOutput,
        PMSystemMetersInput,
        PMCircuitMetersOutput,
        PMCircuitMetersInput,
        PMNonMetersOutput,
        PMNonMetersInput,
        Default,
        InputCircuitMeters,
        InputNonZeroTempOnlyMeters,
        InputSystemMeters,
        OutputCircuitMeters,
        OutputNonZeroTempOnlyMeters,
        OutputSystemMeters
    }
    /// <summary>
    /// Input and Output alias PMInput (0) and PMOutput (1).
    /// </summary>
    public enum PMMeterType
    {
        PMInput,
        PMOutput,
        GainReduction,
        Graphic,
        PMMainMeter,
        Input = PMInput,
        Output = PMOutput
    }
    public enum PMSoloMode
    {
        PMMultiple,
        PMSolo,
        None,
        Default,
        Normal,
        Off,
        On,
        SoloModeOn
    }
    /// <summary>
    /// Bandpass, Device and OrientationMode alias the first three members, 0 to 2.
    /// </summary>
    public enum PMDeviceMode
    {
        PMBandpass,
        PMDevice,
        PMOrientation,
        AmpMode,
        Configure,
        Default,
        Design,
        EditMode,
        ModeName,
        Normal,
        PM7000DeviceMapping,
        Run,
        Show,
        ShowBandpass,
        Bandpass = PMBandpass,
        Device = PMDevice,
        OrientationMode = PMOrientation
    }
    public enum PMShowSoloMode
    {
        PMShow,
        PMHide,
        PMShowSoloModesOn,
        Select,
        Standard
    }
    /// <summary>
    /// Values run 0 to 15 in declaration order. The first ten carry Description text, and the first
    /// four also carry an IconAttribute given a name and a resource path under LargeIcons.
    /// </summary>
    public enum PMDeviceTools
    {
        [Description("Synchronize EQ's")]
        [IconAttribute("PerformanceManager", "\\Resources\\LargeIcons\\EQ.png")]
        PMSyncEQ,

        [Description("Store device settings to preset")]
        [IconAttribute("PerformanceManager", "\\Resources\\LargeIcons\\Store To Presets.png")]
        PMStorePreset,

        [Description("Lock Front Panel")]
        [IconAttribute("PerformanceManager", "\\Resources\\LargeIcons\\Lock Front Panel.png")]
        PMLockFrontPanels,

        [Description("Unlock Front Panel")]
        [IconAttribute("PerformanceManager", "\\Resources\\LargeIcons\\Unlock Front Panel.png")]
        PMUnlockFrontPanels,

        /// <summary>
        /// PMNormal through PMChannelLabels (4 to 7) and the sleep pair (8 and 9) carry Description
        /// text but no IconAttribute.
        /// </summary>
        [Description("Normal")]
        PMNormal,

        [Description("Blackout")]
        PMBlackout,

        [Description("Screen Saver")]
        PMScreenSaver,

        [Description("Channel Labels")]
        PMChannelLabels,

        [Description("Enable")]
        PMSleepEnable,

        [Description("Disable")]
        PMSleepDisable,
        /// <summary>
        /// These six names have no attributes, so a description lookup finds none for values 10 to
        /// 15.
        /// </summary>
        DisableAmplifierSleepMode,
        EnableAmplifierSleepMode,
        UpdateAmpChannelInfoDisabled,
        UpdateAmpChannelInfoNormal,
        UpdateAmpChannelInfoSleep,
        UpdateSpkrTuningInfo,
        /// <summary>
        /// The four aliases repeat the Description and IconAttribute of the member they reuse, so
        /// reflection on either name yields the same text and icon arguments; StorePreset and
        /// PMStorePreset are both 1.
        /// </summary>
        [Description("Store device settings to preset")]
        [IconAttribute("PerformanceManager", "\\Resources\\LargeIcons\\Store To Presets.png")]
        StorePreset = PMStorePreset,
        [Description("Lock Front Panel")]
        [IconAttribute("PerformanceManager", "\\Resources\\LargeIcons\\Lock Front Panel.png")]
        LockFrontPanel = PMLockFrontPanels,
        [Description("Unlock Front Panel")]
        [IconAttribute("PerformanceManager", "\\Resources\\LargeIcons\\Unlock Front Panel.png")]
        UnLockFrontPanel = PMUnlockFrontPanels,
        [Description("Synchronize EQ's")]
        [IconAttribute("PerformanceManager", "\\Resources\\LargeIcons\\EQ.png")]
        SynchronizeEQ = PMSyncEQ
    }
}
