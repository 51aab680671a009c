/*
 * Describes one speaker array for JSON output with Newtonsoft.Json: identity, name, amplification
 * and subwoofer settings, climate values, gain, delay, filters and the speaker list. The full
 * constructor normalizes its inputs so that no name, filter set or speaker list comes out null.
 * The parameterless constructor routes through it with empty or null values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace LACModel.SGFData
{
    public class SGFArray
    {
        /// <summary>
        /// Gives an empty Guid, an empty name, Unknown amplification, a new SGFFilters and no
        /// speakers. Newtonsoft.Json uses this constructor when it reads the type, then sets
        /// properties from the JSON.
        /// </summary>
        public SGFArray() : this
        (
            Guid.Empty,
            null,
            CommonEnums.AmplificationType.Unknown,
            null,
            null
        )
        {
        }

        /// <summary>
        /// Every instance starts with DirectivityMethod set to this value; the property itself
        /// stays writable.
        /// </summary>
        private readonly string Directivity_Method = "LineArray";

        [JsonProperty("filters")]
        public SGFFilters Filters { get; set; } = new SGFFilters();

        [JsonProperty("id")]
        public Guid Id { get; set; }

        /// <summary>
        /// Gets or sets the name of the array.
        /// </summary>
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("amplificationType")]
        public CommonEnums.AmplificationType AmplificationType { get; set; }

        [JsonProperty("subwooferOrientation")]
        public CommonEnums.SubWooferOrientation SubwooferOrientation { get; set; }

        /// <summary>
        /// Gets or sets the number of speakers in the array.
        /// </summary>
        [JsonProperty("speakersInArray")]
        public int SpeakersInArray { get; set; }

        /// <summary>
        /// Humidity, temperature and subwoofer orientation are not set by either constructor, so
        /// they hold their zero values until assigned.
        /// </summary>
        [JsonProperty("humidity")]
        public double Humidity { get; set; }

        [JsonProperty("temperature")]
        public double Temperature { get; set; }

        [JsonProperty("gain")]
        public double Gain { get; set; }

        [JsonProperty("delay")]
        public double Delay { get; set; }

        [JsonProperty("directivityMethod")]
        public string DirectivityMethod { get; set; }

        [JsonProperty("speakers")]
        public IReadOnlyCollection<SGFSpeaker> Speakers { get; set; } = new List<SGFSpeaker>();

        public SGFArray
        (
            Guid id,
            string name,
            CommonEnums.AmplificationType amplificationType,
            SGFFilters filters,
            IEnumerable<SGFSpeaker> speakers
        )
        {
            Id = id;
            Name = string.IsNullOrWhiteSpace(name) ? string.Empty : name;
            DirectivityMethod = Directivity_Method;
            this.AmplificationType = amplificationType;
            Gain = 0.0;
            Delay = 0.0;
            Filters = filters ?? new SGFFilters();
            // Copies the sequence into a new list, so later changes to the caller's collection do
            // not show here. The speaker objects themselves are shared.
            Speakers = new List<SGFSpeaker>(speakers ?? Enumerable.Empty<SGFSpeaker>());
            // Counted once here. Replacing Speakers afterwards leaves SpeakersInArray at this
            // count, and loading from JSON sets it from the file.
            SpeakersInArray = Speakers.Count;
        }
    }
}
