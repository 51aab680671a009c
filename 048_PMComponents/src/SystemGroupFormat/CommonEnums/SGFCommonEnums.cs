/*
 * Enumerations for the system group format: mode, amplification mode and type, CG box count,
 * subwoofer orientation, symmetry, crossover, preset, EQ filter, product, speaker and array types.
 * Each member carries a System.ComponentModel Description attribute with its text label, which can
 * differ from the member name. Several enums end in a NumOfEnums member whose value equals the
 * number of members before it. Values not written explicitly follow declaration order, so
 * inserting or reordering a member renumbers every later one.
 */
using TELTANEX.VALRIBEX.Storage;

namespace PMComponents.SystemGroupFormat.CommonEnums
{
    /// <summary>
    /// Enum identifying for i-mode types
    /// </summary>
    public enum ModeType
    {
        /// <summary>
        /// Values are written in hex but are just 0, 1 and 2; Unknown is 0 and has an empty label.
        /// </summary>
        [System.ComponentModel.Description("")]
        Unknown = 0x00,
        [System.ComponentModel.Description("Tension")]
        Tension = 0x01,
        [System.ComponentModel.Description("Compression")]
        Compression = 0x02,
    };

    /// <summary>
    /// Enum identifying amp modes
    /// </summary>
    public enum AmplificationMode
    {
        /// <summary>
        /// Values run from Unknown 0 to Two_CH_BiAmp 4, which puts NumOfEnums at 5, the count of
        /// members before it; a new mode must go above NumOfEnums to keep that count right.
        /// </summary>
        [System.ComponentModel.Description("Unknown")]
        Unknown = 0x00,
        [System.ComponentModel.Description("Discrete")]
        Discrete,
        [System.ComponentModel.Description("Parallel")]
        Parallel,
        [System.ComponentModel.Description("4CH - Active")]
        Four_CH_Active,
        [System.ComponentModel.Description("2CH - BiAmp")]
        Two_CH_BiAmp,
        /// <summary>
        /// NumOfEnums is a count sentinel, not a real mode, and its label is simply its own name.
        /// </summary>
        [System.ComponentModel.Description("NumOfEnums")]
        NumOfEnums
    };

    /// <summary>
    /// Enum identifying amp types
    /// </summary>
    public enum AmplificationType
    {
        /// <summary>
        /// Unknown is 0 with an empty label; the four types after it take 1 to 4, and NumOfEnums
        /// becomes 5.
        /// </summary>
        [System.ComponentModel.Description("")]
        Unknown = 0x00,
        [System.ComponentModel.Description("I-TECH HD")]
        ITechHD,
        [System.ComponentModel.Description("I-TECH 4HD")]
        ITech4HD,
        [System.ComponentModel.Description("Centric")]
        Centric,
	    [System.ComponentModel.Description("SRX")]
	    SRX,
        [System.ComponentModel.Description("NumOfEnums")]
        NumOfEnums
    };

    /// <summary>
    /// Enum identifying the new CG types
    /// </summary>
    public enum CGMode
    {
        /// <summary>
        /// Unknown is 0, so OneBox is 1, TwoBox 2 and ThreeBox 3, matching the box counts in their
        /// labels; Custom is 4 and NumOfEnums 5.
        /// </summary>
        [System.ComponentModel.Description("Unknown")]
        Unknown = 0x00,
        [System.ComponentModel.Description("1 x Box")]
        OneBox,
        [System.ComponentModel.Description("2 x Boxes")]
        TwoBox,
        [System.ComponentModel.Description("3 x Boxes")]
        ThreeBox,
        [System.ComponentModel.Description("Custom")]
        Custom,
        [System.ComponentModel.Description("NumOfEnums")]
        NumOfEnums
    };

    /// <summary>
    /// Enum identifying the SubWoofer Orientation
    /// </summary>
    public enum SubWooferOrientation
    {
        /// <summary>
        /// Every value here is explicit, so reordering the members leaves their numbers unchanged.
        /// </summary>
        [System.ComponentModel.Description("")]
        Unknown = 0x00,
        [System.ComponentModel.Description("Column")]
        Column = 0x01,
        [System.ComponentModel.Description("Row")]
        Row = 0x02,
        /// <summary>
        /// Multiple is 3, which is numerically Column (1) combined with Row (2).
        /// </summary>
        [System.ComponentModel.Description("Multiple")]
        Multiple = 0x03
    };

    /// <summary>
    /// Enum identifying the Symmetry
    /// </summary>
    public enum Symmetry
    {
        /// <summary>
        /// InsideOut is 0, so an unset Symmetry field or default(Symmetry) reads as Inside-Out, not
        /// Off.
        /// </summary>
        [System.ComponentModel.Description("Inside-Out")]
        InsideOut = 0x00,
        [System.ComponentModel.Description("Off")]
        Off = 0x01
    };

