/*
 * Describes one group of arrays in the file, with its color, symmetry, product type, array type,
 * gain, delay and arrays. SGFPMGroupModel converts it, sending Symmetry and Type through
 * SGFAdapter and passing the converted Type to every array in the group.
 */
using Newtonsoft.Json;
using PMComponents.SystemGroupFormat.CommonEnums;
using System;
using System.Collections.Generic;

namespace PMComponents.SystemGroupFormat.SGFModels
{
    public class SGFGroup
    {
        #region Properties

        [JsonProperty("id")]
        public Guid Id { get; set; }

        [JsonProperty("color")]
        public string Color { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("symmetry")]
        public Symmetry Symmetry { get; set; }

        [JsonProperty("linkHardwareConfiguration")]
        public bool LinkHardwareConfiguration { get; set; }

        [JsonProperty("productType")]
        public ProductType ProductType { get; set; }

        /// <summary>
        /// A declared count kept apart from the Arrays list; SGFPMGroupModel copies it as
        /// ArrayCount and does not derive it from Arrays.
        /// </summary>
        [JsonProperty("noOfArrays")]
        public int NoOfArrays { get; set; }

        [JsonProperty("type")]
        public ArrayType Type { get; set; }

        [JsonProperty("gain")]
        public double Gain { get; set; }

        [JsonProperty("delay")]
        public double Delay { get; set; }

        [JsonProperty("arrays")]
        public IReadOnlyCollection<SGFArray> Arrays { get; set; } = new List<SGFArray>();

        #endregion
    }
}
