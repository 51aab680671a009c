/*
 * Numeric identifier tables with no logic: byte object codes, uint instance codes, ushort index
 * constants grouped per object, and two panel code enums. Each instance code is built from the
 * other tables. It packs a PIPBLUPanels value in bits 16–23, a PIPBLUObjects value in bits 8–15
 * and a channel number (0, 1 or 2) in the low byte, so edits to one table must stay consistent
 * with the others. All values are compile-time constants, so any code that uses them must be
 * rebuilt after an edit.
 */
namespace SelraVio
{
    /// <summary>
    /// Object codes fit in one byte and skip 0x02 and 0x03, so no code may assume the values are
    /// contiguous or usable as zero-based array indexes.
    /// </summary>
    public enum PIPBLUObjects : byte
    {
        AmpGlobal = 0x00,
        AmpInfo = 0x01,
        Presets = 0x04,
        Scenes = 0x05,
        AnalogInput = 0x06,
        InputCompressor = 0x07,
        TlcCompressor = 0x08,
        IocLimiter = 0x09,
        PeakLimiter = 0x0A,
        PowerLimiter = 0x0B,
        Processing = 0x0C,
        AmpOutput = 0x0D,
        PowerSupply = 0x0E,
        LoadSupervision = 0x0F,
        ThermalLimiter = 0x10,
        ErrorReporting = 0x11,
        MfgTest = 0x12,
        BluLink = 0x13,
    }

    /// <summary>
    /// Worked example: Ch1Input is 132609, which is 0x020601, made of panel Inputs (2), object
    /// AnalogInput (0x06) and channel 1. Ch2Input differs only in the low byte. A new instance must
    /// follow the same packing or its bytes will not match its object and panel codes.
    /// </summary>
    public enum PIPBLUInstances : uint
    {
        /// <summary>
        /// Objects without a channel use low byte 0. AmpGlobal, AmpInfo, Presets and PowerSupply
        /// all carry panel General (14) in the top byte, for example Presets is 918528 = 0x0E0400.
        /// </summary>
        AmpGlobal = 917504U,
        AmpInfo = 917760U,
        Presets = 918528U,
        Scenes = 918784U,
        PowerSupply = 921088U,
        /// <summary>
        /// This is the smallest value in the enum because its top byte is panel BluLink (1): 70400
        /// = 0x011300, with object 0x13 and channel 0.
        /// </summary>
        BLULink = 70400U,
        Ch1Input = 132609U,
        Ch2Input = 132610U,
        Ch1InputCompressor = 198401U,
        Ch2InputCompressor = 198402U,
        Ch1TLCCompressor = 264193U,
        Ch2TLCCompressor = 264194U,
        Ch1IOCLimiter = 329985U,
        Ch2IOCLimiter = 329986U,
        Ch1PeakLimiter = 395777U,
        Ch2PeakLimiter = 395778U,
        Ch1PowerLimiter = 461569U,
        Ch2PowerLimiter = 461570U,
        Ch1Processing = 527361U,
        Ch2Processing = 527362U,
        Ch1AmpOutput = 593153U,
        Ch2AmpOutput = 593154U,
        /// <summary>
        /// LoadSupervision packs object 0x0F with panel LoadSupervision (10), giving 0x0A0F01 =
        /// 659201 for channel 1. Panel and object codes stop running in step here, so neither can
        /// be derived from the other by adding an offset.
        /// </summary>
        Ch1LoadSupervision = 659201U,
        Ch2LoadSupervision = 659202U,
        Ch1ThermalLimiter = 724993U,
        Ch2ThermalLimiter = 724994U,
        /// <summary>
        /// ErrorReporting and MfgTest are single instances with channel byte 0, like the global
        /// objects.
        /// </summary>
        ErrorReporting = 790784U,
        MfgTest = 856576U,
    }

