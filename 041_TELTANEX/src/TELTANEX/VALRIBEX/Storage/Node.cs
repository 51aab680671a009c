/*
 * Declares enums used when parsing and describing speaker and amplifier setups (value tables, amp
 * types, rack layouts, orientation, powered input, throw, bandpass and cardioid modes), plus four
 * delegate types for node, initialisation and object change callbacks. Several enums add alias
 * members that reuse an earlier member's value, so two names can stand for one number. Description
 * attributes carry display text, and Browsable(false) hides a member from UI that honours it.
 */
using System;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// Base members take 0 to 5 in order (DPDA 0, VTX 1, VERTEC 2, VRX 3, VTX_F 4, AE_COMPACT 5);
    /// the mixed-case names are aliases, and both AE_Compact and Compact are 5.
    /// </summary>
    public enum ParserValueTable
    {
        DPDA,
        VTX,
        VERTEC,
        VRX,
        VTX_F,
        AE_COMPACT,
        Dpda = DPDA,
        Vtx = VTX,
        Vertec = VERTEC,
        Vrx = VRX,
        AE_Compact = AE_COMPACT,
        Compact = AE_COMPACT,
        Vtx_f = VTX_F,
    }

    /// <summary>
    /// Only four distinct values, 0 to 3; with duplicate values, Enum.ToString or GetName may
    /// return any one of the names, so compare values, not names.
    /// </summary>
    public enum ParserAmpType
    {
        [global::System.ComponentModel.Description("ITech 12000HD")]
        ITechHD = 0x0,
        [global::System.ComponentModel.Description("ITech 12000HD")]
        ItechHD = ITechHD,
        DrivePack = 0x1,
        [global::System.ComponentModel.Description("ITech 4x3500HD")]
        ITech4x3500HD = 0x2,
        [global::System.ComponentModel.Description("ITech 4x3500HD")]
        ItechHD4 = ITech4x3500HD,
        /// <summary>
        /// Shares value 0 with ITechHD and ItechHD but has no Description attribute.
        /// </summary>
        Hd = ITechHD,
        Itech8k = 0x3,
        ITech8k = Itech8k,
        [global::System.ComponentModel.Description("ITech 4x3500HD")]
        I_Tech_4x3500HD = ITech4x3500HD,
    }

    /// <summary>
    /// Values are positions, not amplifier counts: VRack 0, Two 1, Three 2, Four 3, Six 4, Eight 5,
    /// None 6, so casting Six to int gives 4.
    /// </summary>
    public enum RackConfig
    {
        [global::System.ComponentModel.Description("VRack")]
        VRack = 0,
        [global::System.ComponentModel.Description("2 Amps")]
        Two,
        [global::System.ComponentModel.Description("3 Amps")]
        Three,
        [global::System.ComponentModel.Description("4 Amps")]
        Four,
        [global::System.ComponentModel.Description("6 Amps")]
        Six,
        [global::System.ComponentModel.Description("8 Amps")]
        Eight,
        [global::System.ComponentModel.Browsable(false)]
        None
    }

    public enum SpeakerOrientation
    {
        [global::System.ComponentModel.Description("Vertical")]
        Vertical,
        [global::System.ComponentModel.Description("Horizontal")]
        Horizontal
    }

    /// <summary>
    /// Explicit values 0 to 2; NONE is shown as Passive.
    /// </summary>
    public enum PoweredInput
    {
        [global::System.ComponentModel.Description("Passive")]
        NONE = 0x0,
        [global::System.ComponentModel.Description("DP-DA")]
        DPDA = 0x1,
        [global::System.ComponentModel.Description("SRX")]
        SRX = 0x2,
    }

    /// <summary>
    /// Base members run from ST1x = 0 to Subcompact = 20 (LT 3, ST 4, XLT 5, NA 6); every later
    /// member is set explicitly to one of them and repeats its Description, so either name gives
    /// the same display text.
    /// </summary>
    public enum Throw
    {
        [global::System.ComponentModel.Description("ST 1x")]
        ST1x,
        [global::System.ComponentModel.Description("ST 2x")]
        ST2x,
        [global::System.ComponentModel.Description("ST 3x")]
        ST3x,
        [global::System.ComponentModel.Description("LT")]
        LT,
        [global::System.ComponentModel.Description("ST")]
        ST,
        [global::System.ComponentModel.Description("XLT")]
        XLT,
        [global::System.ComponentModel.Browsable(false)]
        NA,
        [global::System.ComponentModel.Description("Monitor")]
        MONITOR,
        [global::System.ComponentModel.Description("LT 1x")]
        LT1x,
        [global::System.ComponentModel.Description("LT 2x")]
        LT2x,
        [global::System.ComponentModel.Description("LT 3x")]
        LT3x,
        [global::System.ComponentModel.Description("NF")]
        NF,
        [global::System.ComponentModel.Description("Main")]
        MAIN,
        [global::System.ComponentModel.Description("Speech")]
        SPEECH,
        [global::System.ComponentModel.Description("Fill")]
        FILL,
        [global::System.ComponentModel.Description("Small Array")]
        SMALLARRAY,
        [global::System.ComponentModel.Description("Array")]
        ARRAY,
        [global::System.ComponentModel.Description("Custom")]
        Custom,
        [global::System.ComponentModel.Description("Self Powered")]
        SelfPowered,
        [global::System.ComponentModel.Description("Specified W100")]
        Specified_W100,
        [global::System.ComponentModel.Description("Subcompact")]
        Subcompact,
        [global::System.ComponentModel.Description("ST")]
        ShortNominal = ST,
        [global::System.ComponentModel.Description("LT")]
        LongNominal = LT,
        [global::System.ComponentModel.Description("XLT")]
        XLongNominal = XLT,
        [global::System.ComponentModel.Description("ST 1x")]
        Short1X = ST1x,
        [global::System.ComponentModel.Description("ST 2x")]
        Short2X = ST2x,
        [global::System.ComponentModel.Description("ST 3x")]
        Short3X = ST3x,
        [global::System.ComponentModel.Description("LT 1x")]
        Long1X = LT1x,
        [global::System.ComponentModel.Description("LT 2x")]
        Long2X = LT2x,
        [global::System.ComponentModel.Description("LT 3x")]
        Long3X = LT3x,
        [global::System.ComponentModel.Description("NF")]
        NearField = NF,
        [global::System.ComponentModel.Description("Fill")]
        Fill = FILL,
        [global::System.ComponentModel.Description("Main")]
        MainSystem = MAIN,
        [global::System.ComponentModel.Description("Monitor")]
        Monitor = MONITOR,
        [global::System.ComponentModel.Description("Speech")]
        Speech = SPEECH,
        [global::System.ComponentModel.Description("Small Array")]
        SmallArray = SMALLARRAY,
        [global::System.ComponentModel.Description("Array")]
        Array = ARRAY,
        /// <summary>
        /// Hidden like NA, whose value it shares.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        NotApplicable = NA,
        [global::System.ComponentModel.Description("ST")]
        ShortThrow = ST,
        [global::System.ComponentModel.Description("LT")]
        LongThrow = LT,
        [global::System.ComponentModel.Description("XLT")]
        UltraLongThrow = XLT

    }

    /// <summary>
    /// Base members run HF 0 to Downfill 11; aliases follow, such as High = HF = 0 and SubFlatten =
    /// SUB = 3. LoMh takes LO's value 6, while LoMidHi takes LOMH's value 4.
    /// </summary>
    public enum ParserBandpass
    {
        HF,
        MF,
        LF,
        SUB,
        [global::System.ComponentModel.Description("L M H")]
        LOMH,
        MH,
        LO,
        Mono,
        Full,
        Main,
        Rear,
        Downfill,
        High = HF,
        Low = LF,
        HiFlatten = HF,
        MidFlatten = MF,
        LoFlatten = LF,
        SubFlatten = SUB,
        MidHf = MH,
        LoMh = LO,
        [global::System.ComponentModel.Description("L M H")]
        LoMidHi = LOMH,
    }

    /// <summary>
    /// NA 0 to CX_REAR 5; Cardioid = CX_REAR + 1 = 6, so CombFilter 7 and HardCardioid 8 follow the
    /// rear codes without clashing, and None and Null are both 0.
    /// </summary>
    public enum ParserCardioid
    {
        NA,
        CX_FRONT,
        C1_REAR,
        C2_REAR,
        C3_REAR,
        CX_REAR,
        None = NA,
        Cardioid = CX_REAR + 1,
        CombFilter,
        HardCardioid,
        Null = NA,
        Forward = CX_FRONT,
        RearFire = CX_REAR,
        CxFront = CX_FRONT,
        C1Rear = C1_REAR,
        C2Rear = C2_REAR,
        C3Rear = C3_REAR,
        CxRear = CX_REAR,
    }

    public delegate void NodeEventDelegate(Node n);
    public delegate void NodeInitCallback(ushort address, bool online, global::TELTANEX.VALRIBEX.Networking.IQMessaging msg);
    /// <summary>
    /// Inside this namespace the name Predicate&lt;T&gt; binds to this delegate rather than
    /// System.Predicate&lt;T&gt;; the two delegate types are not convertible to each other.
    /// </summary>
    public delegate bool Predicate<T>(T arg);
    /// <summary>
    /// The change code is a ulong, the underlying type of eObjectChangeType and
    /// eNodeManagerChangeType, so values of either pass after a cast.
    /// </summary>
    public delegate void ObjectChangeHandler(object Sender, Object o, ulong type);
}
