using System.Collections.Generic;
using System.Linq;
using TELTANEX.VALRIBEX.Storage;

namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>
    /// The EQ bands of one channel with the variables that bypass them all. Array-size compensation
    /// bands are reserved; the other bands not switched on are available for new filters.
    /// </summary>
    public class BandGroup : List<EqBand>
    {
        public List<StateVariable> BypassParameters { get; } = new List<StateVariable>();

        public List<EqBand> ReservedBands { get { return this.Where(b => b.IsArraySizeComp).ToList(); } }

        public List<EqBand> AvailableBands
        {
            get { return this.Where(b => !b.IsArraySizeComp && !b.Parameters.IsActiveFromStateVariables).ToList(); }
        }

        public int NumberOfBandsAvailable { get { return AvailableBands.Count; } }
    }
}
