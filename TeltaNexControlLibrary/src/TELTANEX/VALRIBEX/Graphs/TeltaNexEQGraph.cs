using System.Linq;
using System.Windows.Forms;
using EQGraphControl;
using TELTANEX.VALRIBEX.Controls;

namespace TELTANEX.VALRIBEX.Graphs
{
    /// <summary>The EQ graph of the device panels: an EQGraph whose curves are bound to state variables.</summary>
    public partial class TeltaNexEQGraph : EQGraph
    {
        /// <summary>The curve last copied, for a paste onto another band.</summary>
        public TeltaNexEQCurve CopiedCurve { get; set; }

        /// <summary>The settings of the curve last copied (a curve info of the panels' copy utility), for a paste onto another band.</summary>
        public object CopiedCurveInfo { get; set; }

        public bool InteractionDisabled { get; set; }
        public bool IsFrequencyLocked { get; set; }
        public bool InArrayCalibrationPanel { get; set; }
        public bool IsMeasurementGraphNeeded { get; set; }
        public bool AreEQCurvesNeededForMeasurement { get; set; }
        public bool DoHighPerformanceDrawing { get; set; }
        public bool IsHitTestVisible { get; set; } = true;
        public int FrequecnyBlockDragRestrictInPixels { get; set; }
        public string SelectorPanelName { get; set; }

        /// <summary>Gain step in dB a nub drag snaps to (0: no snapping).</summary>
        public float DragDelta { get; set; }

        /// <summary>Nub outline thickness the panels set (049's curves draw their nubs with fixed pens).</summary>
        public float NubThickness { get; set; } = 1f;
        public string WidgetPanelName { get; set; }
        public string ChannelSelectorName { get; set; }

        public new TeltaNexEQCurve SelectedCurve { get { return _selectedCurve as TeltaNexEQCurve; } }

        /// <summary>Index of the selected curve in its channel, or -1.</summary>
        public int SelectedCurveIndex { get { return _selectedCurve != null ? _selectedCurve.CurveIndex : -1; } }

        /// <summary>The graph's channels as the TeltaNex channels they are (a plain 049 channel shows as null).</summary>
        [System.ComponentModel.Browsable(false)]
        public new EQChannel[] Channels
        {
            get
            {
                EQGraphControl.EQChannel[] c = base.Channels;
                return c as EQChannel[] ?? c?.Select(x => x as EQChannel).ToArray();
            }
            set { base.Channels = value; }
        }

        public EQChannel SelectedChannel { get { return _selectedChannel as EQChannel; } }

        public bool ShowSumCurves
        {
            get { return _showSumCurves; }
            set { _showSumCurves = value; Invalidate(); }
        }

        public bool ShowCompositeCurve
        {
            get { return _showCompositeCurve; }
            set { _showCompositeCurve = value; Invalidate(); }
        }

        /// <summary>Left and right margins together.</summary>
        public int MarginWidth
        {
            get { return MarginLeft + MarginRight; }
            set { MarginLeft = value / 2; MarginRight = value - value / 2; }
        }

        /// <summary>Top and bottom margins together.</summary>
        public int MarginHeight
        {
            get { return MarginTop + MarginBottom; }
            set { MarginTop = value / 2; MarginBottom = value - value / 2; }
        }

        public TeltaNexEQCurve[] BoundCurves
        {
            get { return Channels.Where(c => c != null).SelectMany(c => c.Curves.OfType<TeltaNexEQCurve>()).ToArray(); }
        }

        public bool HasStateVariables
        {
            get { return BoundCurves.Any(c => c.HasStateVariables); }
        }

        /// <summary>svAttached while a curve is bound to a node's variables, NoNode otherwise.</summary>
        public ControlAttachMode ControlAttachMode
        {
            get { return HasStateVariables ? ControlAttachMode.svAttached : ControlAttachMode.NoNode; }
        }

        /// <summary>Vertical grid lines per power of ten of frequency.</summary>
        public double VertGridsPerPow
        {
            get { return _vertGridsPerPow; }
            set { _vertGridsPerPow = value; Invalidate(); }
        }

        /// <summary>Vertical tick marks per power of ten of frequency.</summary>
        public double VertTicksPerPow
        {
            get { return _vertTicksPerPow; }
            set { _vertTicksPerPow = value; Invalidate(); }
        }

        /// <summary>A band moved by its block takes its variables along when the block is let go.</summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            SelectedCurve?.UpdateShadowSVs(false);
        }

        /// <summary>Selects a band of the selected channel.</summary>
        public void SetSelectedCurve(int bandNumber)
        {
            SetSelectedCurve(bandNumber, SelectedChannelNumber, null);
        }

        /// <summary>Drops the last count channels of the graph (all of them when count is the channel count).</summary>
        public void RemoveChannels(int count)
        {
            EQGraphControl.EQChannel[] c = base.Channels ?? new EQGraphControl.EQChannel[0];
            base.Channels = c.Take(System.Math.Max(0, c.Length - count)).ToArray();
            Invalidate();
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

        /// <summary>
        /// For a graph shown in a WPF WindowsFormsHost: it paints as a hosted control, and repaints
        /// when the host gives it its parent.
        /// </summary>
        public void FixParentChangedForWPF()
        {
            IsContainedInFormsHost = true;
            ParentChanged += (s, e) => InvalidateEx();
        }

        public void InvalidateEx()
        {
            Invalidate(true);
        }
    }
}
