using System.Collections.Generic;
using Foundation.Interfaces;

namespace PMComponents.Models
{
    /// <summary>
    /// The state behind a circuit container's delay spinner: the container it sits in, the coarse
    /// and fine delay bypass state variables, and whether it shows an enable button.
    /// </summary>
    public class MasterDelayModel
    {
        public MasterDelayModel(CircuitContainerControl parent)
        {
            Parent = parent;
        }

        public CircuitContainerControl Parent { get; private set; }

        public List<IStateVariableItem> CoarseDelayBypassSVs { get; set; }

        public List<IStateVariableItem> FineDelayBypassSVs { get; set; }

        public bool HasEnable { get; set; }
    }
}
