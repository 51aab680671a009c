/*
 * Holds the data and display settings of one measurement channel and turns raw data blocks into
 * plottable points. SetDataCollection sorts the blocks in RawData by data type and by the state
 * machine's current mode into X, Y and coherence values. It pairs these into points and flags
 * points for coherence blanking. Assigning the result to DataCollection then rebuilds
 * BlankedDataCollection. The curve setters reuse existing arrays where they can, and
 * OpenInfoDialog shows the channel's info view through the window governor.
 */
using Foundation;
using Foundation.Interfaces;
using PMComponents.Interfaces;
using PMComponents.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using ICommand = System.Windows.Input.ICommand;
using System.Drawing;
using System.Windows.Media;


namespace Measurement
{
    /// <summary>
    /// Base viewmodel class for measurement channels
    /// </summary>
    public class MeasurementChannelBaseViewModel : IMeasurementChannelBase
    {
        /// <summary>
        /// Line thickness that Initialize writes into ChannelInfo.
        /// </summary>
        private const int DEFAULT_GRAPH_CURVE_THICKNESS = 1;
        private List<IDataPoint> _dataCollection;
        private readonly IChannelTraceInfoViewModel _channelInfoViewModel;
 
        protected IMeasurementInfo _channelInfo;
        protected bool _isHideGraph;
        protected List<IDataBlockStructure> _rawData;

        /// <summary>
        /// Backing array for CohCurveData, whose setter writes into it in place when lengths match.
        /// </summary>
        protected PointF[] _cohCurveData;
        protected List<PointF[]> _curveData;
        protected readonly IStateMachine _stateMachine;
        protected readonly IWindowGovernor _windowGovernor;
        protected readonly IMeasurementMessageManager _msrmtManager;
        protected readonly IMeasurementSettingModel _msrmtSettingsModel;
        protected readonly EQTuningPanelViewModel _eqTuningPanelVM;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="msrmtManager">The IMeasurementMessageManager instance.</param>
        /// <param name="msrmtSettingsModel">The IMeasurementSettingModel instance.</param>
        /// <param name="stateMachine">The IStateMachine instance.</param>
        /// <param name="windowGovernor">The IWindowGovernor instance.</param>
        /// <param name="eqTuningPanelVM">The IEQTuningPanelViewModel instance.</param>
        /// <param name="channelInfoViewModel">The IChannelTraceInfoViewModel instance.</param>
        public MeasurementChannelBaseViewModel(IMeasurementMessageManager msrmtManager,
            IMeasurementSettingModel msrmtSettingsModel, IStateMachine stateMachine,
            IWindowGovernor windowGovernor, IEQTuningPanelViewModel eqTuningPanelVM, IChannelTraceInfoViewModel channelInfoViewModel)
        {
            // Only these three dependencies are passed to the guard; the window governor and
            // channel info view model are stored as given and are used by OpenInfoDialog.
            GuardClause.Confirm("MeasurementChannelBaseViewModel c'tor", msrmtManager,
                msrmtSettingsModel, stateMachine);
            _msrmtManager = msrmtManager;
            _msrmtSettingsModel = msrmtSettingsModel;
            _stateMachine = stateMachine;
            // The 'as' cast leaves this field null when the argument is not an
            // EQTuningPanelViewModel.
            _eqTuningPanelVM = eqTuningPanelVM as EQTuningPanelViewModel;
            _channelInfoViewModel = channelInfoViewModel;
            _windowGovernor = windowGovernor;
            _curveData = new List<PointF[]>();
            // Starts as a one-element array, so a later one-point assignment to CohCurveData is
            // copied into it instead of replacing it.
            _cohCurveData = new PointF[1];
            // ChannelInfo starts non-null, so the null checks in Initialize and OpenInfoDialog
            // only take effect if a caller later sets it to null.
            ChannelInfo = new MeasurementInfo();
        }

        /// <summary>
        /// Gets/Sets the IsSelected property. 
        /// Used to select/deselect from the list.
        /// </summary>
        public virtual bool IsSelected { get; set; }

        /// <summary>
        /// Gets/Sets the MeasurementGroupType
        /// </summary>
        public virtual SAPI_GROUP_TYPE GroupType { get; set; }

        /// <summary>
        /// Gets/Sets the RawData.
        /// </summary>
        public virtual List<IDataBlockStructure> RawData { get; set; }

