using System;
using System.Linq;
using EQGraphControl;
using Foundation;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;

namespace TELTANEX.VALRIBEX.Graphs
{
    /// <summary>
    /// An EQ graph curve bound to state variables through its Parameters: a change of a bound
    /// variable reshapes the curve (UpdateFromStateVariables), and a drag on the graph writes the
    /// curve's new values to the variables (UpdateShadowSVs).
    /// </summary>
    public class TeltaNexEQCurve : ParametricEQCurve
    {
        private GraphParamBase[] _parameters = new GraphParamBase[0];

        public Guid CompositeGuid { get; set; }

        public ControlConvertCustom ConvertToCustomAction { get; set; }
        public ConvertToCustomDelegate ConvertToCustomDelegate { get; set; }
        public Guid GroupID { get; set; }
        public string Grouping { get; set; }
        public bool LiveControl { get; set; } = true;

        public GraphParamBase[] Parameters
        {
            get { return _parameters; }
            set
            {
                Detach();
                _parameters = value ?? new GraphParamBase[0];
                foreach (StateVariableItem i in StateVariableItems)
                    i.SubscribeSvChangedEvents(SvChanged);
                UpdateFromStateVariables();
            }
        }

        /// <summary>
        /// The items of the curve's parameters. Setting keeps only the items in the new list: an
        /// item left out (or nulled) is detached and no longer drives the curve.
        /// </summary>
        public StateVariableItem[] StateVariableItems
        {
            get { return _parameters.SelectMany(p => p.StateVariableItems).Where(i => i.SV != null || !_dropped.Contains(i)).ToArray(); }
            set
            {
                foreach (StateVariableItem i in _parameters.SelectMany(p => p.StateVariableItems))
                {
                    if (value != null && value.Contains(i)) continue;
                    i.Detach();
                    i.SV = null;
                    _dropped.Add(i);
                }
                UpdateFromStateVariables();
            }
        }

        private readonly System.Collections.Generic.HashSet<StateVariableItem> _dropped = new System.Collections.Generic.HashSet<StateVariableItem>();

        /// <summary>The curve's first bound variable.</summary>
        public StateVariable SV
        {
            get { return StateVariableItems.Select(i => i.SV).FirstOrDefault(v => v != null); }
        }

        public bool HasStateVariables
        {
            get { return StateVariableItems.Any(i => i.SV != null); }
        }

        public void Detach()
        {
            foreach (StateVariableItem i in StateVariableItems) i.Detach();
        }

        private void SvChanged(object sender, StateVariable sv, eSvChangeType type)
        {
            if (sender == this || IsDisposed) return;
            if (InvokeRequired) { BeginInvoke(new System.Action(UpdateFromStateVariables)); return; }
            UpdateFromStateVariables();
        }

        /// <summary>Takes the curve's values from its bound variables.</summary>
        protected virtual void UpdateFromStateVariables()
        {
        }

        /// <summary>Writes the curve's values to its bound variables; with force also unchanged ones.</summary>
        public virtual void UpdateShadowSVs(bool force)
        {
        }

        /// <summary>Writes one of the curve's values to its variable: the parameter of that number (the items' NubID).</summary>
        public virtual void UpdateShadowSVs(int parameter)
        {
        }

        public override void Drag(int X, int Y)
        {
            base.Drag(X, Y);
            TeltaNexEQGraph g = _parentGraph as TeltaNexEQGraph;
            if (g != null && g.DragDelta > 0) GainDB = Math.Round(GainDB / g.DragDelta) * g.DragDelta;
            UpdateShadowSVs(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Detach();
            base.Dispose(disposing);
        }
    }
}
