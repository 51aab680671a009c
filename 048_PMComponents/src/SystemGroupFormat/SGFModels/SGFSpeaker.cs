/*
 * Describes one speaker inside an array: its id, type, circuit group, optional delay and gain,
 * preset, amplification mode, circuit mode and rear flag. SGFPMSpeakerModel reads it.
 */
using Newtonsoft.Json;
using PMComponents.SystemGroupFormat.CommonEnums;

namespace PMComponents.SystemGroupFormat.SGFModels
{
    public class SGFSpeaker
    {
        #region Properties

        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("type")]
        public SpeakerType Type { get; set; }

        [JsonProperty("className")]
        public string ClassName { get; set; }

        /// <summary>
        /// Becomes CircuitId in SGFPMSpeakerModel.
        /// </summary>
        [JsonProperty("cgroup")]
        public int Cgroup { get; set; }

        /// <summary>
        /// Nullable, so an absent or null value can be told apart here. SGFPMSpeakerModel then
        /// turns null into 0, and Gain below is handled the same way.
        /// </summary>
        [JsonProperty("delay")]
        public double? Delay { get; set; }

        [JsonProperty("gain")]
        public double? Gain { get; set; }

        [JsonProperty("preset")]
        public SGFPreset Preset { get; set; }

        [JsonProperty("amplificationMode")]
        public AmplificationMode AmplificationMode { get; set; }

        [JsonProperty("cgMode")]
        public CGMode CGMode { get; set; }

        [JsonProperty("isRear")]
        public bool IsRear { get; set; }

        #endregion
    }
}