        /// <summary>
        /// Gets/Sets the CohDataCollection property.
        /// </summary>
        public List<IDataPoint> CohDataCollection { get; set; }

        /// <summary>
        /// Gets/Sets the DataCollection property.
        /// </summary>
        public List<IDataPoint> DataCollection
        {
            get { return _dataCollection; }
            set
            {
                _dataCollection = value;
                // Every assignment rebuilds the blanked copy; assigning null leaves the previous
                // BlankedDataCollection in place because the rebuild returns early.
                UpdateBlankedDataCollection();
            }
        }

        /// <summary>
        /// Gets/Sets the BlankedDataCollection property.
        /// </summary>
        public List<IDataPoint> BlankedDataCollection { get; set; }

        /// <summary>
        /// Gets/Sets the Spectrum Data
        /// </summary>
        public List<PointF[]> CurveData
        {
            get { return _curveData; }
            set
            {
                List<PointF[]> points = value;
                // A null assignment is ignored, so the previous spectrum curves stay.
                if (points != null)
                {
                    _curveData = points;
                }
            }
        }
       
        /// <summary>
        /// Gets/Sets the Coherence Data
        /// </summary>
        public PointF[] CohCurveData
        {
            get { return _cohCurveData; }
            set
            {
                PointF[] points = value;
                if (points != null)
                {
                    // Same-length input is merged into the existing array so holders of the array
                    // reference see the new values. PointF is a struct, so the element assignments
                    // below modify the array slots directly.
                    if (_cohCurveData.Count() == points.Count())
                    {
                        for (int i = 0; i < _cohCurveData.Count(); i++)
                        {
                            if (_cohCurveData[i].X == points[i].X)
                            {
                                // Matching X keeps the slot's X and only takes the new Y.
                                _cohCurveData[i].Y = points[i].Y;
                            }
                            else
                            {
                                _cohCurveData[i] = points[i];
                            }
                        }
                    }
                    else
                    {
                        // A different length replaces the array reference; for example, the
                        // initial one-element array is swapped for any incoming array of another
                        // length.
                        _cohCurveData = points;
                    }
                }
            }
        }

        /// <summary>
        /// Gets/Sets the ChannelInfo
        /// </summary>
        public IMeasurementInfo ChannelInfo
        {
            get { return _channelInfo; }
            set { _channelInfo = value; }
        }

        /// <summary>
        /// Gets/Sets the IsHideGraph
        /// </summary>
        public virtual bool IsHideGraph { get; set; }

        /// <summary>
        /// Gets/Sets the RecentSelectionType
        /// </summary>
        public RecentSelectionType RecentSelectionType { get; set; }

        /// <summary>
        /// Gets/Sets the MouseDoubleClickCommand
        /// </summary>
        public ICommand MouseDoubleClickCommand { get; set; }

        /// <summary>
        /// Initializes the view model for the first time
        /// </summary>
        /// <param name="color"></param>
        protected virtual void Initialize(System.Windows.Media.Color color)
        {
            // Without ChannelInfo nothing is reset.
            if (ChannelInfo == null)
            {
                return;
            }

            ChannelInfo.Color = color;
            ChannelInfo.Offset = 0;
            ChannelInfo.IsInverted = false;
            ChannelInfo.GraphLineThickness = DEFAULT_GRAPH_CURVE_THICKNESS;
        }

