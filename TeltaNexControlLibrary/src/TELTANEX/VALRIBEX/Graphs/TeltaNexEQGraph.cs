using System.Linq;
using System.Windows.Forms;
using EQGraphControl;

namespace TELTANEX.VALRIBEX.Graphs
{
    /// <summary>The EQ graph of the device panels: an EQGraph whose curves are bound to state variables.</summary>
    public class TeltaNexEQGraph : EQGraph
    {
        /// <summary>The curve last copied, for a paste onto another band.</summary>
        public TeltaNexEQCurve CopiedCurve { get; set; }

        public bool InteractionDisabled { get; set; }
        public bool IsFrequencyLocked { get; set; }

        public TeltaNexEQCurve[] BoundCurves
        {
            get { return Channels.Where(c => c != null).SelectMany(c => c.Curves.OfType<TeltaNexEQCurve>()).ToArray(); }
        }

        public bool HasStateVariables
        {
            get { return BoundCurves.Any(c => c.HasStateVariables); }
        }

        public void Detach()
        {
            foreach (TeltaNexEQCurve c in BoundCurves) c.Detach();
        }

        /// <summary>Unbinds every curve from its variables.</summary>
        public void ClearAllParameters()
        {
            foreach (TeltaNexEQCurve c in BoundCurves) c.Parameters = null;
        }

        public void InvalidateEx()
        {
            Invalidate(true);
        }
    }
}
