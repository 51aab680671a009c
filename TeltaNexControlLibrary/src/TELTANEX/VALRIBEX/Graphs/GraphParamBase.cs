using System.Collections.Generic;
using System.Linq;
using TELTANEX.VALRIBEX.Controls;

namespace TELTANEX.VALRIBEX.Graphs
{
    /// <summary>The state variables that drive one graph curve, each bound with its nub id.</summary>
    public abstract class GraphParamBase
    {
        /// <summary>The bound items that are set, in nub order.</summary>
        public IEnumerable<StateVariableItem> StateVariableItems
        {
            get { return Items().Where(i => i != null).OrderBy(i => i.NubID); }
        }

        protected abstract IEnumerable<StateVariableItem> Items();

        /// <summary>Sets every bound variable back to its default value.</summary>
        public void ResetStateVariables()
        {
            foreach (StateVariableItem i in StateVariableItems)
                if (i.SV != null) i.SV.SetToDefault();
        }
    }
}
