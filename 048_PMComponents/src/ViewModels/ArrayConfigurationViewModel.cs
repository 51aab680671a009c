/*
 * Runs the modal dialog that edits one speaker array's name, circuit modes, sub and smallbox
 * modes, main and sub rack templates, VRack wiring, mirroring, orientation and spare-channel
 * options. The constructor copies the model's starting values into fields, and from then on the
 * property setters and selection handlers write straight into the shared model. A setter that may
 * discard LAC or group EQ data first writes the new value, then asks through VerifyDataDeletion or
 * VerifyBandpassDataDeletion, and puts the old value back if the user refuses. The ChangesAffect*
 * methods compare the live model against those starting copies. OK and Amplify run
 * FinalizeChanges, which can re-circuit this array and its linked arrays. Cancel, or any close
 * that does not clear _isCancelled, leads OnDeactivate to write the starting copies back through
 * RevertViewModel.
 */
using Caliburn.Micro;
using PMComponents.Controls;
using PMComponents.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Foundation;
using Foundation.Events;
using Foundation.Interfaces;
using Foundation.Interfaces.PMComponents;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Storage.Interfaces;
using Storage.RackBuilder;

namespace PMComponents.ViewModels
{
    /// <summary>
    /// Caliburn Screen behind the array configuration window. It has no model of its own: every
    /// edit changes the CircuitableGriddedNodeCollection it was opened on.
    /// </summary>
    public class ArrayConfigurationViewModel : Screen
    {
        readonly IStateMachine _stateMachine;
        readonly CircuitableGriddedNodeCollection _model;
        readonly ISpeakerCollectionBaseViewModel _viewModel;
        /// <summary>
        /// Starting top-box circuit mode. It is not readonly because CheckCircuiting may replace it
        /// with a mode inferred from the circuits. Change detection compares against it and
        /// RevertViewModel restores it.
        /// </summary>
        BasicCircuitModes _topboxCircuitMode;
        /// <summary>
        /// Starting subwoofer circuit mode. Like the top-box copy, CheckCircuiting may overwrite it
        /// during construction before it becomes the baseline.
        /// </summary>
        BasicCircuitModes _subwooferCircuitMode;
        /// <summary>
        /// Main rack at open. It is the baseline for AreEquivalentRacks and for revert. When it is
        /// null, VerifyDataDeletion returns true without prompting.
        /// </summary>
        readonly IRackTemplate _savedRackTemplate;
        readonly IRackTemplate _subTemplate;
        readonly SubwooferModes _subMode;
        readonly LowFrequencyModes _lowFreqMode;
        readonly SmallboxModes _smallboxMode;
        readonly VTX_V20Modes _vtxV20Mode;
        /// <summary>
        /// Output wiring of the main and sub VRacks at open. They stay at the enum default when the
        /// rack is not a VRack. RevertViewModel writes them back. _subWiringMode is also the wiring
        /// given to a new sub VRack chosen before the window has rendered.
        /// </summary>
        readonly VRackOutputWiringModes _wiringMode;
        readonly VRackOutputWiringModes _subWiringMode;
        readonly Mirroring _mirroringSelected;
        readonly IAssociateAmpsUtility _associateAmpsUtility;
        readonly IGroupingToolboxViewModel _groupingToolboxVM;
        /// <summary>
        /// Wiring options bound to the wiring combos. RefreshVRackWiringMode clears and refills
        /// these same instances, so the bindings never need to be replaced.
        /// </summary>
        readonly ObservableCollection<VRackOutputWiringModes> _vrackWiringModes;
        readonly ObservableCollection<VRackOutputWiringModes> _subVRackWiringModes;
        /// <summary>
        /// Name being edited. _name keeps the name at open for logging and for the rename check in
        /// FinalizeChanges.
        /// </summary>
        private string _localName;
        /// <summary>
        /// Cached change flags that IsAmplifiableConfiguration reads. Each selection handler
        /// recomputes them from the ChangesAffect* methods after it changes the model.
        /// </summary>
        private bool _isCircuitingChanged;
        private bool _isAmplificationChanged;
        private bool _isLowFreqChanged;
        readonly private string _name;
        readonly bool _haveTopBox;
        readonly bool _haveSub;
        /// <summary>
        /// Stays true until DataLoaded runs. While it is true, SubTemplateSelectionChanged ignores
        /// events, so setting the initial combo index cannot change the sub template.
        /// </summary>
        private bool _isLoading = true;
        /// <summary>
        /// Starts true, so any close that does not pass through CloseWindow(false) or OnAmplify
        /// counts as a cancel and OnDeactivate reverts the model.
        /// </summary>
        private bool _isCancelled = true;
        private string _orientation;
        /// <summary>
        /// Orientation at open. It and _orientation stay null when the array cannot rotate.
        /// </summary>
        readonly private string _orientationOrig;
        readonly bool _canRotate;
        readonly bool _useSpareChannels;
        readonly HouseOrientation _spareChannelRackOrientation;
        readonly HouseOrientation _associatedRackOrientation;
        readonly SpeakerTuningData _tuningData;
        readonly IEventAggregator _events;
        readonly IPMNodeCollectionManager _pmNCM;
        private bool _isGenericSpeakerError = false;
        private GenericSpeaker _genericSpeaker;
        private bool _hasVRX;
        private bool _hasVTX_M20;
        /// <summary>
        /// Entries in the rack combos. The two VRack strings stand for fresh VRack templates,
        /// because TemplateSelectionList leaves VRackTemplate instances out of the stored
        /// templates.
        /// </summary>
        private const string NoneStr = "None";
        private const string NewVRack12000Item = "VRack12000";
        private const string NewVRack_4X3500Item = "VRack4x3500";
        private const string CreateCustomRackItem = "Create Custom Rack...";
        private const string InvalidCustomCircuitErrorText = "Invalid custom circuit";
        private const string InvalidRackErrorText = "The selected rack(s) do not amplify the entire array. " +
                                                    "You can select a different rack or add a secondary rack to increase coverage.";
        /// <summary>
        /// Initialization-type SuspendAction held from construction until OK, Amplify or
        /// deactivation disposes it.
        /// </summary>
        private readonly SuspendAction _suspend;
        private string _genericSpeakerErrorText;
        private IEnumerable<VRackOutputWiringModes> _rackTemplatesPreviewList;
        private int _rackTemplatesPreviewSelectedIndex;
        private VRackOutputWiringModes? _rackTemplatesPreviewSelectedItem;
        /// <summary>
        /// Set once the user agrees to discard data. After that, both Verify* methods return true
        /// without asking again. A refusal stores false, so the next change prompts again.
        /// </summary>
        private bool _hasDiscardedData;
        /// <summary>
        /// Index bound to the sub-template combo. DataLoaded sets it from the sub template saved at
        /// open.
        /// </summary>
        private int _subTemplateSelectedIndex;
        /// <summary>
        /// Result of the verification in the last TopBoxCircuitMode set. The SubwooferCircuitMode
        /// setter sets TopBoxCircuitMode and then reads this field to learn whether the user
        /// accepted.
        /// </summary>
        private bool _topBoxCircuitModeVerifyDataDeletion;

        /// <summary>
        /// Wires up the dependencies and takes the baseline copies. It then infers the circuit
        /// modes, builds the option lists, backs up the grouping tree and shows the wait cursor
        /// until the dialog closes.
        /// </summary>
        public ArrayConfigurationViewModel(Window owner, ISpeakerCollectionBaseViewModel collectionVM, 
                                         IStateMachine stateMachine, IAssociateAmpsUtility associateAmpsUtility, 
                                         IEventAggregator events, IGroupingToolboxViewModel groupingToolboxVM, 
                                         IPMNodeCollectionManager pmNCM)
        {
            Foundation.HLogger.Debug("Constructor: Entry - collectionVM=" + collectionVM?.GetType().Name + ", stateMachine=" + stateMachine?.GetType().Name);
            // The guard receives owner, collectionVM, stateMachine, associateAmpsUtility, events
            // and pmNCM. groupingToolboxVM is not in that list.
            Foundation.GuardClause.Confirm("ArrayConfigurationDialog", new object[] { owner, collectionVM, stateMachine, associateAmpsUtility, events, pmNCM });
            this._stateMachine = stateMachine;
            this._associateAmpsUtility = associateAmpsUtility;
            this._events = events;
            this._groupingToolboxVM = groupingToolboxVM;
            this._pmNCM = pmNCM;

            this._model = collectionVM.CircuitGridModel;
            this._viewModel = collectionVM;
            Foundation.HLogger.Trace("Constructor: Model initialized - Name=" + this._model?.Name);

            this._name = this._model.Name;
            this._localName = this._name;
            Foundation.HLogger.Debug("[Array: " + this._name + "] Constructor: Array name set to '" + this._name + "'");

            var models = SpeakerArrayHelpers.GetAllModels(_model);

            // An array can have both flags set. An array with no models leaves both false, and in
            // that case SubwooferCircuitingVisibility still shows because it only needs no top
            // boxes.
            this._haveTopBox = models.FirstOrDefault(m => !m.IsSub) != null;
            this._haveSub = models.FirstOrDefault(m => m.IsSub) != null;
            Foundation.HLogger.Debug(string.Format("[Array: {0}] Constructor: Speaker configuration - haveTopBox={1}, haveSub={2}, modelCount={3}",
                this._name, this._haveTopBox, this._haveSub, models?.Count()));

            // These baseline copies are taken before CheckCircuiting runs, so the circuit-mode
            // copies can still be replaced by inferred modes.
            this._topboxCircuitMode = this._model.TopBoxCircuitMode;
            this._subwooferCircuitMode = this._model.SubwooferCircuitMode;
            this._savedRackTemplate = this._model.RackTemplate;
            this._subTemplate = this._model.SubTemplate;
            this._subMode = this._model.SubMode;
            // The low-frequency baseline is taken from the saved rack's labels; a model with no
            // rack template yet counts as a single low-frequency driver.
            this._lowFreqMode = this.LowFreqMode(this._savedRackTemplate);
            this._smallboxMode = this._model.SmallboxMode;
            this._vtxV20Mode = this._model.VTX_V20Mode;
            this._mirroringSelected = this._model.MirroringSelected;
            this._tuningData = this._model.TuningData;
            Foundation.HLogger.Debug(string.Format("[Array: {0}] Constructor: Initial modes - topBoxCircuitMode={1}, subwooferCircuitMode={2}, subMode={3}, smallboxMode={4}, vtxV20Mode={5}",
                this._name, this._topboxCircuitMode, this._subwooferCircuitMode, this._subMode, this._smallboxMode, this._vtxV20Mode));
            Foundation.HLogger.Debug("[Array: " + this._name + "] Constructor: Templates - rackTemplate=" + this._savedRackTemplate?.ProductName + 
                ", subTemplate=" + this._subTemplate?.ProductName);

            // Orientation options
            if (this._viewModel is ICanChangeOrientation canOrientateViewModel && this._model.CanRotate) {
                this._canRotate = true;
                this._orientation = canOrientateViewModel.Orientation;
                this._orientationOrig = this._orientation;
                this.OrientationChoices = canOrientateViewModel.GetOrientationOptions();
                Foundation.HLogger.Trace(string.Format("[Array: {0}] Constructor: Orientation enabled - orientation={1}, canRotate={2}",
                    this._name, this._orientation, this._canRotate));
            } else {
                this._canRotate = false;
                Foundation.HLogger.Trace(string.Format("[Array: {0}] Constructor: Orientation disabled - canRotate={1}", this._name, this._canRotate));
            }

            // Mirroring options
            if (this._model.IsMirroringPossible) {
                this.MirroringChoices = new ObservableCollection<Mirroring> {
                    Mirroring.None,
                    Mirroring.Mirror
                };
                Foundation.HLogger.Debug(string.Format("[Array: {0}] Constructor: Mirroring enabled - mirroringSelected={1}", this._name, this._mirroringSelected));
            }

            // Runs after the mode copies are taken and may write inferred modes into both the
            // copies and the model. The spare-channel copies that follow are taken after it.
            this.CheckCircuiting();
            this._useSpareChannels = this._model.UseSpareChannels;
            this._spareChannelRackOrientation = this._model.SpareChannelRackOrientation;
            this._associatedRackOrientation = this._model.AssociatedRackOrientation;

            this._vrackWiringModes = new ObservableCollection<VRackOutputWiringModes>();
            // Wiring copies and option lists are filled only for VRack templates. For any other
            // rack the lists stay empty.
            if (this._savedRackTemplate is VRackTemplate vrackTemplate) {
                this._wiringMode = vrackTemplate.OutputWiringMode;
                this.RefreshVRackWiringMode(this._vrackWiringModes, this._savedRackTemplate);
            }

            this._subVRackWiringModes = new ObservableCollection<VRackOutputWiringModes>();
            if (this._subTemplate is VRackTemplate subVrackTemplate) {
                this._subWiringMode = subVrackTemplate.OutputWiringMode;
                this.RefreshVRackWiringMode(this._subVRackWiringModes, this._subTemplate, isSubTemplate: true);
            }

            this.SetSubwooferChoices();
            this.CheckForSmallbox();
            this.CheckForGenericSpeaker();
            this.UpdateGenericSpeakerErrorText();
            this.UpdateAutoRackTemplates();
            this.SetRackTemplatePreviewSelectedItem();

            Foundation.HLogger.Trace("[Array: " + this._name + "] Constructor: Initializing grouping tree");
            // The tree is built first and then backed up. CloseWindow restores this backup whether
            // the dialog is accepted or cancelled.
            this._groupingToolboxVM.InitializeTree();
            Foundation.HLogger.Trace("[Array: " + this._name + "] Constructor: Backing up array configuration");
            this._groupingToolboxVM.ArrayConfigurationBackup();

            // Populate LAC data for linked arrays
            Foundation.HLogger.Trace("[Array: " + this._name + "] Constructor: Populating LAC data for linked arrays");
            // Each linked array rebuilds its LAC data. It passes whether its tuning data had
            // already been marked Sent.
            this._model
                .GetLinkedArrays(true)
                .ForEach(cgnc => {
                    var wasSent = cgnc.TuningData.SendFlag == TuningDataStatus.Sent;
                    cgnc.PopulateLacData(wasSent);
                });

            // The suspend and the wait cursor stay in effect while the dialog is open.
            // CloseWindow, OnAmplify and OnDeactivate later dispose the suspend and publish the
            // arrow cursor.
            this._suspend = new SuspendAction(SuspendAction.SuspendActionType.Initialization);
            this._events.Publish(new SystemEvents(SystemAction.ChangeToWaitCursor), null);
            Foundation.HLogger.Information("[Array: " + this._name + "] Constructor: Exit - Array configuration dialog initialized for '" + this._name + "'");
        }

