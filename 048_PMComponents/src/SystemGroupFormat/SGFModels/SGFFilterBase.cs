/*
 * Provides the enable flag shared by filter entries, plus the array size compensation entry, which
 * adds a single decibel value.
 */
using Newtonsoft.Json;

namespace PMComponents.SystemGroupFormat.SGFModels
{
    public class SGFFilterBase
    {
        #region Properties

        [JsonProperty("isEnabled")]
        public bool IsEnabled { get; set; }

        #endregion
    }

    public class ArraySizeCompensation : SGFFilterBase
    {
        #region Properties

        /// <summary>
        /// SGFPMFilters uses this as the gain of a fixed 1000 Hz parametric EQ.
        /// </summary>
        [JsonProperty("dbValue")]
        public double DbValue { get; set; }

        #endregion
    }
}
