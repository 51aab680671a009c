namespace BRATEMEX
{
    /// <summary>
    /// Frames and extension bars. The frame combo boxes give (Rigging)(SelectedIndex + 1), so
    /// No_Frame is 1; ground-stack code reads 5..9 as the V25 array frame family, 11..15 as the
    /// V20 array frame family and 16..20 as the V20 field-test family (as LACModel's Rigging).
    /// Projects store the number.
    /// </summary>
    public enum Rigging
    {
        None = 0,
        No_Frame = 1,
        AF, SF, VTX_V25_AF_I,
        VTX_V25_AF, VTX_V25_AF_EXT_FRONT, VTX_V25_AF_EXT_REAR, VTX_V25_AF_2_EXT_FRONT, VTX_V25_AF_2_EXT_REAR,
        VTX_V25_AF_EXT_FRONT_REAR,
        VTX_V20_AF, VTX_V20_AF_EXT_FRONT, VTX_V20_AF_EXT_REAR, VTX_V20_AF_2_EXT_FRONT, VTX_V20_AF_2_EXT_REAR,
        VTX_V20_FT, VTX_V20_FT_EXT_FRONT, VTX_V20_FT_EXT_REAR, VTX_V20_FT_2_EXT_FRONT, VTX_V20_FT_2_EXT_REAR,
        VTX_V20_PB, VTX_V20_PB_EB, VTX_V25_PB, VTX_V25_PB_AF, VTX_V25_PB_EB, VTX_V20_DF, VTX_V20_DF_EB,
        EB, Offset, PB, PB_EB_SMF, VTX_F01, VTX_AF3, VTX_V25_AF_T, VTX_V25_AF_EXT_FRONT_2, V25_AF_OUTTRIG2,
        SpeedFlyV25, VTX_V25_FT_EXT_FRONT, VTX_V25_FT_REAR,
        VTX_V20_AF_I, VTX_V20_AF_III, VTX_V20_AF_T_FT, VTX_V20_AF_EXT_FRONT_2, VTX_V20_AF_EXT_REAR_2, VTX_V20_PB_I,
        V25_AF_SA_0, V25_AF_SA_1, V25_AF_SA_2, V25_AF_SA_3, V25_AF_SA_4, V25_AF_SA_5,
        V25_AF_SA_6, V25_AF_SA_7, V25_AF_SA_8, V25_AF_SA_9, V25_AF_SA_10,
        V20_AFT_TOP_AF_N_7, V20_AFT_TOP_AF_N_8, V20_AFT_TOP_AF_N_9, V20_AFT_TOP_AF_N_10, V20_AFT_TOP_AF_N_11,
        V20_AFT_TOP_AF_N_12,
        V20_AFX_TOP_AF_5, V20_AFX_TOP_AF_6, V20_AFX_TOP_AF_7, V20_AFX_TOP_AF_8, V20_AFX_TOP_AF_9
    }
}
