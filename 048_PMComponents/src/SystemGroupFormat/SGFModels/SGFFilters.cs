/*
 * Groups an array's filters: array size compensation under "asc", atmospheric absorption
 * compensation under "aac" and per-circuit-group filters under "cg". Each defaults to an empty
 * instance when its key is absent.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace PMComponents.SystemGroupFormat.SGFModels
{
    public class SGFFilters
    {
        #region Properties

        [JsonProperty("asc")]
        public ArraySizeCompensation ArraySizeCompensation { get; set; } = new ArraySizeCompensation();

        [JsonProperty("aac")]
        public SGFFilterCompensation AtomosphericAbsorptionCompensation { get; set; } = new SGFFilterCompensation();

        [JsonProperty("cg")]
        public IReadOnlyCollection<SGFCircuitGroup> CircuitGroup { get; set; } = new List<SGFCircuitGroup>();

        #endregion
    }
}
