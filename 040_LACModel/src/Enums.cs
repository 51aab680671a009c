using System.ComponentModel;

namespace LACModel
{
    //
    //******************************************* BEFORE EDITING READ ME ******************************************************
    //
    //  1. ADD NEW ENUMS ***AT THE END*** OF YOUR DESIRED ENUM (TO PRESERVE COMPATIBILITY WITH USER EXISTING DEFAULT SETTINGS
    // 
    //  **************************************************************************************************************************

    /// <summary>Defines the system types that an enclosure can be applied to.</summary>
    public enum SystemTypes
    {
        /// <summary>The none</summary>
        [Description("NONE")]
        [ProductType]
        None,

        /// <summary>Since v4.9.0</summary>
        [Description("VTX A6")]
        [ProductType(ProductType.VTX_Series)]
        VTX_A6,

        /// <summary>The vt4883</summary>
        [Description("VTX A8")]
        [ProductType(ProductType.VTX_Series)]
        VTX_A8,

        /// <summary>The vt4886</summary>
        [Description("VTX A12")]
        [ProductType(ProductType.VTX_Series)]
        VTX_A12,

        /// <summary>The vt4890</summary>
        [Description("VTX V20")]
        [ProductType(ProductType.VTX_Series)]
        VTX_V20,

        /// <summary>Since v4.11.3</summary>
        [Description("VTX V25-II")]
        [ProductType(ProductType.VTX_Series)]
        VTX_V25_II,

        /// <summary>Since v4.11.3</summary>
        [Description("VTX V25-II-CS")]
        [ProductType(ProductType.VTX_Series)]
        VTX_V25_II_CS,

        /// <summary>The VTX_S25</summary>
        [ProductType(ProductType.VTX_Series)]
        [Description("VTX S25")]
        VTX_S25,

        /// <summary>The VT_4896</summary>
        [ProductType(ProductType.VTX_Series)]
        [Description("VTX S28")]
        VTX_S28,

        /// <summary>The VTX_G28</summary>
        [ProductType(ProductType.VTX_Series)]
        [Description("VTX G28")]
        VTX_G28,

        /// <summary>The VTX_B18</summary>
        [Description("VTX B18")]
        [ProductType(ProductType.VTX_Series)]
        VTX_B18,

        /// <summary>The VTX_B28</summary>
        [Description("VTX B28")]
        [ProductType(ProductType.VTX_Series)]
        VTX_B28,

        /// <summary>
        /// Members take their values from their position, so inserting a system anywhere above
        /// COUNT moves every later value and breaks settings saved as numbers. This is why SRX
        /// systems added later still sit after the VTX group only by their original position, and
        /// new ones must go just before COUNT.
        /// </summary>
        [ProductType(ProductType.VTX_Series)]
        [Description("VTX B15")]
        VTX_B15,


        /// <summary>Since v4.9.0</summary>
        [Description("SRX 906LA")]
        [ProductType(ProductType.SRX_Series)]
        SRX906LA,

        /// <summary>The vt4878s</summary>
        [Description("SRX 910LA")]
        [ProductType(ProductType.SRX_Series)]
        SRX910LA,

        /// <summary>Since v4.9.0</summary>
        [ProductType(ProductType.SRX_Series)]
        [Description("SRX 918S")]
        SRX918S,

        /// <summary>Since v4.9.0</summary>
        [ProductType(ProductType.SRX_Series)]
        [Description("SRX 928S")]
        SRX928S, 



