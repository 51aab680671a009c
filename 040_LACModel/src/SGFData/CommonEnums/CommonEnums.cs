/*
 * Defines the enumerations that describe an enclosure project: product line, speaker model,
 * symmetry, array layout, amplification, crossover, preset, EQ filter and suspension mode. Each
 * member carries a System.ComponentModel.Description text for display. Apart from PresetType,
 * members take implicit values counting up from zero in declaration order, so inserting or
 * reordering members changes the integer behind every later member. Several enums end with a
 * NumOfEnums member whose value equals the number of members declared before it. The types hold no
 * state or methods and serve as plain value sets for the code that reads and writes project data.
 */
using System;

namespace LACModel.SGFData.CommonEnums
{
    // Original Name:serial_data_rx.cpp::SGF_ToolKit::Writer::SGF_EnclosureProject::ProductType
    // mapped to ProductType Enum
    // UPDATE: we are using actual brand and model names now
    public enum ProductType
    {
        /// <summary>
        /// VTX is 0, so it is the value of any ProductType field left at its default. SRX is 1 and
        /// VRX is 2.
        /// </summary>
        [System.ComponentModel.Description("VTX")]
        VTX,

        [System.ComponentModel.Description("SRX")]
        SRX,

        [System.ComponentModel.Description("VRX")]
        VRX
    }

    // Original Name:serial_data_rx.cpp::SGF_ToolKit::Writer::SGF_EnclosureProject::SpeakerType
    // mapped to SpeakerTypeEnum Enum
    public enum SpeakerType
    {
        /// <summary>
        /// None is 0 and is what a SpeakerType field holds until something assigns it.
        /// </summary>
        [System.ComponentModel.Description("")]
        None,

        /// <summary>
        /// Values follow declaration order: VTX_V25_II is 1, VTX_V25_II_CS is 2 and VTX_A12 is 3. A
        /// speaker inserted above another shifts that speaker's number by one.
        /// </summary>
        [System.ComponentModel.Description("V25-II")]
        VTX_V25_II,

        // Added SpeakerType V25-II-CS
        [System.ComponentModel.Description("V25-II-CS")]
        VTX_V25_II_CS,

        [System.ComponentModel.Description("A12")]
        VTX_A12,

        [System.ComponentModel.Description("V20")]
        VTX_V20,

        [System.ComponentModel.Description("S28")]
        VTX_S28,

        [System.ComponentModel.Description("S25")]
        VTX_S25,

        [System.ComponentModel.Description("G28")]
        VTX_G28,

        /// <summary>
        /// The label drops the underscore from the identifier, so VT_4886 is shown as VT4886.
        /// </summary>
        [System.ComponentModel.Description("VT4886")]
        VT_4886,

        [System.ComponentModel.Description("VT4883")]
        VT_4883,

        [System.ComponentModel.Description("A12W")]
        VTX_A12W,

        [System.ComponentModel.Description("V20BA")]
        VTX_V20BA,

        [System.ComponentModel.Description("A8")]
        VTX_A8,

        [System.ComponentModel.Description("B18")]
        VTX_B18,

        [System.ComponentModel.Description("B28")]
        VTX_B28,

        [System.ComponentModel.Description("A6")]
        VTX_A6,

        [System.ComponentModel.Description("B15")]
        VTX_B15,

        [System.ComponentModel.Description("B15G")]
        VTX_B15G,

        /// <summary>
        /// Members are grouped by family but carry no ProductType of their own. SRX906LA through
        /// SRX928S hold 18 to 21, and the VRX group that follows runs from 22 to 27.
        /// </summary>
        [System.ComponentModel.Description("SRX906LA")]
        SRX906LA,

        [System.ComponentModel.Description("SRX910LA")]
        SRX910LA,

        [System.ComponentModel.Description("SRX918S")]
        SRX918S,

        [System.ComponentModel.Description("SRX928S")]
        SRX928S,

        [System.ComponentModel.Description("VRX928LA")]
        VRX_928LA,

        [System.ComponentModel.Description("VRX932LA-1")]
        VRX_932LA_1,

        [System.ComponentModel.Description("VRX932LAP")]
        VRX_932LAP,

        [System.ComponentModel.Description("VRX915S")]
        VRX_915S,

        [System.ComponentModel.Description("VRX918S")]
        VRX_918S,

        [System.ComponentModel.Description("VRX918SP")]
        VRX_918SP,

        /// <summary>
        /// The VTX F group takes 28 to 31, with VTX_F18S last at 32. New speakers appended after it
        /// leave every existing number unchanged.
        /// </summary>
        [System.ComponentModel.Description("VTXF12")]
        VTX_F12,

        [System.ComponentModel.Description("VTXF15")]
        VTX_F15,

        [System.ComponentModel.Description("VTXF3564")]
        VTX_F3564,


        [System.ComponentModel.Description("VTXF3595")]
        VTX_F3595,


