/*
 * Lists the crossover choices with no explicit values, so each member's number is its position,
 * with NONE as 0.
 */
namespace BRATEMEX
{
    /// <summary>Crossover modes offered by the DSP preset lists.</summary>
    public enum CrossoverModes
    {
        NONE,
        /// <summary>
        /// C5WX is 1 and C2WX is 8. Inserting a member shifts every later number.
        /// </summary>
        C5WX, C4W80, C5W60, C60_120, C60_160, C60_300, C2W, C2WX,
        CROSSOVER_Stereo, CROSSOVER_Parallel, CROSSOVER_Custom,
        CROSSOVER_SubVT, CROSSOVER_SubFRSLR, CROSSOVER_SubFRSBe, CROSSOVER_SubFRSBu,
        CROSSOVER_MID_FRSBe, CROSSOVER_MID_FRSBu, CROSSOVER_MID_FRSBesd,
        CROSSOVER_UserVT, CROSSOVER_UserStereo, CROSSOVER_UserCustom, CROSSOVER_UserFRSLR,
        CROSSOVER_UserFRSBe, CROSSOVER_UserFRSBu, CROSSOVER_UserMidFRSBu, CROSSOVER_UserMidFRSBesd,
        CROSSOVER_UserMidFRSBe
    }
}
