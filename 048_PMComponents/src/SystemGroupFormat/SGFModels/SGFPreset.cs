/*
 * Holds a speaker's preset as crossover, preset type and the speaker type it depends on;
 * SGFPMPresetModel converts each field through SGFAdapter.
 */
using Newtonsoft.Json;
using PMComponents.SystemGroupFormat.CommonEnums;

namespace PMComponents.SystemGroupFormat.SGFModels
{
    public class SGFPreset
    {
        #region Properties

        [JsonProperty("crossover")]
        public Crossover CrossOver { get; set; }

        [JsonProperty("type")]
        public PresetType Type { get; set; }

        [JsonProperty("dependency")]
        public SpeakerType Dependency { get; set; }

        #endregion
    }
}