        /// <summary>
        /// Asks the current circuit list whether the live main and sub racks can amplify it. The
        /// reinitialize argument is true as soon as any cached change flag is set, so the check is
        /// made as if the array had been re-circuited.
        /// </summary>
        private bool IsAmplifiableConfiguration
        {
            get
            {
                var reinitializeAmpsNeeded = _isCircuitingChanged || _isAmplificationChanged || _isLowFreqChanged;
                return this._model.GetCircuits()
                    .CanBeAmplified(_model.RackTemplate, _model.SubTemplate, _model, reinitializeAmpsNeeded);
            }
        }

        /// <summary>
        /// Changes only _localName. The new name reaches the rest of the program only when
        /// FinalizeChanges publishes CollectionNameChangedEvent.
        /// </summary>
        public string Name
        {
            get => this._localName;
            set
            {
                Foundation.HLogger.Debug("[Array: " + this._name + "] Name: Changing from '" + this._localName + "' to '" + value + "'");
                this._localName = value;
                NotifyOfPropertyChange(() => Name);
            }
        }

        public IEnumerable<string> OrientationChoices { get; private set; }

        public VRackOutputWiringModes VRackWiringMode
        {
            get
            {
                // Reads the wiring from the live main rack on every call. For a non-VRack rack it
                // returns a fixed default.
                if (this._model.RackTemplate is VRackTemplate vrackTemplate) {
                    return vrackTemplate.OutputWiringMode;
                }

                return VRackOutputWiringModes.Circuit1_1_Circuit_1_2; // Returned when the rack is not VRack
            }

            set
            {
                if(!(this._model.RackTemplate is VRackTemplate vrackTemplate)) {
                    Foundation.HLogger.Warning(string.Format("[Array: {0}] VRackWiringMode: Cannot set value={1} - RackTemplate is not a VRackTemplate", this._name, value));
                    return;
                }
                var currentValue = vrackTemplate.OutputWiringMode;
                Foundation.HLogger.Debug(string.Format("[Array: {0}] VRackWiringMode: Changing from {1} to {2}", this._name, currentValue, value));
                // The value is written before verifying because VerifyDataDeletion judges the live
                // model. On refusal the old wiring goes back. The notification is raised in both
                // cases, so the combo re-reads whichever value is left.
                vrackTemplate.OutputWiringMode = value;
                if (!VerifyDataDeletion()) {
                    Foundation.HLogger.Debug(string.Format("[Array: {0}] VRackWiringMode: Reverted to {1} - user cancelled data deletion", this._name, currentValue));
                    vrackTemplate.OutputWiringMode = currentValue;
                }

                NotifyOfPropertyChange(() => VRackWiringMode);
            }
        }

        public ObservableCollection<VRackOutputWiringModes> VRackWiringModes
        {
            get {
                return this._vrackWiringModes;
            }
        }
        public ObservableCollection<VRackOutputWiringModes> SubVRackWiringModes
        {
            get {
                return this._subVRackWiringModes;
            }
        }

        /// <summary>
        /// Shows the VRack wiring controls only while the live main rack is a VRackTemplate.
        /// </summary>
        public Visibility IsUsingVRackVisibility
        {
            get {
                if(!(this._model.RackTemplate is VRackTemplate)) {
                    return Visibility.Collapsed;
                }

                return Visibility.Visible;
            }
        }

        public bool IsSubUsingVRack
        {
            get {
                return this._model.SubTemplate is VRackTemplate;
            }
        }

        /// <summary>
        /// Set from the flags that CheckForSmallbox fills in at construction. They are not
        /// recomputed later.
        /// </summary>
        public bool HasSmallbox
        {
            get { return _hasVRX || _hasVTX_M20; }
        }

        public string SmallboxLabel
        {
            get
            {
                // When both kinds of smallbox are present, the VRX label is used.
                if (_hasVRX) { return "VRX Mode"; }
                if (_hasVTX_M20) { return "VTX M20 Mode"; }
                return string.Empty;
            }
        }

        public bool HasVTXV20
        {
            get;
            private set;
        }

        /// <summary>
        /// Set from outside once the window has rendered. Before that, new sub VRacks take the
        /// saved sub wiring and the auto-amplified rack image can be used. After it, new VRacks get
        /// fixed default wirings.
        /// </summary>
        public bool IsWindowRendered
        {
            get;
            set;
        }

        public IEnumerable<VRackOutputWiringModes> RackTemplatesPreviewList
        {
            get {
                return this._rackTemplatesPreviewList;
            }
            set {
                this._rackTemplatesPreviewList = value;
                NotifyOfPropertyChange(() => RackTemplatesPreviewList);
            }
        }

        /// <summary>
        /// True when the racks cannot amplify the circuits or the view model reports an illegal
        /// circuiting.
        /// </summary>
        public bool IsArrayNonAmplifiable
        {
            get { return !IsAmplifiableConfiguration || this._viewModel.HasIllegalCircuitingConfiguration; }
        }

        public bool IsGenericSpeakerError
        {
            get { return _isGenericSpeakerError; }
            set
            {
                if (value != _isGenericSpeakerError)
                {
                    _isGenericSpeakerError = value;
                    NotifyOfPropertyChange("IsGenericSpeakerError");
                }
            }
        }

        public string GenericSpeakerErrorText
        {
            get { return _genericSpeakerErrorText; }
            set
            {
                _genericSpeakerErrorText = value;
                NotifyOfPropertyChange("GenericSpeakerErrorText");
            }
        }

