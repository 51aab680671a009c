/*
 * Builds the input-source choices for the amplifiers behind a set of circuits. Each associated
 * bandpass whose channel data names a known node contributes its input-source state variables, and
 * state variables that share an amplifier class and parameter index are driven by one combo view
 * model. For a repeating template with aliased input-source selection, circuits of the other
 * aliased arrays attach to the same combos. The first Loaded event turns on logging for each view
 * model, and Dispose releases them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Components;
using Components.ViewModels;
using Foundation;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using PMComponents.Interfaces;
using PMComponents.ViewModels;
using Storage;
using Utilities;

namespace PMComponents
{
    public partial class InputSourceSelector : IDisposable, IBlockMouseCapture, IHaveMouseDownCallbackOnSelectionCanvas
    {
        private readonly HouseOrientation _houseOrientation;
        /// <summary>
        /// Parameter index of the AES-mode entry; -1 keeps it apart from input-source pair indexes,
        /// which start at 0.
        /// </summary>
        private const int VdriveIndex = -1;
        private readonly bool _circuitLevel;
        private readonly List<ICircuit> _circuits;
        public ICircuitableContainerViewModel Container { get; private set; }
        /// <summary>
        /// Holds one entry per amplifier class and parameter index, in the order they are first
        /// found.
        /// </summary>
        public List<InputSourceViewModel> ViewModels { get; private set; }

        /// <summary>
        /// Set to true when any combo view model is created. It stays false when no associated
        /// bandpass leads to a known node with input-source data.
        /// </summary>
        public bool HasAssociation { get; private set; }

        public InputSourceSelector(ICircuitableContainerViewModel container, List<ICircuit> circuits, HouseOrientation houseOrientation,
            bool circuitLevel)
        {
            _houseOrientation = houseOrientation;
            _circuitLevel = circuitLevel;
            _circuits = circuits;
            Container = container;
            ViewModels = new List<InputSourceViewModel>();
            HasAssociation = false;
            // View models are built first, so ViewModels is already filled when
            // InitializeComponent creates the XAML content. CheckForAnalogSpeaker comes after
            // because it reads the HasAssociation value set here.
            CreateInputSourceViewModels(circuits, circuitLevel);
            InitializeComponent();
            CheckForAnalogSpeaker(circuits);

            // Register for when the dialog is fully loaded and visible
            Loaded += OnDialogLoaded;
        }

        /// <summary>
        /// Uses "Unknown Array" when the grid has no name. The suffix is the 1-based position of
        /// the first given circuit in its array: at index 2 it is " 3". It stays empty at array
        /// level or when the circuit is not found.
        /// </summary>
        private void OnDialogLoaded(object sender, RoutedEventArgs e)
        {
            string arrayName = Container?.CircuitGridModel?.Name ?? "Unknown Array";
            string elementType = _circuitLevel ? "Circuit" : "Array";

            // Calculate element number: either array name + "circuit #" or just array name
            string numberSuffix = "";
            if (_circuitLevel && _circuits != null && _circuits.Count > 0)
            {
                // Get the circuit index within the array
                var allCircuits = Container?.CircuitGridModel?.GetCircuits();
                if (allCircuits != null && allCircuits.Count > 0)
                {
                    int circuitIndex = allCircuits.FindIndex(c => c.Id == _circuits[0].Id);
                    if (circuitIndex >= 0)
                    {
                        numberSuffix = $" {circuitIndex + 1}";
                    }
                }
            }

            foreach (var vm in ViewModels)
            {
                vm.EnableLogging(arrayName, elementType, numberSuffix);
            }

            // Unregister to avoid re-logging if the dialog is shown multiple times
            Loaded -= OnDialogLoaded;
        }

        /// <summary>
        /// The constructor's check only ever sets this to true.
        /// </summary>
        public bool IsAnalogSpeaker { get; set; }

        /// <summary>
        /// Fills ViewModels from the given circuits, then from aliased arrays when that is enabled.
        /// After that it sets the separator, the VDrive item labels and the amplifier labels, all
        /// of which need the complete list.
        /// </summary>
        private void CreateInputSourceViewModels(IEnumerable<ICircuit> circuits, bool circuitLevel)
        {
            SetUpInputSourceControls(circuits);

            if (Container.CircuitGridModel.DroppedArrayType == DroppedArrayType.RepeatingTemplate && Container.CircuitGridModel.RepeatingArrayOptions != null && Container.CircuitGridModel.RepeatingArrayOptions.AliaseInputSourceSelection)
            {
                var aliasedCircuitGrids = Container.GetAliasedViewModels();
                foreach (var aliasedCircuitGrid in aliasedCircuitGrids)
                {
                    if (Container == aliasedCircuitGrid)
                    {
                        continue;
                    }

                    if (circuitLevel)
                    {
                        // At circuit level, each aliased grid contributes only the circuit with
                        // the same Id as the first given circuit; at array level it contributes
                        // all its circuits.
                        var aliasedCircuits = aliasedCircuitGrid.CircuitGridModel.GetCircuits().Where(c => c.Id == circuits.First().Id);
                        SetUpInputSourceControls(aliasedCircuits, true);
                    }
                    else
                    {
                        var aliasedCircuits = aliasedCircuitGrid.CircuitGridModel.GetCircuits();
                        SetUpInputSourceControls(aliasedCircuits, true);
                    }
                }
            }

            if (ViewModels.Count > 0)
            {
                // Hides the separator after the last entry.
                ViewModels.Last().SeparatorVisibility = Visibility.Collapsed;
            }

            // Counts runs of equal amplifier class in list order, not distinct classes: classes A,
            // A, B, A give three runs.
            ushort prevAmpClass = 0;
            int numAmpClasses = 0;
            foreach (InputSourceViewModel isvm in ViewModels)
            {
                if (isvm.AmpClassId != prevAmpClass)
                {
                    ++numAmpClasses;
                    prevAmpClass = isvm.AmpClassId;
                }
                // Relabels the first two items of the AES-mode entry as XLR and VDrive.
                if (isvm.ParamIndex == VdriveIndex)
                {
                    isvm.ViewModel.Items[0].Display = "XLR";
                    isvm.ViewModel.Items[1].Display = "VDrive";
                }
            }

            // With more than one run, the first entry of each run shows its amplifier label; a
            // list with a single class shows none.
            if (numAmpClasses > 1)
            {
                prevAmpClass = 0;
                foreach (InputSourceViewModel isvm in ViewModels)
                {
                    if (isvm.AmpClassId != prevAmpClass)
                    {
                        isvm.AmpTypeLabel = AmpLabel(isvm.AmpClassId);
                        isvm.AmpTypeVisibility = Visibility.Visible;
                        prevAmpClass = isvm.AmpClassId;
                    }
                }
            }
        }

        /// <summary>
        /// For each associated bandpass whose channel data resolves to a node, adds an AES-mode
        /// entry for class 140, then one entry per input-source pair, using the pair's position as
        /// the parameter index. Aliased circuits only feed amplifier classes already present, so
        /// they can attach state variables but never bring in a class of their own.
        /// </summary>
        private void SetUpInputSourceControls(IEnumerable<ICircuit> circuits, bool isAliased = false)
        {
            if (circuits == null || circuits.Count() == 0)
            {
                return;
            }

            foreach (var circuit in circuits)
            {
                foreach (var band in circuit.Bandpasses)
                {
                    if (band.IsAssociated)
                    {
                        Node node;
                        if (band.AssociatedBandpass is IChannelData channelData)
                        {
                            node = NodeCollectionManager.Instance.GetNodeByKey(channelData.DeviceKey);
                            if (node != null)
                            {
                                if (isAliased && ViewModels.Exists(vm => vm.AmpClassId == node.ClassID) == false)
                                {
                                    continue;
                                }
                                const byte defaultCommObjectInstance = 0;
                                const uint aesModeObjectId = 0x210000;
                                const ushort inputSourceSetting = 30;
                                ushort ampClassId = node.ClassID;
                                // 140 is the same value as 0x8C in AmpLabel.
                                if (ampClassId == 140) // called out in spec
                                {
                                    // AES mode PM 4x3500HD
                                    var svItem = new StateVariableItem(
                                        node.VirtualDevices[defaultCommObjectInstance].Objects[aesModeObjectId].StateVariables[inputSourceSetting]
                                    );
                                    AttachViewModel(svItem, ampClassId, VdriveIndex, "AES Mode");
                                }
                                // input source
                                InputSourceData data = PMAmplifierSVTableBasic.GetInputSourceData(node, channelData.ChannelNumber, false);
                                if (data != null)
                                {
                                    for (int idx = 0; idx < data.Pairs.Length; ++idx)
                                    {
                                        KeyValuePair<StateVariable, string> pair = data.Pairs[idx];
                                        var svItem = new StateVariableItem(pair.Key);
                                        AttachViewModel(svItem, ampClassId, idx, pair.Value);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
      
        /// <summary>
        /// Entries are keyed by amplifier class and parameter index. On a match, the state variable
        /// is attached unless an equal one is already there, so channels of the same class share
        /// one combo and the first label for a key is kept. Otherwise a new combo is created with
        /// NaN width and height, leaving its size to layout.
        /// </summary>
        private void AttachViewModel(StateVariableItem theSVI, ushort ampClassId, int paramIdx, string label)
        {
            var theIsvm = ViewModels.Find(mm => mm.AmpClassId == ampClassId && mm.ParamIndex == paramIdx);
            if (theIsvm != null)
            {
                if (theIsvm.ViewModel.StateVariableItems.Find(ss => ss.SV.Equals(theSVI.SV)) == null)
                {
                    theIsvm.ViewModel.Attach(theSVI);
                }
            }
            else
            {
                var theModel = new QMultiParameterModel();
                var theVM = new QComboViewModel(theModel);
                theVM.Size = new Size(Double.NaN, Double.NaN);
                theVM.Foreground = Brushes.WhiteSmoke;
                theVM.Attach(theSVI);
                var isvm = new InputSourceViewModel(theVM, label, ampClassId, paramIdx);
                ViewModels.Add(isvm);
                HasAssociation = true;
            }
        }

        /// <summary>
        /// Any class other than 0x4C and 0x8C gets the default label.
        /// </summary>
        private string AmpLabel(ushort ampClassId)
        {
            switch (ampClassId)
            {
                case 0x4C:
                    return "I-Tech HD Series";
                case 0x8C:
                    return "I-Tech 4x3500HD";
                default:
                    return "Drive Pack";
            }
        }

        /// <summary>
        /// Runs only when no combo was created, and looks only at the first bandpass of the first
        /// circuit. The speaker counts as analog when its node's Model string ends in "AN".
        /// </summary>
        private void CheckForAnalogSpeaker(List<ICircuit> circuits)
        {
            if (!HasAssociation && circuits.Count > 0 && circuits[0] != null)
            {
                ICircuit circuit = circuits[0];
                if (circuit.Bandpasses.Count > 0 && circuit.Bandpasses[0] != null)
                {
                    IBandpass band = circuit.Bandpasses[0];
                    if (band.IsAssociated)
                    {
                        if (band.AssociatedBandpass is IChannelData channelData)
                        {
                            Node node = NodeCollectionManager.Instance.GetNodeByKey(channelData.DeviceKey);
                            if (node != null && node.Model != null)
                            {
                                if (node.Model.EndsWith("AN"))
                                {
                                    IsAnalogSpeaker = true;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Disposes each combo view model; the list itself is kept.
        /// </summary>
        public void Dispose()
        {
            foreach (InputSourceViewModel isvm in ViewModels)
            {
                isvm.ViewModel.Dispose();
            }
        }

        /// <summary>
        /// Divides a fixed 1.6 by the surface scale: at scale 2 the control is drawn at 0.8, and
        /// with no surface service at 1.6. This only applies when LayoutTransform is a
        /// ScaleTransform.
        /// </summary>
        private void InputSourceSelector_OnLoaded(object sender, RoutedEventArgs e)
        {
            if (LayoutTransform is ScaleTransform scaleTransform)
            {
                double zoom = ServiceLocator.Instance.GetService<ISurface>()?.Scale ?? 1;
                scaleTransform.ScaleX = 1.600 / zoom;
                scaleTransform.ScaleY = 1.600 / zoom;
            }
        }

        /// <summary>
        /// Returns true for every mouse-down, whatever the event arguments.
        /// </summary>
        public bool HandleSelectionCanvasMouseDown(MouseButtonEventArgs e)
        {
            return true;
        }
    }
}
