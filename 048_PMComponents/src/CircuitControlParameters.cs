/*
 * Wraps one or more circuits as a selectable item and keeps its IsSelected state in step with the
 * first circuit and that circuit's bandpasses. The constructor subscribes to the change events of
 * every non-null circuit and each of its bandpasses. Dispose removes those subscriptions and
 * clears the list, so it relies on Circuits still holding the circuits that were subscribed.
 * Setting the selection pushes the state down to the first circuit's bandpasses through their
 * NoEvent calls. In the other direction, a bandpass change marks the circuit selected only when
 * all of its bandpasses are selected.
 */
using System.Collections.Generic;
using System.Linq;
using Utilities;
using System.Windows.Input;
using System.Windows;
using TELTANEX.VALRIBEX.Storage;

namespace PMComponents
{
    public class CircuitControlParameters : NotificationBase, ISimpleSelectable
    {
        #region Members
        /// <summary>
        /// Set at the end of Dispose so that any later call returns at once.
        /// </summary>
        private bool isDisposed;
        #endregion

        #region Constructor
        public CircuitControlParameters(List<ICircuit> circuits)
        {
            Circuits = circuits;
            foreach (var circuit in Circuits)
            {
                if (circuit != null)
                {
                    circuit.CircuitChanged += Circuit_CircuitChanged;
                    foreach (IBandpass bandpass in circuit.Bandpasses)
                    {
                        bandpass.BandpassSelectionChanged += Bandpass_SelectionChanged;
                    }
                }
            }
        }
        #endregion

        public void Dispose()
        {
            if (isDisposed)
            {
                return;
            }
            foreach (var circuit in Circuits)
            {
                if (circuit != null)
                {
                    circuit.CircuitChanged -= Circuit_CircuitChanged;
                    foreach (IBandpass bandpass in circuit.Bandpasses)
                    {
                        bandpass.BandpassSelectionChanged -= Bandpass_SelectionChanged;
                    }
                }
            }
            // Members that index Circuits need the list, so they cannot be used after Dispose.
            Circuits = null;
            isDisposed = true;
        }

        #region Properties

        /// <summary>
        /// For most circuit types (EXCEPT amplifier filters), this list will contain only one item. 
        /// </summary>
        public List<ICircuit> Circuits { get; set; }

        /// <summary>
        /// Reads the first circuit directly, so it needs a non-empty list whose first item is not
        /// null, unlike NumberOfBandpasses.
        /// </summary>
        public List<IBandpass> BandpassLabels => Circuits[0].Bandpasses;

        /// <summary>
        /// Returns 0 for an empty list or a null first circuit; otherwise it reports only the first
        /// circuit's count, even when several circuits are held.
        /// </summary>
        public int NumberOfBandpasses => Circuits.Count == 0 || (Circuits[0] == null) ? 0 : Circuits[0].NumberOfBandpasses;
        public int NumberOfDevices { get; set; }

        /// <summary>
        /// Reads and drives only the first circuit. The setter ignores an empty list or a null
        /// first circuit, and does nothing when the value is unchanged.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return Circuits[0].IsSelected;
            }

            set
            {
                if (Circuits.Count == 0 || Circuits[0] == null)
                {
                    return;
                }
                if (Circuits[0].IsSelected != value)
                {
                    // The circuit is updated and notified first, then the bandpasses of the first
                    // circuit are brought in line with it. Bandpass_SelectionChanged recomputes
                    // the circuit state from all bandpasses, so a change raised part way through
                    // the loop could see a mix of old and new states.
                    SetCircuitButtonSelection(value);
                    foreach (var bandpass in Circuits[0].Bandpasses)
                    {
                        if (value)
                        {
                            bandpass.SelectNoEvent();
                        }
                        else
                        {
                            bandpass.UnselectNoEvent();
                        }
                    }
                }
            }
        }

        public Point Location { get; set; }

        public double Width { get; set; }
        public double Height { get; set; }
        public double Indent { get; set; }
        public ICommand SelectCircuitCommand { get; set; }

        /// <summary>
        /// For Level 1 Spinner circuits
        /// </summary>
        public bool IsTopLevelSpinner { get; set; }

        /// <summary>
        /// For both Sub Stack and Distributed Fill
        /// </summary>
        public bool IsSubStackOrDistFill { get; set; }

        public bool ShowEnableButton { get; set; }

        public bool ContainsOverlappingCircuitBounds { get; set; }
        #endregion

        #region methods

        public void Select()
        {
            IsSelected = true;
        }

        private void SetCircuitButtonSelection(bool select)
        {
            // Returning early avoids a redundant IsSelected notification when the circuit already
            // has the requested state.
            if (Circuits[0].IsSelected == select)
            {
                return;
            }

            Circuits[0].IsSelected = select;
            this.OnPropertyChanged(o => o.IsSelected);
        }

        public void Unselect()
        {
        }

        #endregion

        #region Event Handlers

        private void Bandpass_SelectionChanged(IBandpass bandpass)
        {
            // The circuit becomes selected only when every bandpass of the first circuit is
            // selected. For example, with three bandpasses and one unselected the result is false.
            // An empty bandpass list gives true, because All is true on an empty sequence.
            SetCircuitButtonSelection(Circuits[0].Bandpasses.All(b => b.IsSelected));
        }

        private void Circuit_CircuitChanged(ICircuit circuit)
        {
            // Any change to a circuit re-raises IsSelected, so bindings read the first circuit's
            // state again.
            this.OnPropertyChanged(o => o.IsSelected);
        }
        #endregion
    }
}
