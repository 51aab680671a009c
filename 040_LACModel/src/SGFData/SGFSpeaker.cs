using Newtonsoft.Json;

namespace LACModel.SGFData
{
    public class SGFSpeaker
    {
        /// <summary>
        /// Gets or sets the identifier of the speaker. Each speaker should have a unique id. 
        /// </summary>
        /// <summary xml:lang="es">
        /// Obtiene o establece el identificador del altavoz. Cada altavoz debe de tener un identificador único. 
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("type")]
        public CommonEnums.SpeakerType Type { get; set; }

        [JsonProperty("className")]
        public string ClassName { get; set; }

        /// <summary>
        /// Plain integer; nothing here checks it against the circuit groups in SGFFilters.
        /// </summary>
        [JsonProperty("cgroup")]
        public int Cgroup { get; set; }

        /// <summary>
        /// Nullable, so a speaker can leave its own delay or gain unset. Newtonsoft writes these as
        /// null by default.
        /// </summary>
        [JsonProperty("delay")]
        public double? Delay { get; set; }

        [JsonProperty("gain")]
        public double? Gain { get; set; }

        [JsonProperty("preset")]
        public SGFPreset Preset { get; set; }

        [JsonProperty("amplificationMode")]
        public CommonEnums.AmplificationMode AmplificationMode { get; set; }

        [JsonProperty("cgMode")]
        public CommonEnums.CGMode CGMode { get; set; }

        [JsonProperty("isRear")]
        public bool IsRear { get; set; }
    }
}