        public string ErrorText
        {
            get
            {
                // Four cases. Illegal circuiting with amplifiable racks gives the custom-circuit
                // text. Legal circuiting with racks that cannot amplify gives the rack text. Both
                // problems give a numbered two-line message with the rack text first. Neither
                // gives an empty string.
                var isArrayNotAmplifiable = !this.IsAmplifiableConfiguration;

                if (this._viewModel.HasIllegalCircuitingConfiguration && !isArrayNotAmplifiable) {
                    return InvalidCustomCircuitErrorText;
                }

                if (!this._viewModel.HasIllegalCircuitingConfiguration && isArrayNotAmplifiable) {
                    return InvalidRackErrorText;
                }

                if (this._viewModel.HasIllegalCircuitingConfiguration && isArrayNotAmplifiable) {
                    return $"1. {InvalidRackErrorText} \n2. {InvalidCustomCircuitErrorText}";
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Null means nothing is selected in the preview, and UpdateAutoRackTemplates then does
        /// nothing.
        /// </summary>
        public VRackOutputWiringModes? RackTemplatesPreviewSelectedItem
        {
            get {
                return this._rackTemplatesPreviewSelectedItem;
            }
            set {
                if(this._rackTemplatesPreviewSelectedItem != value) {
                    this._rackTemplatesPreviewSelectedItem = value;
                    NotifyOfPropertyChange(() => RackTemplatesPreviewSelectedItem);
                }
            }
        }

        public int RackTemplatesPreviewSelectedIndex
        {
            get {
                return this._rackTemplatesPreviewSelectedIndex;
            }
            set {
                this._rackTemplatesPreviewSelectedIndex = value;
                NotifyOfPropertyChange(() => RackTemplatesPreviewSelectedIndex);
            }
        }

        public System.Windows.Media.ImageSource RackImage
        {
            get;
            set;
        }

        public string Orientation
        {
            get => _orientation;
            set
            {
                if (value == _orientation) { return; }
                Foundation.HLogger.Debug("[Array: " + _name + "] Orientation: Changing from '" + _orientation + "' to '" + value + "'");
                _orientation = value;
                NotifyOfPropertyChange("Orientation");
            }
        }

        public bool CanRotate
        {
            get { return _canRotate; }
        }

        /// <summary>
        /// True only when all of these hold: there is a view model, the racks can amplify, the
        /// model has an unassociated bandpass, generic amplification is possible, and the top-box
        /// mode is not Custom.
        /// </summary>
        public bool CanAmplify
        {
            get 
            { 
                return this._viewModel != null && this.IsAmplifiableConfiguration && this._model.HasUnassociatedBandpass && 
                    this._viewModel.CircuitGridModel.CanBeGenericAmplified && this._model.TopBoxCircuitMode != BasicCircuitModes.Custom; 
            }
        }

        /// <summary>
        /// False when the model has no OriginalLacDataHelper. The check uses the sub mode and VTX
        /// V20 mode from open, not the current ones.
        /// </summary>
        private bool CanRestoreLACData
        {
            get
            {
                var result = false;
                if(this._model.OriginalLacDataHelper != null) {
                    result = this._model.OriginalLacDataHelper.CanRestoreImportData(this._model, this._subMode, this._vtxV20Mode);
                }

                return result;
            }
        }

        public Visibility ShowAmplifyButton
        {
            // The Amplify button exists only while the state machine is in offline drawing mode.
            get { return this._stateMachine.IsInMode(PMOfflineDesign.OfflineDrawing) ? Visibility.Visible : Visibility.Collapsed; }
        }

        public bool ShowOrientationOption
        {
            get { return _model.UseSpareChannels; }
        }

        /// <summary>
        /// Writes the mode, then verifies, and reverts on refusal. The verification result goes
        /// into _topBoxCircuitModeVerifyDataDeletion for the SubwooferCircuitMode setter. The
        /// change notification is raised only when the change is kept.
        /// </summary>
        public BasicCircuitModes TopBoxCircuitMode
        {
            get { return this._model.TopBoxCircuitMode; }
            set
            {
                var oldMode = this._model.TopBoxCircuitMode;
                Foundation.HLogger.Debug(string.Format("[Array: {0}] TopBoxCircuitMode: Changing from {1} to {2}", this._name, oldMode, value));
                this._model.TopBoxCircuitMode = value;
                _topBoxCircuitModeVerifyDataDeletion = this.VerifyDataDeletion();
                if(!_topBoxCircuitModeVerifyDataDeletion)
                {
                    Foundation.HLogger.Debug(string.Format("[Array: {0}] TopBoxCircuitMode: Reverted to {1} - user cancelled data deletion", this._name, oldMode));
                    this._model.TopBoxCircuitMode = oldMode;
                }
                else
                {
                    Foundation.HLogger.Information(string.Format("[Array: {0}] TopBoxCircuitMode: Successfully changed to {1}", this._name, value));
                    NotifyOfPropertyChange(() => TopBoxCircuitMode);
                }
            }
        }

        public Visibility TopBoxCircuitingVisibility
        {
            get 
            {
                // Hidden when the array has no top boxes or when the array is a generic speaker.
                return this._haveTopBox && this._genericSpeaker == null ? Visibility.Visible : Visibility.Collapsed; 
            }
        }

        /// <summary>
        /// Applied without a prompt. A change still shows in ChangesAffectBandpasses, so it
        /// triggers re-circuiting in FinalizeChanges.
        /// </summary>
        public SmallboxModes SmallboxMode
        {
            get { return this._model.SmallboxMode; }
            set
            {
                Foundation.HLogger.Debug(string.Format("[Array: {0}] SmallboxMode: Changing from {1} to {2}", this._name, this._model.SmallboxMode, value));
                this._model.SmallboxMode = value;
                NotifyOfPropertyChange(() => SmallboxMode);
            }
        }

        /// <summary>
        /// Uses the bandpass verification and not VerifyDataDeletion, so it prompts only when the
        /// model has associated bandpasses.
        /// </summary>
        public VTX_V20Modes VTX_V20Mode
        {
            get { return this._model.VTX_V20Mode; }
            set
            {
                var oldMode = this._model.VTX_V20Mode;
                Foundation.HLogger.Debug(string.Format("[Array: {0}] VTX_V20Mode: Changing from {1} to {2}", this._name, oldMode, value));
                this._model.VTX_V20Mode = value;
                if (!this.VerifyBandpassDataDeletion())
                {
                    Foundation.HLogger.Debug(string.Format("[Array: {0}] VTX_V20Mode: Reverted to {1} - user cancelled bandpass data deletion", this._name, oldMode));
                    this._model.VTX_V20Mode = oldMode;
                }
                else {
                    Foundation.HLogger.Information(string.Format("[Array: {0}] VTX_V20Mode: Successfully changed to {1}", this._name, value));
                    NotifyOfPropertyChange(() => VTX_V20Mode);
                }
            }
        }

        public ObservableCollection<BasicCircuitModes> SubwooferCircuitingChoices
        {
            get;
            set;
        }

        public BasicCircuitModes SubwooferCircuitMode
        {
            get
            {
                // In a sub-only array, Custom is stored as the top-box mode with OnePerDriver as
                // the sub mode, so the getter reports Custom from the top-box mode.
                if (this._haveSub && !this._haveTopBox && this.TopBoxCircuitMode == BasicCircuitModes.Custom)
                {
                    return BasicCircuitModes.Custom;
                }

                return this._model.SubwooferCircuitMode;
            }
            set
            {
                var oldMode = this._model.SubwooferCircuitMode;
                Foundation.HLogger.Debug(string.Format("[Array: {0}] SubwooferCircuitMode: Changing from {1} to {2}, haveSub={3}, haveTopBox={4}", 
                    this._name, oldMode, value, this._haveSub, this._haveTopBox));
                // Cleared first, so that in the sub-only path only the verification made in this
                // call counts.
                this._topBoxCircuitModeVerifyDataDeletion = false;

                if (this._haveSub && !this._haveTopBox)
                {
                    Foundation.HLogger.Trace("[Array: " + this._name + "] SubwooferCircuitMode: Using batch circuit updates for sub-only configuration");
                    // For sub only arrays - Include the top circuit to be able to get subwoofers in the circuit array
                    this._model.BeginBatchCircuitUpdates();

                    if (value == BasicCircuitModes.Custom)
                    {
                        Foundation.HLogger.Debug("[Array: " + this._name + "] SubwooferCircuitMode: Setting to Custom mode");
                        this.TopBoxCircuitMode = BasicCircuitModes.Custom;
                        this._model.SubwooferCircuitMode = BasicCircuitModes.OnePerDriver;
                    }
                    else
                    {
                        // Example for a non-Custom choice: picking PerDriverType in a sub-only
                        // array stores PerDriverArray as the top-box mode and PerDriverType as the
                        // sub mode.
                        this.TopBoxCircuitMode = BasicCircuitModes.PerDriverArray;
                        this._model.SubwooferCircuitMode = value;
                    }

                    this._model.EndBatchCircuitUpdates();
                    if(!_topBoxCircuitModeVerifyDataDeletion)
                    {
                        Foundation.HLogger.Debug(string.Format("[Array: {0}] SubwooferCircuitMode: Reverted to {1} - user cancelled data deletion", this._name, oldMode));
                        this._model.SubwooferCircuitMode = oldMode;
                    }
                    else
                    {
                        Foundation.HLogger.Information(string.Format("[Array: {0}] SubwooferCircuitMode: Successfully changed to {1}", this._name, value));
                        NotifyOfPropertyChange(() => SubwooferCircuitMode);
                    }
                }
                else
                {
                    // Arrays that have top boxes use the plain pattern: write the value, verify,
                    // and revert on refusal.
                    this._model.SubwooferCircuitMode = value;
                    if(!VerifyDataDeletion())
                    {
                        Foundation.HLogger.Debug(string.Format("[Array: {0}] SubwooferCircuitMode: Reverted to {1} - user cancelled data deletion", this._name, oldMode));
                        this._model.SubwooferCircuitMode = oldMode; 
                    }
                    else
                    {
                        Foundation.HLogger.Information(string.Format("[Array: {0}] SubwooferCircuitMode: Successfully changed to {1}", this._name, value));
                        NotifyOfPropertyChange(() => SubwooferCircuitMode);
                    }
                    _topBoxCircuitModeVerifyDataDeletion = false;
                }
            }
        }

        public Visibility SubwooferCircuitingVisibility
        {
            get
            {
                // Sub-only arrays show the control even in Custom mode. Arrays with top boxes show
                // it only when they have subs, are not a generic speaker and are not in top-box
                // Custom mode.
                var visibility = (this._haveSub && 
                                 this._genericSpeaker == null && 
                                 this._model.TopBoxCircuitMode != BasicCircuitModes.Custom) || 
                                 !this._haveTopBox;

                // Hide for MD6 & MD8 subs because the customer doesn't have a choice 
                // if he bought one of these
                if (visibility && SpeakerArrayHelpers.GetAllModels(this._model)
                                           .Any(x => x.Model == TELTANEX.VALRIBEX.Storage.Model.MD6_Sub || x.Model == TELTANEX.VALRIBEX.Storage.Model.MD8_Sub))
                {
                    visibility = false;
                }

                return visibility ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public Visibility SubModeVisibility
        {
            get
            {
                // Collapsed unless all of these hold: there are subs, at least one sub bandpass is
                // neither NFL nor MFL, and no MD6 or MD8 sub is present. When there are no sub
                // bandpasses, All returns true, so the control is also collapsed.
                var noSubModeBandpasses = this._model.AllBandpasses.Where(bp => bp.IsSubwooferType).All(bp => bp.Type == BandpassChannelTypes.NFL || bp.Type == BandpassChannelTypes.MFL);
                var moreThanOneSubTypes = this._model.GetAllModels().All(x => x.Model != TELTANEX.VALRIBEX.Storage.Model.MD6_Sub && x.Model != TELTANEX.VALRIBEX.Storage.Model.MD8_Sub);
                return this._haveSub && !noSubModeBandpasses && moreThanOneSubTypes ? 
                    Visibility.Visible : 
                    Visibility.Collapsed;
            }
        }

        public SubwooferModes SubMode
        {
            get
            {
                return this._model.SubMode;
            }
            set
            {
                var oldMode = this._model.SubMode;
                Foundation.HLogger.Debug(string.Format("[Array: {0}] SubMode: Changing from {1} to {2}", this._name, oldMode, value));
                this._model.SubMode = value;
                if (!this.VerifyBandpassDataDeletion())
                {
                    Foundation.HLogger.Debug(string.Format("[Array: {0}] SubMode: Reverted to {1} - user cancelled bandpass data deletion", this._name, oldMode));
                    this._model.SubMode = oldMode;
                }
                else
                {
                    Foundation.HLogger.Information(string.Format("[Array: {0}] SubMode: Successfully changed to {1}", this._name, value));
                    NotifyOfPropertyChange(() => SubMode);
                }
            }
        }

        public Visibility AdvancedTabVisibility
        {
            get {
                // The Advanced tab is hidden for a VRack whose wiring is one of the two auto
                // presets, Circuit1 or Circuit1_4, and for a generic distributed fill.
                if(this._viewModel.CircuitGridModel.RackTemplate is VRackTemplate vrackTemplate) {
                    if(vrackTemplate.OutputWiringMode == VRackOutputWiringModes.Circuit1 || vrackTemplate.OutputWiringMode == VRackOutputWiringModes.Circuit1_4) {
                        return Visibility.Collapsed;
                    }
                }

                if (this._viewModel is DistributedFillViewModel distributedFill && distributedFill.IsGeneric)
                {
                    return Visibility.Collapsed;
                }

                return Visibility.Visible;
            }
        }

        public object RackTemplate
        {
            get
            {
                // VRack templates come back as their combo strings because the combo lists hold
                // those strings, not template instances. Any other rack comes back as the template
                // itself.
                if (this._model.RackTemplate is VRack2ChannelTemplate) {
                    return NewVRack12000Item;
                }

                if(this._model.RackTemplate is VRack4ChannelTemplate) {
                    return NewVRack_4X3500Item;
                }

                return this._model.RackTemplate;
            }
        }

        public IList<object> RackTemplates
        {
            get
            {
                // A new list on each call, without the current sub template, so a stored rack
                // cannot be both main and sub. A VRack sub template is not in the list as an
                // instance, so both VRack strings stay.
                var selectionList = this.TemplateSelectionList;
                selectionList.Remove(this._model.SubTemplate);
                return selectionList;
            }
        }

        public int SubTemplateSelectedIndex
        {
            get {
                return this._subTemplateSelectedIndex;
            }
            set {
                this._subTemplateSelectedIndex = value;
                NotifyOfPropertyChange(() => SubTemplateSelectedIndex);
            }
        }

        public IRackTemplate SubTemplate
        {
            get { return this._model.SubTemplate; }
            set
            {
                var rackTemplate = value;
                // A null value is ignored. Choosing None clears the sub template through
                // SubTemplateSelectionChanged instead.
                if (rackTemplate != null)
                {
                    this._model.SubTemplate = rackTemplate;
                }
            }
        }

        public IList<object> SubTemplates
        {
            get
            {
                // None goes at the end, after Create Custom Rack, and the current main rack is
                // taken out.
                var selectionList = this.TemplateSelectionList;
                selectionList.Add(NoneStr);
                selectionList.Remove(this._model.RackTemplate);
                return selectionList;
            }
        }

        private IList<object> TemplateSelectionList
        {
            get
            {
                // Order: the two VRack strings, every non-VRack template from the shared
                // RackTemplateManager, then Create Custom Rack.
                var selectionList = new List<object>
                                    {
                                        NewVRack12000Item, 
                                        NewVRack_4X3500Item
                                    };
                selectionList.AddRange(
                    RackTemplateManager.Instance.Templates.Where(template => !(template is VRackTemplate)));
                selectionList.Add(CreateCustomRackItem);
                return selectionList;
            }
        }

        public SpeakerTuningData TuningData
        {
            get { return this._model.TuningData; }
            set {
                this._model.TuningData = value;
                NotifyOfPropertyChange(() => TuningData);
            }
        }

        public bool UseSpareChannels
        {
            get { return this._model.UseSpareChannels; }
            set {
                Foundation.HLogger.Debug(string.Format("[Array: {0}] UseSpareChannels: Changing from {1} to {2}", this._name, this._model.UseSpareChannels, value));
                this._model.UseSpareChannels = value; 
                NotifyOfPropertyChange(() => UseSpareChannels);
            }
        }

        public HouseOrientation SpareChannelRackOrientation
        {
            get { return this._model.SpareChannelRackOrientation; }
            set
            {
                Foundation.HLogger.Debug(string.Format("[Array: {0}] SpareChannelRackOrientation: Changing from {1} to {2}", this._name, this._model.SpareChannelRackOrientation, value));
                this._model.SpareChannelRackOrientation = value;
                NotifyOfPropertyChange(() => SpareChannelRackOrientation);
            }
        }

        public Visibility RackTemplatesPreviewVisibility
        {
            get
            {
                // The preview is shown only while the Advanced tab is hidden, which means a VRack
                // in auto-preset wiring, and only when there are at least two wirings to choose
                // from.
                if(this.AdvancedTabVisibility == Visibility.Visible) {
                    return Visibility.Collapsed;
                }
                if(this.RackTemplatesPreviewList != null) {
                    if(this.RackTemplatesPreviewList.Count() <= 1) {
                        return Visibility.Collapsed;
                    }

                    return Visibility.Visible;
                }

                return Visibility.Collapsed;
            }
        }

        public ObservableCollection<Mirroring> MirroringChoices
        {
            get;
            private set;
        }

        public Mirroring MirroringSelected
        {
            get { return this._model.MirroringSelected; }
            set 
            {
                var oldMirroringSelected = this._model.MirroringSelected;
                Foundation.HLogger.Debug(string.Format("[Array: {0}] MirroringSelected: Changing from {1} to {2}", this._name, oldMirroringSelected, value));
                // Write, verify and revert like the other setters, but without a notification in
                // either branch. WireModeFireChangeNotifications raises MirroringSelected
                // separately.
                this._model.MirroringSelected = value;
                if (!this.VerifyDataDeletion())
                {
                    Foundation.HLogger.Debug(string.Format("[Array: {0}] MirroringSelected: Reverted to {1} - user cancelled data deletion", this._name, oldMirroringSelected));
                    this._model.MirroringSelected = oldMirroringSelected;
                }
                else
                {
                    Foundation.HLogger.Information(string.Format("[Array: {0}] MirroringSelected: Successfully changed to {1}", this._name, value));
                }
            }
        }

        public bool IsMirroringPossible
        {
            get { return this._model.IsMirroringPossible; }
        }
      
        /// <summary>
        /// Used for the baseline and by FinalizeChanges, VerifyDataDeletion and
        /// UpdateAutoRackTemplates. ChangesAffectLowFreq reads the model's own LowFrequencyMode
        /// instead.
        /// </summary>
        LowFrequencyModes LowFreqMode(IRackTemplate rack)
        {
            // An "L1L2" bandpass label marks a rack that splits low-frequency drivers into high
            // and low. Any other label set, or no rack, counts as a single low-frequency driver.
            return rack != null && rack.BandpassLabels.Contains("L1L2") ? LowFrequencyModes.HighLowFreqDrivers : LowFrequencyModes.SingleLowFreqDriver;
        }

        /// <summary>
        /// Called once the view has loaded. Positions the sub combo on the entry for the sub
        /// template saved at open: a VRack string, the template itself, or None when there was
        /// none. IndexOf returns -1 for a template missing from the list. _isLoading is cleared
        /// last, so the selection event this raises is ignored.
        /// </summary>
        public void DataLoaded()
        {
            Foundation.HLogger.Debug("[Array: " + this._name + "] DataLoaded: Entry - subTemplate type=" + this._subTemplate?.GetType().Name);
            
            if (this._subTemplate is VRack2ChannelTemplate) {
                SubTemplateSelectedIndex = this.SubTemplates.IndexOf(NewVRack12000Item);
                Foundation.HLogger.Trace("[Array: " + this._name + "] DataLoaded: Set SubTemplateSelectedIndex for VRack2ChannelTemplate");
            }
            else if(this._subTemplate is VRack4ChannelTemplate) {
                SubTemplateSelectedIndex = this.SubTemplates.IndexOf(NewVRack_4X3500Item);
                Foundation.HLogger.Trace("[Array: " + this._name + "] DataLoaded: Set SubTemplateSelectedIndex for VRack4ChannelTemplate");
            }
            else if(this._subTemplate != null) {
                SubTemplateSelectedIndex = this.SubTemplates.IndexOf(this._subTemplate);
                Foundation.HLogger.Trace("[Array: " + this._name + "] DataLoaded: Set SubTemplateSelectedIndex for custom rack template");
            }
            else if(this._subTemplate == null) {
                SubTemplateSelectedIndex = this.SubTemplates.IndexOf(NoneStr);
                Foundation.HLogger.Trace("[Array: " + this._name + "] DataLoaded: Set SubTemplateSelectedIndex to None");
            }

            this._isLoading = false;
            Foundation.HLogger.Debug("[Array: " + this._name + "] DataLoaded: Exit - Loading complete");
        }

        /// <summary>
        /// Infers the starting circuit modes from the circuits, but only for arrays not yet
        /// validated and not in top-box Custom mode. FinalizeChanges sets HasBeenACDValidated, so
        /// this runs only until the dialog has been accepted once.
        /// </summary>
        private void CheckCircuiting()
        {
            Foundation.HLogger.Trace("[Array: " + this._name + "] CheckCircuiting: Entry");
            if (this._model.HasBeenACDValidated) {
                Foundation.HLogger.Trace("[Array: " + this._name + "] CheckCircuiting: Exit - Already validated");
                return;
            }

            if (this._model.TopBoxCircuitMode == BasicCircuitModes.Custom) {
                Foundation.HLogger.Trace("[Array: " + this._name + "] CheckCircuiting: Exit - TopBoxCircuitMode is Custom");
                return;
            }

            // For each circuit, the Y value of every position returned for it is recorded. Only
            // the number of entries is used later, not whether the rows are distinct.
            var ckts = new List<List<int>>();   // A list of rows that a circuit touches, for each circuit [ckt#][row#]
            var circuits = this._model.GetCircuits();
            Foundation.HLogger.Trace(string.Format("[Array: {0}] CheckCircuiting: Processing {1} circuits", this._name, circuits?.Count));
            
            foreach (var circuit in circuits)
            {
                if (circuit == null) {
                    break;
                }

                var circuitList = new List<int>();
                this._model.GetPositionsInCircuit(0, circuit.Id).ForEach(pt => circuitList.Add(pt.Y));
                ckts.Add(circuitList);
            }

            var topBoxModeFound = false;
            var subwooferModeFound = false;
            for (var ctr = 0; ctr < circuits.Count; ctr++)
            {
                var circuit = circuits[ctr] as SpeakerCircuit;
                // The sub mode is inferred only when the model's sub mode is not Custom. It comes
                // from the first sub circuit whose entry count maps to a valid mode.
                if (this._model.SubwooferCircuitMode != BasicCircuitModes.Custom)
                {   // Don't need do calculate subwoofer mode for topbox only array and when in topbox only array we know that
                    // the subwoofer mode is Custom - Disabled otherwise the sub circuits are locked
                    if (circuit.SpeakerModel.IsSub && !subwooferModeFound)
                    {
                        BasicCircuitModes mode = this.GetMode(ckts[ctr].Count);
                        if (mode != BasicCircuitModes.Invalid)                        
                        {
                            this._subwooferCircuitMode = mode;
                            subwooferModeFound = true;
                        }
                    }
                }
            
                // The top-box mode comes from the first circuit that is neither a sub nor AE
                // compact series and whose count maps to a valid mode. Example: two entries give
                // PerDriverArray.
                if (!circuit.SpeakerModel.IsSub && !topBoxModeFound && !circuit.SpeakerModel.IsAE_CompactSeries)
                {
                    BasicCircuitModes mode = this.GetMode(ckts[ctr].Count);
                    if (mode != BasicCircuitModes.Invalid)
                    {
                        this._topboxCircuitMode = mode;
                        topBoxModeFound = true;
                    }
                }
            }

            Foundation.HLogger.Debug(string.Format("[Array: {0}] CheckCircuiting: Setting circuit modes - topbox={1}, subwoofer={2}", 
                this._name, this._topboxCircuitMode, this._subwooferCircuitMode));
            // Both modes are written even when no circuit matched. In that case the copies taken
            // from the model go back unchanged.
            this._model.SetCircuitModes(this._topboxCircuitMode, this._subwooferCircuitMode);
            Foundation.HLogger.Trace("[Array: " + this._name + "] CheckCircuiting: Exit");
        }

        /// <summary>
        /// Maps an entry count to a mode: 1 gives OnePerDriver, 2 gives PerDriverArray, 3 gives
        /// PerDriverType. Any other count, including 0 and 4 or more, gives Invalid, and callers
        /// then try the next circuit.
        /// </summary>
        BasicCircuitModes GetMode(int count)
        {
            switch (count)
            {
                case 1:
                    return BasicCircuitModes.OnePerDriver;
                case 2:
                    return BasicCircuitModes.PerDriverArray;
                case 3:
                    return BasicCircuitModes.PerDriverType;
                default:
                    return BasicCircuitModes.Invalid;
            }
        }

        /// <summary>
        /// Runs after the mode combos change. It rebuilds the preview list, selects its first
        /// entry, updates the rack image, notifies the view, and then recomputes the cached change
        /// flags.
        /// </summary>
        public void ComboSelectionChange()
        {
            Foundation.HLogger.Debug("[Array: " + this._name + "] ComboSelectionChange: Entry - Processing combo box selection change");
            
            this.RefreshRackTemplatesPreviewList();
            this.SetRackTemplatePreviewSelectedItem();
            this.UpdateAutoRackTemplates();
            this.FireChangeNotifications();
            
            this._isCircuitingChanged = this.ChangesAffectCktsAndBandpasses();
            this._isAmplificationChanged = this.ChangesAffectAmplification();
            this._isLowFreqChanged = this.ChangesAffectLowFreq();
            Foundation.HLogger.Debug(string.Format("[Array: {0}] ComboSelectionChange: Exit - circuitingChanged={1}, amplificationChanged={2}, lowFreqChanged={3}",
                this._name, this._isCircuitingChanged, this._isAmplificationChanged, this._isLowFreqChanged));
        }

        public void WiringComboSelectionChange()
        {
            this.WireModeFireChangeNotifications();
        }

        public void WireModeFireChangeNotifications()
        {
            NotifyOfPropertyChange("MirroringSelected");
        }

        /// <summary>
        /// The grouping backup is restored on both paths. On cancel, TryClose(false) leads to
        /// OnDeactivate, which reverts the model. On accept, the changes are finalized before
        /// closing. The PMArrayConfigDialogChanged event is published afterwards either way.
        /// </summary>
        public void CloseWindow(bool isCancelling = false)
        {
            Foundation.HLogger.Information(string.Format("[Array: {0}] CloseWindow: Entry - isCancelling={1}", this._name, isCancelling));

            Foundation.HLogger.Trace("[Array: " + this._name + "] CloseWindow: Restoring array configuration backup");
            this._groupingToolboxVM.ArrayConfigurationRestore();

            if (isCancelling) {
                Foundation.HLogger.Information("[Array: " + this._name + "] CloseWindow: Cancelling - reverting changes");
                this._isCancelled = true;
                this.TryClose(false);
            }
            else {
                Foundation.HLogger.Information("[Array: " + this._name + "] CloseWindow: Accepting - finalizing changes");
                this._isCancelled = false;
                this._suspend.Dispose();
                this._events.Publish(new SystemEvents(SystemAction.ChangeToArrowCursor), null);

                this.FinalizeChanges();
                this.TryClose(true);
            }

            this._events.Publish(new PMArrayConfigDialogChanged { IsChanged = !isCancelling }, null);
            Foundation.HLogger.Debug(string.Format("[Array: {0}] CloseWindow: Exit - Published PMArrayConfigDialogChanged event, isChanged={1}", this._name, !isCancelling));
        }

        private void FinalizeChanges()
        {
            Foundation.HLogger.Information("[Array: " + this._name + "] FinalizeChanges: Entry - Saving dialog changes");
            
            // A rename is published with the old name, the new name and the collection key, and
            // storage is marked dirty.
            if (!this._name.Equals(this._localName))
            {
                Foundation.HLogger.Debug("[Array: " + this._name + "] FinalizeChanges: Name changed from '" + this._name + "' to '" + this._localName + "'");
                this._events.Publish(new CollectionNameChangedEvent
                {
                    OldName = this._name,
                    NewName = this._localName,
                    Key = this._viewModel.CircuitGridModel.Key
                }, null);
                TeltaNexStorage.IsDirty = true;
            }

            // IsMirroringSelectedValid is called only when mirroring went from None at open to
            // Mirror now.
            if (!this._model.MirroringSelected.Equals(this._mirroringSelected)
                && this._model.MirroringSelected == Mirroring.Mirror
                && this._mirroringSelected == Mirroring.None)
            {
                Foundation.HLogger.Debug("[Array: " + this._name + "] FinalizeChanges: Validating mirroring selection");
                this._model.IsMirroringSelectedValid();
            }

            var reinitCirc = this.ChangesAffectCktsAndBandpasses();
            var reinitAmp = this.ChangesAffectAmplification();
            bool reInitLowFreq = !this._lowFreqMode.Equals(this.LowFreqMode(this._model.RackTemplate));

            // && binds tighter than ||, so the test is reinitCirc || reInitLowFreq || (reinitAmp
            // && HasAssociatedBandpass). Example: swapping to a different rack with no associated
            // bandpasses and no mode change does not re-circuit.
            var needsReInit = reinitCirc || reInitLowFreq || reinitAmp && this._model.HasAssociatedBandpass;
            Foundation.HLogger.Debug(string.Format("[Array: {0}] FinalizeChanges: Change analysis - reinitCirc={1}, reinitAmp={2}, reInitLowFreq={3}, needsReinit={4}",
                this._name, reinitCirc, reinitAmp, reInitLowFreq, needsReInit));

            // The new orientation is applied to the view model before CopyModelToAlias copies the
            // same orientation to the aliases.
            if (this._orientationOrig != this._orientation)
            {
                Foundation.HLogger.Debug("[Array: " + this._name + "] FinalizeChanges: Setting orientation from '" + this._orientationOrig + "' to '" + this._orientation + "'");
                this.SetSpeakerOrientation(this._viewModel, this.Orientation);
            }

            this.CopyModelToAlias(reinitCirc, reinitAmp, reInitLowFreq);

            if (needsReInit)
            {
                Foundation.HLogger.Information("[Array: " + this._name + "] FinalizeChanges: Reinitializing circuiting");
                // Re-circuiting makes the EQ mappings of related groups stale, so they are
                // removed. LAC data is then restored where possible, including on linked arrays
                // when circuiting is aliased.
                this._model.ReInitializeCircuiting();
                
                // Clear EQ mappings
                var relatedGroups = GroupingToolboxViewModel.FindAllEQRelatedGroupsOfArrayKey(this._model);
                Foundation.HLogger.Trace(string.Format("[Array: {0}] FinalizeChanges: Clearing EQ data for {1} groups", this._name, relatedGroups?.Count()));
                foreach (var group in relatedGroups) {
                    EQTuningPanelViewModel.RemoveEQMapping(group.GuidId);
                }

                TeltaNexStorage.IsDirty = true;

                if(this.CanRestoreLACData)
                {
                    Foundation.HLogger.Debug("[Array: " + this._name + "] FinalizeChanges: Restoring LAC data");
                    this._model.RestoreLACData();
                    if (SpeakerArrayHelpers.VerifyRepeatingArrayProperty(this._model, "AliaseArrayCircuiting"))
                    {
                        foreach (var item in this._model.GetLinkedArrays(false))
                        {
                            if (item != null) 
                            {
                                item.RestoreLACData(); 
                            }
                        }
                    }
                }
            }

            // Set whether or not anything changed, so CheckCircuiting does not infer modes again
            // the next time the dialog opens.
            this._model.HasBeenACDValidated = true;
            Foundation.HLogger.Information("[Array: " + this._name + "] FinalizeChanges: Exit - Changes finalized successfully");
        }

        /// <summary>
        /// Caliburn calls this with close set to true when the window closes. A cancelled dialog is
        /// reverted here. The suspend is disposed and the arrow cursor restored on every close.
        /// </summary>
        protected override void OnDeactivate(bool close)
        {
            Foundation.HLogger.Debug(string.Format("[Array: {0}] OnDeactivate: Entry - close={1}, isCancelled={2}", this._name, close, this._isCancelled));
            if (!close) {
                Foundation.HLogger.Trace("[Array: " + this._name + "] OnDeactivate: Exit - Not closing");
                return;
            }

            if(this._isCancelled) {
                Foundation.HLogger.Information("[Array: " + this._name + "] OnDeactivate: Reverting view model due to cancellation");
                this.RevertViewModel();
            }

            this._suspend?.Dispose();
            this._events.Publish(new SystemEvents(SystemAction.ChangeToArrowCursor), null);
            Foundation.HLogger.Debug("[Array: " + this._name + "] OnDeactivate: Exit - Window enabled");
        }

        /// <summary>
        /// Writes each baseline copy back to the model only when it differs, so model setters with
        /// side effects run only for values that changed.
        /// </summary>
        private void RevertViewModel()
        {
            Foundation.HLogger.Information("[Array: " + this._name + "] RevertViewModel: Entry - Restoring original values");

            if (!this._model.TuningData.Equals(this._tuningData)) {
                Foundation.HLogger.Trace("[Array: " + this._name + "] RevertViewModel: Reverting TuningData");
                this._model.TuningData = this._tuningData;
            }

            if (!this._model.TopBoxCircuitMode.Equals(this._topboxCircuitMode)) {
                Foundation.HLogger.Trace(string.Format("[Array: {0}] RevertViewModel: Reverting TopBoxCircuitMode to {1}", this._name, this._topboxCircuitMode));
                this._model.TopBoxCircuitMode = this._topboxCircuitMode;
            }

            if (!this._model.SubwooferCircuitMode.Equals(this._subwooferCircuitMode)) {
                Foundation.HLogger.Trace(string.Format("[Array: {0}] RevertViewModel: Reverting SubwooferCircuitMode to {1}", this._name, this._subwooferCircuitMode));
                this._model.SubwooferCircuitMode = this._subwooferCircuitMode;
            }

            if (!this._model.RackTemplate.Equals(this._savedRackTemplate)) {
                Foundation.HLogger.Trace("[Array: " + this._name + "] RevertViewModel: Reverting RackTemplate to " + this._savedRackTemplate?.ProductName);
                this._model.RackTemplate = this._savedRackTemplate;
            }

            if ((this._model.SubTemplate != null && !this._model.SubTemplate.Equals(this._subTemplate)) ||
                (this._model.SubTemplate == null && this._subTemplate != null)) {
                Foundation.HLogger.Trace("[Array: " + this._name + "] RevertViewModel: Reverting SubTemplate to " + this._subTemplate?.ProductName);
                this._model.SubTemplate = this._subTemplate;
            }

            if (!this._model.SubMode.Equals(this._subMode)) {
                Foundation.HLogger.Trace(string.Format("[Array: {0}] RevertViewModel: Reverting SubMode to {1}", this._name, this._subMode));
                this._model.SubMode = this._subMode;
            }

            if (!this._model.SmallboxMode.Equals(this._smallboxMode)) {
                Foundation.HLogger.Trace(string.Format("[Array: {0}] RevertViewModel: Reverting SmallboxMode to {1}", this._name, this._smallboxMode));
                this._model.SmallboxMode = this._smallboxMode;
            }

            if (!this._model.VTX_V20Mode.Equals(this._vtxV20Mode)) {
                Foundation.HLogger.Trace(string.Format("[Array: {0}] RevertViewModel: Reverting VTX_V20Mode to {1}", this._name, this._vtxV20Mode));
                this._model.VTX_V20Mode = this._vtxV20Mode;
            }

            if (!this._model.UseSpareChannels.Equals(this._useSpareChannels)) {
                Foundation.HLogger.Trace(string.Format("[Array: {0}] RevertViewModel: Reverting UseSpareChannels to {1}", this._name, this._useSpareChannels));
                this._model.UseSpareChannels = this._useSpareChannels;
            }

            if (!this._model.SpareChannelRackOrientation.Equals(this._spareChannelRackOrientation)) {
                Foundation.HLogger.Trace(string.Format("[Array: {0}] RevertViewModel: Reverting SpareChannelRackOrientation to {1}", this._name, this._spareChannelRackOrientation));
                this._model.SpareChannelRackOrientation = this._spareChannelRackOrientation;
            }

            if (!this._model.AssociatedRackOrientation.Equals(this._associatedRackOrientation)) {
                Foundation.HLogger.Trace(string.Format("[Array: {0}] RevertViewModel: Reverting AssociatedRackOrientation to {1}", this._name, this._associatedRackOrientation));
                this._model.AssociatedRackOrientation = this._associatedRackOrientation;
            }

            // Only the local field goes back. The view model's orientation changes only in
            // FinalizeChanges, which does not run on cancel.
            if (this._orientation != this._orientationOrig) {
                Foundation.HLogger.Trace("[Array: " + this._name + "] RevertViewModel: Reverting Orientation to " + this._orientationOrig);
                this.Orientation = this._orientationOrig;
            }

            if (!this._model.MirroringSelected.Equals(this._mirroringSelected)) {
                Foundation.HLogger.Trace(string.Format("[Array: {0}] RevertViewModel: Reverting MirroringSelected to {1}", this._name, this._mirroringSelected));
                this._model.MirroringSelected = this._mirroringSelected;
            }

            // Runs after the rack templates are restored, so the wiring is put back on whichever
            // templates the model now holds.
            if (this._model.RackTemplate is VRackTemplate rackTemplate) {
                if(!rackTemplate.OutputWiringMode.Equals(this._wiringMode)) {
                    Foundation.HLogger.Trace(string.Format("[Array: {0}] RevertViewModel: Reverting VRack OutputWiringMode to {1}", this._name, this._wiringMode));
                    rackTemplate.OutputWiringMode = this._wiringMode;
                }
            }

            if(this._model.SubTemplate is VRackTemplate subRackTemplate) {
                if(!subRackTemplate.OutputWiringMode.Equals(this._subWiringMode)) {
                    Foundation.HLogger.Trace(string.Format("[Array: {0}] RevertViewModel: Reverting Sub VRack OutputWiringMode to {1}", this._name, this._subWiringMode));
                    subRackTemplate.OutputWiringMode = this._subWiringMode;
                }
            }

            Foundation.HLogger.Information("[Array: " + this._name + "] RevertViewModel: Exit - Original values restored");
        }

        /// <summary>
        /// Pushes this array's orientation, spare-channel setting and any needed re-circuiting to
        /// each linked array other than this one. A change is copied only when this array has the
        /// matching Aliase* repeat property. Example: a circuit change without
        /// AliaseArrayCircuiting does not re-circuit the aliases.
        /// </summary>
        private void CopyModelToAlias(bool reInitCkt, bool reInitAmp, bool reInitLowFreq)
        {
            Foundation.HLogger.Debug(string.Format("[Array: {0}] CopyModelToAlias: Entry - reInitCkt={1}, reInitAmp={2}, reInitLowFreq={3}", 
                this._name, reInitCkt, reInitAmp, reInitLowFreq));
            
            var reInitializeCktsOrAmps = reInitCkt && SpeakerArrayHelpers.VerifyRepeatingArrayProperty(this._model, "AliaseArrayCircuiting");
            var reInitializeAmps = reInitAmp && this._model.HasAssociatedBandpass && 
                                  SpeakerArrayHelpers.VerifyRepeatingArrayProperty(this._model, "AliaseAmplificationOptions");
            var reInitializeLowFreq = reInitLowFreq && SpeakerArrayHelpers.VerifyRepeatingArrayProperty(this._model, "AliaseAmplificationOptions");
            Foundation.HLogger.Trace(string.Format("[Array: {0}] CopyModelToAlias: Aliased changes - ckt={1}, amp={2}, lowFreq={3}", 
                this._name, reInitializeCktsOrAmps, reInitializeAmps, reInitializeLowFreq));

            var aliasedViewModels = this._viewModel.GetLinkedViewModels(true);
            Foundation.HLogger.Trace(string.Format("[Array: {0}] CopyModelToAlias: Processing {1} linked view models", this._name, aliasedViewModels?.Count));
            foreach (var aliasedViewModel in aliasedViewModels) {
                // The linked list passed true includes this view model, which FinalizeChanges has
                // already handled.
                if (object.Equals(aliasedViewModel, this._viewModel)) { continue; }

                if (!(aliasedViewModel.Model is CircuitableGriddedNodeCollection griddedNodeCollection)) {
                    continue;
                }

                Foundation.HLogger.Trace("[Array: " + this._name + "] CopyModelToAlias: Processing aliased model " + griddedNodeCollection?.Name);
                this.SetSpeakerOrientation(aliasedViewModel, this._orientation);
                
                // Set this array options to aliased versions too
                if (!griddedNodeCollection.UseSpareChannels.Equals(this._model.UseSpareChannels) && 
                    SpeakerArrayHelpers.VerifyRepeatingArrayProperty(griddedNodeCollection, "AliaseAmplificationOptions")) {
                    griddedNodeCollection.UseSpareChannels = this._model.UseSpareChannels;
                }

                if (reInitializeCktsOrAmps || reInitializeAmps || reInitializeLowFreq)
                {
                    Foundation.HLogger.Debug("[Array: " + this._name + "] CopyModelToAlias: Reinitializing circuiting for aliased model " + griddedNodeCollection.Name);
                    griddedNodeCollection.ReInitializeCircuiting();
                    TeltaNexStorage.IsDirty = true;
                }
            }

            Foundation.HLogger.Debug("[Array: " + this._name + "] CopyModelToAlias: Exit");
        }

        /// <summary>
        /// View models that cannot change orientation are skipped.
        /// </summary>
        private void SetSpeakerOrientation(ICircuitableContainerViewModel viewModel, string value)
        {
            if (viewModel is ICanChangeOrientation orientationViewModel) {
                orientationViewModel.Orientation = value;
            }
        }

        /// <summary>
        /// Clears and refills a wiring list for the template's VRack size. The auto presets,
        /// Circuit1 or Circuit1_4, are offered only for the main rack. The two-channel list has 12
        /// fixed wirings, the four-channel list 14. A non-VRack template leaves the list empty.
        /// </summary>
        private void RefreshVRackWiringMode(ObservableCollection<VRackOutputWiringModes> coll, IRackTemplate template, bool isSubTemplate = false)
        {
            coll.Clear();
            if(template is VRack2ChannelTemplate) {
                if(!isSubTemplate) {
                    coll.Add(VRackOutputWiringModes.Circuit1);
                }

                coll.Add(VRackOutputWiringModes.Circuit1_1_Circuit_2);
                coll.Add(VRackOutputWiringModes.Circuit1_2_Circuit_2);
                coll.Add(VRackOutputWiringModes.Circuit2_1_Circuit_2);
                coll.Add(VRackOutputWiringModes.Circuit1_1_Circuit_1_2);
                coll.Add(VRackOutputWiringModes.Circuit1_2_Circuit1_1);
                coll.Add(VRackOutputWiringModes.Circuit1_2_Circuit_2_2);
                coll.Add(VRackOutputWiringModes.Circuit1_2_Circuit2_1);
                coll.Add(VRackOutputWiringModes.Circuit2_1_Circuit_1_2);
                coll.Add(VRackOutputWiringModes.Circuit2_2_Circuit1_1);
                coll.Add(VRackOutputWiringModes.Circuit2_1_Circuit_2_2);
                coll.Add(VRackOutputWiringModes.Circuit1_1_Circuit1_2);
                coll.Add(VRackOutputWiringModes.Circuit2_1_Circuit2_2);
            }
            else if(template is VRack4ChannelTemplate) {
                if (!isSubTemplate)
                {
                    coll.Add(VRackOutputWiringModes.Circuit1_4);
                }

                coll.Add(VRackOutputWiringModes.Circuit1_2_Circuit1_4);
                coll.Add(VRackOutputWiringModes.Circuit1_1_Circuit1_3_Circuit1_4);
                coll.Add(VRackOutputWiringModes.Circuit1_3_Circuit1_4);
                coll.Add(VRackOutputWiringModes.Circuit1_2_Circuit1_3_Circuit1_3);
                coll.Add(VRackOutputWiringModes.Circuit1_2_Circuit1_3_Circuit1_4);
                coll.Add(VRackOutputWiringModes.Circuit1_1_Circuit1_4_Circuit1_2);
                coll.Add(VRackOutputWiringModes.Circuit1_1_Circuit1_3_Circuit1_4_Circuit1_2);
                coll.Add(VRackOutputWiringModes.Circuit1_1_Circuit1_4_Circuit1_2_Circuit1_3);
                coll.Add(VRackOutputWiringModes.Circuit1_1_Circuit1_1_Circuit1_3_Circuit1_4);
                coll.Add(VRackOutputWiringModes.Circuit1_2_Circuit1_3_Circuit1_4_Circuit1_1);
                coll.Add(VRackOutputWiringModes.Circuit1_2_Circuit1_2_Circuit1_3_Circuit1_4);
                coll.Add(VRackOutputWiringModes.Circuit1_1_Circuit1_3_Circuit1_4_Circuit1_3);
                coll.Add(VRackOutputWiringModes.Circuit1_2_Circuit1_3_Circuit1_4_Circuit1_4);
                coll.Add(VRackOutputWiringModes.Circuit1_4_Circuit1_3_Circuit1_4_Circuit1_4);
            }
        }

        private void SetSubwooferChoices()
        {
            // Always replaced with a new collection. It stays empty when there are no subs.
            this.SubwooferCircuitingChoices = new ObservableCollection<BasicCircuitModes>();
            if (!this._haveSub) { return; }

            this.SubwooferCircuitingChoices.Add(BasicCircuitModes.OnePerDriver);
            this.SubwooferCircuitingChoices.Add(BasicCircuitModes.PerDriverArray);
            this.SubwooferCircuitingChoices.Add(BasicCircuitModes.PerDriverType);
            
            // Custom mode is not allowed with speaker configurations that are all subs
            // because the source model / canvas point to the subwoofers acting as the
            // amplifier, which would lead to a subwoofer wanting to directly drive
            // another subwoofer, which is not allowed.      
            if (!this._haveTopBox) { this.SubwooferCircuitingChoices.Add(BasicCircuitModes.Custom); }
        }

        private void CheckForSmallbox()
        {
            this._hasVRX = SpeakerArrayHelpers.HasVRXSmallboxes(this._model);
            this._hasVTX_M20 = SpeakerArrayHelpers.HasVTX_M20Smallboxes(this._model);
            this.HasVTXV20 = SpeakerArrayHelpers.HasVTX_V20(_model);
        }

        /// <summary>
        /// Builds the wiring preview for an auto-preset VRack from the candidate templates the
        /// model proposes. It starts by publishing an empty list, so a non-VRack main rack ends
        /// with no preview.
        /// </summary>
        private void RefreshRackTemplatesPreviewList()
        {
            var previewList = new List<VRackOutputWiringModes>();
            this.RackTemplatesPreviewList = previewList;

            if (!(this._model.RackTemplate is VRack2ChannelTemplate) && !(this._model.RackTemplate is VRack4ChannelTemplate)) {
                return;
            }

            // Associated bandpasses always count as needing reinitialization here.
            var reinitializeAmpsNeeded = this.ChangesAffectCktsAndBandpasses() || this.ChangesAffectAmplification() || this._model.HasAssociatedBandpass;
            var templates = this._model.GetNewRackTemplates(reinitializeAmpsNeeded);

            if(this._model.RackTemplate is VRack4ChannelTemplate vrack4Template) {
                // Add 4x3500 preset wiring if applicable
                if(!this.VRackWiringModes.Contains(VRackOutputWiringModes.Circuit1_4)) {
                    this.VRackWiringModes.Insert(0, VRackOutputWiringModes.Circuit1_4);
                }

                // When no candidate template fits and spare channels cannot be used, the auto
                // preset is replaced by a fixed four-circuit wiring and the preview stays empty.
                if (templates.Count == 0 && !SpeakerArrayHelpers.CanUseSpareAmplifierChannels(this._model, reinitializeAmpsNeeded))
                {
                    if (vrack4Template.OutputWiringMode == VRackOutputWiringModes.Circuit1_4) {
                        vrack4Template.OutputWiringMode = VRackOutputWiringModes.Circuit1_2_Circuit1_3_Circuit1_4;
                    }

                    return;
                }
            }

            foreach (var template in templates)
            {
                if (this.GetVRackWiringMode(template, out VRackOutputWiringModes wiringMode, out bool isVrack2Channel))
                {
                    previewList.Add(wiringMode);
                }
            }

            // Distinct is lazy, so the property holds a query over previewList that is evaluated
            // again on each Count or First.
            this.RackTemplatesPreviewList = previewList.Distinct();
        }

        /// <summary>
        /// Returns false for a non-VRack template and leaves the default mode in the out parameter.
        /// isVRack2Channel is true only for two-channel racks.
        /// </summary>
        private bool GetVRackWiringMode(IRackTemplate template, out VRackOutputWiringModes mode, out bool isVRack2Channel)
        {
            mode = VRackOutputWiringModes.Circuit1_2_Circuit_2;
            isVRack2Channel = false;
            if(template is VRack2ChannelTemplate vrack2Template) {
                mode = vrack2Template.OutputWiringMode;
                isVRack2Channel = true;
                return true;
            }

            if(template is VRack4ChannelTemplate vrack4Template) {
                mode = vrack4Template.OutputWiringMode;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Only distributed fills whose product name is a generic speaker set _genericSpeaker. The
        /// cast leaves it null if the manager returns another type. The error flag records whether
        /// the model can be amplified generically.
        /// </summary>
        private void CheckForGenericSpeaker()
        {
            if (!this._model.IsDistributedFill) { return; }

            var productName = this._model.ProductName;
            if (SpeakerArrayHelpers.IsGenericSpeaker(productName)) {
                this._genericSpeaker = this._pmNCM.GetGenericSpeakerFromProductName(productName) as GenericSpeaker;
                this.IsGenericSpeakerError = !this._model.CanBeGenericAmplified;
            }
        }

        /// <summary>
        /// Set only for generic speakers. Otherwise the text stays null.
        /// </summary>
        private void UpdateGenericSpeakerErrorText()
        {
            if (this._genericSpeaker != null) {
                this.GenericSpeakerErrorText = $"The generic speaker \"{this._genericSpeaker.Name}\" has incompatible presets with selected rack amplifiers.";
            }
        }

        /// <summary>
        /// Shows the rack image for the selected preview wiring. With no selection it does nothing.
        /// </summary>
        private void UpdateAutoRackTemplates()
        {
            // Get auto rack images
            if(!this.RackTemplatesPreviewSelectedItem.HasValue) {
                return; 
            }

            var wiringMode = this.RackTemplatesPreviewSelectedItem.Value;
            var reinitializeAmpsNeeded = this.ChangesAffectCktsAndBandpasses() || this.ChangesAffectAmplification() || 
                                            this._lowFreqMode != this.LowFreqMode(this._model.RackTemplate) || this._model.HasAssociatedBandpass;
            var templates = this._model.GetNewRackTemplates(reinitializeAmpsNeeded);
            IRackTemplate autoTemplate = null;
            // The candidate is the first template of the same VRack class as the first candidate
            // whose wiring matches the selection. Example: with four-channel candidates and
            // Circuit1_3_Circuit1_4 selected, the first four-channel template with that wiring is
            // used. With no candidates, the current main rack is used.
            if(this.RackTemplatesPreviewSelectedItem.HasValue && templates.Count > 0) {
                if(templates[0] is VRack2ChannelTemplate) {
                    autoTemplate = templates.OfType<VRack2ChannelTemplate>().FirstOrDefault(r => r.OutputWiringMode.Equals(wiringMode));
                }
                else if (templates[0] is VRack4ChannelTemplate) {
                    autoTemplate = templates.OfType<VRack4ChannelTemplate>().FirstOrDefault(r => r.OutputWiringMode.Equals(wiringMode));
                }
            }
            else {
                autoTemplate = this._model.RackTemplate;
            }

            // No match leaves the current image unchanged.
            if (autoTemplate == null) {
                return; 
            }

            // Before rendering, an array with associated bandpasses uses the auto-amplified image
            // instead.
            if(!this.IsWindowRendered && this._model.HasAssociatedBandpass) {
                this.SetAutoRackImage();
            }
            else {
                this.RackImage = autoTemplate.RackImage;
            }

            NotifyOfPropertyChange("RackImage");
        }

        /// <summary>
        /// Raises every derived property that a rack or mode change can affect. The views' template
        /// lists and container properties are raised first.
        /// </summary>
        public void FireChangeNotifications()
        {
            // Notify the view of all the property changes that could be impacted by 
            // changing visible values.
            
            this.RefreshTemplateLists();
            this.RefreshContainerProperties();
            this.NotifyOfPropertyChange(() => this.IsUsingVRackVisibility);
            this.NotifyOfPropertyChange(() => this.IsSubUsingVRack);
            this.NotifyOfPropertyChange(() => this.IsArrayNonAmplifiable);
            this.NotifyOfPropertyChange(() => ErrorText);
            this.NotifyOfPropertyChange("ShowOrientationOption");
            this.NotifyOfPropertyChange("AdvancedTabVisibility");
            this.NotifyOfPropertyChange("RackTemplatesPreviewList");
            this.NotifyOfPropertyChange("RackImage");
            this.NotifyOfPropertyChange("RackTemplatesPreviewVisibility");
            this.NotifyOfPropertyChange("TopBoxCircuitingVisibility");
            this.NotifyOfPropertyChange("SubwooferCircuitingVisibility");
            this.NotifyOfPropertyChange(() => RackTemplatesPreviewSelectedIndex);
            this.NotifyOfPropertyChange(() => VRackWiringMode);
            this.NotifyOfPropertyChange(() => CanAmplify);
        }

        /// <summary>
        /// The auto presets, Circuit1 and Circuit1_4, rebuild the preview and the auto image. An
        /// explicit wiring shows the current rack's own image. The handler then notifies the view
        /// and recomputes the change flags.
        /// </summary>
        public void WiringModeSelectionChanged(SelectionChangedEventArgs e)
        {
            // Selection-change events with no added item are ignored.
            if (e.AddedItems == null || e.AddedItems.Count == 0) {
                return;
            }

            if (e.AddedItems[0] is VRackOutputWiringModes val && (val == VRackOutputWiringModes.Circuit1 || val == VRackOutputWiringModes.Circuit1_4)) {
                this.RefreshRackTemplatesPreviewList();
                this.SetRackTemplatePreviewSelectedItem();
                this.UpdateAutoRackTemplates();
            }
            else {
                this.RackImage = this._model.RackTemplate.RackImage;
            }

            this.FireChangeNotifications();
            this._isCircuitingChanged = this.ChangesAffectCktsAndBandpasses();
            this._isAmplificationChanged = this.ChangesAffectAmplification();
            this._isLowFreqChanged = this.ChangesAffectLowFreq();
        }

        /// <summary>
        /// Uses the current rack's image when the model has an unassociated bandpass, the rack is
        /// not a VRack, the window has rendered, or AutoAmplifiedMode is not among the wiring
        /// options.
        /// </summary>
        private void SetAutoRackImage()
        {
            if (this._model.HasUnassociatedBandpass || !(this._model.RackTemplate is VRackTemplate) || 
                this.IsWindowRendered || !this.VRackWiringModes.Contains(this._model.AutoAmplifiedMode)) {
                this.RackImage = this._model.RackTemplate.RackImage;
                return;
            }

            this.GetVRackWiringMode(this._model.RackTemplate, out VRackOutputWiringModes mode, out bool isVr2);
            // For a rack in auto-preset wiring, a temporary template of the same size with the
            // AutoAmplifiedMode wiring is built only to read its image. Any other wiring leaves
            // the image unchanged.
            if (mode.Equals(VRackOutputWiringModes.Circuit1))
            {
                var newTemplate = new VRack2ChannelTemplate { OutputWiringMode = this._model.AutoAmplifiedMode };
                this.RackImage = newTemplate.RackImage;
            }
            else if(mode.Equals(VRackOutputWiringModes.Circuit1_4)) 
            {
                var newTemplate = new VRack4ChannelTemplate { OutputWiringMode = this._model.AutoAmplifiedMode };
                this.RackImage = newTemplate.RackImage;
            }
        }

        /// <summary>
        /// Selects the first preview wiring. A null or empty list leaves the previous selection in
        /// place.
        /// </summary>
        private void SetRackTemplatePreviewSelectedItem()
        {
            if (this.RackTemplatesPreviewList != null && this.RackTemplatesPreviewList.Count() > 0 && 
                this.RackTemplatesPreviewSelectedItem != this.RackTemplatesPreviewList.First()) { 
                this.RackTemplatesPreviewSelectedItem = this.RackTemplatesPreviewList.First(); 
            }
        }

        /// <summary>
        /// Handles the sub-rack combo. Events are ignored while selection changes are suspended,
        /// during loading, or when nothing was added. Changes are written straight to the model
        /// without a data-deletion prompt.
        /// </summary>
        public void SubTemplateSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (SuspendAction.ActionIsSuspended(SuspendAction.SuspendActionType.SelectionChange) || this._isLoading || e.AddedItems.Count == 0) {
                return;
            }

            var subTemplateComboBox = sender as ComboBox;
            IRackTemplate newTemplate;

            if (e.AddedItems[0].Equals(CreateCustomRackItem))
            {
                var rackBuilder = new RackBuilder();
                // On OK in the rack builder, the new template is registered with the shared
                // manager, the lists refresh, and it is selected as the sub template.
                if (rackBuilder.ShowDialog() == true)
                {
                    newTemplate = new RackTemplate(rackBuilder);
                    RackTemplateManager.Instance.Add(newTemplate);
                    TeltaNexStorage.IsDirty = true;
                    this.RefreshTemplateLists();
                    this._model.SubTemplate = newTemplate;
                    if (subTemplateComboBox != null) {
                        subTemplateComboBox.SelectedItem = newTemplate;
                    }
                }
                else if (e.RemovedItems.Count == 0)
                {
                    // Still no new rack template but one was never selected
                    if (subTemplateComboBox != null) {
                        subTemplateComboBox.SelectedItem = null;
                    }

                    this._model.SubTemplate = null;
                }
                else
                {
                    // The user cancelled out of the new rack dialog -- reset to the last rack template
                    var selectedTemplate = e.RemovedItems[0] as IRackTemplate;
                    if (subTemplateComboBox != null) { subTemplateComboBox.SelectedItem = e.RemovedItems[0]; }
                    if (selectedTemplate != null) {
                        this._model.SubTemplate = selectedTemplate;
                    }
                }
            }
            else if (e.AddedItems[0].Equals(NewVRack12000Item))
            {
                var newRackTemplate = new VRack2ChannelTemplate();
                this._model.SubTemplate = newRackTemplate;
                // Before rendering, the new VRack takes the sub wiring from open. After rendering
                // it gets a fixed default. The same applies to the four-channel branch below.
                newRackTemplate.OutputWiringMode = this.IsWindowRendered ? VRackOutputWiringModes.Circuit1_2_Circuit_2 : this._subWiringMode;
                this.RefreshVRackWiringMode(this._subVRackWiringModes, newRackTemplate, isSubTemplate: true);
                NotifyOfPropertyChange(() => SubVRackWiringModes);
            }
            else if (e.AddedItems[0].Equals(NewVRack_4X3500Item))
            {
                var newRackTemplate = new VRack4ChannelTemplate();
                this._model.SubTemplate = newRackTemplate;
                newRackTemplate.OutputWiringMode = this.IsWindowRendered ? VRackOutputWiringModes.Circuit1_2_Circuit1_3_Circuit1_4 : this._subWiringMode;
                this.RefreshVRackWiringMode(this._subVRackWiringModes, newRackTemplate, isSubTemplate: true);
                NotifyOfPropertyChange(() => SubVRackWiringModes);
            }
            else if (e.AddedItems[0].Equals(NoneStr)) {
                this._model.SubTemplate = null;
            }
            else
            {
                newTemplate = e.AddedItems[0] as IRackTemplate;
                this._model.SubTemplate = newTemplate;
            }

            // Here the flags are recomputed before the notifications, so bindings read flags that
            // are already up to date.
            this._isCircuitingChanged = this.ChangesAffectCktsAndBandpasses();
            this._isAmplificationChanged = this.ChangesAffectAmplification();
            this._isLowFreqChanged = this.ChangesAffectLowFreq();
            this.FireChangeNotifications();
        }

        /// <summary>
        /// Puts the combo back on the previous entry. The model is changed only when that entry is
        /// a template that differs from the current one. The caller's SelectionChange suspend keeps
        /// this from re-entering RackTemplateSelectionChanged.
        /// </summary>
        private void ResetToLastRackTemplate(SelectionChangedEventArgs e, ComboBox templateCombo)
        {
            var selectedTemplate = e.RemovedItems[0] as IRackTemplate;
            templateCombo.SelectedItem = e.RemovedItems[0];

            if (selectedTemplate != null && !this._model.RackTemplate.Equals(selectedTemplate))
            {
                this._model.RackTemplate = selectedTemplate;
            }
        }

        /// <summary>
        /// Handles the main-rack combo. curRack is captured before any change so that
        /// CheckForEQDeletion can restore it if the user refuses. An early return skips the shared
        /// image, notification and flag steps at the end.
        /// </summary>
        public void RackTemplateSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (SuspendAction.ActionIsSuspended(SuspendAction.SuspendActionType.SelectionChange) || e.AddedItems.Count == 0)
            {
                return;
            }

            var rackTemplateComboBox = sender as ComboBox;
            IRackTemplate newTemplate;
            var curRack = this._model.RackTemplate;
            var item = e.AddedItems[0];
            if (item.Equals(CreateCustomRackItem))
            {
                var rackBuilder = new RackBuilder();
                if (rackBuilder.ShowDialog() == true)
                {
                    newTemplate = new RackTemplate(rackBuilder);
                    RackTemplateManager.Instance.Add(newTemplate);
                    TeltaNexStorage.IsDirty = true;
                    this.RefreshTemplateLists();
                    this._model.RackTemplate = newTemplate;

                    if (rackTemplateComboBox != null)
                    {
                        rackTemplateComboBox.SelectedItem = newTemplate;
                    }
                }
                else if (e.RemovedItems.Count == 0)
                {
                    // Still no new rack template but one was never selected
                    if (rackTemplateComboBox != null)
                    {
                        // Cancelling the builder with no earlier selection falls back to a new
                        // two-channel VRack, both in the combo and in the model.
                        rackTemplateComboBox.SelectedItem = NewVRack12000Item; 
                    }
                    
                    this._model.RackTemplate = new VRack2ChannelTemplate(); 
                    if(!this.CheckForEQDeletion(curRack)) {
                        return;
                    }
                }
                else
                {
                    // The user cancelled out of the new rack dialog -- reset to the last rack template
                    using(new SuspendAction(SuspendAction.SuspendActionType.SelectionChange)) {
                        this.ResetToLastRackTemplate(e, rackTemplateComboBox);
                    }
                }
            }
            else if (item.Equals(NewVRack12000Item) || item.Equals(NewVRack_4X3500Item))
            {
                // Nothing happens when the chosen string equals the current rack's ProductName.
                if (!item.Equals(this._model.RackTemplate.ProductName))
                {
                    if (item.Equals(NewVRack12000Item)) {
                        newTemplate = new VRack2ChannelTemplate();
                    }
                    else {
                        newTemplate = new VRack4ChannelTemplate();
                    }

                    this._model.RackTemplate = newTemplate;
                    if(!this.CheckForEQDeletion(curRack)) {
                        return;
                    }

                    // Goes through the VRackWiringMode setter, which raises its notification. The
                    // wiring list is then rebuilt for the new VRack size.
                    this.VRackWiringMode = (newTemplate as VRackTemplate).OutputWiringMode;
                    this.RefreshVRackWiringMode(this._vrackWiringModes, this._model.RackTemplate);
                    NotifyOfPropertyChange(() => VRackWiringModes);
                }
            }
            else
            {
                newTemplate = item as IRackTemplate;
                if (!this._model.RackTemplate.Equals(newTemplate))
                {
                    this._model.RackTemplate = newTemplate;
                }

                if(!this.CheckForEQDeletion(curRack)) {
                    return;
                }
            }

            // Get auto rack images
            this.SetAutoRackImage();
            if (this._genericSpeaker != null) {
                this.IsGenericSpeakerError = !this._viewModel.CircuitGridModel.CanBeGenericAmplified; 
            }

            this.SetRackTemplatePreviewSelectedItem();
            this.FireChangeNotifications();
            this.UpdateAutoRackTemplates();
            this._isCircuitingChanged = this.ChangesAffectCktsAndBandpasses();
            this._isAmplificationChanged = this.ChangesAffectAmplification();
            this._isLowFreqChanged = this.ChangesAffectLowFreq();
        }

        /// <summary>
        /// Prompts only when the model has associated bandpasses. On refusal it restores the given
        /// rack and notifies RackTemplate so the combo shows that rack again.
        /// </summary>
        private bool CheckForEQDeletion(IRackTemplate curRack)
        {
            if (this._model.HasAssociatedBandpass && !this.VerifyDataDeletion())
            {
                this._model.RackTemplate = curRack;
                NotifyOfPropertyChange(() => RackTemplate);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs when the preview wiring selection changes. It refreshes the image and the cached
        /// flags.
        /// </summary>
        public void RackTemplatePreviewSelectionChanged()
        {
            this.UpdateAutoRackTemplates();
            this._isCircuitingChanged = this.ChangesAffectCktsAndBandpasses();
            this._isAmplificationChanged = this.ChangesAffectAmplification();
            this._isLowFreqChanged = this.ChangesAffectLowFreq();
        }

        /// <summary>
        /// Asks the user before a change that would discard LAC and group EQ data. Callers write
        /// the new value first, because the decision is made on the live model. The user's answer
        /// is both returned and kept.
        /// </summary>
        private bool VerifyDataDeletion()
        {
            Foundation.HLogger.Trace(string.Format("[Array: {0}] VerifyDataDeletion: Entry - savedRackTemplate={1}, hasDiscardedData={2}", 
                this._name, this._savedRackTemplate?.ProductName, this._hasDiscardedData));
            if (this._savedRackTemplate == null || this._hasDiscardedData) {
                Foundation.HLogger.Trace("[Array: " + this._name + "] VerifyDataDeletion: Exit - Skipping verification (already discarded or no saved template)");
                return true;
            }

            var circuitingChanged = this.ChangesAffectCktsAndBandpasses();
            if (this._model.HasAssociatedBandpass)
            {
                var ampChanged = this.ChangesAffectAmplification();
                var currentLowFreq = this.LowFreqMode(this._model.RackTemplate);
                var lowFreqChanged = !this._lowFreqMode.Equals(currentLowFreq);
                Foundation.HLogger.Trace(string.Format("[Array: {0}] VerifyDataDeletion: HasAssociatedBandpass - circuitingChanged={1}, ampChanged={2}, lowFreqChanged={3}",
                    this._name, circuitingChanged, ampChanged, lowFreqChanged));

                // With associated bandpasses, only a state with no circuiting, amplification or
                // low-frequency change passes without a prompt. Any such change, which finalizing
                // re-circuits, falls through to the prompt.
                if (!ampChanged && !circuitingChanged && !lowFreqChanged) {
                    Foundation.HLogger.Trace("[Array: " + this._name + "] VerifyDataDeletion: Exit - Nothing changed, no verification needed");
                    return true;
                }
            }
            else if (!circuitingChanged) {
                Foundation.HLogger.Trace("[Array: " + this._name + "] VerifyDataDeletion: Exit - No circuiting changes, no verification needed");
                return true;
            }

            Foundation.HLogger.Debug("[Array: " + this._name + "] VerifyDataDeletion: Prompting user for LAC and Group EQ data deletion confirmation");
            this._hasDiscardedData = this._groupingToolboxVM.VerifyLACandGroupEqDataDeletion(this._model, false, false, true);
            Foundation.HLogger.Debug(string.Format("[Array: {0}] VerifyDataDeletion: Exit - User response: {1}", this._name, this._hasDiscardedData));
            
            return this._hasDiscardedData;
        }

        /// <summary>
        /// Needs no saved rack. It prompts only when the model has associated bandpasses and
        /// otherwise returns true. The prompt is told whether LAC data can be restored.
        /// </summary>
        private bool VerifyBandpassDataDeletion()
        {
            Foundation.HLogger.Trace(string.Format("[Array: {0}] VerifyBandpassDataDeletion: Entry - hasDiscardedData={1}", this._name, this._hasDiscardedData));
            
            if (this._hasDiscardedData) {
                Foundation.HLogger.Trace("[Array: " + this._name + "] VerifyBandpassDataDeletion: Exit - Already agreed to discard data");
                return true;
            }
            
            bool result = true;
            if (this._model.HasAssociatedBandpass)
            {
                Foundation.HLogger.Debug("[Array: " + this._name + "] VerifyBandpassDataDeletion: Prompting user for online modes data deletion confirmation");
                this._hasDiscardedData = result = 
                    this._groupingToolboxVM.VerifyOnlineModesDataDeletion(this._model, this.CanRestoreLACData, false);
                Foundation.HLogger.Debug(string.Format("[Array: {0}] VerifyBandpassDataDeletion: User response: {1}", this._name, result));
            }

            Foundation.HLogger.Trace(string.Format("[Array: {0}] VerifyBandpassDataDeletion: Exit - result={1}", this._name, result));
            return result;
        }

        private bool HasAssociatedCircuits
        {
            get
            {
                return this._model.Circuits != null && this._model.Circuits.Any(cc => cc.HasAssociatedBandpass);
            }
        }

        /// <summary>
        /// Opens an on-screen keypad filled with the current name. A cancel or a null result keeps
        /// the name. An accepted value is trimmed and goes through the Name setter.
        /// </summary>
        public void TextPreviewLeftMouseDown()
        {
            var keypad = new OnScreenKeypad(_localName, true);
            bool? res = keypad.ShowDialog();
            if (res == null || res == false)
                return;

            Name = keypad.Value.Trim();
            NotifyOfPropertyChange(() => Name);
        }

        private void RefreshTemplateLists()
        {
            this.NotifyOfPropertyChange("RackTemplates");
            this.NotifyOfPropertyChange("SubTemplates");
        }

        private void RefreshContainerProperties()
        {
            // Caliburn takes only the member name from each expression, so these raise
            // TopBoxCircuitMode, SubwooferCircuitMode, RackTemplate and SubMode on this screen.
            this.NotifyOfPropertyChange(() => this._model.TopBoxCircuitMode);
            this.NotifyOfPropertyChange(() => this._model.SubwooferCircuitMode);
            this.NotifyOfPropertyChange(() => this._model.RackTemplate);
            this.NotifyOfPropertyChange(() => this._model.SubMode);
        }

        public void OnOK()
        {
            Foundation.HLogger.Information("[Array: " + this._name + "] OnOK: User pressed OK button");
            this.CloseWindow(false);
        }

        /// <summary>
        /// Enter accepts the dialog. Handled is set so the key press is not processed further.
        /// </summary>
        public void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e == null) {
                return;
            }

            if (e.Key == Key.Return)
            {
                this.OnOK();
                e.Handled = true;
            }
        }

        public void OnCancel()
        {
            Foundation.HLogger.Information("[Array: " + this._name + "] OnCancel: User pressed Cancel button");
            this.CloseWindow(true);
        }

        /// <summary>
        /// Applies the changes and associates this array with amplifiers, then closes. Clearing
        /// _isCancelled before TryClose stops OnDeactivate from reverting what was just applied.
        /// </summary>
        public void OnAmplify()
        {
            Foundation.HLogger.Information("[Array: " + this._name + "] OnAmplify: Entry - User pressed Amplify button");
            this._suspend.Dispose();

            var aliasedViewModels = this._viewModel.GetAliasedViewModels();
            Foundation.HLogger.Trace(string.Format("[Array: {0}] OnAmplify: Processing {1} aliased view models", this._name, aliasedViewModels?.Count));
            
            if (aliasedViewModels != null)
            {
                // Aliased view models get the spare-channel setting before FinalizeChanges, so any
                // re-circuiting of the aliases already uses it.
                foreach (var aliasedViewModel in aliasedViewModels) {
                    aliasedViewModel.CircuitGridModel.UseSpareChannels = this.UseSpareChannels;
                }
            }

            this.FinalizeChanges();
            var models = new List<ICircuitableContainerViewModel> { this._viewModel };
            Foundation.HLogger.Debug("[Array: " + this._name + "] OnAmplify: Associating containers with amplifiers");
            this._associateAmpsUtility.AssociateContainers(models);

            this._isCancelled = false;
            this._events.Publish(new SystemEvents(SystemAction.ChangeToArrowCursor), null);
            Foundation.HLogger.Information("[Array: " + this._name + "] OnAmplify: Exit - Amplification complete");
            this.TryClose();
        }
        #region Events

        /// <summary>
        /// Same refresh sequence as ComboSelectionChange, without recomputing the cached change
        /// flags.
        /// </summary>
        public void UpdateBindingsHandler(object sender, SelectionChangedEventArgs e)
        {
            this.RefreshRackTemplatesPreviewList();
            this.SetRackTemplatePreviewSelectedItem();
            this.UpdateAutoRackTemplates();
            this.FireChangeNotifications();
        }
        #endregion
        #region Circuiting Change Calculations

        public bool ChangesAffectCktsAndBandpasses()
        {
            return this.ChangesAffectCircuiting() || this.ChangesAffectBandpasses();
        }

        /// <summary>
        /// Mirroring counts as a circuiting change along with the two circuit modes.
        /// </summary>
        public bool ChangesAffectCircuiting()
        {
            var result = !this._model.TopBoxCircuitMode.Equals(this._topboxCircuitMode) ||
                   !this._model.SubwooferCircuitMode.Equals(this._subwooferCircuitMode) ||
                   !this._model.MirroringSelected.Equals(this._mirroringSelected);
            Foundation.HLogger.Trace(string.Format("[Array: {0}] ChangesAffectCircuiting: result={1}", this._name, result));
            return result;
        }

        /// <summary>
        /// Includes the low-frequency change, judged by the model's own LowFrequencyMode against
        /// the baseline.
        /// </summary>
        public bool ChangesAffectBandpasses()
        {
            var result = !this._model.SubMode.Equals(this._subMode) ||
                   !this._model.SmallboxMode.Equals(this._smallboxMode) ||
                   !this._model.VTX_V20Mode.Equals(this._vtxV20Mode) ||
                   this.ChangesAffectLowFreq();
            Foundation.HLogger.Trace(string.Format("[Array: {0}] ChangesAffectBandpasses: result={1}", this._name, result));
            return result;
        }

        public bool ChangesAffectAmplification()
        {
            // Changes to the VRack wiring mode does not affect sink quantitites
            // and thus should not cause a re-circuiting
            var rackChanged = !this.AreEquivalentRacks(this._model.RackTemplate, this._savedRackTemplate);
            // Compared with AreEquivalentRacks, which ignores VRack wiring. A sub template going
            // between null and a rack also counts as unchanged.
            var subTemplateChanged = !this.AreEquivalentRacks(this._model.SubTemplate, this._subTemplate);
            var result = rackChanged || subTemplateChanged;
            Foundation.HLogger.Trace(string.Format("[Array: {0}] ChangesAffectAmplification: rackChanged={1}, subTemplateChanged={2}, result={3}",
                this._name, rackChanged, subTemplateChanged, result));
            return result;
        }

        /// <summary>
        /// Compares the model's current LowFrequencyMode with the baseline taken from the saved
        /// rack's labels.
        /// </summary>
        private bool ChangesAffectLowFreq()
        {
            var result = !this._model.LowFrequencyMode.Equals(this._lowFreqMode);
            Foundation.HLogger.Trace(string.Format("[Array: {0}] ChangesAffectLowFreq: current={1}, saved={2}, result={3}",
                this._name, this._model.LowFrequencyMode, this._lowFreqMode, result));
            return result;
        }

        /// <summary>
        /// Compares VRackTemplates by their type and Bandpass labels
        /// and compares standard RackTemplates by their uniquely identifying name
        /// </summary>
        private bool AreEquivalentRacks(IRackTemplate rack1, IRackTemplate rack2)
        {
            // A null on either side counts as equivalent. Example: a sub template going from None
            // to a VRack12000 does not count as an amplification change.
            if (rack1 == null || rack2 == null) {
                return true;
            }

            // Two VRacks match when they are of the same class and their BandpassLabels are Equal.
            // A VRack never matches a non-VRack rack.
            if (rack1 is VRackTemplate) {
                if (!(rack2 is VRackTemplate)) { return false; }
                if (!rack1.GetType().Equals(rack2.GetType())) { return false; }
                if (!(rack1 as VRackTemplate).BandpassLabels.Equals((rack2 as VRackTemplate).BandpassLabels)) { return false; }
            }
            else if(!rack1.Equals(rack2)) {
                return false;
            }

            return true;
        }
        #endregion
    }
}