        /// <summary>
        /// To set the datacollection
        /// </summary>
        public void SetDataCollection()
        {
            // to get the number of points from raw packets
            if (RawData == null) return;

            List<float> xValues = new List<float>();
            List<float> yValues = new List<float>();
            List<float> yValuesCoh = new List<float>();
            List<IDataPoint> data = new List<IDataPoint>();

            // CohDataCollection must already be assigned, because it is cleared and refilled in
            // place. It is cleared even when no X data is found below.
            CohDataCollection.Clear();

            foreach (var dataBlock in RawData)
            {
                if (dataBlock.DataType == SAPI_DATA_TYPE.DATA_TYPE_FORMATTED_X_DATA)
                {
                    // Several X blocks are concatenated in RawData order.
                    xValues.AddRange(dataBlock.Data);
                }

                // Which Y block counts depends on the mode: averaged Y data in Amplitude mode,
                // psophometric spectral Y data in HumanResponse mode.
                if ((_stateMachine.IsInMode(PMMeasurementShow.Amplitude) && dataBlock.DataType == SAPI_DATA_TYPE.DATA_TYPE_AVERAGED_Y_DATA) |
                    (_stateMachine.IsInMode(PMMeasurementShow.HumanResponse) && dataBlock.DataType == SAPI_DATA_TYPE.DATA_TYPE_PSOPHOMETRICALLY_SPECTRAL_Y_DATA))
                {
                    yValues.AddRange(dataBlock.Data);
                }

                // Coherence blocks supply the Y values of the coherence curve.
                if (dataBlock.DataType == SAPI_DATA_TYPE.DATA_TYPE_FORMATTED_COHERENCE_Y_DATA)
                {
                    yValuesCoh.AddRange(dataBlock.Data);
                }
            }

            // With no X values, DataCollection keeps its previous value.
            if (xValues.Count <= 0) return;

            // Coherence points are built only when there is exactly one coherence Y per X value.
            if (xValues.Count == yValuesCoh.Count)
            {
                for (int i = 0; i < xValues.Count; i++)
                {
                    DataPoint dataPoint = new DataPoint();
                    dataPoint.X = xValues[i];
                    dataPoint.Y = yValuesCoh[i];

                    // MeasurementHelper decides from the settings' blanking switch and threshold
                    // whether this coherence value is blanked.
                    if (MeasurementHelper.IsCoherenceBlankable(_msrmtSettingsModel.IsCohBlankingEnabled,
                                    _msrmtSettingsModel.CoherenceBlanking, dataPoint.Y))
                    {
                        dataPoint.IsBlanked = true;
                    }

                    CohDataCollection.Add(dataPoint);
                }
            }

            if (xValues.Count == yValues.Count)
            {
                for (int i = 0; i < xValues.Count; i++)
                {
                    DataPoint dataPoint = new DataPoint();
                    dataPoint.X = xValues[i];
                    dataPoint.Y = yValues[i];

                    // A main-curve point inherits the blanked flag of the coherence point at the
                    // same index. This happens only when blanking is enabled and both lists have
                    // the same length.
                    if (_msrmtSettingsModel.IsCohBlankingEnabled && CohDataCollection.Count == yValues.Count && CohDataCollection[i].IsBlanked)
                    {
                        dataPoint.IsBlanked = true;
                    }

                    data.Add(dataPoint);
                }

                // Assigning through the property also rebuilds BlankedDataCollection; with
                // mismatched X and Y counts the old data stays.
                DataCollection = data;
            }
        }

        /// <summary>
        /// Updates blanked datacollection property 
        /// </summary>
        public void UpdateBlankedDataCollection()
        {
            // Without data there is nothing to rebuild, and BlankedDataCollection stays as it was.
            if (DataCollection == null) return;

            List<IDataPoint> data = new List<IDataPoint>();

            for (int i = 0; i < DataCollection.Count; i++)
            {
                // A blanked first point has no predecessor to check, so it is kept unchanged.
                if ((i == 0) && DataCollection[i].IsBlanked)
                {
                    data.Add(DataCollection[i]);
                }
                else if (DataCollection[i].IsBlanked && DataCollection[i - 1].Y != 0)
                {
                    // A blanked point whose predecessor in DataCollection has non-zero Y becomes a
                    // freshly constructed DataPoint. One with a zero-Y predecessor is dropped. For
                    // Y values 5, 3 (blanked), 0 (blanked), 2 (blanked), 7 the result is 5, new
                    // point, new point, 7.
                    data.Add(new DataPoint());
                }
                else if (!DataCollection[i].IsBlanked)
                {
                    // Unblanked points are kept as they are.
                    data.Add(DataCollection[i]);
                }
            }

            BlankedDataCollection = data;
        }

        /// <summary>
        /// To open Info screen of channel.
        /// </summary>
        public virtual bool OpenInfoDialog()
        {
            if (ChannelInfo == null)
            {
                return false;
            }

            // The view model is told whether the app is in Amplitude or Spectrum mode and whether
            // ChannelInfo is a MeasChannelInfo.
            _channelInfoViewModel.Initialize(ChannelInfo,
                _stateMachine.IsInMode(PMMeasurementShow.Amplitude),
                _stateMachine.IsInMode(PMMeasurementShow.Spectrum),
                ChannelInfo is MeasChannelInfo);

            bool? result = _windowGovernor.ShowDialog(_channelInfoViewModel, null, null);
            // A dialog that returns no result counts as false.
            return result.HasValue ? result.Value : false;
        }
    }
}
