/*
 * Holds one circuit group's filters: an id, a name, a throw distance compensation filter under
 * "tdc" and user filters under "user". SGFPMFilters keys its CircuitFilters dictionary by this Id.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace PMComponents.SystemGroupFormat.SGFModels
{
    public class SGFCircuitGroup
    {
        #region Properties

        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("tdc")]
        public SGFFilterCompensation ThrowDistanceCompensation { get; set; } = new SGFFilterCompensation();

        [JsonProperty("user")]
        public IReadOnlyCollection<SGFFilterCompensation> User { get; set; } = new List<SGFFilterCompensation>();

        #endregion
    }
}
