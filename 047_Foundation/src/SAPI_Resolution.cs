namespace Foundation
{
    /// <summary>
    /// Used to determine state of Resolution in SAPIs
    /// </summary>
    public enum SAPI_Resolution
    {
        /// <summary>
        /// The sapi resolution nb
        /// </summary>
        sapiResolutionNB = 0,
        /// <summary>
        /// The sapi resolution oct
        /// </summary>
        sapiResolutionOct = 1,
        /// <summary>
        /// The sapi resolution3rd
        /// </summary>
        sapiResolution3rd = 2,
        /// <summary>
        /// The sapi resolution6th
        /// </summary>
        sapiResolution6th = 3,
        /// <summary>
        /// The sapi resolution12th
        /// </summary>
        sapiResolution12th = 4,
        /// <summary>
        /// The sapi resolution24th
        /// </summary>
        sapiResolution24th = 5,
        /// <summary>
        /// The sapi resolution48th
        /// </summary>
        sapiResolution48th = 6
    }
}
