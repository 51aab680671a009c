/*
 * Describes one EQ filter in the file: enable flag, filter type, frequency, gain and one value
 * that SGFPMFilters passes as both Q and slope.
 */
using Newtonsoft.Json;
using PMComponents.SystemGroupFormat.CommonEnums;

namespace PMComponents.SystemGroupFormat.SGFModels
{
    public class SGFFilterCompensation : SGFFilterBase
    {
        #region Properties

        [JsonProperty("type")]
        public EQFilterType Type { get; set; }

        [JsonProperty("frequency")]
        public int Frequency { get; set; }

        [JsonProperty("gain")]
        public double Gain { get; set; }

        [JsonProperty("qOrSlope")]
        public double QOrSlope { get; set; }

        #endregion
    }
}
