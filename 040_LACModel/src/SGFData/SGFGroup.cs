/*
 * Describes a group of speaker arrays for JSON output with Newtonsoft.Json: an id, color, name,
 * symmetry, product type, array type and the arrays themselves. The full constructor turns blank
 * strings into empty ones and null enums into their zero values, copies the arrays and records
 * their count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace LACModel.SGFData
{
    public class SGFGroup
    {
        /// <summary>
        /// Empty Guid, blank color and name, no hardware link and no arrays, with both enums at
        /// their zero value.
        /// </summary>
        public SGFGroup() : this
        (
            Guid.Empty,
            null,
            null,
            false,
            null,
            null,
            null
        )
        {
        }

        [JsonProperty("arrays")]
        public IReadOnlyCollection<SGFArray> Arrays { get; set; } = new List<SGFArray>();

        [JsonProperty("id")]
        public Guid Id { get; set; }

        [JsonProperty("color")]
        public string Color { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("symmetry")]
        public CommonEnums.Symmetry Symmetry { get; set; }

        [JsonProperty("linkHardwareConfiguration")]
        public bool LinkHardwareConfiguration { get; set; }

        [JsonProperty("productType")]
        public CommonEnums.ProductType ProductType { get; set; }

        [JsonProperty("noOfArrays")]
        public int NoOfArrays { get; set; }

        [JsonProperty("type")]
        public CommonEnums.ArrayType Type { get; set; }

        public SGFGroup
        (
            Guid id,
            String color,
            String name,
            bool linkHardwareConfiguration,
            CommonEnums.ProductType? productType,
            CommonEnums.ArrayType? arrayType,
            IEnumerable<SGFArray> arrays
        )
        {
            Id = id;
            Color = string.IsNullOrWhiteSpace(color) ? string.Empty : color;
            Name = string.IsNullOrWhiteSpace(name) ? string.Empty : name;
            // Fixed to InsideOut at construction; no parameter sets it.
            Symmetry = CommonEnums.Symmetry.InsideOut;
            LinkHardwareConfiguration = linkHardwareConfiguration;
            // A null product or array type falls back to the enum's zero value, whatever member
            // that is.
            ProductType = productType ?? default(CommonEnums.ProductType);
            Type = arrayType ?? default(CommonEnums.ArrayType);
            Arrays = new List<SGFArray>(arrays ?? Enumerable.Empty<SGFArray>());
            // Counted once; later changes to Arrays do not update NoOfArrays.
            NoOfArrays = Arrays.Count();
        }
    }
}