        //never delete COUNT - it is usually used to loop thru all enums, and must stay last in the enum
        /// <summary>The count</summary>
        [ProductType]
        [Description("COUNT")]
        COUNT
    }
    /// <summary>
    /// Frame and extension variants a rigged enclosure can carry. No_Frame is pinned to 1, so every
    /// later member sits one above its position in the list and default(Rigging), which is 0,
    /// matches no named member. Add new frames just before COUNT so that stored values already in
    /// user settings keep pointing at the same frame. COUNT comes out one higher than the number of
    /// real frames, so a loop from 0 to COUNT also visits 0, which is not a frame.
    /// </summary>
    public enum Rigging
    {
        /// <summary>The no frame - does not contain any rigging points</summary>
        [Description("No Frame")]
        No_Frame = 1,
        //VTX V25 Variations----------
        /// <summary>The AF</summary>
        [Description("AF")]
        AF,
        /// <summary>The SF</summary>
        [Description("SF")]
        SF,
        /// <summary>The VTX_V25_AF_I</summary>
        [Description("VTX_V25_AF_I")]
        VTX_V25_AF_I,
        /// <summary>The VTX_V25_AF</summary>
        [Description("V25-AF")]
        VTX_V25_AF,
        /// <summary>The VTX_V25_AF_EXT_FRONT</summary>
        [Description("VTX_V25_AF_EXT_FRONT")]
        VTX_V25_AF_EXT_FRONT,
        /// <summary>The VTX_V25_AF_EXT_REAR</summary>
        [Description("VTX_V25_AF_EXT_REAR")]
        VTX_V25_AF_EXT_REAR,
        /// <summary>The VTX_V25_AF_2_EXT_FRONT</summary>
        [Description("VTX_V25_AF_2_EXT_FRONT")]
        VTX_V25_AF_2_EXT_FRONT,
        /// <summary>The VTX_V25_AF_2_EXT_REAR</summary>
        [Description("VTX_V25_AF_2_EXT_REAR")]
        VTX_V25_AF_2_EXT_REAR,
        /// <summary>The VTX_V25_AF_EXT_FRONT_REAR</summary>
        [Description("VTX_V25_AF_EXT_FRONT_REAR")]
        VTX_V25_AF_EXT_FRONT_REAR,
        //---------------

        //VTX V20 Variations----------Added with v4.12.0
        /// <summary>The VTX_V20_AF</summary>
        [Description("V20-AF-T")]
        VTX_V20_AF,
        /// <summary>The VTX_V20_AF_EXT_FRONT</summary>
        [Description("VTX_V20_AF_EXT_FRONT")]
        VTX_V20_AF_EXT_FRONT,
        /// <summary>The VTX_V20_AF_EXT_REAR</summary>
        [Description("VTX_V20_AF_EXT_REAR")]
        VTX_V20_AF_EXT_REAR,
        /// <summary>The VTX_V20_AF_2_EXT_FRONT</summary>
        [Description("VTX_V20_AF_2_EXT_FRONT")]
        VTX_V20_AF_2_EXT_FRONT,
        /// <summary>The VTX_V20_AF_2_EXT_REAR</summary>
        [Description("VTX_V20_AF_2_EXT_REAR")]
        VTX_V20_AF_2_EXT_REAR,
        /// <summary>The VTX_V20_FT</summary>
        [Description("V20-FieldTest")]
        VTX_V20_FT,
        /// <summary>The VTX_V20_FT_EXT_FRONT</summary>
        [Description("VTX_V20_FT_EXT_FRONT")]
        VTX_V20_FT_EXT_FRONT,
        /// <summary>The VTX_V20_FT_EXT_REAR</summary>
        [Description("VTX_V20_FT_EXT_REAR")]
        VTX_V20_FT_EXT_REAR,
        /// <summary>The VTX_V20_FT_2_EXT_FRONT</summary>
        [Description("VTX_V20_FT_2_EXT_FRONT")]
        VTX_V20_FT_2_EXT_FRONT,
        /// <summary>The VTX_V20_FT_2_EXT_REAR</summary>
        [Description("VTX_V20_FT_2_EXT_REAR")]
        VTX_V20_FT_2_EXT_REAR,



