namespace PMComponents.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media;
    using Components;
    using Components.ViewModels;
    using Foundation;
    using Foundation.Interfaces;
    using TELTANEX.VALRIBEX.Storage;
    using PMComponents.Interfaces;
    using PMComponents.Models;
    using Utilities;
    using Utilities.ViewModels;

    /// <summary>
    /// This view model containing the Master spinner and This On/Off button and Circuit spinner and Circuits On/Off button
    /// </summary>
    public sealed class MasterDelayViewModel : INotifyPropertyChanged, IBlockMouseCapture
    {
        /// <summary>
        ///  The Spinner view model and model
        /// </summary>
        public QSpinnerViewModel SpinnerVM { get; set; }

        /// <summary>
        ///  The Master Delay model containing information about the Master Delay
        /// </summary>
        public MasterDelayModel Model { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="MasterDelayViewModel" /> class.
        /// </summary>
        /// <param name="parent"></param>
        public MasterDelayViewModel(CircuitContainerControl parent)
        {
            // The handler detaches the spinner's PropertyChanged subscription and disposes the
            // spinner when the parent clears delay spinners.
            parent.ClearDelaySpinner += Parent_ClearDelaySpinner;
            Model = new MasterDelayModel(parent);

            // Check if this is Coarse or Fine Delay Control
            PMMonitorParameterType parameterType = parent.Parameters.IsTopLevelSpinner ? PMMonitorParameterType.MasterDelay : PMMonitorParameterType.CircuitDelay;

            // Create and setup Spinner
            SpinnerVM = new QSpinnerViewModel(new QSubrangedModel());
            // For Template Sub-fill or Distributed Fill Arrays use the Template Model SVs for the Coarse Delay Spinner
            List<IStateVariableItem> svList;
            // A top-level spinner on a Sub-fill or Distributed Fill template drives the coarse
            // delays of every associated array, not just its own circuits.
            if (parameterType == PMMonitorParameterType.MasterDelay && parent.Parameters.IsSubStackOrDistFill)
            {
                // Coarse Delay Spinner for this Template Array needs to control the Coarse Delays for all of the
                // Template Arrays that include/reference this Master Delay
                svList = GetTemplateCoarseDelaySVs();
            }
            else
            {
                 svList = DelayControlsHelpers.LookupStateVariables(parent, parameterType);
            }
            // The state variables must be assigned before SetupDelaySpinner so the spinner is
            // configured against the list it will control.
            SpinnerVM.StateVariableItems = svList;
            DelayControlsHelpers.SetupDelaySpinner(DelayControlsHelpers.DelayModeToString(parent.CircuitDisplay), SpinnerVM);
            // Seeded before subscribing so the first Display change logs a real old -> new pair
            // instead of a null old value.
            _previousDelayValue = SpinnerVM.Display;
            SpinnerVM.PropertyChanged += OnDelaySpinnerValueChanged;

            // The bypass SV lists must be set before GetDelayByPassFromSvs, which reads them to
            // initialise the button states.
            Model.CoarseDelayBypassSVs = DelayControlsHelpers.GetSVs(parent.Parameters.Circuits, PMMonitorParameterType.DelayCirOnOffCoarse);
            Model.FineDelayBypassSVs = DelayControlsHelpers.GetSVs(parent.Parameters.Circuits, PMMonitorParameterType.DelayCirOnOffFine);
            GetDelayByPassFromSvs();

            // Associate this instance with the SpeakerCollectionBaseViewModel instance
            if (parent.ContainerVM is SpeakerCollectionBaseViewModel viewModel)
            {
                if (parent.Parameters.IsTopLevelSpinner)
                {
                    // The top-level spinner becomes the array's single MasterDelay; a later one
                    // for the same array replaces it.
                    viewModel.MasterDelay = this;
                }
                else
                {
                    viewModel.FineDelays.Add(this);
                    // Every fine delay already registered is re-enabled from this instance's
                    // circuit state, which is still the default true here because the constructor
                    // never changes it.
                    viewModel.FineDelays.ForEach(d =>
                    {
                        // The Circuit Delay control should also include the logic for spinner enable
                        d.SpinnerVM.IsEnabled = _circuitEnableOn;
                    });
                }
            }
        }

        private void Parent_ClearDelaySpinner()
        {
            SpinnerVM.PropertyChanged -= OnDelaySpinnerValueChanged;
            SpinnerVM.Dispose();
        }

        private bool _masterEnableOn = true;
        private bool _circuitEnableOn = true;
        private string _previousDelayValue;
        private readonly Brush _onColor = Brushes.Green;
        private readonly Brush _offColor = Brushes.Gray;

        /// <summary>
        /// Set the delayBy button state from SFPM variables
        /// </summary>
        private void GetDelayByPassFromSvs()
        {
            #region Master

            // Master-Delay-Bypass-Coarse vs. IsMasterEnable
            if (this.Model != null && this.Model.CoarseDelayBypassSVs != null)
            {
                IStateVariableItem delayBypassCoarseItem = this.Model.CoarseDelayBypassSVs.FirstOrDefault();
                if (delayBypassCoarseItem != null)
                {
                    // We only need to check one SV for delays, since they are all synced across all SVs of same parameter
                    long masterEnableOn = Convert.ToInt64(delayBypassCoarseItem.SV.Value);

                    // SV value 0 means the delay is not bypassed (ON) and 1 means bypassed (OFF),
                    // so ON maps to 0.
                    long shouldBeMasterEnableVal = this._masterEnableOn ? 0 : 1;

                    if (masterEnableOn != shouldBeMasterEnableVal)
                    {
                        // Any SV value other than 1 counts as ON; going through the property also
                        // writes the SVs and syncs aliased arrays.
                        this.MasterEnableOn = masterEnableOn == 1 ? false : true;
                    }

                    // Now, before we sync with parent, do the associated delay groups and make sure they're in sync.
                    if (!this.MasterEnableOn)
                    {
                        // When the hardware says OFF, every aliased array's master delay is forced
                        // OFF so they cannot disagree.
                        foreach (ICircuitableContainerViewModel containerVM in Model.Parent.ContainerVM.GetAliasedViewModels())
                        {
                            if (containerVM is SpeakerCollectionBaseViewModel scVM)
                            {
                                // Master Delay -ON
                                if (scVM.MasterDelay != null && scVM.MasterDelay.MasterEnableOn)
                                {
                                    scVM.MasterDelay.MasterEnableOn = false;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Template SVs, sync OFF if ANY are OFF
                    foreach (ICircuitableContainerViewModel containerVM in Model.Parent.ContainerVM.GetAliasedViewModels())
                    {
                        if (containerVM is SpeakerCollectionBaseViewModel scVM)
                        {
                            if (scVM.MasterDelay != null && !scVM.MasterDelay.MasterEnableOn)
                            {
                                // One is OFF, turn ours OFF
                                this.MasterEnableOn = false;
                                // One OFF aliased array is enough to turn this one OFF, so
                                // scanning stops at the first.
                                break;
                            }
                        }
                    }
                }
                // Colour and text are set directly because the setter does not run when the value
                // did not change; no change notification is raised here.
                this.MasterEnableColor = this._masterEnableOn ? this._onColor : this._offColor;
                this.MasterButtonText = this._masterEnableOn ? "MASTER\nON" : "MASTER\nOFF";
            }

            #endregion Master

            #region Circuit

            // cric-Delay-Bypass-Fine vs. IsCircuitEnable
            if (this.Model != null && this.Model.FineDelayBypassSVs != null)
            {
                IStateVariableItem delayBypassFineItem = this.Model.FineDelayBypassSVs.FirstOrDefault();
                if (delayBypassFineItem != null)
                {
                    // Same encoding as the coarse bypass: 0 is ON, 1 is bypassed.
                    long circuitEnableOn = Convert.ToInt64(delayBypassFineItem.SV.Value);

                    long shouldBeCircuitEnableVal = this._circuitEnableOn ? 0 : 1;

                    if (circuitEnableOn != shouldBeCircuitEnableVal)
                    {
                        this.CircuitEnableOn = circuitEnableOn == 1 ? false : true;
                    }

                    // Now, before we sync with parent, do the associated delay groups and make sure they're in sync.
                    if (!this.CircuitEnableOn)
                    {
                        // A circuit OFF read from hardware is pushed to every aliased array's
                        // circuit setting.
                        foreach (ICircuitableContainerViewModel containerVM in Model.Parent.ContainerVM.GetAliasedViewModels())
                        {
                            if (containerVM is SpeakerCollectionBaseViewModel scVM)
                            {
                                // Circuit Delay -ON
                                if (scVM.MasterDelay != null && scVM.MasterDelay.CircuitEnableOn)
                                {
                                    scVM.MasterDelay.CircuitEnableOn = false;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Template Sub-fill or Distributed Fill SVs, sync OFF if ANY are OFF
                    foreach (ICircuitableContainerViewModel containerVM in Model.Parent.ContainerVM.GetAliasedViewModels())
                    {
                        if (containerVM is SpeakerCollectionBaseViewModel scVM)
                        {
                            if (scVM.MasterDelay != null && !scVM.MasterDelay.CircuitEnableOn)
                            {
                                // One is OFF, turn ours OFF
                                this.CircuitEnableOn = false;
                                // Any aliased array with circuits OFF turns this one OFF; the rest
                                // need not be checked.
                                break;
                            }
                        }
                    }
                }

                // Refreshed unconditionally, since the setter's early return leaves these unset
                // when nothing changed.
                this.CircuitEnableColor = this._circuitEnableOn ? this._onColor : this._offColor;
                this.CircuitButtonText = this._circuitEnableOn ? "CIRCUITS\nON" : "CIRCUITS\nOFF";
            }

            #endregion Circuit
        }

        /// <summary>
        /// return the the total height for this control.
        /// </summary>
        /// <value>The height.</value>
        public int Height
        {
            get { return 350; }
        }

        /// <summary>
        /// return the the total width for this control.
        /// </summary>
        /// <value>The width.</value>
        public int Width
        {
            // Request to be smaller if not enable -reorder to 8
            get { return Model.HasEnable ? (350 + 250) : (350); }
        }

        /// <summary>
        /// return the button width for this control.
        /// </summary>
        /// <value>The width.</value>
        public int ButtonWidth { get { return Model.HasEnable ? (Width - SpinnerWidth) : 0; } }

        /// <summary>
        /// return the button height for this control.
        /// </summary>
        /// <value>The height.</value>
        public int ButtonHeight { get { return Height / 2; } }

        /// <summary>
        /// did this control have enable buttons or not
        /// </summary>
        [Browsable(false)]
        public bool HasEnable
        { // Request to be smaller if not enable
            // Width, ButtonWidth and ButtonVisibility all derive from this flag, but only
            // HasEnable is announced when it changes.
            get { return Model.HasEnable; }
            set
            {
                if (Model.HasEnable == value)
                    return;

                Model.HasEnable = value;
                this.OnPropertyChanged("HasEnable");
            }
        }

        /// <summary>
        /// return the spinner width for this control.
        /// </summary>
        /// <value>The width.</value>
        public int SpinnerWidth { get { return Height; } }

        /// <summary>
        /// determine the visibility of the buttons
        /// </summary>
        public Visibility ButtonVisibility { get { return Model.HasEnable ? Visibility.Visible : Visibility.Collapsed; } }

        /// <summary>
        /// Are the delays enabled, this is sfpm specific.
        /// </summary>
        public bool MasterEnableOn
        {
            get { return _masterEnableOn; }
            set
            {
                // The equality check ends the recursion, since arrays this setter updates may call
                // back into this instance.
                if (_masterEnableOn == value)
                    return;

                _masterEnableOn = value;
                string arrayName = this.Model.Parent.ContainerVM?.CircuitGridModel?.Name ?? "Unknown";
                HLogger.Information($"Master Delay for Array '{arrayName}': {(_masterEnableOn ? "ON" : "OFF")}");

                MasterEnableColor = _masterEnableOn ? _onColor : _offColor;
                MasterButtonText = _masterEnableOn ? "MASTER\nON" : "MASTER\nOFF";

                // Update the SV for Master Delay Enable
                foreach (IStateVariableItem item in this.Model.CoarseDelayBypassSVs)
                {
                    // The SV holds the bypass flag, so it is written as the inverse of the enable
                    // state.
                    DelayControlsHelpers.SetDelayBypassSV(this, item, !_masterEnableOn);
                }

                // Synchronize Master Delay Enable across all Speaker Collections associated with this Master Delay VM
                SynchronizeWithTemplateArrays(isMaster: true);

                OnPropertyChanged("MasterEnableColor");
                OnPropertyChanged("MasterButtonText");

                // Spinner
                SpinnerVM.IsEnabled = _masterEnableOn;

                SpeakerCollectionBaseViewModel speakerArray = this.Model.Parent.ContainerVM as SpeakerCollectionBaseViewModel;
                // The spinner and SVs are already updated; only propagation to associated arrays
                // needs a speaker array.
                if (speakerArray == null)
                    return;

                // Also do the associated Arrays!
                List<ICircuitableContainerViewModel> arrays = GroupingToolboxViewModel.AssociatedArraysForDelays(speakerArray.Model.Key);
                if (arrays == null || arrays.Count == 0)
                    return;

                foreach (ICircuitableContainerViewModel cvm in arrays)
                {
                    speakerArray = cvm as SpeakerCollectionBaseViewModel;
                    if (speakerArray != null)
                    {
                        if (speakerArray.MasterDelay != null)
                        {
                            // Master ON
                            speakerArray.MasterDelay.SpinnerVM.IsEnabled = _masterEnableOn;
                            // Setting the associated array's MasterEnableOn recurses into that
                            // instance; it stops because the equality check returns early once the
                            // value matches.
                            speakerArray.MasterDelay.MasterEnableOn = _masterEnableOn;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the master button text.
        /// </summary>
        /// <value>The master button text.</value>
        public string MasterButtonText { get; set; }

        /// <summary>
        /// Is the seting for the circuits On or off, this is sfpm specific
        /// </summary>
        public bool CircuitEnableOn
        {
            get { return _circuitEnableOn; }
            set
            {
                if (_circuitEnableOn == value)
                    return;

                // The field is set before propagation so nested setters that read back see the new
                // value and stop.
                _circuitEnableOn = value;
                string arrayName = this.Model.Parent.ContainerVM?.CircuitGridModel?.Name ?? "Unknown";
                HLogger.Information($"Circuit Delays for Array '{arrayName}': {(_circuitEnableOn ? "ON" : "OFF")}");
                CircuitEnableColor = _circuitEnableOn ? _onColor : _offColor;
                CircuitButtonText = _circuitEnableOn ? "CIRCUITS\nON" : "CIRCUITS\nOFF";

                #region Update Model/Hardware

                // Update the SV for Circuit Delay Enable
                foreach (IStateVariableItem item in this.Model.FineDelayBypassSVs)
                {
                    // Written inverted, as the SV stores bypass rather than enable.
                    DelayControlsHelpers.SetDelayBypassSV(this, item, !_circuitEnableOn);
                }

                #endregion Update Model/Hardware


                // Synchronize Circuit Delay Enable across all Speaker Collections associated with this Master Delay VM
                SynchronizeWithTemplateArrays(isMaster: false);

                OnPropertyChanged("CircuitEnableColor");
                OnPropertyChanged("CircuitButtonText");

                SpeakerCollectionBaseViewModel speakerArray = this.Model.Parent.ContainerVM as SpeakerCollectionBaseViewModel;
                if (speakerArray == null)
                    return;

                // sync the button
                speakerArray.FineDelays.ForEach(d =>
                {
                    // The Circuit Delay control should also include the logic for spinner enable
                    d.SpinnerVM.IsEnabled = _circuitEnableOn;
                });

                // Also do the associated Arrays!
                List<ICircuitableContainerViewModel> arrays = GroupingToolboxViewModel.AssociatedArraysForDelays(speakerArray.Model.Key);
                if (arrays == null || arrays.Count == 0)
                    return;

                foreach (ICircuitableContainerViewModel cvm in arrays)
                {
                    speakerArray = cvm as SpeakerCollectionBaseViewModel;
                    if (speakerArray != null)
                    {
                        // Circuit Delay Spinner, sync it for Sub-fill and Dist Fill Arrays

                        if (speakerArray.FineDelays != null)
                        {
                            speakerArray.FineDelays.ForEach(d =>
                            {
                                // When a circuit delay is ON, the spinner is relevant, otherwise users cannot type into it, and that's confusing
                                d.SpinnerVM.IsEnabled = _circuitEnableOn;
                            });
                        }

                        // Circuit Delay Button
                        if (speakerArray.MasterDelay != null)
                        {
                            // Recursion through the associated array's setter stops once its value
                            // matches.
                            speakerArray.MasterDelay.CircuitEnableOn = _circuitEnableOn;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the critly button text.
        /// </summary>
        /// <value>The critly button text.</value>
        public string CircuitButtonText { get; set; }

        /// <summary>
        /// Gets the master enable color.
        /// </summary>
        /// <value>The master enable color.</value>
        public Brush MasterEnableColor { get; set; }

        /// <summary>
        /// Gets the criy enable color.
        /// </summary>
        /// <value>The criy enable color.</value>
        public Brush CircuitEnableColor { get; set; }

        /// <summary>
        /// Ons the master enable click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        public void MasterEnableClick(object sender, RoutedEventArgs e)
        {
            this.MasterEnableOn = !this.MasterEnableOn;
        }


        /// <summary>
        /// Ons the cri enable click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        public void CircuitEnableClick(object sender, RoutedEventArgs e)
        {
            this.CircuitEnableOn = !this.CircuitEnableOn;
        }

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Implementation of INotifyPropertyChanged
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Function to raise the PropertyChanged event
        /// </summary>
        /// <param name="propertyName"></param>
        private void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        private void OnDelaySpinnerValueChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only Display changes are logged; other spinner property changes are ignored.
            if (e.PropertyName == "Display")
            {
                if (sender is QSpinnerViewModel spinnerVM)
                {
                    string arrayName = this.Model.Parent.ContainerVM?.CircuitGridModel?.Name ?? "Unknown";
                    string newDelay = spinnerVM.Display;

                    // Duplicate notifications of the same text are not logged twice.
                    if (_previousDelayValue != newDelay)
                    {
                        string delayType;
                        if (this.Model.Parent.Parameters.IsTopLevelSpinner)
                        {
                            delayType = $"Array Delay for Array '{arrayName}'";
                        }
                        else
                        {
                            // For circuit delays, include circuit identifier
                            string circuitId = this.Model.Parent.GetCircuitIdentifier();
                            delayType = $"Circuit Delay for {circuitId} '{arrayName}'";
                        }

                        HLogger.Information($"{delayType}: {_previousDelayValue} -> {newDelay}");
                        // Stored so the next change logs this value as its starting point.
                        _previousDelayValue = newDelay;
                    }
                }
            }
        }

        /// <summary>
        /// Synchronize Master/Circuit Delay ON/OFF enable state across associated Arrays (for Distributed Fill and Sub Array Templates)
        /// </summary>
        /// <param name="isMaster"></param>
        private void SynchronizeWithTemplateArrays(bool isMaster)
        {
                // Now, before we sync with parent, do the associated delay groups and make sure they're in sync.
                foreach (ICircuitableContainerViewModel containerVM in Model.Parent.ContainerVM.GetAliasedViewModels())
                {
                    if (containerVM is SpeakerCollectionBaseViewModel scVM)
                    {
                        if (scVM.MasterDelay != null)
                        {
                            if (isMaster)
                                scVM.MasterDelay.MasterEnableOn = this.MasterEnableOn;
                            else
                                scVM.MasterDelay.CircuitEnableOn = this.CircuitEnableOn;
                        }
                    }
                }
        }

        /// <summary>
        /// Collects MasterDelay SVs from every bandpass of every associated array; returns an empty
        /// list when there is no speaker array or no associated arrays.
        /// </summary>
        private List<IStateVariableItem> GetTemplateCoarseDelaySVs()
        {
            List<IStateVariableItem> list = new List<IStateVariableItem>();

            SpeakerCollectionBaseViewModel scVM = Model.Parent.ContainerVM as SpeakerCollectionBaseViewModel;
            if (scVM == null)
                return list;

            List<ICircuitableContainerViewModel> arrays = GroupingToolboxViewModel.AssociatedArraysForDelays(scVM.Model.Key);
            if (arrays == null || arrays.Count == 0)
                return list;

            foreach (ICircuitableContainerViewModel cvm in arrays)
            {
                scVM = cvm as SpeakerCollectionBaseViewModel;
                if (scVM != null)
                {
                    foreach (IBandpass bpVM in scVM.GetBandpasses())
                    {
                        DelayControlsHelpers.PopulateSVList(list, bpVM, PMMonitorParameterType.MasterDelay);
                    }
                }
            }

            return list;
        }
    }
}
