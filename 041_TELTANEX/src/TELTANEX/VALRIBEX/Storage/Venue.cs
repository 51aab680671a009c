/*
 * Declares the value sets and callback types shared across venue storage: speaker and amplifier
 * models, amplifier parameters that can be monitored, processing and link modes, sync and
 * tuning-data states, change codes, and delegates that carry state variable, preset and venue
 * events. Several enums fix an underlying type (uint, byte, ulong) or explicit numbers, and some
 * add aliases, so the number rather than the name identifies a member.
 */
using System;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// Values count up from NONE = 0; each alias such as AC15A = AC15 repeats the value just before
    /// it, so the next member (AC16) still gets AC15 + 1 and the numbering stays unbroken.
    /// Inserting a member anywhere but the end shifts every later value.
    /// </summary>
    public enum Model : uint
    {
        NONE,
        VT4886,
        VT4887,
        VT4887A,
        VT4888,
        VT4889,
        VT4889_M4,
        VT4883,
        VT4882,
        VT4881A,
        VT4880,
        VT4880A,
        VTX_V25,
        VTX_V25_CS,
        VTX_V25_II,
        VTX_V25_II_CS,
        VTX_V20,
        VTX_G28,
        VTX_S28,
        VTX_S25,
        VTX_F12,
        VTX_F15,
        VTX_F18S,
        VRX928LA,
        VRX932LA_1,
        VRX915S,
        VRX918S,
        VRX915M,
        SRX812P,
        SRX815P,
        SRX835P,
        SRX818SP,
        SRX828SP,
        VTX_M20,
        VTX_M22,
        CSX_F35_64,
        CSX_F35_95,
        VTX_A12,
        VTX_A12W,
        VTX_A8,
        VTX_A6,
        VTX_B15,
        VTX_B18,
        VTX_B28,
        AC15,
        AC15A = AC15,
        AC16,
        AC16A = AC16,
        AC25,
        AC25A = AC25,
        AC26,
        AC26A = AC26,
        AC18_95,
        AC1895 = AC18_95,
        AC18_26,
        AC1826 = AC18_26,
        AC28_95,
        AC2895 = AC28_95,
        AC28_26,
        AC2826 = AC28_26,
        VTX_F205,
        VTX_F208,
        VTX_B35,
        VTX_A10,
        VTX_A4,
        VTX_B15P,
        VTX_F15C,
        VTX_F15P,
        VTX_F15R,
        VTX_V20_II,
        VTX_V20_II_CS,
        VTX_VT4880BH,
        VTX_VT4880BH_CS,
        VTX_VT4880H,
        VTX_VT4880H_CS,
        VTX_VT4880M,
        VTX_VT4880M_CS,
        AE2S_Compact,
        AE2S_Compact_NC_EU,
        AE2S_Compact_NC_UK,
        AE2S_Compact_US,
        VPL153,
        VPL154,
        W218N_V2,
        MD6_Sub,
        MD8_Sub,
        MSHEX,
        L3Heatsink,
        V22,
    }

    /// <summary>
    /// Explicit 1 and 2 with no member for 0, so default(ObjectTypes) is an unnamed value.
    /// </summary>
    public enum ObjectTypes
    {
        EqFilter = 1,
        Monitor = 2,
    }

    public delegate void OnlineDelegate(object sender, EventArgs e);

    public enum OptionsForms
    {
        ShowGeneralSettingsFirst,
        ShowNetworkOptionsFirst,
        ShowEventLogFirst,
    }

    /// <summary>
    /// Members are numbered from 0 in listed order, so Count equals the number of members listed
    /// before it.
    /// </summary>
    public enum PMMonitorParameterType
    {
        InputClip,
        TempLed,
        LimitLed,
        LoadLed,
        ReadyLed,
        OutputClip,
        OutputRMSMeter,
        OutputPeakMeter,
        OutputLevel,
        OutputMute,
        AC,
        InputPeakLevelMeter,
        InputRMSLevelMeter,
        GainReductionMeter,
        LimiterThreshold,
        CoarseInputDelay,
        FineInputDelay,
        InputAttenuation,
        LoadMonitoring,
        CoarseDelayBypass,
        FineDelayBypass,
        EQBypassOne,
        EQBypassTwo,
        SigGenFader,
        SigGenMute,
        VRackOutputWiringMode,
        VRackPrimaryInput,
        VRackSecondaryInput,
        LimiterSuiteEnable,
        PeakLimiterEnable,
        PeakLimiterSidechainEnable,
        RMSLimiterEnable,
        ArrayVolumeControl,
        LoadAverge,
        AESStatus,
        AESTrims,
        DanteTrims,
        FrontPanelBlackout,
        FrontPanelDisplayHomeScreen,
        AmpUserLabel,
        OutputEnabled,
        SigGenMode,
        SigGenFrequency,
        SigGenAttenuation,
        SigGenEnable,
        Polarity,
        Impedance,
        GlobalThermal,
        ABOS,
        AESInputTrim,
        AES_INPUT_STATUS,
        AdjustManualDelay,
        AdjustOutputAESTrim,
        AmpGlobalTemperature,
        AmpOperationalMode,
        ArrayVolume,
        BandpassMute,
        ChannelDelay,
        CircuitDelay,
        CoarseDelay,
        DACOutClips,
        Delay,
        DelayCirOnOffCoarse,
        DelayCirOnOffFine,
        FIR_COEF_ID_NUMBER,
        FIR_COEF_LENGTH,
        FIR_COEF_SF_DEC_POINT_OFFSET,
        FIR_COEF_TABLE,
        FIR_OUTPUT_FILTER_ENABLE,
        FineDelay,
        Fold,
        Gain,
        GainReduction,
        GainReductionSummary,
        GainTrim,
        HI_CHEM_TEMP,
        HighestAMPDiffDetect,
        HighestChannelOrModuleTemperature,
        IndividualLoadMonitoring,
        InputPostDelaySignalPeak,
        InputPostDelaySignalRMS,
        InputSourceAESActivitySummaryStatus,
        LACErrors,
        LACTrips,
        LSI_EXEC_ARRAY_DELAY,
        LSI_EXEC_ARRAY_GAIN,
        LSI_EXEC_GAIN,
        LSI_EXEC_LTA_DIGITAL_DELAY,
        ManualCorner3Attenuation,
        ManualCorner3Delay,
        ManualDelayAdjust,
        MasterDelay,
        Mute,
        MuteState,
        OVERTEMP,
        OutputSignalPeakAmplitude,
        OutputSignalRMS,
        PMInput1InsertID,
        PMInput2InsertID,
        PMInputClip,
        PMOuterMute,
        PMOutputClip,
        PMouterFader,
        PeakOutClips,
        PriorityInputStatus,
        SpeakerMuteTrips,
        TOP_FIR_AUDIO_SAMPLE_RATE,
        ThermalCompressorLedValue,
        ThermalCompressorSetPointMetering,
        bypass,
        Count,
        // Other spellings of the two EQ bypass switches; after Count so it keeps its value.
        IsFilterBypassed = EQBypassOne,
        IsPostFilterBypassed = EQBypassTwo,
    }

    /// <summary>
    /// The channel is passed as a byte.
    /// </summary>
    public delegate void PMPresets_Callback(Object obj, StateVariable sv, byte channel);
    public delegate void PanelPresetChangedHandler(Utilities.FormId panelId, int presetNumber);

    public enum ProcessingType
    {
        INVALID,
        INPUT,
        OUTPUT,
        MISC,
        MIXED,
        Control,
        Direct,
        ProcessNone,
    }

    public delegate void RecallPanelPreset(PanelPreset preset);
    public delegate void SVAddedHandler(StateVariable sv);
    public delegate void SVRemovedHandler(StateVariable sv);
    public delegate void ShowHelpDelegate(string nameSpace, string link);

    /// <summary>
    /// Busy is 0, so an unset Status reads as Busy, not Ready.
    /// </summary>
    public enum Status
    {
        Busy,
        Ready,
    }

    public delegate void SvAttachHandler(object Sender, StateVariable sv, int count);
    public delegate void SvChangeHandler(object Sender, StateVariable sv, Foundation.eSvChangeType type);
    public delegate object SvValueTransformHandler(object Value, StateVariable sv);

    /// <summary>
    /// None is 0 and the default; the WithPresets members pair with SendOne and SendAll.
    /// </summary>
    public enum SyncDeviceResult
    {
        None,
        Cancel,
        SendOne,
        SendAll,
        SendOneWithPresets,
        SendAllWithPresets,
        ReceiveOne,
        ReceiveAll,
    }


    /// <summary>
    /// Clean is 0 and WRITE_ALL 13; NotDirty is declared last with Clean's value, so it shifts
    /// nothing.
    /// </summary>
    public enum TuningDataStatus
    {
        Clean,
        BoxesChanged,
        SettingChanged,
        DDA,
        None,
        Partial,
        Full,
        AllPresets,
        CommandResend,
        AllDDAPresets,
        Geometric,
        Sent,
        NewSpeakerOrientation,
        WRITE_ALL,
        NotDirty = Clean,
    }

    /// <summary>
    /// Explicit values 33, 34 and 35, which a cast to int returns unchanged.
    /// </summary>
    public enum VRACKStateVariable
    {
        PrimaryInput = 33,
        SecondaryInput = 34,
        OutputWiringMode = 35,
    }

    public delegate void VenueLoadedHandler();
    public delegate void VenueRecallRemovedDelegate(ushort presetNumber);

    /// <summary>
    /// Stored as a byte with no member for 0 or 1, so default(eAction) is an unnamed 0.
    /// </summary>
    public enum eAction : byte
    {
        Scene = 2,
        Snapshot = 3,
        Preset = 4,
        /// <summary>The HiQnet recall of a preset by its absolute number: the Preset action.</summary>
        Action_RecallAbsPresetNum = Preset,
    }

    /// <summary>
    /// Byte values 0 to 15 in listed order.
    /// </summary>
    public enum eChannelSvType : byte
    {
        Gain,
        Meter,
        Mute,
        Solo,
        Delay,
        AC,
        Load,
        Thermal,
        EQ,
        Preset,
        Level,
        Enable,
        ChannelSvType_SVName,
        ChannelSvType_SVModDelay,
        ChannelSvType_SVLocked,
        ChannelSvType_SVMoney,
    }

    /// <summary>
    /// Input 0 to MediaOutput 4; the lowercase and Send/Receive names alias 0 and 1, and
    /// VolumeControl is MediaOutput + 1 = 5, so a new member inserted right after MediaOutput would
    /// also get 5 and collide with it.
    /// </summary>
    public enum eChannelType : byte
    {
        Input,
        Output,
        EQ,
        MediaInput,
        MediaOutput,
        input = Input,
        output = Output,
        ChannelType_Send = Input,
        ChannelType_Receive = Output,
        VolumeControl = MediaOutput + 1,
    }

    public enum eLinkMode : byte
    {
        Fixed,
        Relative,
        Ganged,
        InputSumming,
        LinkMode_Input,
        LinkMode_Output,
    }

    /// <summary>
    /// ulong codes 400 to 405, suited to the ulong argument of ObjectChangeHandler.
    /// </summary>
    public enum eNodeManagerChangeType : ulong
    {
        AccessRightsNames = 400,
        AccessRightsFunctions = 401,
        AccessRightsPasswords = 402,
        ConfigState = 403,
        SaveableState = 404,
        Configuration = 405,
    }

    /// <summary>
    /// Codes 1 to 6, apart from the 400 range of eNodeManagerChangeType, so both can share one
    /// ulong change argument without overlap.
    /// </summary>
    public enum eObjectChangeType : ulong
    {
        Name = 1,
        Flags = 2,
        Disposing = 3,
        Disposed = 4,
        CurrentDeviceState = 5,
        AddressChanged = 6,
    }

    /// <summary>
    /// Byte values, with NotComparable 3 as the result when no ordering applies.
    /// </summary>
    public enum eSvCompare : byte
    {
        LessThan,
        GreaterThan,
        EqualTo,
        NotComparable,
    }
}
