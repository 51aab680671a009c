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

        public StateVariableItem[] StateVariableItems
        {
            get { return _parameters.SelectMany(p => p.StateVariableItems).ToArray(); }
        }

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
            if (InvokeRequired) { BeginInvoke(new Action(UpdateFromStateVariables)); return; }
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

        public override void Drag(int X, int Y)
        {
            base.Drag(X, Y);
            UpdateShadowSVs(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Detach();
            base.Dispose(disposing);
        }
    }
}