        //END VTX V20 Variatinos-------
        //VTX V25 Variations-----------
        /// <summary>The VTX_V20_PB</summary>
        [Description("VTX_V20_PB")]
        VTX_V20_PB,
        /// <summary>The VTX_V20_PB_EB</summary>
        [Description("VTX_V20_PB_EB")]
        VTX_V20_PB_EB,
        /// <summary>The VTX_V25_PB</summary>
        [Description("VTX_V25_PB")]
        VTX_V25_PB,
        /// <summary>The VTX_V25_PB_AF</summary>
        [Description("VTX_V25_PB_AF")]
        VTX_V25_PB_AF,
        /// <summary>The VTX_V25_PB_EB</summary>
        [Description("VTX_V25_PB_EB")]
        VTX_V25_PB_EB,

        /// <summary>The VTX_V20-DF</summary>
        [Description("VTX_V20_DF")]
        VTX_V20_DF,

        /// <summary>The VTX_V20_DF_EB</summary>
        [Description("VTX_V20_DF_EB")]
        VTX_V20_DF_EB,

        /// <summary>The VTX_A12_EXT_FRONT</summary>
        [Description("VTX_A12_EXT_FRONT")]
        VTX_A12_EXT_FRONT,
        /// <summary>The VTX_A12_EXT_REAR</summary>
        [Description("VTX_A12_EXT_REAR")]
        VTX_A12_EXT_REAR,
        /// <summary>The VTX_A12_AF_REVERSE</summary>
        [Description("VTX_A12_AF_REVERSE")]
        VTX_A12_AF_REVERSE,
        /// <summary>The VTX_A12_SB</summary>
        [Description("VTX_A12_SB")]
        VTX_A12_SB,
        /// <summary>The VTX_A12_VT_GS</summary>
        [Description("VTX_A12_VT_GS")]
        VTX_A12_VT_GS,

        /// <summary>The VTX_A8_AF</summary>
        [Description("VTX_A8_AF")]
        VTX_A8_AF,
        /// <summary>The VTX_A8_EXT_FRONT</summary>
        [Description("VTX_A8_EXT_FRONT")]
        VTX_A8_EXT_FRONT,
        /// <summary>The VTX_A8_EXT_REAR</summary>
        [Description("VTX_A8_EXT_REAR")]
        VTX_A8_EXT_REAR,
        /// <summary>The VTX_A8_MF</summary>
        [Description("VTX_A8_MF")]
        VTX_A8_MF,
        /// <summary>The VTX_A8_MF_FRONT</summary>
        [Description("VTX_A8_MF_FRONT")]
        VTX_A8_MF_FRONT,
        /// <summary>The VTX_A8_MF_REAR</summary>
        [Description("VTX_A8_MF_REAR")]
        VTX_A8_MF_REAR,
        /// <summary>The VTX_A8_SB</summary>
        [Description("VTX_A8_SB")]
        VTX_A8_SB,
        /// <summary>The VTX_A8_SB_SB</summary>
        [Description("VTX_A8_SB_SB")]
        VTX_A8_SB_SB,

        /// <summary>The VTX_B18</summary>
        [Description("VTX_B18")]
        VTX_B18,
        /// <summary>The VTX_A8_AF_2X_EB</summary>
        [Description("VTX_A8_AF_2X_EB")]
        VTX_A8_AF_2X_EB,
        /// <summary>The VTX_A12_AF_2X_EB</summary>
        [Description("VTX_A12_AF_2X_EB")]
        VTX_A12_AF_2X_EB,

        /// <summary>The VTX_V20_AF_2X_EB</summary>
        [Description("VTX_V20_AF_2X_EB")]
        VTX_V20_AF_2X_EB,

        /// <summary>The VTX_B28</summary>
        [Description("VTX_B28")]
        VTX_B28,
        /// <summary>The VTX_B28_VT</summary>
        [Description("VTX_B28_VT")]
        VTX_B28_VT,
        /// <summary>The VTX_B28_GND</summary>
        [Description("VTX_B28_GND")]
        VTX_B28_GND,

