/*
 * Holds the filter settings written with an SGF array. Every filter shares the IsEnabled flag of
 * SGFFilterBase; ArraySizeCompensation adds a dB value, and SGFFilterCompensation adds a filter
 * type, frequency, gain and Q or slope. SGFFilters combines one array size filter, one atmospheric
 * absorption filter and a list of circuit groups. Each group holds one throw distance filter and
 * any number of user filters.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LACModel.SGFData
{
    public class SGFFilterBase
    {
        public SGFFilterBase()
        {
        }

        [JsonProperty("isEnabled")]
        public bool IsEnabled { get; set; }
    }

    public class ArraySizeCompensation : SGFFilterBase
    {
        public ArraySizeCompensation()
        {
        }

        [JsonProperty("dbValue")]
        public double DbValue { get; set; }
    }

    public class SGFFilterCompensation : SGFFilterBase
    {
        public SGFFilterCompensation()
        {
        }

        [JsonProperty("type")]
        public CommonEnums.EQFilterType Type { get; set; }

        /// <summary>
        /// Whole hertz only; fractional frequencies cannot be stored.
        /// </summary>
        [JsonProperty("frequency")]
        public int Frequency { get; set; }

        [JsonProperty("gain")]
        public double Gain { get; set; }

        [JsonProperty("qOrSlope")]
        public double QOrSlope { get; set; }
    }

    public class SGFCircuitGroup
    {
        public SGFCircuitGroup() : this(0, null, null)
        {
        }

        public SGFCircuitGroup(int id,
                               SGFFilterCompensation tds,
                                 IEnumerable<SGFFilterCompensation> user)
        {
            Id = id;
            // Derived from the id at construction: id 3 gives "Circuit 3", and the parameterless
            // constructor gives "Circuit 0". Changing Id later leaves Name unchanged.
            Name = $"Circuit {id}";
            // A null filter becomes a new one with IsEnabled false and zero values.
            ThrowDistanceCompensation = tds ?? new SGFFilterCompensation();
            // A null list becomes empty; a given list is copied into a new one, and its filter
            // objects are shared.
            User = new List<SGFFilterCompensation>(user ?? new List<SGFFilterCompensation>());
        }

        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("tdc")]
        public SGFFilterCompensation ThrowDistanceCompensation { get; set; } = new SGFFilterCompensation();

        [JsonProperty("user")]
        public IReadOnlyCollection<SGFFilterCompensation> User { get; set; } = new List<SGFFilterCompensation>();
    }

    public class SGFFilters
    {
        [JsonProperty("asc")]
        public ArraySizeCompensation ArraySizeCompensation { get; set; } = new ArraySizeCompensation();

        [JsonProperty("aac")]
        public SGFFilterCompensation AtomosphericAbsorptionCompensation { get; set; } = new SGFFilterCompensation();

        /// <summary>
        /// Starts empty, unlike the two single filters above, and holds nothing until groups are
        /// added.
        /// </summary>
        [JsonProperty("cg")]
        public List<SGFCircuitGroup> CircuitGroup { get; set; } = new List<SGFCircuitGroup>();
    }
}