    /// <summary>
    /// Nested structs act only as named groups for const ushort indexes. A value is meaningful only
    /// together with its matching object or instance, because the same number recurs across groups
    /// (for example Enable is 0 in several). Being const fields, the values are copied into callers
    /// at compile time.
    /// </summary>
    public struct PIPBLUSVs
    {
        /// <summary>
        /// Numbering jumps from 4 to 12, so index values cannot be produced by counting members.
        /// </summary>
        public struct AmpGlobal
        {
            public const ushort
            Model = 0,
            Mode = 1,
            CompressorTie = 2,
            LimiterTie = 3,
            AttenuatorLink = 4,
            Locate = 12,
            Unused3 = 13,
            InternalPassword = 14,
            DisableProtocol = 15,
            PowerOnDelay = 16,
            LineVoltageMonitor = 17,
            DisableTelnet = 18,
            DisableTftp = 19,
            RestoreAllSVsToDefault = 20,
            AnalogInputsHighGainMode = 21;
        }

        /// <summary>
        /// Indexes 3, 8 to 11 and 15 are absent. When adding a member, keep the listed numbers
        /// rather than renumbering.
        /// </summary>
        public struct AmpInfo
        {
            public const ushort
            UserLabel1 = 0,
            UserLabel2 = 1,
            DateCode = 2,
            Model = 4,
            SerialNumber = 5,
            DataLED = 6,
            FirmwareVersionTimestamp = 7,
            FirmwareVersionString = 12,
            NominalLineVoltage = 13,
            PipRev = 14,
            PIPTemperatureDegC = 16;
        }

        /// <summary>
        /// Preset n occupies two indexes: its blob at 6 + 2(n − 1) and its name at 7 + 2(n − 1).
        /// For example, Preset10Blob is 6 + 18 = 24 and Preset10Name is 25, and the last entry,
        /// Preset50Name, is 105.
        /// </summary>
        public struct Presets
        {
            public const ushort
            PresetColors = 0,
            PresetValid = 1,
            CurrentPreset = 2,
            StorePreset = 3,
            RecallPreset = 4,
            CurrentPresetName = 5,
            Preset1Blob = 6,
            Preset1Name = 7,
            Preset2Blob = 8,
            Preset2Name = 9,
            Preset3Blob = 10,
            Preset3Name = 11,
            Preset4Blob = 12,
            Preset4Name = 13,
            Preset5Blob = 14,
            Preset5Name = 15,
            Preset6Blob = 16,
            Preset6Name = 17,
            Preset7Blob = 18,
            Preset7Name = 19,
            Preset8Blob = 20,
            Preset8Name = 21,
            Preset9Blob = 22,
            Preset9Name = 23,
            Preset10Blob = 24,
            Preset10Name = 25,
            Preset11Blob = 26,
            Preset11Name = 27,
            Preset12Blob = 28,
            Preset12Name = 29,
            Preset13Blob = 30,
            Preset13Name = 31,
            Preset14Blob = 32,
            Preset14Name = 33,
            Preset15Blob = 34,
            Preset15Name = 35,
            Preset16Blob = 36,
            Preset16Name = 37,
            Preset17Blob = 38,
            Preset17Name = 39,
            Preset18Blob = 40,
            Preset18Name = 41,
            Preset19Blob = 42,
            Preset19Name = 43,
            Preset20Blob = 44,
            Preset20Name = 45,
            Preset21Blob = 46,
            Preset21Name = 47,
            Preset22Blob = 48,
            Preset22Name = 49,
            Preset23Blob = 50,
            Preset23Name = 51,
            Preset24Blob = 52,
            Preset24Name = 53,
            Preset25Blob = 54,
            Preset25Name = 55,
            Preset26Blob = 56,
            Preset26Name = 57,
            Preset27Blob = 58,
            Preset27Name = 59,
            Preset28Blob = 60,
            Preset28Name = 61,
            Preset29Blob = 62,
            Preset29Name = 63,
            Preset30Blob = 64,
            Preset30Name = 65,
            Preset31Blob = 66,
            Preset31Name = 67,
            Preset32Blob = 68,
            Preset32Name = 69,
            Preset33Blob = 70,
            Preset33Name = 71,
            Preset34Blob = 72,
            Preset34Name = 73,
            Preset35Blob = 74,
            Preset35Name = 75,
            Preset36Blob = 76,
            Preset36Name = 77,
            Preset37Blob = 78,
            Preset37Name = 79,
            Preset38Blob = 80,
            Preset38Name = 81,
            Preset39Blob = 82,
            Preset39Name = 83,
            Preset40Blob = 84,
            Preset40Name = 85,
            Preset41Blob = 86,
            Preset41Name = 87,
            Preset42Blob = 88,
            Preset42Name = 89,
            Preset43Blob = 90,
            Preset43Name = 91,
            Preset44Blob = 92,
            Preset44Name = 93,
            Preset45Blob = 94,
            Preset45Name = 95,
            Preset46Blob = 96,
            Preset46Name = 97,
            Preset47Blob = 98,
            Preset47Name = 99,
            Preset48Blob = 100,
            Preset48Name = 101,
            Preset49Blob = 102,
            Preset49Name = 103,
            Preset50Blob = 104,
            Preset50Name = 105;
        }

