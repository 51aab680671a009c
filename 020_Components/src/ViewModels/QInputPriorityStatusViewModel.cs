/*
 * Shows which gain level of an input is active: High, Med, Low or None, with a matching label,
 * colour and index. AddSVData fills three parallel lists of state-variable pairs, one list per
 * gain meter. Attach subscribes every pair to StateVariableChanged and runs a first evaluation.
 * Each later value change re-scans all rows and sets the display properties. DisplayUpdate is
 * raised only when the chosen index actually changes. Dispose detaches the pairs and then empties
 * and drops the lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Foundation;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using Storage;
using EQGraphControl;

namespace Components.ViewModels
{
    public class QInputPriorityStatusViewModel : QMultiParameterViewModel
    {
        private string _displayText;
        private Color _displayColor;
        private int _displayIndex;
        private int _lastDisplayIndex;

        public QInputPriorityStatusViewModel(IQMultiParameterModel model) : base(model) { }

        public override void Dispose()
        {
            base.Dispose();
            Detach();
            if (_highSVIs != null)
            {
                _highSVIs.Clear();
                _highSVIs = null;
            }
            if (_mediumSVIs != null)
            {
                _mediumSVIs.Clear();
                _mediumSVIs = null;
            }
            if (_lowSVIs != null)
            {
                _lowSVIs.Clear();
                _lowSVIs = null;
            }
        }

        private List<Tuple<StateVariableItem, StateVariableItem>> _highSVIs = new List<Tuple<StateVariableItem, StateVariableItem>>();
        private List<Tuple<StateVariableItem, StateVariableItem>> _mediumSVIs = new List<Tuple<StateVariableItem, StateVariableItem>>();
        private List<Tuple<StateVariableItem, StateVariableItem>> _lowSVIs = new List<Tuple<StateVariableItem, StateVariableItem>>();

        public void AddSVData(BaseInputStatusData data)
        {
            // The direct cast throws InvalidCastException when the data is not an InputStatusData.
            // Each gain list gets one entry per source pair, so equal source counts keep the three
            // lists row-aligned.
            var svData = (InputStatusData)data;
            svData.HighGainMeterSVs.ForEach(sv => _highSVIs.Add(MakeSVI(sv)));
            svData.MediumGainMeterSVs.ForEach(sv => _mediumSVIs.Add(MakeSVI(sv)));
            svData.LowGainMeterSVs.ForEach(sv => _lowSVIs.Add(MakeSVI(sv)));
        }

        private Tuple<StateVariableItem, StateVariableItem> MakeSVI(Tuple<StateVariable,StateVariable> sv)
        {
            // A pair whose first variable is null becomes a null entry rather than being skipped,
            // so every list keeps one slot per source row.
            if(sv.Item1 != null) return new Tuple<StateVariableItem, StateVariableItem>(new StateVariableItem(sv.Item1), new StateVariableItem(sv.Item2));
            return null;
        }

        public void Attach()
        {
            _highSVIs.ForEach(AttachSVI);
            _mediumSVIs.ForEach(AttachSVI);
            _lowSVIs.ForEach(AttachSVI);
            // With no rows there is nothing to evaluate, and the display properties keep their
            // initial values.
            if (_highSVIs.Any())
            {
                // Resetting to -1, which no branch ever produces, forces the first evaluation to
                // raise DisplayUpdate whatever index it picks.
                _lastDisplayIndex = -1;
                StateVariableChanged(this, null, eSvChangeType.Value);
            }
        }

        private void AttachSVI(Tuple<StateVariableItem, StateVariableItem> pair)
        {
            if (pair == null) return;
            if (pair.Item1 != null)
            {
                pair.Item1.Attach();
                pair.Item1.SubscribeSvChangedEvents(StateVariableChanged);
                // Each attached variable is registered with _clm by its address, pointing back to
                // this view model.
                _clm.AddControl(pair.Item1.iAddr, this);
            }
            
            if (pair.Item2 != null)
            {
                pair.Item2.Attach();
                pair.Item2.SubscribeSvChangedEvents(StateVariableChanged);
                _clm.AddControl(pair.Item2.iAddr, this);
            }
        }

        public override void Detach()
        {
            // Null entries are kept (Detach skips them) so the lists keep the index pairing that
            // StateVariableChanged asserts.
            _highSVIs.ForEach(Detach);
            _mediumSVIs.ForEach(Detach);
            _lowSVIs.ForEach(Detach);
        }

        private void Detach(Tuple <StateVariableItem,StateVariableItem> pair)
        {
            if (pair == null) return;
            if (pair.Item1 != null)
                base.Detach(pair.Item1);
            if (pair.Item2 != null)
                base.Detach(pair.Item2);
        }

        protected override void StateVariableChanged(object sender, IDeviceStateVariable sv, eSvChangeType type)
        {
            // Only value changes affect the result; other change types are ignored.
            if (type != eSvChangeType.Value) return;

            TelnetLog.Assert(_highSVIs.Count == _mediumSVIs.Count && _highSVIs.Count == _lowSVIs.Count);

            // on ends as the highest level index that is active in any row, so Low (2) beats Med
            // (1) beats High (0). For example, row 0 with only High active and row 1 with only Low
            // active gives on = 2, shown as "Low".
            int on = -1;
            for (int i = 0; i < _highSVIs.Count; i++)
            {
                bool highOn = IsSVIPairOn(_highSVIs[i]);
                bool medOn = IsSVIPairOn(_mediumSVIs[i]);
                bool lowOn = IsSVIPairOn(_lowSVIs[i]);

                if (highOn && 0 > on)
                    on = 0;
                if (medOn && 1 > on)
                    on = 1;
                if (lowOn && 2 > on)
                    on = 2;
            }

            // No active level in any row, including empty lists, gives "None" with index 3.
            if (on == -1)
            {
                DisplayText = "None";
                DisplayColor = Colors.DarkGray;
                DisplayIndex = 3;
            }
            else if (on == 0)
            {
                DisplayText = "High";
                DisplayColor = Colors.Green;
                DisplayIndex = 0;
            }
            else if (on == 1)
            {
                DisplayText = "Med";
                DisplayColor = Colors.Orange;
                DisplayIndex = 1;
            }
            else if (on == 2)
            {
                DisplayText = "Low";
                DisplayColor = Colors.Red;
                DisplayIndex = 2;
            }
            // The text, colour and index setters raise PropertyChanged on every evaluation, but
            // DisplayUpdate fires only on an index change.
            if (_lastDisplayIndex != DisplayIndex)
            {
                _lastDisplayIndex = DisplayIndex;
                DisplayUpdate?.Invoke();
            }
        }

        private bool IsSVIPairOn(Tuple<StateVariableItem, StateVariableItem> pair)
        {
            if(pair == null) return false;
            // A variable counts as on when its UnitValue is strictly above -80. For example, -79.5
            // is on and -80 is off. Either variable of the pair being on is enough.
            if (pair.Item1?.SV != null && pair.Item1.SV.UnitValue > -80) return true;
            if (pair.Item2?.SV != null && pair.Item2.SV.UnitValue > -80) return true;
            return false;
        }

        public string DisplayText
        {
            get { return _displayText; }
            set
            {
                _displayText = value;
                OnPropertyChanged(nameof(DisplayText));
            }
        }

        public Color DisplayColor
        {
            get { return _displayColor; }
            set
            {
                _displayColor = value;
                OnPropertyChanged(nameof(DisplayColor));
            }
        }

        public int DisplayIndex
        {
            get { return _displayIndex; }
            set
            {
                _displayIndex = value;
                OnPropertyChanged(nameof(DisplayIndex));
            }
        }

        /// <summary>The input status shown now: High, Med, Low (DisplayIndex 0 to 2) or None.</summary>
        public InputStatus CurrentInputStatus
        {
            get
            {
                switch (DisplayIndex)
                {
                    case 0: return InputStatus.High;
                    case 1: return InputStatus.Med;
                    case 2: return InputStatus.Low;
                    // Index 3, which is set when nothing is on, and any other unexpected value
                    // both map to None.
                    default: return InputStatus.None;
                }
            }
        }

        /// <summary>
        /// Raised from StateVariableChanged only when DisplayIndex differs from the last reported
        /// index.
        /// </summary>
        public event VoidFunctionDelegate DisplayUpdate;
    }


}
