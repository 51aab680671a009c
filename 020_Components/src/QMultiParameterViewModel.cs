using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Foundation;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;

namespace Components
{
    /// <summary>
    /// A surface control bound to one or more state variables. Attached items report their changes
    /// to StateVariableChanged; the first item is the primary one.
    /// </summary>
    public class QMultiParameterViewModel : QViewModel, IHProControl
    {
        protected readonly IControlLinkManager _clm;

        /// <summary>Set while a change coming from the state variables is being shown, so it is not written back.</summary>
        protected bool _updateFromStorage;

        protected bool _isMixedState;

        private List<IStateVariableItem> _stateVariableItems = new List<IStateVariableItem>();

        public QMultiParameterViewModel(IQMultiParameterModel model)
        {
            Model = model;
            _clm = Utilities.ServiceLocator.Instance.GetService<IControlLinkManager>();
            ShouldShowMixedState = true;
        }

        [Browsable(false)]
        public bool ShouldShowMixedState { get; set; }

        /// <summary>True when the attached state variables hold different values.</summary>
        [Browsable(false)]
        public virtual bool IsMixedState
        {
            get { return _isMixedState; }
            protected set
            {
                if (_isMixedState == value) return;
                _isMixedState = value;
                OnPropertyChanged("IsMixedState");
            }
        }

        /// <summary>Sets IsMixedState from whether the attached state variables agree.</summary>
        protected virtual void AssessMixedState()
        {
            IsMixedState = StateVariableItems != null
                && StateVariableItems.Where(svi => svi.SV != null).Select(svi => svi.SV.UnitValue).Distinct().Count() > 1;
        }

        [Browsable(false)]
        public IQMultiParameterModel Model { get; private set; }

        [Browsable(false)]
        public List<IStateVariableItem> StateVariableItems
        {
            get { return _stateVariableItems; }
            set
            {
                _stateVariableItems = value;
                OnPropertyChanged("StateVariableItems");
            }
        }

        /// <summary>The first attached item, or null when none is attached.</summary>
        [Browsable(false)]
        public IStateVariableItem Primary
        {
            get { return _stateVariableItems != null ? _stateVariableItems.FirstOrDefault() : null; }
        }

        /// <summary>How the values of several attached state variables combine into the one shown.</summary>
        [Browsable(false)]
        public VEQSelect ValueEquation { get; set; }

        /// <summary>
        /// Adds the item, listens to its state variable and shows its current value.
        /// </summary>
        public virtual void Attach(StateVariableItem svi)
        {
            if (svi == null) return;
            if (_stateVariableItems == null) _stateVariableItems = new List<IStateVariableItem>();
            _stateVariableItems.Add(svi);
            svi.SubscribeSvChangedEvents(StateVariableChanged);
            if (_clm != null) _clm.AddControl(svi.iAddr, this);
            OnPropertyChanged("Primary");
            if (svi.SV != null) StateVariableChanged(svi, svi.SV, eSvChangeType.Value);
        }

        /// <summary>Stops listening to the item and removes it.</summary>
        public void Detach(StateVariableItem svi)
        {
            if (svi == null) return;
            svi.Detach();
            if (_clm != null) _clm.RemoveControl(svi.iAddr, this);
            if (_stateVariableItems != null) _stateVariableItems.Remove(svi);
        }

        /// <summary>Detaches every item.</summary>
        public virtual void Detach()
        {
            if (_stateVariableItems == null) return;
            foreach (var svi in _stateVariableItems.OfType<StateVariableItem>().ToList())
                Detach(svi);
        }

        /// <summary>Called for every change of an attached state variable.</summary>
        protected virtual void StateVariableChanged(object sender, IDeviceStateVariable sv, eSvChangeType type)
        {
        }

        /// <summary>
        /// Combines the values of the attached state variables as ValueEquation says; Normal takes
        /// the first.
        /// Maxima (Maximum, MaxP, WorstCase, GreatestIndivisible) take the largest, MinMax the
        /// smallest, OrP and ExclusiveOr give 1 or 0, BinaryToInt makes item i bit i.
        /// </summary>
        public double CalculateValue(IEnumerable<double> values)
        {
            var list = values.ToList();
            if (list.Count == 0) return 0;
            switch (ValueEquation)
            {
                case VEQSelect.Maximum:
                case VEQSelect.MaxP:
                case VEQSelect.WorstCase:
                case VEQSelect.GreatestIndivisible:
                    return list.Max();
                case VEQSelect.MinMax:
                    return list.Min();
                case VEQSelect.OrP:
                    return list.Any(v => v != 0) ? 1 : 0;
                case VEQSelect.ExclusiveOr:
                    return list.Count(v => v != 0) == 1 ? 1 : 0;
                case VEQSelect.BinaryToInt:
                    return list.Select((v, i) => v != 0 ? 1 << i : 0).Sum();
                default:
                    return list[0];
            }
        }

        protected override void OnDispose()
        {
            Detach();
            base.OnDispose();
        }
    }
}