        [System.ComponentModel.Description("VTX F18S")]  //no data on this now  - just for reference
        VTX_F18S,
    }

    // Original Name:serial_data_rx.cpp::SGF_ToolKit::Writer::SGF_EnclosureProject::Symmetry
    // mapped to SymmetryEnum Enum
    public enum Symmetry
    {
        /// <summary>
        /// InsideOut is 0, so a Symmetry field left at its default reads as Inside-Out, not Off.
        /// </summary>
        [System.ComponentModel.Description("Inside-Out")]
        InsideOut,

        [System.ComponentModel.Description("Off")]
        Off
    }

    // Original Name:serial_data_rx.cpp::SGF_ToolKit::Writer::SGF_EnclosureProject::ArrayType
    // mapped to ArrayTypeEnum Enum
    public enum ArrayType
    {
        /// <summary>
        /// Unknown is 0 and is the value of an ArrayType that was never set.
        /// </summary>
        [System.ComponentModel.Description("")]
        Unknown,

        [System.ComponentModel.Description("Suspended Array")]
        SuspendedArray,

        [System.ComponentModel.Description("Ground-stacked Array")]
        GroundStackArray,

        [System.ComponentModel.Description("Suspended Subwoofer Array")]
        SuspendedSubwooferArray,

        [System.ComponentModel.Description("Distributed Subwoofer Array")]
        DistributedSubwooferArray,

        [System.ComponentModel.Description("Point-Source Array")]
        PointSource,

        /// <summary>
        /// NumOfEnums is 6, one past PointSource at 5, which matches the count of the members above
        /// it. Adding a member before it raises it by one.
        /// </summary>
        [System.ComponentModel.Description("NumOfEnums")]
        NumOfEnums
    }

    // Original Name:serial_data_rx.cpp::SGF_ToolKit::Writer::SGF_EnclosureProject::AmplificationMode
    // Mapped to AmplificationModeEnum Enum
    public enum AmplificationMode
    {
        [System.ComponentModel.Description("Unknown")]
        Unknown,

        [System.ComponentModel.Description("Discrete")]
        Discrete,

        [System.ComponentModel.Description("Parallel")]
        Parallel,

        [System.ComponentModel.Description("4CH - Active")]
        Four_CH_Active,

        [System.ComponentModel.Description("2CH - BiAmp")]
        Two_CH_BiAmp,

        /// <summary>
        /// NumOfEnums is 5, one past Two_CH_BiAmp at 4.
        /// </summary>
        [System.ComponentModel.Description("NumOfEnums")]
        NumOfEnums
    }

    // Original Name:serial_data_rx.cpp::SGF_ToolKit::Writer::SGF_EnclosureProject::AmplificationType
    // Mapped to AmplificationTypeEnum Enum
    public enum AmplificationType
    {
        [System.ComponentModel.Description("")]
        Unknown,

        [System.ComponentModel.Description("I-TECH HD")]
        ITechHD,

        [System.ComponentModel.Description("I-TECH 4HD")]
        ITech4HD,

        [System.ComponentModel.Description("Centric")]
        Centric,

        /// <summary>
        /// This SRX belongs to AmplificationType and is a separate value from ProductType.SRX, even
        /// though both use the same name and label.
        /// </summary>
        [System.ComponentModel.Description("SRX")]
        SRX,

        /// <summary>
        /// NumOfEnums is 5, one past SRX at 4.
        /// </summary>
        [System.ComponentModel.Description("NumOfEnums")]
        NumOfEnums
    }

    // Original Name:serial_data_rx.cpp::SGF_ToolKit::Writer::SGF_EnclosureProject::CGMode
    // Mapped to CGModeEnum Enum
    public enum CGMode
    {
        [System.ComponentModel.Description("Unknown")]
        Unknown,

        [System.ComponentModel.Description("1 x Box")]
        OneBox,

        [System.ComponentModel.Description("2 x Boxes")]
        TwoBox,

        [System.ComponentModel.Description("3 x Boxes")]
        ThreeBox,

        [System.ComponentModel.Description("Custom")]
        Custom,

        /// <summary>
        /// NumOfEnums is again 5, and Custom at 4 is the last real mode.
        /// </summary>
        [System.ComponentModel.Description("NumOfEnums")]
        NumOfEnums
    }

    //Original Name:serial_data_rx.cpp::SGF_ToolKit::Writer::SGF_EnclosureProject::SubWooferOrientationEnum
    // Mapped to SubWooferOrientationEnum Enum
    public enum SubWooferOrientation
    {
        /// <summary>
        /// No count member ends this enum, so Multiple at 3 is its highest value.
        /// </summary>
        [System.ComponentModel.Description("")]
        Unknown,

        [System.ComponentModel.Description("Column")]
        Column,

        [System.ComponentModel.Description("Row")]
        Row,

        [System.ComponentModel.Description("Multiple")]
        Multiple
    }

