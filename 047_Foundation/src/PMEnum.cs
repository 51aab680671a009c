using System.ComponentModel;

namespace Foundation
{
    /// <summary>
    /// Command codes are grouped in blocks of hundreds by area; the first three take 0, 1 and 2
    /// implicitly, so inserting a member before them shifts their values.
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
        /// Group-wide commands jump to 120 to leave room for more per-group commands after 103.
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
    /// Values start at 1, so a default-initialised field holds 0, which names no member.
    /// </summary>
    public enum SAPI_AVGFORM
    {
        sapiAvgFormDB = 1,
        sapiAvgFormPower = 2,
        sapiAvgFormPolar = 3,
        sapiAvgFormComplex = 4
    }
    /// <summary>
    /// Description text is the label shown for each averaging choice; members are numbered
    /// implicitly from 0, so reordering changes every stored or sent value.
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
        sapiAvgInf
    }

    /// <summary>
    /// Values are powers of two so data kinds can be combined as bit flags; 2 | 4 = 6 asks for
    /// magnitude and phase together.
    /// </summary>
    public enum SAPI_DATA_TYPE
    {
        sapiDataFreq = 1,
        sapiDataMag = 2,
        sapiDataPhase = 4,
        sapiDataCoh = 8
    }

    /// <summary>
    /// Bands are numbered implicitly from 0, with None first, then octave down to 1/48, so
    /// reordering changes stored values.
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
        sapiBand48th
    }
    public enum PLOT_TYPE
    {
        RTA,
        Spectrograph,
        Phase,
        Magnitude

    };

    /// <summary>
    /// OFF is 0, so a default value reads as off.
    /// </summary>
    public enum PMPrefMsrmt
    {
        OFF,
        ON
    }
    public enum PMMeterKind
    {
        PMPeak,
        PMRMS,
        PMGainReduction
    }
    /// <summary>
    /// On is 0 here, unlike PMPrefMsrmt, so a default value reads as on.
    /// </summary>
    public enum PMMsrmtConnectionStatus
    {
        On,
        Off
    }
    /// <summary>
    /// PMOn is 0, so a default value reads as protection on.
    /// </summary>
    public enum PMMuteProtection
    {
        PMOn,
        PMOff
    }
    public enum PMShowACType
    {
        PMMaxAC,
        PMMinAC
    }
    /// <summary>
    /// Suspended has no Description, so any description lookup must handle a missing attribute.
    /// </summary>
    public enum RepeatingArrayOrientation
    {
        Suspended,

        [Description("Ground-Stacked")]
        GroundStack
    }

    public enum RATSymmetry
    {
        [Description("Inside-Out")]
        InsideOut,

        [Description("OFF")]
        Off
    }

    public enum PMDelayType
    {
        PMSeconds,
        PMFeet,
        PMMeters

    }
    public enum PMPreShowWorkflow
    {
        PMOfflineDesign,
        PMGoOnline,
        PMOnlineControl
    }
    public enum PMMainWorkflow
    {
        PMPreShow
    }
    public enum PMOfflineDesign
    {
        PMAddArrayTemplates,
        PMAddSpeakers,
        PMImportDesign,
        PMAddAmplifiers,
        PMSetSpeakerTunings,
        PMAccessControlHidePanes
    }
    public enum PMOnlineControl
    {
        PMEditGroups,
        PMSelectInputSources,
        PMTestSystem,
        PMCalibrateArrays,
        PMTuneSystem,
        PMMatchAndSyncMode,
        PMRunShow,
        PMMeasurementShow
    }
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
        PMCancel
    }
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
        PMInputPriorityStatus
    }
    public enum PMMeasurementShow
    {
        None,
        MsrmtSpecRTA,
        MsrmtXferMagnitude,
        MsrmtXferDelay
    }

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
        PMAESStatus
    }

    public enum PMRunShowMeterSubModeType
    {
        None,
        PMSystemMetersOutput,
        PMSystemMetersInput,
        PMCircuitMetersOutput,
        PMCircuitMetersInput,
        PMNonMetersOutput,
        PMNonMetersInput
    }
    public enum PMMeterType
    {
        PMInput,
        PMOutput
    }
    public enum PMSoloMode
    {
        PMMultiple,
        PMSolo,
        /// <summary>
        /// None is last rather than 0, so a default value is PMMultiple.
        /// </summary>
        None
    }
    public enum PMDeviceMode
    {
        PMBandpass,
        PMDevice,
        PMOrientation
    }
    public enum PMShowSoloMode
    {
        PMShow,
        PMHide
    }
    /// <summary>
    /// Only the first four tools carry an icon; the display and sleep members have text only, so
    /// icon lookups must allow a missing attribute.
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

        [Description("Normal")]
        PMNormal,

        [Description("Blackout")]
        PMBlackout,

        [Description("Screen Saver")]
        PMScreenSaver,

        [Description("Channel Labels")]
        PMChannelLabels,

        /// <summary>
        /// The labels Enable and Disable do not mention sleep, so they read correctly only in a
        /// sleep context.
        /// </summary>
        [Description("Enable")]
        PMSleepEnable,

        [Description("Disable")]
        PMSleepDisable
    }
}
