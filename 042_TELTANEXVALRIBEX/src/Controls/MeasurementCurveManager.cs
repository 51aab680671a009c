namespace TELTANEX.VALRIBEX.Controls
{
    using System.Drawing;
    using System.Linq;
    using System.Drawing.Drawing2D;
    using System.Collections.Generic;

    using Foundation;
    using Foundation.Interfaces;

    public class MeasurementCurveManager : IMeasurementCurveManager
    {
        private const int EXTRA_LINE_THICKNESS = 1;

        #region Internal Properties

        /// <summary>
        /// Gets the selected channel.
        /// </summary>
        /// <value>
        /// The selected channel.
        /// </value>
        public IMeasurementParamViewModel SelectedChannel
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets all the captured traces.
        /// </summary>
        /// <value>
        /// The captured trace.
        /// </value>
        public IEnumerable<ITrace> CapTraces
        {
            get
            {
                return this._capTraces;
            }
        }

        #endregion Internal Properties

        #region Private Variables

        /// <summary>
        /// Holds the captured traces
        /// </summary>
        IList<ITrace> _capTraces;

        /// <summary>
        /// Holds the instance of state machine.
        /// </summary>
        IStateMachine _stateMachine;

        /// <summary>
        /// Holds the instance of Measurement setting model.
        /// </summary>
        IMeasurementSettingModel _msrmtSettingsModel;

        /// <summary>
        /// RTA bar seperator visibility
        /// </summary>
        bool _isRTABarSeperatorVisible;

        #endregion

        #region Constructor

        public MeasurementCurveManager(IStateMachine stateMachine, IMeasurementSettingModel msrmtSettingsModel)
        {
            GuardClause.Confirm("Msrmt Curve Manager c'tor", stateMachine, msrmtSettingsModel);

            this._stateMachine = stateMachine;
            this._msrmtSettingsModel = msrmtSettingsModel;
            this._capTraces = new List<ITrace>();

            // Subscribes to the show, hide and redraw modes; DrawCurve and DrawCoherenceCurve read
            // the current mode through IsInMode to decide what is painted.
            this._stateMachine.Subscribe(this, PMMeasurementShow.DoRedraw);
            this._stateMachine.Subscribe(this, PMMeasurementShow.DoShow);
            this._stateMachine.Subscribe(this, PMMeasurementShow.DoHide);
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// Adds the trace to saved trace.
        /// </summary>
        /// <param name="trace">The trace.</param>
        public void AddToSavedTrace(ITrace trace)
        {
            // A trace is identified only by its Timestamp, so a trace captured at the same time as
            // a stored one replaces it instead of being added twice.
            ITrace traceToBeRemoved = this._capTraces.FirstOrDefault(d => d.Timestamp.Equals(trace.Timestamp));
            if (traceToBeRemoved == null)
            {
                this._capTraces.Add(trace);
                return;
            }

            // The replacement is appended at the end rather than put back in place, so it is drawn
            // after the traces that were stored before it.
            this._capTraces.Remove(traceToBeRemoved);
            this._capTraces.Add(trace);
        }

        /// <summary>
        /// Deletes the saved trace.
        /// </summary>
        /// <param name="trace">The trace.</param>
        public void DeleteSavedTrace(ITrace trace)
        {
            var traceToBeRemoved = this._capTraces.FirstOrDefault(d => d.Timestamp.Equals(trace.Timestamp));
            if (traceToBeRemoved != null)
            {
                this._capTraces.Remove(traceToBeRemoved);
            }
        }

        /// <summary>
        /// Clears all traces.
        /// </summary>
        public void ClearAllTraces()
        {
            this._capTraces.Clear();
        }

        /// <summary>
        /// Sets the seperator visibility for RTA graph drawing.
        /// </summary>
        /// <param name="isSeperatorVisible">if set to <c>true</c> [is seperator visible].</param>
        public void SetRTABarSeperatorVisibility(bool isSeperatorVisible)
        {
            this._isRTABarSeperatorVisible = isSeperatorVisible;
        }

        /// <summary>
        /// Sets the name of the selected channel.
        /// </summary>
        /// <param name="channelToSet">The channel to set.</param>
        public void SetSelectedChannel (IMeasurementParamViewModel channelToSet)
        {
            this.SelectedChannel = channelToSet;
        }

        /// <summary>
        /// Draws the curve.
        /// </summary>
        /// <param name="dc">The dc.</param>
        public void DrawCurve(Graphics dc)
        {
            // If no trace exist
            if (this._capTraces.Count == 0 || this._capTraces.All(d => d.IsHideGraph) || this._stateMachine.IsInMode(PMMeasurementShow.DoHide))
            {
                // With no visible stored traces, or in hide mode, only the live channel is drawn,
                // at its normal thickness.
                this.DrawChannelCurves(dc);
            }
            else    // If trace(s) exist
            {
                // Only the first trace flagged as selected is used; any later trace flagged as
                // selected is skipped by both the selected and the non-selected drawing passes.
                ITrace selectedTrace = this._capTraces.FirstOrDefault(d => d.IsSelected);
                bool isSelectedTraceVisible = selectedTrace != null && !selectedTrace.IsHideGraph;
                // Drawing order decides which curve ends up on top: whatever is drawn last covers
                // the others, and that curve also gets the extra line thickness.
                if (this.SelectedChannel != null && isSelectedTraceVisible)
                {
                    // When the channel was picked most recently and is visible, the channel goes
                    // on top of the selected trace; otherwise the selected trace is drawn last.
                    if (this.SelectedChannel.RecentSelectionType == RecentSelectionType.CHANNEL && !this.SelectedChannel.IsHideGraph)
                    {
                        this.DrawNonSelectedCapturedTraces(dc);
                        this.DrawSelectedCapturedTrace(dc);
                        this.DrawChannelCurves(dc, true);
                    }
                    else
                    {
                        this.DrawNonSelectedCapturedTraces(dc);
                        this.DrawChannelCurves(dc);
                        this.DrawSelectedCapturedTrace(dc, true);
                    }
                }
                else if (this.SelectedChannel != null && !isSelectedTraceVisible)
                {
                    this.DrawNonSelectedCapturedTraces(dc);
                    this.DrawChannelCurves(dc, true);
                }
                else if (this.SelectedChannel == null && isSelectedTraceVisible)
                {
                    this.DrawNonSelectedCapturedTraces(dc);
                    this.DrawSelectedCapturedTrace(dc, true);
                }
                else if (!isSelectedTraceVisible && this.SelectedChannel == null)
                {
                    this.DrawNonSelectedCapturedTraces(dc);
                }
            }
        }

        /// <summary>
        /// Draws the RTA graph.
        /// </summary>
        /// <param name="dc">The graphics object for drawing RTA graph.</param>
        public void DrawRTAGraph(Graphics dc)
        {
            // SelectedChannel is not checked for null here; DrawChannelCurves only calls this
            // after confirming a visible selected channel with RTA data.
            using (Brush graphicsBrush = new SolidBrush(this.SelectedChannel.ChannelInfo.DrawableColor))
            {
                dc.FillRectangles(graphicsBrush, this.SelectedChannel.RTAGraphData);
            }

            // The black outlines go on after the filled bars so the separators stay visible
            // between neighbouring bars.
            if (!this._isRTABarSeperatorVisible)
            {
                return;
            }
            
            using (Pen graphicsPen = new Pen(Color.Black, 1))
            {
                dc.DrawRectangles(graphicsPen, this.SelectedChannel.RTAGraphData);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Draws the measurement and cohenernce curve.
        /// </summary>
        /// <param name="dc">The graphics object for drawing curves.</param>
        /// <param name="extraThicknessReq">if set to <c>true</c> [extra thickness is requried while drawing curves].</param>
        private void DrawChannelCurves(Graphics dc, bool extraThicknessReq = false)
        {
            if (this.SelectedChannel != null && !this.SelectedChannel.IsHideGraph)
            {
                // Check if RTA data available for the selected channel
                if (this.SelectedChannel.RTAGraphData != null && this.SelectedChannel.RTAGraphData.Count() > 0)
                {
                    // Draw RTA graph
                    this.DrawRTAGraph(dc);
                }
                else
                {
                    // Draw measurement curve
                    this.DrawMsrmtCurve(dc, extraThicknessReq);

                    // Draw coherence curve
                    this.DrawCoherenceCurve(dc);
                }
            }
        }

        /// <summary>
        /// Draws the measurement curve.
        /// </summary>
        /// <param name="dc">The graphics object for drawing.</param>
        /// <param name="extraThicknessReq">if set to <c>true</c> [extra thickness is requested in case of curve drawn overlaps captured curves].</param>
        private void DrawMsrmtCurve(Graphics dc, bool extraThicknessReq = false)
        {
            if (this.SelectedChannel == null)
            {
                return;
            }

            int lineThickness = this.SelectedChannel.ChannelInfo.GraphLineThickness;
            // This value is computed but not used in the rest of the method.
            bool isCapturedCurveVisible = this._capTraces.Count > 0 && this._capTraces.Any(t => !t.IsHideGraph);

            if (extraThicknessReq)
            {
                // For example, a channel thickness of 2 becomes 3 when its curve is drawn over
                // stored traces.
                lineThickness = lineThickness + MeasurementCurveManager.EXTRA_LINE_THICKNESS;
            }

            // CurveData holds several point arrays, each drawn as its own polyline, so breaks in
            // the data are not joined together.
            foreach (PointF[] curveData in this.SelectedChannel.CurveData)
            {
                // Check if measurement data available for the selected channel
                if (curveData == null || curveData.Count() <= 1)
                {
                    continue;
                }

                Pen graphicsPen = new Pen(this.SelectedChannel.ChannelInfo.DrawableColor, lineThickness);
                // Flat caps and miter joins keep the ends of a thick line from reaching past the
                // first and last data points.
                graphicsPen.StartCap = LineCap.Flat;
                graphicsPen.EndCap = LineCap.Flat;
                graphicsPen.LineJoin = LineJoin.Miter;

                dc.DrawLines(graphicsPen, curveData);

                graphicsPen.Dispose();
            }
        }

        /// <summary>
        /// Draws the coherence curve.
        /// </summary>
        /// <param name="dc">The graphics object for drawing coherence curve.</param>
        private void DrawCoherenceCurve(Graphics dc)
        {
            // Coherence is drawn only when it is enabled and the manager is in neither the hide
            // mode nor the redraw mode.
            if (!this._msrmtSettingsModel.IsCohEnabled || this._stateMachine.IsInMode(PMMeasurementShow.DoHide) || this._stateMachine.IsInMode(PMMeasurementShow.DoRedraw))
            {
                return;
            }

            ITrace selectedTrace = this._capTraces.FirstOrDefault(trace => trace.IsSelected);
            // When the selected stored trace is visible and was picked most recently, the
            // coherence shown belongs to that trace, so the live channel's coherence is left out.
            if (selectedTrace != null && !selectedTrace.IsHideGraph
                && selectedTrace.RecentSelectionType == RecentSelectionType.CAPTUREDTRACE)
            {
                return;
            }

            // CohCurveData is not checked for null here, unlike the other point collections in
            // this class.
            if (this.SelectedChannel == null || this.SelectedChannel.CohCurveData.Count() <= 1)
            {
                return;
            }

            // Coherence always uses a fixed red pen 1.5 wide, whatever the channel's color and
            // thickness.
            Pen graphicsPen = new Pen(Color.Red, 1.5F);
            graphicsPen.StartCap = LineCap.Flat;
            graphicsPen.EndCap = LineCap.Flat;
            graphicsPen.LineJoin = LineJoin.Miter;

            dc.DrawLines(graphicsPen, this.SelectedChannel.CohCurveData);

            graphicsPen.Dispose();
        }

        /// <summary>
        /// Draws the selected captured trace curve.
        /// </summary>
        /// <param name="dc">The graphics object for drawing curve.</param>
        /// <param name="extraThicknessRequired">if set to <c>true</c> [extra thickness required].</param>
        private void DrawSelectedCapturedTrace(Graphics dc, bool extraThicknessRequired = false)
        {
            // Hidden traces are filtered out here as well, so it is harmless to call this when the
            // selected trace is hidden.
            ITrace selectedTrace = this._capTraces.FirstOrDefault(d => !d.IsHideGraph && d.IsSelected);

            // Check if selected trace exists
            if (selectedTrace == null)
            {
                return;
            }

            int lineThickness = selectedTrace.ChannelInfo.GraphLineThickness;
            if (extraThicknessRequired)
            {
                lineThickness = lineThickness + MeasurementCurveManager.EXTRA_LINE_THICKNESS;
            }

            this.DrawCapturedTraceCurve(selectedTrace, lineThickness, dc);
        }

        /// <summary>
        /// Draws the non selected saved traces.
        /// </summary>
        /// <param name="dc">The graphics object for drawing curve.</param>
        private void DrawNonSelectedCapturedTraces(Graphics dc)
        {
            // Iterate through captured traces and draw those which are not selected
            foreach (ITrace capTrace in this._capTraces.Where(d => !d.IsHideGraph && !d.IsSelected))
            {
                // Non-selected traces always keep their configured thickness; only the selected
                // curve is thickened.
                this.DrawCapturedTraceCurve(capTrace, capTrace.ChannelInfo.GraphLineThickness, dc);
            }
        }

        /// <summary>
        /// Draws the trace curve.
        /// </summary>
        /// <param name="capTrace">The cap trace.</param>
        /// <param name="thickness">The thickness of curve.</param>
        /// <param name="dc">The graphics object for drawing curve.</param>
        private void DrawCapturedTraceCurve(ITrace capTrace, float thickness, Graphics dc)
        {
            // Check if cap trace has curve
            if (capTrace.CurveData != null && capTrace.CurveData.Count() > 0)
            {
                // Draw the curve of cap trace
                foreach (var curveData in capTrace.CurveData)
                {
                    // Only arrays with more than one point are drawn, which meets the DrawLines
                    // minimum; CurveData items are assumed not to be null.
                    if (curveData.Count() > 1)
                    {
                        Pen graphicsPen = new Pen(capTrace.ChannelInfo.DrawableColor, thickness);
                        graphicsPen.StartCap = LineCap.Flat;
                        graphicsPen.EndCap = LineCap.Flat;
                        graphicsPen.LineJoin = LineJoin.Miter;

                        dc.DrawLines(graphicsPen, curveData);

                        graphicsPen.Dispose();
                    }
                }
            }

            // Check if cap trace was captured against graph and need to show coherence
            bool isCapturedFromGraph = capTrace.RecentSelectionType == RecentSelectionType.CAPTUREDTRACE
                || (capTrace.RecentSelectionType == RecentSelectionType.CHANNEL && this.SelectedChannel != null
                && this.SelectedChannel.IsHideGraph);
            if ((this._stateMachine.IsInMode(PMMeasurementShow.DoShow) && this._msrmtSettingsModel.IsCohEnabled)
                && isCapturedFromGraph && capTrace.IsSelected && capTrace.CohCurveData != null && capTrace.CohCurveData.Count() > 1)
            {
                Pen graphicsPen = new Pen(Color.Red, 1.5F);
                graphicsPen.StartCap = LineCap.Flat;
                graphicsPen.EndCap = LineCap.Flat;
                graphicsPen.LineJoin = LineJoin.Miter;

                dc.DrawLines(graphicsPen, capTrace.CohCurveData);

                graphicsPen.Dispose();
            }
        }

        #endregion
    }
}