    /// <summary>
    /// Enum identifying the Crossover Settings;
    /// </summary>
    public enum Crossover
	{
        /// <summary>
        /// NONE is 0 and labelled Fullrange; C2W_BA further down carries the same label, so two
        /// values show the same text.
        /// </summary>
        [System.ComponentModel.Description("Fullrange")]
        NONE = 0x00,
        [System.ComponentModel.Description("X")]
        CX,
        [System.ComponentModel.Description("60")]
		C60,
        [System.ComponentModel.Description("80")]
		C80,
        [System.ComponentModel.Description("3WX")]
		C3WX,
        /// <summary>
        /// These labels do not echo the member names: C2W shows "ST" and C2WX shows "LT".
        /// </summary>
        [System.ComponentModel.Description("ST")]
		C2W,
        [System.ComponentModel.Description("LT")]
		C2WX,
        [System.ComponentModel.Description("DF")]
		CDF,
        [System.ComponentModel.Description("100")]
		C100,
        [System.ComponentModel.Description("120")]
		C120,
        [System.ComponentModel.Description("160")]
		C160,
        [System.ComponentModel.Description("300")]
		C300,
        [System.ComponentModel.Description("60-120")]
		C60_120,
        [System.ComponentModel.Description("60-160")]
		C60_160,
        [System.ComponentModel.Description("60-300")]
		C60_300,
        [System.ComponentModel.Description("3W60")]
		C3W60,
        [System.ComponentModel.Description("3W80")]
		C3W80,
        /// <summary>
        /// By declaration order C2W_BA is 17 and C3W120 after it is 18.
        /// </summary>
        [System.ComponentModel.Description("Fullrange")]
		C2W_BA,
        [System.ComponentModel.Description("3W120")]
		C3W120
	};

    /// <summary>
    /// Enum identifying the Preset Settings;
    /// </summary>
    public enum PresetType
    {
        /// <summary>
        /// No values are explicit: ST1x is 0 and the default, and the members count up to ARRAY at
        /// 16.
        /// </summary>
        [System.ComponentModel.Description("ST 1x")]	ST1x,
        [System.ComponentModel.Description("ST 2x")]	ST2x,
        [System.ComponentModel.Description("ST 3x")]	ST3x,
        [System.ComponentModel.Description("LT")]		LT,
        [System.ComponentModel.Description("ST")]       ST,
        [System.ComponentModel.Description("XLT")]      XLT,
        /// <summary>
        /// NA, at 6, is the only preset with an empty label.
        /// </summary>
        [System.ComponentModel.Description("")]			NA,
        [System.ComponentModel.Description("Monitor")]	MONITOR,
        [System.ComponentModel.Description("LT 1x")]	LT1x,
        [System.ComponentModel.Description("LT 2x")]	LT2x,
        [System.ComponentModel.Description("LT 3x")]	LT3x,
        [System.ComponentModel.Description("NF")]		NF,
        [System.ComponentModel.Description("Main")]		MAIN,
        [System.ComponentModel.Description("Speech")]	SPEECH,
        [System.ComponentModel.Description("Fill")]	    FILL,
        [System.ComponentModel.Description("Small Array")]  SMALLARRAY,
        [System.ComponentModel.Description("Array")]	ARRAY
    };

    /// <summary>
    /// Enum identifying the EQ Filter Types
    /// </summary>
    public enum EQFilterType
    {
        /// <summary>
        /// Unknown is 0 and ASC_I_TECH is 4, so NumOfEnums is 5.
        /// </summary>
        [System.ComponentModel.Description("Unknown")]          Unknown = 0x00,
        [System.ComponentModel.Description("HP Shelf 6dB/oct")]	HPSh1,
        [System.ComponentModel.Description("HP Shelf EQ")]		HPSh2,
        [System.ComponentModel.Description("Parametric EQ")]	PEQ,
        [System.ComponentModel.Description("ASC I-TECH")]       ASC_I_TECH,
        [System.ComponentModel.Description("NumOfEnums")]       NumOfEnums
    };

    /// <summary>
    /// Enum identifying the different Product Types
    /// </summary>
    public enum ProductType
    {
        /// <summary>
        /// There is no Unknown member, so 0 and the default value is the first family listed.
        /// </summary>
        [System.ComponentModel.Description("VTX")]	VTX,
        [System.ComponentModel.Description("SRX")]	SRX,
        [System.ComponentModel.Description("VRX")]	VRX,
        [System.ComponentModel.Description("AE")]	AE
    };  

