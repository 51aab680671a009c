/*
 * A named, coloured measurement trace shown on the EQ tuning panel's graph. The constructor
 * creates empty data and coherence collections, records the creation time, applies the colour
 * through Initialize and then sets the display name. Assigning RawData rebuilds the plotted
 * collections, and hiding or showing the trace redraws the graph. The info dialog and a
 * double-click rename act on the same ChannelInfo.
 */
using Caliburn.Micro;
using Foundation;
using Foundation.Events;
using Foundation.Interfaces;
using PMComponents.Controls;
using PMComponents.ViewModels;
using Utilities;
using System;
using System.Collections.Generic;
using System.Windows.Media;

namespace Measurement
{
    /// <summary>
    /// Represents Trace Object.
    /// </summary>
    public class Trace : MeasurementChannelBaseViewModel, ITrace
    {
        #region Private Data Members
        private DateTime _timeStamp;
        #endregion

        #region C'tor
        /// <summary>
        /// C'tor
        /// </summary>
        /// <param name="msrmtManager"> Instance of MeasurementManager </param>
        public Trace(
            IMeasurementMessageManager msrmtManager, 
            IStateMachine stateMachine,
            IWindowGovernor windowGoverner,
            IChannelTraceInfoViewModel channelInfoViewModel,
            EQTuningPanelViewModel eqTuningPanelVM,
            IMeasurementSettingModel msrmtSettingsModel,
            string traceName, Color traceColor) :
            base(msrmtManager, msrmtSettingsModel, stateMachine, windowGoverner, eqTuningPanelVM, channelInfoViewModel)
        {
            GuardClause.Confirm("Trace c'tor", msrmtManager, stateMachine, eqTuningPanelVM, traceName, traceColor);
            DataCollection = new List<IDataPoint>();
            CohDataCollection = new List<IDataPoint>();
            // Taken once in local time. Timestamp exposes it read-only, so it records when the
            // trace was created.
            _timeStamp = DateTime.Now;
            Initialize(traceColor);
            ChannelInfo.Name = traceName;
            MouseDoubleClickCommand = new RelayCommand((param) => { OnMouseDoubleClick(); });
        }

        #endregion

        #region Public Properties

        public DateTime Timestamp { get { return _timeStamp; } }

        public string MsrmtChannelName { get; set; }

        public override List<IDataBlockStructure> RawData
        {
            get { return _rawData; }
            set
            {
                // Compares references only. Assigning the same list again, even after changing its
                // contents, does not call SetDataCollection.
                if (_rawData != value)
                {
                    _rawData = value;
                    SetDataCollection();
                }
            }
        }

        public override bool IsHideGraph
        {
            get { return _isHideGraph; }
            set
            {
                if (value != _isHideGraph)
                {
                    _isHideGraph = value;
                    // The graph is redrawn at once so the trace appears or disappears without
                    // waiting for new data.
                    _eqTuningPanelVM.EQGraph.InvalidateEx();
                }
            }
        }
        #endregion

        #region Public Methods
        public void Dispose()
        {
        }
        public override bool OpenInfoDialog()
        {
            if (base.OpenInfoDialog() == true)
            {
                // Runs only when the base dialog returns true. The trace is passed to the graph
                // with whether the state machine is in Live mode and the current coherence
                // blanking setting from the settings model.
                _eqTuningPanelVM.EQGraph.SetCaptureTraceData(this, _stateMachine.IsInMode(PMMeasurementShow.Live), _msrmtSettingsModel.IsCohBlankingEnabled);
                return true;
            }
            return false;
        }

        public void OnMouseDoubleClick()
        {
            if (this.ChannelInfo == null)
                return;
            
            OnScreenKeypad onScreenKeypad = new OnScreenKeypad(this.ChannelInfo.Name, true);

            // The keypad opens with the current name. The name changes only if the dialog is
            // confirmed with non-blank text, and surrounding whitespace is trimmed.
            if (onScreenKeypad.ShowDialog() == true && !string.IsNullOrWhiteSpace(onScreenKeypad.Value))
            {
                this.ChannelInfo.Name = onScreenKeypad.Value.Trim();
            }
        }
        #endregion
    }
}
