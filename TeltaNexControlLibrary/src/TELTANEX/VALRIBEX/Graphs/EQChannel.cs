using System;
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
    }
}
