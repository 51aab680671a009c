using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using Foundation;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;

namespace Components
{
    /// <summary>
    /// A surface control over a continuous range (spinner, meter): Position is the relative
    /// position 0..1 of the primary state variable between its minimum and maximum, and setting
    /// it writes every attached state variable.
    /// </summary>
    public class QSubrangedViewModel : QMultiParameterViewModel
    {
        private double _position;
        private double _increment = 1;
        private double? _minimum;
        private double? _maximum;
        private bool _isEnabled = true;
        private string _valueUnit;

        public QSubrangedViewModel(IQSubrangedModel model) : base(model)
        {
        }

        /// <summary>Raised when a value typed on the keypad has been applied.</summary>
        public event Action KeypadValueApplied;

        [Browsable(false)]
        public Orientation Orientation { get; set; }

        [Browsable(false)]
        public Brush Foreground { get; set; }

        [Browsable(false)]
        public Brush Background { get; set; }

        [Browsable(false)]
        public BumpInterface InterfaceType { get; set; }

        [Browsable(false)]
        public bool IsGainReduction { get; set; }

        /// <summary>The unit the value is shown and typed in.</summary>
        [Browsable(false)]
        public string ValueUnit
        {
            get { return _valueUnit; }
            set
            {
                _valueUnit = value;
                ValueUnitChanged();
            }
        }

        /// <summary>Relative position 0..1; setting it (not from storage) writes the attached state variables.</summary>
        [Browsable(false)]
        public virtual double Position
        {
            get { return _position; }
            set
            {
                _position = value;
                if (!_updateFromStorage && StateVariableItems != null)
                {
                    foreach (var svi in StateVariableItems)
                    {
                        if (svi.SV != null)
                            svi.SV.SetValue(this, svi.SV.UnitValueToValue(svi.SV.UnitPosToVal(value)));
                    }
                }
                OnPropertyChanged("Position");
            }
        }

        /// <summary>The unit-value step of OnIncrease and OnDecrease.</summary>
        [Browsable(false)]
        public virtual double Increment
        {
            get { return _increment; }
            set { _increment = value; OnPropertyChanged("Increment"); }
        }

        /// <summary>The smallest unit value; the primary state variable's minimum unless set.</summary>
        [Browsable(false)]
        public virtual double Minimum
        {
            get
            {
                if (_minimum.HasValue) return _minimum.Value;
                return Primary != null && Primary.SV != null ? Primary.SV.ValueToUnitValue(Primary.SV.Min) : 0;
            }
            set { _minimum = value; OnPropertyChanged("Minimum"); }
        }

        /// <summary>The largest unit value; the primary state variable's maximum unless set.</summary>
        [Browsable(false)]
        public virtual double Maximum
        {
            get
            {
                if (_maximum.HasValue) return _maximum.Value;
                return Primary != null && Primary.SV != null ? Primary.SV.ValueToUnitValue(Primary.SV.Max) : 1;
            }
            set { _maximum = value; OnPropertyChanged("Maximum"); }
        }

        [Browsable(false)]
        public virtual bool IsEnabled
        {
            get { return _isEnabled; }
            set { _isEnabled = value; OnPropertyChanged("IsEnabled"); }
        }

        /// <summary>The unit a state variable's value is shown in.</summary>
        public eSvUnits GetUnitType(StateVariable sv)
        {
            return sv != null ? sv.UnitType : eSvUnits.NONE;
        }

        /// <summary>
        /// Where a position of the primary state variable lies between Minimum and Maximum, 0..1.
        /// </summary>
        public double UnitPositionToRelativePosition(double position)
        {
            if (Primary == null || Primary.SV == null || Maximum == Minimum) return position;
            double value = Primary.SV.UnitPosToVal(position);
            return Math.Max(0, Math.Min(1, (value - Minimum) / (Maximum - Minimum)));
        }

        protected override void StateVariableChanged(object sender, IDeviceStateVariable sv, eSvChangeType type)
        {
            if (type == eSvChangeType.Value && Primary != null && Primary.SV != null)
            {
                _updateFromStorage = true;
                Position = Primary.SV.UnitValToPos(CalculateValue(StateVariableItems.Select(svi => svi.SV != null ? svi.SV.UnitValue : 0)));
                _updateFromStorage = false;
            }
            AssessMixedState();
        }

        /// <summary>Works out whether the control can be used with what is attached.</summary>
        protected virtual void AssessControlAttachMode()
        {
            IsEnabled = StateVariableItems != null && StateVariableItems.Any(svi => svi.SV != null);
        }

        public override void Attach(StateVariableItem svi)
        {
            base.Attach(svi);
            AssessControlAttachMode();
        }

        /// <summary>Steps the value up by Increment, not past Maximum.</summary>
        protected virtual void OnIncrease(object sender)
        {
            StepBy(Increment);
        }

        /// <summary>Steps the value down by Increment, not below Minimum.</summary>
        protected virtual void OnDecrease(object sender)
        {
            StepBy(-Increment);
        }

        private void StepBy(double step)
        {
            if (Primary == null || Primary.SV == null) return;
            double value = Math.Max(Minimum, Math.Min(Maximum, Primary.SV.UnitPosToVal(Position) + step));
            Position = Primary.SV.UnitValToPos(value);
        }

        /// <summary>Tells the KeypadValueApplied subscribers that a keypad value was applied.</summary>
        protected void OnKeypadValueApplied()
        {
            var handler = KeypadValueApplied;
            if (handler != null) handler();
        }

        /// <summary>Called when ValueUnit changes.</summary>
        protected virtual void ValueUnitChanged()
        {
            OnPropertyChanged("ValueUnit");
        }
    }
}
