/*
 * Lists firmware package kinds; Firmware passes the application kind to BinFile.BinName to name
 * the image it looks for.
 */
namespace RALRAREX.Firmware
{
    /// <summary>
    /// The kind of firmware package (program ID) written to a device.
    /// </summary>
    public enum PackageType
    {
        /// <summary>
        /// Members count up from 0 in this order, so PROGRAM_ID_APPLICATION is 2, and inserting or
        /// reordering a member renumbers every member after it.
        /// </summary>
        PROGRAM_ID_BOOT,
        PROGRAM_ID_SECONDARY_BOOT,
        PROGRAM_ID_APPLICATION,
        PROGRAM_ID_COBRANET_48K,
        PROGRAM_ID_COBRANET_96K,
        PROGRAM_ID_COBRANET_48K_REVJ,
        PROGRAM_ID_COBRANET_96K_REVJ,
        PROGRAM_ID_COBRANET_48K_2,
        PROGRAM_ID_COBRANET_48K_REVJ_2,
        PROGRAM_ID_AEC_CARD,
        PROGRAM_ID_AEC2_CARD,
        PROGRAM_ID_FPGA,
        PROGRAM_ID_HYBRID_CARD,
        PROGRAM_ID_AVBX,
        PROGRAM_ID_AVBX_UBOOT,
        PROGRAM_ID_AVBX_UBOOT_ENV,
        PROGRAM_ID_VOIP_CARD
    }
}
