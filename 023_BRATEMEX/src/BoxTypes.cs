namespace BRATEMEX
{
    /// <summary>
    /// Cabinet types. The values are read by number: switches take 0 (default) as VTX_V25,
    /// IsTopBox counts everything up to 15, the frame-rating check groups up to VT4880 (and
    /// 18..22) on the VT4889 frame, VT4881..VT4884 (and 27..30) on the VT4888 frame,
    /// VT4888..VT4812 (and 23..26) on the VT4887 frame, and a box up to 9 after one in 18..30
    /// gets 10 degrees. Projects store the number.
    /// </summary>
    public enum BoxTypes
    {
        None = -1,
        VTX_V25,                                                                        // 0, default(BoxTypes)
        VT4889, VT4889_1, VT4889ADP_AN, VT4889ADP_CN, VT4889ADP_DA, VT4880,             // 1..6
        VT4881, VT4881A, VT4882, VT4884,                                                // 7..10
        VT4888, VT4887, VT4887A, VT4806, VT4812,                                        // 11..15
        VT4886, VT4883,                                                                 // 16, 17
        VT4880A, VT4880ADP_AN, VT4880ADP_CN, VT4880ADP_DA, VT4880_DP352,                // 18..22
        VT4887ADP_AN, VT4887ADP_CN, VT4887ADP_DA, VT4888_AA20,                          // 23..26
        VT4882A, VT4882DP_AN, VT4882DP_CN, VT4882DP_DA,                                 // 27..30
        VTX_S28,
        VT4881ADP_AN, VT4881ADP_CN, VT4881ADP_DA, VT4882_DA, VT4882_DF_DA,
        VT4888DP_AN, VT4888DP_CN, VT4888DP_DA, VT4889_M4, VT4883_PRO, VT4883tp, VT4885, VT4886tp, VT4889tp,
        VT4815, VT4820, VT4823, VT4825, VT4826, VT4828, VT4828_DF, VT4830, VT4835, VT4835_DF, VT4840, VT4840_DF,
        VT4879, VT49085, VT40, VT60,
        VTX_V25_I, VTX_V25_II, VTX_V25_CS, VTX_V25_II_CS, VTX_V25COMPACT, VTX_V25_A, VTX_V25_A4,
        VTX_V25_AF_DF, VTX_V25_AF_II_DF, VTX_V25_II_B, VTX_V25_II_B_EXT_4, VTX_V25_II_SC_DP352, VTX_V25_PB,
        VTX_V20, VTX_V20_2, VTX_V20_B, VTX_V20_B_2, VTX_V20_B_EXT_4, VTX_V20_CS,
        VTX_S25, VTX_S25_B, VTX_S25_B4, VTX_S25_DP352, VTX_S28_CS, VTX_S28_CS_DF, VTX_S28_DF, VTX_G28,
        VTX_V12, VTX_V12_II_CS, VTX_V8, VTX_V8_II_CS, VTX_A00, VTXA_SB45,
        V20_H, V20_L, V25_H, V25_L, V212, VERTEC, VRX931, VRX931_AA20, VRX932,
        B2, B6, I212, I28, Si9_2, Si9_2L, Si9_2_II, WT2_H, WT2_L
    }
}