    //Original Name: serial_data_rx.cpp::SGF_ToolKit::Writer::SGF_EnclosureProject::CrossoverEnum
    // or SpeakerDB_withBass.xml, <input name="CrossoverMode"  //* Used to define which Crossover (ACO or NC)* //
    // Mapped to CrossoverEnum 
    public enum Crossover
    {
        /// <summary>
        /// NONE is 0 and is labelled Fullrange, the same text that C2W_BA carries further down, so
        /// the label alone does not tell the two apart.
        /// </summary>
        [System.ComponentModel.Description("Fullrange")]
        NONE,

        [System.ComponentModel.Description("X")]
        CX,

        [System.ComponentModel.Description("60")]
        C60,

        [System.ComponentModel.Description("80")]
        C80,

        [System.ComponentModel.Description("3WX")]
        C3WX,

        /// <summary>
        /// Identifier and label differ here: C2W is shown as ST and C2WX as LT. Code that works
        /// from the text sees ST and LT, not the identifiers.
        /// </summary>
        [System.ComponentModel.Description("ST")]
        C2W,    //ST 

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
        /// C2W_BA is 17 and shares its label with NONE. C3W120 after it is 18, the highest
        /// Crossover value.
        /// </summary>
        [System.ComponentModel.Description("Fullrange")]
        C2W_BA,

        [System.ComponentModel.Description("3W120")]
        C3W120
    }

    // Original Name:serial_data_rx.cpp::SGF_ToolKit::Writer::SGF_EnclosureProject::PresetType
    // Mapped to PresetTypeEnum Enum
    // UPDATE from v4.8.0 we decided to hardcode them because we are using EnumDescriptionConverter in EnclosureDesignController where we pull data from .XAML (updated enums from EnumValues instead)
    // other issue is that we are storing preset enums in csv and xml and if we update the enums, preset names will be wrong
    public enum PresetType
    {
        /// <summary>
        /// Every value is written out, so a member keeps its number wherever it sits in the list.
        /// The next new preset takes 17, after ARRAY.
        /// </summary>
        [System.ComponentModel.Description("ST 1x")]
        ST1x = 0,

        [System.ComponentModel.Description("ST 2x")]
        ST2x = 1,

        [System.ComponentModel.Description("ST 3x")]
        ST3x = 2,

        [System.ComponentModel.Description("LT")]
        LT = 3,

        [System.ComponentModel.Description("ST")]
        ST = 4,

        [System.ComponentModel.Description("XLT")]
        XLT = 5,

        /// <summary>
        /// NA is 6 and sits between XLT and MONITOR.
        /// </summary>
        [System.ComponentModel.Description("")]
        NA = 6,

        [System.ComponentModel.Description("Monitor")]
        MONITOR = 7,

        // v11.7 presets
        [System.ComponentModel.Description("LT 1x")]
        LT1x = 8,

        [System.ComponentModel.Description("LT 2x")]
        LT2x = 9,

        [System.ComponentModel.Description("LT 3x")]
        LT3x = 10,

        [System.ComponentModel.Description("NF")]
        NF = 11,

        // v12.25 presets
        [System.ComponentModel.Description("Main")]
        MAIN = 12,

        [System.ComponentModel.Description("Speech")]
        SPEECH = 13,

        [System.ComponentModel.Description("Fill")]
        FILL = 14,
        [System.ComponentModel.Description("Small Array")]
        SMALLARRAY = 15,
        [System.ComponentModel.Description("Array")]
        ARRAY = 16
    }

    // Original Name:serial_data_rx.cpp::SGF_ToolKit::Writer::SGF_EnclosureProject::EqFilterTypeEnum
    // Mapped to EQFilterTypeEnum
    public enum EQFilterType
    {
        [System.ComponentModel.Description("Unknown")]
        Unknown,

        [System.ComponentModel.Description("HP Shelf 6dB/oct")]
        HPSh1,

        [System.ComponentModel.Description("HP Shelf EQ")]
        HPSh2,

        [System.ComponentModel.Description("Parametric EQ")]
        PEQ,

        [System.ComponentModel.Description("ASC I-TECH")]
        ASC_I_TECH,
        /// <summary>
        /// NumOfEnums is 5, one past ASC_I_TECH at 4.
        /// </summary>
        [System.ComponentModel.Description("NumOfEnums")]
        NumOfEnums
    }

    // Original Name: serial_data_rx.cpp::SGF_ToolKit::Writer::SGF_EnclosureProject::ModeTypeEnum
    // Mapped to ModeTypeEnum
    public enum ModeType
    {
        /// <summary>
        /// Unknown is 0, Tension is 1 and Compression is 2. This follows the same order and numbers
        /// as None, Tension and Compression in SuspensionMode.
        /// </summary>
        [System.ComponentModel.Description("")]
        Unknown,

        [System.ComponentModel.Description("Tension")]
        Tension,

        [System.ComponentModel.Description("Compression")]
        Compression
    }
}
