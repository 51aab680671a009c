/*
 * Holds which circuit indication the set speaker tuning panel shows for racks and for speakers,
 * both starting at PIN. Each setter stores a new value and raises a change notification only when
 * the value actually differs, so assigning the current value again notifies nothing.
 */
using Caliburn.Micro;
using Controls;
using Foundation;
using Foundation.Enumerations;
using Foundation.Interfaces;
using Foundation.Interfaces.Controls;

namespace PMComponents.ViewModels
{
    /// <summary>
    /// Used to display the Set Speaker Tuning panel.
    /// Currently there's no other functionality just changing the way we show the switches.
    /// </summary>
    public class SetSpeakerTuningsViewModel : AuxiliaryScreen, ISetSpeakerTuningsViewModel
    {
        private CircuitIndications _rackCircuitTypeShown = CircuitIndications.PIN; 
        private CircuitIndications _speakerCircuitTypeShown = CircuitIndications.PIN;

        public SetSpeakerTuningsViewModel(ISpeakerTuningMediator speakerTuningMediator)
        {
            // The constructor only checks the mediator with GuardClause; it keeps no state from
            // it.
            GuardClause.Confirm("SetSpeakerTuningsViewModel", speakerTuningMediator);

        }

        #region ISetSpeakerTuningsViewModel Members

        public CircuitIndications RackCircuitTypeShown 
        { 
            get { return _rackCircuitTypeShown; }
            // Equal values are ignored, so bindings see no notification for a no-op assignment.
            set 
            {
                if (_rackCircuitTypeShown != value)
                {
                    _rackCircuitTypeShown = value;
                    NotifyOfPropertyChange(() => RackCircuitTypeShown);
                }
            }
        }
        public CircuitIndications SpeakerCircuitTypeShown 
        { 
            get { return _speakerCircuitTypeShown; }
            set 
            {
                if (_speakerCircuitTypeShown != value)
                {
                    _speakerCircuitTypeShown = value;
                    NotifyOfPropertyChange(() => SpeakerCircuitTypeShown);
                }
            }
        }

        #endregion
    }
}