        /// <summary>
        /// There is only one index here, kept in its own struct so it is named per object like the
        /// other groups.
        /// </summary>
        public struct PowerSupply
        {
            public const ushort
            LineVoltage = 0;
        }

        /// <summary>
        /// Indexes 0 to 11 alternate between an output source entry at each even index and a
        /// BLULinkIn or BLULinkOut entry at the following odd index. The meter entries from 25 to
        /// 36 are contiguous, listing link inputs A to D, link outputs A and B, then the analog
        /// input, amp output and analog output pairs.
        /// </summary>
        public struct BluLink
        {
            public const ushort
            Ch1AmpOutputSource = 0,
            BLULinkInA = 1,
            Ch2AmpOutputSource = 2,
            BLULinkInB = 3,
            Ch1AnalogOutputSource = 4,
            BLULinkInC = 5,
            Ch2AnalogOutputSource = 6,
            BLULinkInD = 7,
            Ch1BLULinkOutputSource = 8,
            BLULinkOutA = 9,
            Ch2BLULinkOutputSource = 10,
            BLULinkOutB = 11,
            Sync = 12,
            Priority = 13,
            Version2 = 14,
            InLink = 15,
            InValid = 16,
            InCorrectedCount = 17,
            InErrorCount = 18,
            InErrorReset = 19,
            OutLink = 20,
            OutValid = 21,
            OutCorrectedCount = 22,
            OutErrorCount = 23,
            OutErrorReset = 24,
            BLULinkInAMeter = 25,
            BLULinkInBMeter = 26,
            BLULinkInCMeter = 27,
            BLULinkInDMeter = 28,
            BLULinkOutAMeter = 29,
            BLULinkOutBMeter = 30,
            AnalogInput1Meter = 31,
            AnalogInput2Meter = 32,
            AmpOutput1Meter = 33,
            AmpOutput2Meter = 34,
            AnalogOutput1Meter = 35,
            AnalogOutput2Meter = 36,
            SampleRate96KHz = 37;
        }
        /// <summary>
        /// Processing indexes start at 0 independently of the other groups; the object code 0x0C
        /// decides which group applies.
        /// </summary>
        public struct Processing
        {
            public const ushort
            Fader = 0,
            Invert = 1,
            MuteEnable = 2,
            GainMeter = 3,
            PGAGain = 4,
            MinPGAGain = 5,
            MaxPGAGain = 6;
        }

        /// <summary>
        /// Index 3 is skipped between ClipIndicator and ReportClipErrors.
        /// </summary>
        public struct AnalogInput
        {
            public const ushort
            PeakLevelMeter = 0,
            RMSLevelMeter = 1,
            ClipIndicator = 2,
            ReportClipErrors = 4,
            ClipErrorThreshold = 5,
            ClipErrorTime = 6;
        }

