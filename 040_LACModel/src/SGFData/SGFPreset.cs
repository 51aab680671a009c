/*
 * A speaker preset with a crossover setting. Both constructors fix the type to ARRAY and the
 * dependency to None, and the parameterless constructor uses crossover NONE.
 */
using Newtonsoft.Json;

namespace LACModel.SGFData
{
    public class SGFPreset
    {
        public SGFPreset() : this(CommonEnums.Crossover.NONE)
        {
        }

        public SGFPreset(CommonEnums.Crossover crossover)
        {
            CrossOver = crossover;
            Type = CommonEnums.PresetType.ARRAY;
            Dependency = CommonEnums.SpeakerType.None;
        }

        [JsonProperty("crossOver")]
        public CommonEnums.Crossover CrossOver { get; set; }

        [JsonProperty("type")]
        public CommonEnums.PresetType Type { get; set; }

        [JsonProperty("dependency")]
        public CommonEnums.SpeakerType Dependency { get; set; }
    }
}