        /// <summary>The VTX_A12_BP</summary>
        [Description("VTX_A12_BP")]
        VTX_A12_BP,
        /// <summary>The VTX_V20_BP</summary>
        [Description("VTX_V20_BP")]
        VTX_V20_BP,

        /// <summary>The VTX_A6_MF</summary>
        [Description("VTX_A6_MF")]
        VTX_A6_MF,

        /// <summary>The VTX_A6_MF_FRONT</summary>
        [Description("VTX_A6_MF_FRONT")]
        VTX_A6_MF_FRONT,

        /// <summary>The VTX_A6_MF_REAR</summary>
        [Description("VTX_A6_MF_REAR")]
        VTX_A6_MF_REAR,

        /// <summary>The VTX_A6_SB</summary>
        [Description("VTX_A6_SB")]
        VTX_A6_SB,

        /// <summary>The VTX_A6_SB_SB</summary>
        [Description("VTX_A6_SB_SB")]
        VTX_A6_SB_SB,




        //END VTX V25 Variations-------
        //SRX906LA Variations----------
        /// <summary>The SRX906LA_AF</summary>
        [Description("SRX906LA_AF")]
        SRX906LA_AF,

        //SRX910LA Variations-----------
        /// <summary>The SRX910LA_AF</summary>
        [Description("SRX910LA_AF")]
        SRX910LA_AF,

        /// <summary>The SRX9__PB</summary>
        [Description("SRX900 PB")]
        SRX900_PB,

        /// <summary>The count</summary>
        [Description("COUNT")]
        COUNT
    }


    /// <summary>
    /// How a site measurement is driven. Individual_Frequencies is pinned to 0, so an unset or
    /// default value reads as a measurement at single frequencies rather than over a range.
    /// </summary>
    public enum SignalType
    {
        // Measure by Site: site measuring my non-modulated signal 
        /// <summary>The individual frequencies</summary>
        [Description("Individual Frequencies")]
        Individual_Frequencies = 0,
        // Measure by Block: site measuring my block signal
        /// <summary>The frequency range</summary>
        [Description("Frequency Range")]
        Frequency_Range
    }

    /// <summary>
    /// Enum SuspensionPointType
    /// </summary>
    public enum SuspensionPointType
    {
        /// <summary>The single point</summary>
        [Description("Single-Point")]
        SINGLE_POINT,

        /// <summary>The dual point front back</summary>
        [Description("Dual-Point Front-Back")]
        DUAL_POINT_FRONT_BACK,

        /// <summary>The dual point fside by side</summary>
        [Description("Dual-Point Side-By-Side")]
        DUAL_POINT_SIDE_BY_SIDE,

        /// <summary>The quad point</summary>
        [Description("Quad-Point")]
        QUAD_POINT,

        /// <summary>Older files' names: one point, or a front and a rear point</summary>
        [Description("Single-Point")]
        Single = SINGLE_POINT,

        [Description("Dual-Point Front-Back")]
        Dual = DUAL_POINT_FRONT_BACK
    }

    /// <summary>
    /// Enum SuspensionMode
    /// </summary>
    public enum SuspensionMode
    {
        /// <summary>The none</summary>
        None,
        /// <summary>The tension</summary>
        Tension,
        /// <summary>The compression</summary>
        Compression,
        /// <summary>The count</summary>
        COUNT
    }

    /// <summary>Defines the user interface theme in either Regular App or Screen Designer</summary>
    public enum UserInterfaceTheme
    {
        /// <summary>The dark</summary>
        Dark,
        /// <summary>The light</summary>
        Light,
        /// <summary>The system settings</summary>
        [Description("Use System Settings")]
        SystemSettings
    }

    /// <summary>
    /// Enum SplMappingStepsEnum
    /// </summary>
    public enum SplMappingStepsEnum
    {
        /// <summary>The full</summary>
        Full = 0,

        /// <summary>The three d b</summary>
        ThreeDB = 1,

        /// <summary>The six d b</summary>
        SixDB = 2
    }

}
