using System;
using System.Linq;
using TELTANEX.VALRIBEX.Controls;

namespace TELTANEX.VALRIBEX.Graphs
{
    /// <summary>
    /// A channel of a TeltaNex graph: 049's channel (its curves, colours, sum curve) with the
    /// panel settings every TeltaNex control carries.
    /// </summary>
    public class EQChannel : EQGraphControl.EQChannel
    {
        public ControlConvertCustom ConvertToCustomAction { get; set; }
        public ConvertToCustomDelegate ConvertToCustomDelegate { get; set; }
        public Guid GroupID { get; set; }
        public string Grouping { get; set; }
        public bool LiveControl { get; set; } = true;
        public StateVariableItem[] StateVariableItems { get; set; } = new StateVariableItem[0];

        /// <summary>Unhooks the channel from its graph and from the variables its items watch.</summary>
        public void Detach()
        {
            foreach (StateVariableItem i in StateVariableItems)
                if (i != null) i.Detach();
            ParentGraph = null;
        }

        /// <summary>The channel's curves as the TeltaNex curves they are (a plain 049 curve shows as null).</summary>
        public new TeltaNexEQCurve[] Curves
        {
            get
            {
                EQGraphControl.EQCurve[] c = base.Curves;
                return c as TeltaNexEQCurve[] ?? c?.Select(x => x as TeltaNexEQCurve).ToArray();
            }
            set { base.Curves = value; }
        }
    }
}