        /// <summary>
        /// Index 6 is absent, so MakeUpGain is 7, not 6.
        /// </summary>
        public struct InputCompressor
        {
            public const ushort
            Enable = 0,
            Threshold = 1,
            Ratio = 2,
            Attack = 3,
            Release = 4,
            SoftKneeWidth = 5,
            MakeUpGain = 7,
            SignalStatus = 8,
            GainMeter = 9;
        }
        public struct ThermalLimiter
        {
            public const ushort
            Enable = 0,
            Threshold = 1,
            Slope = 2;
        }
        /// <summary>
        /// Only two indexes are named, and they are not adjacent (0 and 5).
        /// </summary>
        public struct IocLimiter
        {
            public const ushort
            Enable = 0,
            Status = 5;
        }
        public struct PeakLimiter
        {
            public const ushort
            Enable = 0,
            Threshold = 1,
            Attack = 2,
            Release = 3,
            GainMeter = 4;
        }
        public struct PowerLimiter
        {
            public const ushort
            Enable = 0,
            Threshold = 1,
            NominalLoadImpedance = 2,
            Attack = 3,
            Release = 4,
            GainMeter = 5;
        }

        /// <summary>
        /// Gaps at 7 and 8 put TemperatureDegC at 9. The error and auto standby entries then run
        /// contiguously from 10 to 19.
        /// </summary>
        public struct AmpOutput
        {
            public const ushort
            CurrentPeakLevelMeter = 0,
            CurrentRMSLevelMeter = 1,
            VoltagePeakLevelMeter = 2,
            VoltageRMSLevelMeter = 3,
            Enable = 4,
            Temperature = 5,
            Sleeping = 6,
            TemperatureDegC = 9,
            ReportThermalErrors = 10,
            ThermalErrorThreshold = 11,
            ReportClipErrors = 12,
            ClipErrorThreshold = 13,
            ClipErrorTime = 14,
            RMSAmpMeter = 15,
            RMSVoltMeter = 16,
            AutoStandbyEnable = 17,
            AutoStandbyTurnOffDelay = 18,
            AutoStandbyThreshold = 19;
        }
        public struct LoadSupervision
        {
            public const ushort
            Enable = 0,
            LowLimit = 1,
            HighLimit = 2,
            Testing = 3,
            Status = 4,
            AverageImpedance = 5,
            ReportErrors = 6;
        }

        public struct ErrorReporting
        {
            public const ushort
            ReportLineVoltageErrors = 0,
            LowLineVoltageErrorThreshold = 1,
            HighLineVoltageErrorThreshold = 2;
        }
    }

    /// <summary>
    /// Panel codes start at 1 and run without gaps to 14; they are the values found in the top byte
    /// of each PIPBLUInstances code.
    /// </summary>
    public enum PIPBLUPanels : byte
    {
        BluLink = 1,
        Inputs = 2,
        InputCompressor = 3,
        TlcCompressor = 4,
        IocLimiter = 5,
        PeakLimiter = 6,
        PowerLimiter = 7,
        Processing = 8,
        AmpOutput = 9,
        LoadSupervision = 10,
        ThermalLimiter = 11,
        ErrorReporting = 12,
        MfgTest = 13,
        General = 14,
    }

    /// <summary>
    /// This enum is backed by uint, not byte, and is numbered from 99 upward. Its codes therefore
    /// never equal any PIPBLUPanels value from 1 to 14 when both are compared as numbers.
    /// </summary>
    public enum PipBluPanelsEx : uint
    {
        AmpInfo = 99U,
        AmpMode = 100U,
        BluLinkAdvanced = 101U,
        BasicProductForm = 102U,
        NormalProductForm = 103U,
        PresetManager = 104U,
        ApplyToOthers = 105U,
    }
}