    /// <summary>
    /// Enum identifying the different Speaker Types
    /// </summary>
    public enum SpeakerType
    {
        /// <summary>
        /// None is 0 with an empty label. The family lines are plain comments and do not affect
        /// numbering, so the members count straight through from 1; appending new speakers at the
        /// end keeps every existing number.
        /// </summary>
        [System.ComponentModel.Description("")]			None = 0x00,
        // VTX
        [System.ComponentModel.Description("V25-II")]	VTX_V25_II,
        [System.ComponentModel.Description("V25-II-CS")]VTX_V25_II_CS,
        [System.ComponentModel.Description("A12")]		VTX_A12,
        [System.ComponentModel.Description("V20")]		VTX_V20,
        [System.ComponentModel.Description("S28")]		VTX_S28,
        [System.ComponentModel.Description("S25")]		VTX_S25,
        [System.ComponentModel.Description("G28")]		VTX_G28,
        [System.ComponentModel.Description("VT4886")]	VT_4886,
        [System.ComponentModel.Description("VT4883")]	VT_4883,
        [System.ComponentModel.Description("A12W")]		VTX_A12W,
        [System.ComponentModel.Description("V20BA")]	VTX_V20BA,
        [System.ComponentModel.Description("A8")]		VTX_A8,
        [System.ComponentModel.Description("B18")]		VTX_B18,
        [System.ComponentModel.Description("B28")]		VTX_B28,
        [System.ComponentModel.Description("A6")]		VTX_A6,
        [System.ComponentModel.Description("B15")]		VTX_B15,
        [System.ComponentModel.Description("B15G")]		VTX_B15G,
        // SRX
        [System.ComponentModel.Description("SRX906LA")]	SRX906LA,
        [System.ComponentModel.Description("SRX910LA")]	SRX910LA,
        [System.ComponentModel.Description("SRX918S")]	SRX918S,
        [System.ComponentModel.Description("SRX928S")]	SRX928S,
        // VRX
        [System.ComponentModel.Description("VRX928LA")]	    VRX_928LA,
        [System.ComponentModel.Description("VRX932LA-1")]	VRX_932LA_1,
        [System.ComponentModel.Description("VRX932LAP")]	VRX_932LAP,
        [System.ComponentModel.Description("VRX915S")]		VRX_915S,
        [System.ComponentModel.Description("VRX918S")]		VRX_918S,
        [System.ComponentModel.Description("VRX918SP")]		VRX_918SP,
        // AE
        [System.ComponentModel.Description("VTXF12")]		VTX_F12,
        [System.ComponentModel.Description("VTXF15")]		VTX_F15,
        [System.ComponentModel.Description("VTXF3564")]		VTX_F3564,
        [System.ComponentModel.Description("VTXF3595")]		VTX_F3595,
        [System.ComponentModel.Description("VTX F18S")]		VTX_F18S,
        [System.ComponentModel.Description("AC15")]		    AC_15,
        [System.ComponentModel.Description("AC16")]		    AC_16,
        [System.ComponentModel.Description("AC18-26")]		AC_1826,
        [System.ComponentModel.Description("AC18-95")]		AC_1895,
        [System.ComponentModel.Description("AC25")]		    AC_25,
        [System.ComponentModel.Description("AC26")]		    AC_26,
        [System.ComponentModel.Description("AC28-26")]		AC_2826,
        [System.ComponentModel.Description("AC28-95")]		AC_2895,
        [System.ComponentModel.Description("SRX915SF")]		SRX915SF,
        [System.ComponentModel.Description("SRX918SF")]		SRX918SF,
        [System.ComponentModel.Description("SRX915SFRC")]	SRX915SFRC,
        [System.ComponentModel.Description("SRX918SFRC")]	SRX918SFRC,
        [System.ComponentModel.Description("SRX915M")]		SRX915M,
        [System.ComponentModel.Description("SRX912M")]		SRX912M,
        [System.ComponentModel.Description("SRX922")]		SRX922,
        /// <summary>
        /// The last two members take 48 and 49; C# allows the trailing comma after the final
        /// member.
        /// </summary>
        [System.ComponentModel.Description("B35")]		VTX_B35,
        [System.ComponentModel.Description("B35G")]		VTX_B35G,
    };

    /// <summary>
    /// Defines the Array Types
    /// </summary>
    public enum ArrayType
    {
        /// <summary>
        /// Unknown is 0, SuspendedArray 1 through PointSource 5, and NumOfEnums 6.
        /// </summary>
        [System.ComponentModel.Description("")]      Unknown = 0x00,
        [System.ComponentModel.Description("Suspended Array")]              SuspendedArray,
        [System.ComponentModel.Description("Ground-stacked Array")]         GroundStackArray,
        [System.ComponentModel.Description("Suspended Subwoofer Array")]    SuspendedSubwooferArray,
        [System.ComponentModel.Description("Distributed Subwoofer Array")]  DistributedSubwooferArray,
        [System.ComponentModel.Description("Point-Source Array")]           PointSource,
        [System.ComponentModel.Description("NumOfEnums")]                   NumOfEnums
    };
}
