/*
 * Lists the DrivePack product class ids as ushort values. Each speaker model has an AN and a CN
 * entry, except the 7118 sub, which has only AN.
 */
namespace DrivePack
{
    /// <summary>Class ids of the DRADETIA DrivePack products.</summary>
    public static class DRADETIAClassLibrary
    {
        public enum DRADETIA_ID : ushort
        {
            SPKR_VT4888DPAN = 34,
            SPKR_VT4888DPCN = 35,
            SPKR_VT4882DPAN = 36,
            SPKR_VT4882DPCN = 37,
            MULTI_SPEAKER_7315_AN = 42,
            MULTI_SPEAKER_7315_CN = 43,
            MULTI_SPEAKER_SUB_7118_AN = 44,
            SPKR_VT4881AN = 71,
            SPKR_VT4881CN = 72,
            SPKR_VT4887AN = 73,
            SPKR_VT4887CN = 74,
        }
    }
}
