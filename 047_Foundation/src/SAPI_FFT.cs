using System.ComponentModel;

namespace Foundation
{
    /// <summary>
    /// Used to determine FFT value
    /// </summary>
    public enum SAPI_FFT
    {
        /// <summary>
        /// The sapi FF tmtw
        /// </summary>
        [Description("MTW")]
        sapiFFTMTW = 1,
        /// <summary>
        /// The sapi FF t128
        /// </summary>
        [Description("128")]
        sapiFFT128 = 128,
        /// <summary>
        /// The sapi FF t256
        /// </summary>
        [Description("256")]
        sapiFFT256 = 256,
        /// <summary>
        /// The sapi FF t512
        /// </summary>
        [Description("512")]
        sapiFFT512 = 512,
        /// <summary>
        /// The sapi F F t1k
        /// </summary>
        [Description("1k")]
        sapiFFT1k = 1024,
        /// <summary>
        /// The sapi F F t2k
        /// </summary>
        [Description("2k")]
        sapiFFT2k = 2048,
        /// <summary>
        /// The sapi F F t4k
        /// </summary>
        [Description("4k")]
        sapiFFT4k = 4096,
        /// <summary>
        /// The sapi F F t8k
        /// </summary>
        [Description("8k")]
        sapiFFT8k = 8192,
        /// <summary>
        /// The sapi F F t16k
        /// </summary>
        [Description("16k")]
        sapiFFT16k = 16384,
        /// <summary>
        /// The sapi F F t32k
        /// </summary>
        [Description("32k")]
        sapiFFT32k = 32768,
        /// <summary>
        /// The sapi F F t64k
        /// </summary>
        [Description("64k")]
        sapiFFT64k = 65536,
        /// <summary>
        /// The sapi F F t128k
        /// </summary>
        [Description("128k")]
        sapiFFT128k = 131072,
        /// <summary>
        /// The sapi F F t256k
        /// </summary>
        [Description("256k")]
        sapiFFT256k = 262144,
        /// <summary>
        /// The sapi F F t512k
        /// </summary>
        [Description("512k")]
        sapiFFT512k = 524288
    }

    /// <summary>
    /// Values are implicit from zero, so inserting a member shifts every later stored number.
    /// </summary>
    public enum SmallboxModes
    {
        [System.ComponentModel.Description("Bi-amped")]
        Biamped,
        [System.ComponentModel.Description("Passive")]
        Passive,
        BiAmp,
        Sm_MIC_Plus_DMX
    }

    /// <summary>
    /// Loudspeaker container configurations.
    /// </summary>
    public enum SpeakerContainers
    {
        /// <summary>
        /// None is the zero value, so an unset container reads as None.
        /// </summary>
        None,
        [System.ComponentModel.Description("Suspended Array")]
        Array,
        [System.ComponentModel.Description("Ground Stack")]
        Groundstack,
        [System.ComponentModel.Description("Ground Stack On-End")]
        GroundstackOnEnd,
        [System.ComponentModel.Description("Ground Stack Side-by-Side")]
        GroundStackSideBySide,
        [System.ComponentModel.Description("Fill")]
        DistributedFill,
        [System.ComponentModel.Description("Monitor Mix")]
        Monitors,
        AboveArray,
        AllSpeakerContainer,
        Back,
        Cluster,
        ColumnArray,
        ColumnDistributedSubwoofer,
        ConfideoMonitor,
        DistributedSub,
        Extra,
        Flown,
        FlownCluster,
        FlyPoint,
        HangingArray,
        MirroredHorizontal,
        MirroredVertical,
        MonitorFill,
        PointSources,
        Rack,
        RowArray,
        RowDistributedSubwoofer,
        SideBySide,
        SideBySideFill,
        StackedFill,
        StackingArray,
        Unknown,
        [System.ComponentModel.Description("Ground Stack")]
        GroundStack = Groundstack
    }

    /// <summary>
    /// Discrete and Parallel are shown to the user; stored order matters because values are
    /// positional from zero.
    /// </summary>
    public enum SubwooferModes
    {
        Discrete,
        /// <summary>
        /// Normal is hidden from browsable lists but kept as a stored mode, so existing saved
        /// values still load.
        /// </summary>
        Parallel,
        //Hidden/non-muting versions.  Needs to be displayed as per above modes, but stored as an additional non-muting mode
        //to ease backwards compatibility.
        [System.ComponentModel.Browsable(false)]
        Normal,
        G,
        /// <summary>The LAC-III amplification mode that is neither discrete nor parallel (048 LACWrapper).</summary>
        ActiveExternal
    }

    /// <summary>
    /// Description text is what the user sees; the member names stay unchanged for stored values.
    /// </summary>
    public enum VTX_V20Modes
    {
        [System.ComponentModel.Description("Active")]
        Active,
        [System.ComponentModel.Description("2-Way Passive")]
        Passive,
        Det,
        FourChan,
        NonDet,
        OriginalHFXTwoChan
    }

    /// <summary>
    /// Smoothing values run 0 to 6 in the same order as SAPI_Resolution, one step per finer
    /// fraction of an octave.
    /// </summary>
    public enum SAPI_SMOOTH
    {
        [Description("None")]
        sapiSmoothNone = 0,
        [Description("Octave")]
        sapiSmoothOct = 1,
        [Description("3rd Octave")]
        sapiSmooth3rd = 2,
        [Description("6th Octave")]
        sapiSmooth6th = 3,
        [Description("12th Octave")]
        sapiSmooth12th = 4,
        [Description("24th Octave")]
        sapiSmooth24th = 5,
        [Description("48th Octave")]
        sapiSmooth48th = 6,
        FIFTH_OCT,
        PT16,
        PT16F,
        PT4,
        PT4F,
        PT8,
        PT8F,
        [Description("None")]
        NONE = sapiSmoothNone
    }

    /// <summary>
    /// Spectrum is zero, so an unset group type reads as Spectrum.
    /// </summary>
    public enum SAPI_GROUP_TYPE
    {
        [Description("Spectrum")]
        sapiGroupSpec = 0,
        [Description("Transfer")]
        sapiGroupXfer = 1,
        INPUT,
        [Description("Spectrum")]
        SPECTRUM = sapiGroupSpec,
        [Description("Spectrum")]
        SPECTRAL = sapiGroupSpec,
        [Description("Spectrum")]
        SAPI_SPECTRUM_GROUP = sapiGroupSpec,
        [Description("Transfer")]
        TRANSFER = sapiGroupXfer,
        [Description("Transfer")]
        TRANSFERFUNCTION = sapiGroupXfer,
        [Description("Transfer")]
        SAPI_TRANSFER_GROUP = sapiGroupXfer,
        [Description("Transfer")]
        SAPI_GROUP_XFER = sapiGroupXfer
    }
}
