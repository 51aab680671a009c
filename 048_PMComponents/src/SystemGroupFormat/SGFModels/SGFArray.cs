/*
 * Carries one loudspeaker array as read from the JSON system group file, with each property bound
 * to the key named in its JsonProperty attribute. SGFPMArrayModel consumes it, converting the enum
 * fields through SGFAdapter and wrapping the filters and speakers in their own models.
 */
using Newtonsoft.Json;
using PMComponents.SystemGroupFormat.CommonEnums;
using System;
using System.Collections.Generic;

namespace PMComponents.SystemGroupFormat.SGFModels
{
    public class SGFArray
    {
        #region Properties

        [JsonProperty("id")]
        public Guid Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("amplificationType")]
        public AmplificationType AmplificationType { get; set; }

        [JsonProperty("subwooferOrientation")]
        public SubWooferOrientation SubwooferOrientation { get; set; }

        [JsonProperty("speakersInArray")]
        public int SpeakersInArray { get; set; }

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

        /// <summary>
        /// Starts as an empty SGFFilters, so a file with no "filters" key still gives SGFPMFilters
        /// an object to read.
        /// </summary>
        [JsonProperty("filters")]
        public SGFFilters Filters { get; set; } = new SGFFilters();

        /// <summary>
        /// SGFPMArrayModel turns each entry, in list order, into an SGFPMSpeakerModel.
        /// </summary>
        [JsonProperty("speakers")]
        public IReadOnlyCollection<SGFSpeaker> Speakers { get; set; } = new List<SGFSpeaker>();

        #endregion
    }
}
