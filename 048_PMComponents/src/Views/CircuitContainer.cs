/*
 * Lays circuit controls over a speaker-array or rack view on a WPF Canvas. It rebuilds ViewMatrix,
 * a jagged array of device cells, from the data context, derives CircuitControlParameters
 * (circuits, location, size) for the indication in CircuitTypeShown, and adds one
 * CircuitContainerControl or popup combo box per parameter. In Program mode the built controls and
 * their meter caches are stored per indication in ControlCache and swapped back in on Refresh; in
 * other modes each Refresh tears down and rebuilds. Dependency-property callbacks, aggregator
 * events and state-machine mode messages trigger refreshes, and drag-and-drop handlers pair
 * dragged bandpass labels with rack or speaker bandpasses.
 */
using Caliburn.Micro;
using Components;
using Components.ViewModels;
using Foundation;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Storage.Interfaces;
using Newtonsoft.Json;
using PMComponents.Interfaces;
using PMComponents.ViewModels;
using RalreRex.ViewModels;
using Storage;
using Storage.Interfaces;
using Storage.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Foundation.Enumerations;
using Foundation.Events;
using Foundation.Interfaces;
using Utilities;

namespace PMComponents.Views
{
    /// <summary>
    /// The constructor subscribes this instance to the event aggregator, the state machine and the
    /// NodeCollectionManager singleton, so Dispose must run to drop those subscriptions; until then
    /// the singleton's event handlers keep the container reachable and it keeps reacting to node
    /// and mode changes.
    /// </summary>
    public class CircuitContainer : Canvas, IDisposable,
        IHandle<PMMeterKindChangeEvent>,
        IHandle<PMMeterTypeChangeEvent>,
        IHandle<PMOpenForControlSyncCompleteEvent>,
        IHandleModeChanged<IModeEnteringMessage>,
        IHandleModeChanged<IModeLeavingMessage>
    {
        /// <summary>
        /// Margin between columns; CreateParametersForContainer adds it per column for distributed
        /// fills, and AreCircuitBoundsOverlapping shrinks each rectangle by it so neighbours that
        /// merely touch are not treated as overlapping.
        /// </summary>
        public const int ColumnMarginSize = 3;
        /// <summary>
        /// Width counted for a column that has an empty cell, as long as some later column still
        /// has a device in row 0.
        /// </summary>
        public const int DefaultEmptyColumnWidth = 600;
        /// <summary>
        /// Per-column step used to place the first populated column: a first device found in column
        /// 2 starts the container parameter at X = 603 * 2 = 1206, unless the parent is a
        /// PMArrayModel, which uses the cell's real X instead.
        /// </summary>
        public const int DefaultEmptyColumnWidthPlusMargins = DefaultEmptyColumnWidth + ColumnMarginSize;

        /// <summary>
        /// Set when CanInitialize reports that layout is not ready (returns false);
        /// CircuitContainer_IsVisibleChanged then queues Refresh on idle when the canvas becomes
        /// visible, and RefreshWithoutCache clears it after a successful build.
        /// </summary>
        public bool DelayRefresh;

        /// <summary>
        /// Optional external StackPanel; parameters flagged IsTopLevelSpinner are placed there
        /// instead of on this canvas, and it is cleared, cached and disposed together with the
        /// canvas children.
        /// </summary>
        private static readonly DependencyProperty TopControlContainerProperty =
            DependencyProperty.Register("TopControlContainer", typeof (StackPanel),
                                        typeof (CircuitContainer));


        /// <summary>
        /// Only the change matters: WPF raises the callback when the effective value changes, so
        /// toggling the bool from a binding requests a refresh; the value itself is never read
        /// here.
        /// </summary>
        private static readonly DependencyProperty
            RefreshFlagProperty =
                DependencyProperty.Register("RefreshFlag", typeof (bool), typeof (CircuitContainer),
                        new PropertyMetadata(RefreshFlag_PropertyChangedCallback));

        /// <summary>
        /// Indication to display; it also selects which ControlCache entry Refresh swaps in, and a
        /// change schedules a refresh through RefreshCircuitContainer.
        /// </summary>
        private static readonly DependencyProperty
            CircuitTypeShownProperty =
                DependencyProperty.Register("CircuitTypeShown", typeof (CircuitIndications), typeof (CircuitContainer),
                      new PropertyMetadata(CircuitTypeShown_PropertyChangedCallback));

        /// <summary>
        /// A change updates the existing meter items in place through UpdateSystemOrComponentMeters
        /// instead of rebuilding controls.
        /// </summary>
        private static readonly DependencyProperty RefreshMeterTypesProperty =
            DependencyProperty.Register(
                "RefreshMeterTypes",
                typeof(MeterTypes),
                typeof(CircuitContainer),
                new PropertyMetadata(
                    RefreshMeterTypes_PropertyChangedCallback));

        /// <summary>
        /// Same in-place meter update as RefreshMeterTypes, raised for attribute changes.
        /// </summary>
        private static readonly DependencyProperty RefreshMeterAttributesProperty =
         DependencyProperty.Register(
             "RefreshMeterAttributes",
             typeof(MeterAttributes),
             typeof(CircuitContainer),
             new PropertyMetadata(
                 RefreshMeterAttributes_PropertyChangedCallback));


        /// <summary>
        /// Used as the readiness test in CanInitialize (null means initialization must wait) and as
        /// the coordinate reference in GetCenterLocation.
        /// </summary>
        private static readonly DependencyProperty ParentViewProperty =
          DependencyProperty.Register(
              "ParentView",
              typeof(UIElement),
              typeof(CircuitContainer));

        private static readonly DependencyProperty ParentModelProperty =
            DependencyProperty.Register(
                "ParentModel",
                typeof(INodeCollection),
                typeof(CircuitContainer));

        /// <summary>
        /// Resolved from ServiceLocator in the constructor; both stay null in design mode, where
        /// the constructor returns early.
        /// </summary>
        private readonly IEventAggregator _events;
        private readonly IStateMachine _stateMachine;

        /// <summary>
        /// These lists are handed by reference to every CircuitContainerControl created here, so
        /// clearing and refilling them in GetCircuitParameters changes what controls already built,
        /// including cached ones, see.
        /// </summary>
        private readonly List<IStateVariableItem> _coarseDelaySVs = new List<IStateVariableItem>();
        /// <summary>
        /// Filled alongside _coarseDelaySVs with AdjustManualDelay items in
        /// PopulateDelayOrAttenuationSVs.
        /// </summary>
        private readonly List<IStateVariableItem> _coarseDelayBypassSVs = new List<IStateVariableItem>();
        /// <summary>
        /// Refilled with ArrayVolume state variables for InputAttenuation and InputLevelShading.
        /// </summary>
        private readonly List<IStateVariableItem> _arrayVolumeControlSVs = new List<IStateVariableItem>();
        /// <summary>
        /// Refilled with AdjustOutputAESTrim state variables of the associated amplifier channels
        /// for InputAESTrims.
        /// </summary>
        private readonly List<IStateVariableItem> _AESTrimsControlSVs = new List<IStateVariableItem>();
        /// <summary>
        /// Keyed by circuit Id; each circuit's list holds its ManualCorner3Delay or
        /// ManualCorner3Attenuation items, depending on which indication last refilled it.
        /// </summary>
        private readonly Dictionary<int, List<IStateVariableItem>> _fineDelayOrAttenuationSVs = new Dictionary<int, List<IStateVariableItem>>();

        /// <summary>
        /// Holds built controls per indication key; only Refresh in Program mode and
        /// InitializeCircuitControls fill it, and leaving Program mode or Dispose empties it.
        /// </summary>
        private readonly ControlCache _cache = new ControlCache();

        /// <summary>
        /// In the designer no services exist, so the constructor stops before resolving them and
        /// subscribing; Dispose checks design mode the same way and skips its cleanup.
        /// </summary>
        public CircuitContainer()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            _stateMachine = ServiceLocator.Instance.GetService<IStateMachine>();
            _events = ServiceLocator.Instance.GetService<IEventAggregator>();
            // Must follow the two service lookups because SubscribeEvents registers with both of
            // them.
            SubscribeEvents();
        }

        /// <summary>
        /// Registers every external hook the container relies on; UnsubscribeEvents removes exactly
        /// the same set, so any hook added here must be removed there too.
        /// </summary>
        private void SubscribeEvents()
        {
            _events.Subscribe(this);
            Drop += Handle_Drop;
            DragOver += Handle_DragOver;
            DragLeave += Handle_DragLeave;
            IsVisibleChanged += CircuitContainer_IsVisibleChanged;
            DataContextChanged += CircuitContainer_DataContextChanged;
            NodeCollectionManager.Instance.NodeOnline += Instance_NodeNetworkChanged;
            NodeCollectionManager.Instance.NodeOffline += Instance_NodeNetworkChanged;
            // Each mode subscription makes the state machine deliver IModeEnteringMessage and
            // IModeLeavingMessage to the Handle overloads below.
            _stateMachine.Subscribe(this, PMPreShowWorkflow.Program);
            _stateMachine.Subscribe(this, PMRootWorkflow.ControlMode);
            _stateMachine.Subscribe(this, PMPreShowWorkflow.PreShowRootWorkflow);
            _stateMachine.Subscribe(this, PMOfflineDesign.DesignDevice);
            _stateMachine.Subscribe(this, PMPreShowWorkflow.PreShowOffline);
            _stateMachine.Subscribe(this, PMOnlineControl.OnlineControlMode);
        }

        /// <summary>
        /// Called from Dispose; the state machine is checked for null, but the aggregator and the
        /// singleton are used directly.
        /// </summary>
        private void UnsubscribeEvents()
        {
            _events.Unsubscribe(this);
            Drop -= Handle_Drop;
            DragOver -= Handle_DragOver;
            DragLeave -= Handle_DragLeave;
            IsVisibleChanged -= CircuitContainer_IsVisibleChanged;
            DataContextChanged -= CircuitContainer_DataContextChanged;
            NodeCollectionManager.Instance.NodeOnline -= Instance_NodeNetworkChanged;
            NodeCollectionManager.Instance.NodeOffline -= Instance_NodeNetworkChanged;

            if (_stateMachine != null)
            {
                _stateMachine.Unsubscribe(this, PMPreShowWorkflow.Program);
                _stateMachine.Unsubscribe(this, PMRootWorkflow.ControlMode);
                _stateMachine.Unsubscribe(this, PMPreShowWorkflow.PreShowRootWorkflow);
                _stateMachine.Unsubscribe(this, PMOfflineDesign.DesignDevice);
                _stateMachine.Unsubscribe(this, PMPreShowWorkflow.PreShowOffline);
                _stateMachine.Unsubscribe(this, PMOnlineControl.OnlineControlMode);
            }
        }

        private void CircuitContainer_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Once a refresh has added the bandpass handlers, they follow the data context, so a
            // container given its view model back handles its bandpasses again.
            RemoveBandpassHandlers(e.OldValue as IRackOrSpeakerCollectionViewModel);
            if (_bandpassHandlersAdded)
            {
                AddBandpassHandlers(e.NewValue as IRackOrSpeakerCollectionViewModel);
            }
        }

        /// <summary>
        /// Removing before adding keeps each bandpass at one handler per event even though
        /// RefreshWithoutCache calls this on every rebuild.
        /// </summary>
        private void AddBandpassHandlers(IRackOrSpeakerCollectionViewModel viewModel)
        {
            RemoveBandpassHandlers(viewModel);
            if (viewModel == null || viewModel.CircuitModel == null)
            {
                return;
            }

            foreach (var bandpass in viewModel.CircuitModel.GetCircuits().SelectMany(ckt => ckt.Bandpasses))
            {
                // The handler is a new delegate instance each time; C# delegates compare equal by
                // target and method, which is what lets RemoveBandpassHandlers detach it later
                // with another new instance.
                bandpass.BandpassClicked += new BandpassStateChangedDelegate(OnBandpassClicked);
                bandpass.BandpassSelectionChanged += new BandpassStateChangedDelegate(OnBandpassSelectionChanged);
                bandpass.BandpassTouchEntered += this.OnBandpassTouchEntered;
            }
            // Set only when a circuit model was found; from then on
            // CircuitContainer_DataContextChanged moves the handlers to each new data context.
            _bandpassHandlersAdded = true;
        }

        /// <summary>
        /// No-op for a null view model or one without a circuit model; otherwise detaches all three
        /// handlers from every bandpass of every circuit.
        /// </summary>
        private void RemoveBandpassHandlers(IRackOrSpeakerCollectionViewModel viewModel)
        {
            if (viewModel == null || viewModel.CircuitModel == null)
            {
                return;
            }

            foreach (var bandpass in viewModel.CircuitModel.GetCircuits().SelectMany(ckt => ckt.Bandpasses))
            {
                bandpass.BandpassClicked -= new BandpassStateChangedDelegate(OnBandpassClicked);
                bandpass.BandpassSelectionChanged -= new BandpassStateChangedDelegate(OnBandpassSelectionChanged);
                bandpass.BandpassTouchEntered -= this.OnBandpassTouchEntered;
            }
        }

        /// <summary>
        /// Puts cached controls back into service after ReCreateCircuitControls has re-added them:
        /// each CircuitContainerControl child resubscribes and recomputes its visibility.
        /// </summary>
        private void Subscribe()
        {
            if (Children != null)
            {
                foreach (var child in Children)
                {
                    CircuitContainerControl containerControl = child as CircuitContainerControl;

                    if (containerControl != null)
                    {
                        containerControl.Subscribe();
                        containerControl.UpdateVisibility();
                    }
                }
            }
        }

        /// <summary>
        /// Paired with Subscribe: controls are unsubscribed before they are cached or swapped out,
        /// so controls sitting in the cache don't react to updates while off screen.
        /// </summary>
        private void Unsubscribe()
        {
            if (Children != null)
            {
                foreach (var child in Children)
                {
                    CircuitContainerControl containerControl = child as CircuitContainerControl;

                    if (containerControl != null)
                    {
                        containerControl.Unsubscribe();
                    }
                }
            }
        }

        /// <summary>
        /// The cache is used only in Program mode, so leaving Program disposes every cached control
        /// and meter.
        /// </summary>
        public void Handle(IModeEnteringMessage message)
        {
            if (message.ModesLeaving.Contains(PMPreShowWorkflow.Program))
            {
                ClearCacheControls();
            }
        }

        /// <summary>
        /// Prebuilds the cache when control leaves OnlineControlMode, except when
        /// PreShowRootWorkflow is being entered; it runs only when CanInitialize returns true, so
        /// null (no devices) and false (layout not ready) both skip it.
        /// </summary>
        public void Handle(IModeLeavingMessage message)
        {
            if (message.CallingMode.Equals(PMOnlineControl.OnlineControlMode) &&
              !message.ModesEntering.Contains(PMPreShowWorkflow.PreShowRootWorkflow))
            {
                var canInitialize = this.CanInitialize();
                if (canInitialize.HasValue && canInitialize.Value)
                {
                    InitializeCircuitControls();
                }
            }
        }

        /// <summary>
        /// Rack view models are excluded; for speaker views the existing meter items are re-pointed
        /// and recoloured without rebuilding controls.
        /// </summary>
        public void Handle(PMMeterKindChangeEvent message)
        {
            if (message != null && ViewModel != null && !(ViewModel is IPMRackViewModel))
            {
                UpdateSystemOrComponentMeters();
            }
        }

        /// <summary>
        /// Refresh in Program mode rebuilds or swaps only when the cache key differs, and
        /// System/Component keys include the helper's current MeterType, so a changed meter type
        /// selects a different cached set.
        /// </summary>
        public void Handle(PMMeterTypeChangeEvent message)
        {
            if (message != null && ViewModel != null && !(ViewModel is IPMRackViewModel))
            {
                Refresh();
                if (message.StartMeters)
                {
                    StartMeters();
                }
            }
        }

        /// <summary>
        /// Queued to the idle manager so the refresh runs after the UI work pending at the time of
        /// the event.
        /// </summary>
        public void Handle(PMOpenForControlSyncCompleteEvent message)
        {
            if (message != null)
            {
                IdleMethodManager.Queue(() => Refresh());
            }
        }

        /// <summary>
        /// Will determine if conditions are right to perform initialization
        /// </summary>
        /// <param name="circuitIndication">If specific circuit indications should be checked, this will check for them specifically</param>
        /// <returns>Null if caller should stop. True if conditions allow initialization. False if initialization may happen at a later time</returns>
        private bool? CanInitialize(CircuitIndications? circuitIndication = null)
        {
            // Null means the caller should give up: no view model, no device view models, all of
            // them null, or the container is disposed.
            if (ViewModel == null || ViewModel.ContainedDeviceVMs == null
                || ViewModel.ContainedDeviceVMs.Count == 0
                || (ViewModel.ContainedDeviceVMs.All(c => c == null))
                || _disposed)
            {
                return null;
            }
            // False means try later: no ParentView, a ShortenedTopLevelSpinner request,
            // Visibility.Hidden (Collapsed and Visible both pass), or both sizes under 25; a 30 x
            // 10 canvas still passes because only both-small fails.
            if ((ParentView == null) || (circuitIndication.HasValue && circuitIndication.Value == CircuitIndications.ShortenedTopLevelSpinner) ||
                (Visibility != Visibility.Collapsed && Visibility != Visibility.Visible) || (ActualHeight < 25.0 && ActualWidth < 25.0))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Fills the cache for several indications in one pass: racks get Meter and Blue, speaker
        /// views get System, Component, Blue and InputLevelShading, plus the currently shown
        /// indication; each is built onto the canvas, unsubscribed and snapshotted into _cache.
        /// </summary>
        private void InitializeCircuitControls()
        {
            var containsSubwoofers = ContainSubWoofers();

            // If CircuitTypeShown is already in the list it is built twice; ControlCache.Set
            // replaces the entry under the same key.
            List<CircuitIndications> indicationsToLoad = null;
            var isInRack = ViewModel is IPMRackViewModel;
            if (isInRack)
            {
                indicationsToLoad = new List<CircuitIndications> { CircuitIndications.Meter, CircuitIndications.Blue };
            }
            else
            {
                indicationsToLoad = new List<CircuitIndications>
				{
					CircuitIndications.System,
					CircuitIndications.Component,
					CircuitIndications.Blue,
					CircuitIndications.InputLevelShading
				};
            }
            indicationsToLoad.Add(CircuitTypeShown);

            foreach (var circuitIndication in indicationsToLoad)
            {
                MeterTypes? originalMeterType = null;

                // Runs once per indication, or twice for System and Component so that both meter
                // types are cached.
                do
                {
                    // The canvas is emptied before each build so the snapshot taken by _cache.Set
                    // holds only this indication's controls.
                    Children.Clear();
                    if (TopControlContainer != null && TopControlContainer.Children != null)
                    {
                        TopControlContainer.Children.Clear();
                    }

                    // ContainSubWoofers ran once before the loop, so every indication here is
                    // built from the same ViewMatrix.
                    var circuitParameters = GetCircuitParameters(circuitIndication, containsSubwoofers);

                    if (circuitParameters.Count != 0)
                    {
                        PMQMeterBitmap meterControl = null;
                        List<List<RalreRex.ViewModels.QMeterMapViewModel.MeterMapItem>> meterMaps = null;

                        if (isInRack)
                        {
                            AddRackCircuitControls(circuitIndication, circuitParameters);
                        }
                        else
                        {
                            // Speaker builds pass stopMeter true, so the meter bitmap is paused
                            // while it sits in the cache.
                            AddSpeakerControls(circuitIndication, circuitParameters, true, out meterControl, out meterMaps);
                        }

                        // Controls are unsubscribed right after being built, before being
                        // snapshotted, so cached controls stay passive until Subscribe runs.
                        Unsubscribe();

                        _cache.Set(circuitIndication, Children, TopControlContainer, circuitParameters, meterControl, meterMaps);

                        // Trace with MeterType Output: first pass caches under System_Output,
                        // switches the helper to Input and repeats; second pass caches
                        // System_Input, restores Output and clears originalMeterType, which ends
                        // the loop. If the first pass yields no parameters the helper is not
                        // switched and the loop ends after one pass.
                        if (circuitIndication == CircuitIndications.System || circuitIndication == CircuitIndications.Component)
                        {
                            // Toggle the meter type once so both meter types get cached, then restore the original type
                            if (!originalMeterType.HasValue)
                            {
                                originalMeterType = MeterControlsCreationHelper.Instance.MeterType;
                                MeterControlsCreationHelper.Instance.MeterType = (originalMeterType.GetValueOrDefault() == MeterTypes.Output) ? MeterTypes.Input : MeterTypes.Output;
                            }
                            else
                            {
                                MeterControlsCreationHelper.Instance.MeterType = originalMeterType.Value;
                                originalMeterType = null;
                            }
                        }
                    }
                } while (originalMeterType != null);
            }

            // Racks end with an empty canvas; speaker views keep the controls of the last
            // indication built on the canvas, unsubscribed.
            if (isInRack) // reset the container
            {
                Children.Clear();
                if (TopControlContainer != null && TopControlContainer.Children != null)
                {
                    TopControlContainer.Children.Clear();
                }
            }
        }

        /// <summary>
        /// Disposing ControlCache disposes every cached item and resets its current key, so the
        /// next Program-mode Refresh treats every indication as new.
        /// </summary>
        private void ClearCacheControls()
        {
            _cache.Dispose();
        }

        #region Drag and Drop Code

        /// <summary>
        /// Reads only the first bandpass, so the circuit must have at least one.
        /// </summary>
        private bool IsPoweredSpeaker(ICircuit circuit)
        {
            return circuit.Bandpasses[0] is PoweredSpeakerBandpass;
        }

        private bool IsRack(ICircuit circuit)
        {
            return circuit is RackCircuit;
        }

        /// <summary>
        /// Acts only in the design modes that accept bandpass drags (Rename, Remap, AddToDesign)
        /// and only for a non-empty "BandpassMapping" payload; it clears the highlight left by
        /// DragOver.
        /// </summary>
        private void Handle_DragLeave(object sender, DragEventArgs e)
        {
            if (!(_stateMachine.IsInMode(PMOfflineDesign.Rename) || _stateMachine.IsInMode(PMOfflineDesign.Remap) || _stateMachine.IsInMode(PMOfflineDesign.AddToDesign)))
            {
                return;
            }
            // The first circuit stands for the whole container when deciding powered speaker or
            // rack.
            var circuits = ViewModel.CircuitModel.GetCircuits();

            if (IsPoweredSpeaker(circuits[0])) return; // Only allow gain control of speakers

            var draggedBandpasses = e.Data.GetData("BandpassMapping") as List<IBandpass>;
            if (draggedBandpasses == null || !draggedBandpasses.Any()) return;

            // Marked handled before the same-kind test, so a rack-on-rack or speaker-on-speaker
            // leave is consumed without clearing selection.
            e.Handled = true;

            if ((draggedBandpasses[0] is RackBandpass && IsRack(circuits[0])) || (draggedBandpasses[0] is SpeakerBandpass && !IsRack(circuits[0]))) return;

            // Deselects every bandpass in this container, including targets DragOver selected as a
            // preview.
            ViewModel.CircuitModel.GetCircuits().ForEach(ckt => ckt.Bandpasses.ForEach(bp => bp.IsSelected = false));
        }

        /// <summary>
        /// Leaves Effects at None unless every check passes, and on success previews the target by
        /// selecting it; Handle_Drop repeats the same target resolution, so the two must stay in
        /// step.
        /// </summary>
        private void Handle_DragOver(object sender, DragEventArgs e)
        {
            if (!(_stateMachine.IsInMode(PMOfflineDesign.Rename) || _stateMachine.IsInMode(PMOfflineDesign.Remap) ||
                  _stateMachine.IsInMode(PMOfflineDesign.AddToDesign)))
            {
                return;
            }

            // We don't default-allow dragging over the circuit container
            e.Effects = DragDropEffects.None;

            List<IBandpass> draggedBandpasses = e.Data.GetData("BandpassMapping") as List<IBandpass>;

            if (draggedBandpasses == null || !draggedBandpasses.Any()) return;

            e.Handled = true;

            var circuits = ViewModel.CircuitModel.GetCircuits();

            // If dragging a powered speaker label, it should only be allowed to drag onto a powered speaker container
            // NOT a rack container.  We can check if the bandpass being dragged is a RackBandpass, and the container
            // is the rack, and then shortcircuit if they are the case.  Alternatively, if the bandpass is a SpeakerBandpass
            // and the container is a rackmodel, shortcircuit.
            if ((draggedBandpasses[0] is RackBandpass && IsRack(circuits[0])) || (draggedBandpasses[0] is SpeakerBandpass && !IsRack(circuits[0]))) return;

            var panel = sender as Panel;
            if (panel == null) return;

            // Position relative to the panel that raised the event, matching the coordinates
            // GetFreeBandpassesUnderMouse tests against.
            var dropPos = e.GetPosition(panel);

            var strictHoverBandpasses = new List<IBandpass>();
            // Targets come from the circuit under the mouse, falling back to the whole hovered
            // circuit and then the whole container when too few free bandpasses are found.
            var freeBandpasses = ResolveAllowableContainerBandpasses(
                GetFreeBandpassesUnderMouse(panel, dropPos, circuits, draggedBandpasses, out strictHoverBandpasses),
                strictHoverBandpasses,
                draggedBandpasses.Count,
                circuits);


            // A powered-speaker container or too few targets leaves Effects at None, so the drop
            // is refused.
            if (IsPoweredSpeaker(circuits[0]) || draggedBandpasses.Count > freeBandpasses.Count) return;

            // Only the first N targets, N being the dragged count, keep their selection; stale
            // highlights elsewhere in the container are cleared.
            ClearHighlightsOutsideTarget(circuits, freeBandpasses.Take(draggedBandpasses.Count));

            // Either side may carry the mixed-amp or generic-speaker property, so the dragged
            // first item and the first target are both tested.
            var speakerOrRackHasMixedAmps = HasMixedAmpsInCustomRack(draggedBandpasses[0]) || HasMixedAmpsInCustomRack(freeBandpasses[0]);
            var speakerOrRackIsGenericSpeakers = IsGenericSpeakerBandpass(draggedBandpasses[0]) || IsGenericSpeakerBandpass(freeBandpasses[0]);

            // With a mixed-amp rack and generic speakers every dragged/target pair must satisfy
            // the generic-speaker rule; otherwise only the first pair is checked.
            if (speakerOrRackHasMixedAmps && speakerOrRackIsGenericSpeakers)
            {
                for (var i = 0; i < draggedBandpasses.Count; i++)
                {
                    if (!SpeakerArrayHelpers.GenericSpeakerConditionsSatisfied(draggedBandpasses[i], freeBandpasses[i]))
                    {
                        return;
                    }
                }
            }
            else if (!SpeakerArrayHelpers.GenericSpeakerConditionsSatisfied(draggedBandpasses[0], freeBandpasses[0]))
            {
                return;
            }

            var oneToOneMapAllowed = true;
            var rackHasBandpassConflicts = true;
            // Multi-channel branch: a rack bandpass dragged from a rack whose channel count is not
            // 2, or a speaker bandpass dropped onto such a rack; each pair's channel type is then
            // checked.
            if (((draggedBandpasses[0] is RackBandpass) &&
                 ((draggedBandpasses[0].ParentContainer as PMRackModel).NumberOfChannels != 2)) ||
                ((draggedBandpasses[0] is SpeakerBandpass) && (freeBandpasses[0].ParentContainer as PMRackModel).NumberOfChannels != 2))
            {
                for (var i = 0; i < draggedBandpasses.Count; i++)
                {
                    // For rack-to-speaker pairs with incompatible types, a set rack type blocks
                    // the one-to-one preview and asks CanChangeBandpass whether the rack channel
                    // can be relabelled; an Unset rack type is left alone.
                    if (draggedBandpasses[i] is RackBandpass)
                    {
                        var rackBandpass = draggedBandpasses[i] as RackBandpass;
                        var speakerBandpass = freeBandpasses[i];
                        if (!BandpassTypesTests.IsCompatible(speakerBandpass.Type, rackBandpass.Type))
                        {
                            if (rackBandpass.Type != BandpassChannelTypes.Unset)
                            {
                                oneToOneMapAllowed = false;
                                rackHasBandpassConflicts = BandpassTypesTests.CanChangeBandpass(speakerBandpass.Type, rackBandpass.Type, speakerBandpass.ParentContainer is DistributedFill);
                            }
                        }
                    }
                    else
                    {
                        var speakerBandpass = freeBandpasses[i];
                        var rackBandpass = draggedBandpasses[i] as SpeakerBandpass;
                        // In this branch rackBandpass holds the dragged SpeakerBandpass and
                        // speakerBandpass the rack target; a set target type is tested with
                        // CanChangeBandpass.
                        if (rackBandpass != null && !BandpassTypesTests.IsCompatible(rackBandpass.Type, speakerBandpass.Type))
                        {
                            if (speakerBandpass.Type != BandpassChannelTypes.Unset)
                            {
                                rackHasBandpassConflicts = BandpassTypesTests.CanChangeBandpass(rackBandpass.Type, speakerBandpass.Type, rackBandpass.ParentContainer is DistributedFill);
                            }
                        }
                    }
                    // A false CanChangeBandpass result ends the handler with Effects still None,
                    // refusing the drop.
                    if (!rackHasBandpassConflicts) return;
                }
                // Targets are selected only when every pair was type-compatible; otherwise the
                // drop is still allowed but nothing is highlighted.
                if (oneToOneMapAllowed)
                {
                    for (var i = 0; i < draggedBandpasses.Count; i++)
                        freeBandpasses[i].Select(); // Select speaker bandpass
                }

            }
            else if (!(freeBandpasses[0] is RackBandpass))
            {
                // Reached for a rack bandpass from a two-channel rack dropped on speaker targets;
                // the associations built here are a trial used only for validation and are
                // discarded.
                var twoChannelAssociations = new Dictionary<IBandpass, IBandpass>();
                var vRackModels = new List<IChangeWiringModeToCustom>();

                for (var i = 0; i < draggedBandpasses.Count; i++)
                {
                    HandleDropFromTwoChannelAmplifiers(draggedBandpasses, freeBandpasses, twoChannelAssociations, vRackModels, i);
                }

                // Refuses the drop when some dragged bandpasses found a partner but not all of
                // them.
                if (twoChannelAssociations.Any() && twoChannelAssociations.Count != draggedBandpasses.Count)
                {
                    return;
                }

                // Check to see if the existing dragged bandpass labels are all NONE when they are dragged onto the Rack (i.e. dragging from speaker to rack).  
                var bandpassWithNoneLabel = draggedBandpasses.Where(x => x.Type == BandpassChannelTypes.Unset).ToList();

                // Dragged labels must be all Unset or all set; a mix refuses the drop.
                if (bandpassWithNoneLabel.Any() && bandpassWithNoneLabel.Count != draggedBandpasses.Count)
                {
                    return;
                }

                // With every dragged label Unset, the targets' M, L, SUB and R counts must
                // balance, as AreDroppedBandpassChannelsEqual defines.
                if (!AreDroppedBandpassChannelsEqual(freeBandpasses) && bandpassWithNoneLabel.Count == draggedBandpasses.Count)
                {
                    return;
                }
            }
            else
            {
                // Speaker bandpasses dropped onto a two-channel rack: no type check here, the
                // targets are just previewed.
                for (var i = 0; i < draggedBandpasses.Count; i++)
                    freeBandpasses[i].Select(); // Select speaker bandpass
            }
            // Reached only when no earlier return fired, enabling the move cursor and the drop.
            e.Effects = DragDropEffects.Move;
        }

        /// <summary>
        /// Resolves the same targets as Handle_DragOver, builds speaker-to-rack pairings, relabels
        /// channels where needed and defers the actual association to the dispatcher.
        /// </summary>
        private void Handle_Drop(object sender, DragEventArgs e)
        {
            var draggedBandpasses = e.Data.GetData("BandpassMapping") as List<IBandpass>;

            if (draggedBandpasses == null || !draggedBandpasses.Any()) return;

            // Captured once for the target logic; the deferred association below reads the
            // circuits again when it runs.
            var containerCircuits = ViewModel.CircuitModel.GetCircuits();

            var panel = sender as Panel;
            if (panel == null) return;

            var dropPos = e.GetPosition(panel);

            var strictHoverBandpasses = new List<IBandpass>();
            var freeBandpasses = ResolveAllowableContainerBandpasses(
                GetFreeBandpassesUnderMouse(panel, dropPos, containerCircuits, draggedBandpasses, out strictHoverBandpasses),
                strictHoverBandpasses,
                draggedBandpasses.Count,
                containerCircuits);

            // Powered-speaker containers return before Handled is set, leaving the drop to other
            // handlers.
            if (IsPoweredSpeaker(containerCircuits[0])) return; // Only allow gain control of speakers

            e.Handled = true;

            // Every dragged bandpass needs its own target; with fewer targets nothing is changed.
            if (draggedBandpasses.Count > freeBandpasses.Count) return;

            // Rack onto rack or speaker onto speaker is not a pairing, so such drops are consumed
            // without effect.
            if ((draggedBandpasses[0] is RackBandpass && IsRack(containerCircuits[0])) || (draggedBandpasses[0] is SpeakerBandpass && !IsRack(containerCircuits[0]))) return;

            var associations = new Dictionary<IBandpass, IBandpass>();
            var twoChannelAssociations = new Dictionary<IBandpass, IBandpass>();
            var rackOldBandpassDict = new Dictionary<IBandpass, BandpassChannelTypes>();
            var vRackModels = new List<IChangeWiringModeToCustom>();
            var twoChannelRackAmpsInvolved = new List<int>();

            // Each iteration pairs dragged item i with a target; an unsuitable target type aborts
            // the whole drop before any change is applied.
            for (var i = 0; i < draggedBandpasses.Count; i++)
            {
                var isTwoChannelRackAmp = false;
                IBandpass speakerBandpass = null;
                IBandpass rackBandpass = null;

                // The first item decides the direction for every index, so a mixed drag is handled
                // as the first item's kind.
                if (draggedBandpasses[0] is RackBandpass)
                {
                    speakerBandpass = freeBandpasses[i] as SpeakerBandpass;
                    if (speakerBandpass == null) return;
                    rackBandpass = draggedBandpasses[i];

                    var rackModel = rackBandpass.ParentContainer as PMRackModel;
                    // Two-channel non-QSys amplifiers are paired through the two-channel helpers
                    // and kept out of the plain associations.
                    if (rackModel != null && ((rackModel.NumberOfChannels == 2) && (rackModel.ContainerType != DeviceContainerType.QSys)))
                    {
                        isTwoChannelRackAmp = true;
                        HandleDropFromTwoChannelAmplifiers(draggedBandpasses, freeBandpasses, twoChannelAssociations, vRackModels, i);
                    }
                }
                else
                {
                    speakerBandpass = draggedBandpasses[i];
                    // Direct cast: a dragged speaker bandpass must belong to a
                    // CircuitableGriddedNodeCollection, whose orientation and array options steer
                    // the target order.
                    var distributedFill = (CircuitableGriddedNodeCollection)speakerBandpass.ParentContainer;
                    var orientation = distributedFill.AssociatedRackOrientation;
                    var droppedArrayType = distributedFill.DroppedArrayType;
                    var isRowDSW = distributedFill.RepeatingArrayOptions?.IsRowDSW == true;

                    // Left-oriented row DSW arrays pair in reverse: with 3 dragged items, item 0
                    // takes target 2, item 1 target 1 and item 2 target 0.
                    if (orientation == HouseOrientation.Left && isRowDSW)
                    {
                        rackBandpass = freeBandpasses[draggedBandpasses.Count - 1 - i] as RackBandpass;
                    }
                    else
                    {
                        rackBandpass = freeBandpasses[i] as RackBandpass;
                    }

                    var rackModel = rackBandpass?.ParentContainer as PMRackModel;

                    // A target that is not a RackBandpass aborts the drop.
                    if (rackBandpass == null)
                        return;

                    // Left-oriented two-channel racks pair one-to-one in order; other orientations
                    // use the first free target found by HandleDropToTwoChannelAmplifiers.
                    if (rackModel != null && ((rackModel.NumberOfChannels == 2) && (rackModel.ContainerType != DeviceContainerType.QSys)))
                    {
                        isTwoChannelRackAmp = true;

                        if (orientation == HouseOrientation.Left)
                        {
                            associations.Add(speakerBandpass, rackBandpass);
                        }
                        else
                        {
                            HandleDropToTwoChannelAmplifiers(draggedBandpasses, freeBandpasses, twoChannelAssociations, vRackModels, i);
                        }
                    }
                }

                // Relabelling is limited to rack bandpasses dragged from racks without exactly 2
                // channels onto containers whose first circuit does not hold exactly 2 bandpasses.
                if (speakerBandpass != null && !BandpassTypesTests.IsCompatible(speakerBandpass.Type, rackBandpass.Type))
                {
                    if (containerCircuits[0].Bandpasses.Count != 2 && draggedBandpasses[i].ParentContainer is PMRackModel && ((PMRackModel)draggedBandpasses[i].ParentContainer).NumberOfChannels != 2)
                    {
                        // The rack bandpass's old type is recorded before it takes the speaker's
                        // channel type; the record goes to DoAssociateBandpass along with the
                        // pairings.
                        rackOldBandpassDict.Add(rackBandpass, rackBandpass.Type);
                        rackBandpass.ChangeBandpassChannel(speakerBandpass.Type);
                        if (rackBandpass.ParentContainer is PMRackModel rack && rack.ContainerType == DeviceContainerType.QSys)
                        {
                            vRackModels.Add(rack);
                        }
                    }
                }

                // Two-channel pairs were already placed in twoChannelAssociations or associations
                // above, so only the rest are added here, keyed speaker to rack.
                if (!isTwoChannelRackAmp)
                    associations.Add(speakerBandpass, rackBandpass);
            }
            // The Unset-label handling always gets the speaker side as its first list and the rack
            // side as its second; the last flag tells it which side was dragged.
            if (draggedBandpasses[0] is RackBandpass)
            {
                var bandpassWithNoneLabel = draggedBandpasses.Where(x => x.Type == BandpassChannelTypes.Unset).ToList();

                // For a rack drag the Unset count is taken from the dragged rack bandpasses.
                HandleAllNoneLabelsForTwoChannelAmps(freeBandpasses, draggedBandpasses, associations, twoChannelAssociations, vRackModels, bandpassWithNoneLabel, false);
            }
            else
            {
                // For a speaker drag the Unset count is taken from the rack targets.
                var bandpassWithNoneLabel = freeBandpasses.Where(x => x.Type == BandpassChannelTypes.Unset).ToList();

                HandleAllNoneLabelsForTwoChannelAmps(draggedBandpasses, freeBandpasses, associations, twoChannelAssociations, vRackModels, bandpassWithNoneLabel, true);
            }

            // Selection is cleared venue-wide before association so drag previews don't survive
            // the drop.
            ServiceLocator.Instance.GetService<IPMVenueViewModel>().UnselectAllBandpasses(true);

            // Two-channel pairings, when any exist, replace the plain ones entirely; GetCircuits
            // is evaluated when the action runs, not at drop time.
            Action assocation = () => SpeakerArrayHelpers.DoAssociateBandpass(vRackModels, rackOldBandpassDict, twoChannelAssociations.Count > 0 ? twoChannelAssociations : associations, ViewModel.CircuitModel.GetCircuits(), _events);

            // Association is queued on the dispatcher so it runs after the current drag-drop event
            // has finished.
            Application.Current.Dispatcher?.BeginInvoke(assocation);
        }

        /// <summary>
        /// Fallback for rack channels that are all Unset when nothing has been paired yet: the rack
        /// side (freeContainerBandpasses) is labelled from the speaker side (droppedBandpasses) and
        /// each rack bandpass is then paired into twoChannelAssociations, keyed by speaker
        /// bandpass.
        /// </summary>
        private static void HandleAllNoneLabelsForTwoChannelAmps(List<IBandpass> droppedBandpasses, List<IBandpass> freeContainerBandpasses, Dictionary<IBandpass, IBandpass> associations, Dictionary<IBandpass, IBandpass> twoChannelAssociations, List<IChangeWiringModeToCustom> vRackModels, List<IBandpass> bandpassWithNoneLabel, bool droppedFromSpeaker)
        {
            // Runs only when no pairing exists yet and every bandpass on the rack side is Unset.
            if (!(twoChannelAssociations.Any() || associations.Any()) && bandpassWithNoneLabel.Count == freeContainerBandpasses.Count) // Need to verify that both target and dragged bandpasses are labeled none
            {
                // Default label cycle; index i gets bandpassChannelTypes[i % 4], so six rack
                // bandpasses become M, L, SUB, R, M, L.
                var bandpassChannelTypes = new List<BandpassChannelTypes> { BandpassChannelTypes.M, BandpassChannelTypes.L, BandpassChannelTypes.SUB, BandpassChannelTypes.R };

                // Nothing is relabelled unless the speaker-side labels are balanced.
                if (AreDroppedBandpassChannelsEqual(droppedBandpasses))
                {
                    if (AreDefaultDroppedBandpassChannelsAvailable(droppedBandpasses))
                    {
                        for (var i = 0; i < freeContainerBandpasses.Count; i++)
                        {
                            // The default cycle applies only when the speaker side carries all
                            // four labels.
                            freeContainerBandpasses[i].ChangeBandpassChannel(bandpassChannelTypes[i % 4]);
                        }
                    }

                    // If the cycle was not applied, rack bandpasses copy the speaker types index
                    // by index, which needs at least as many rack bandpasses as speaker
                    // bandpasses.
                    if (freeContainerBandpasses.All(x => x.Type == BandpassChannelTypes.Unset))
                    {
                        for (var i = 0; i < droppedBandpasses.Count; i++)
                        {
                            freeContainerBandpasses[i].ChangeBandpassChannel(droppedBandpasses[i].Type);
                        }
                    }

                    // Pairs each rack-side bandpass with a speaker bandpass; both helper calls
                    // produce speaker-to-rack entries.
                    for (var i = 0; i < freeContainerBandpasses.Count; i++)
                    {
                        if (!droppedFromSpeaker)
                            HandleDropFromTwoChannelAmplifiers(freeContainerBandpasses, droppedBandpasses, twoChannelAssociations, vRackModels, i);
                        else
                            HandleDropToTwoChannelAmplifiers(droppedBandpasses, freeContainerBandpasses, twoChannelAssociations, vRackModels, i);
                    }
                }
            }
        }

        /// <summary>
        /// True when there are no M labels; otherwise true only when L, SUB and R each occur
        /// exactly as often as M. [M,L,SUB,R] gives true, [M,L] gives false (SUB count 0 vs 1),
        /// [L,R] gives true.
        /// </summary>
        private static bool AreDroppedBandpassChannelsEqual(List<IBandpass> droppedBandpasses)
        {
            var droppedMLabels = droppedBandpasses.Where(x => x.Type == BandpassChannelTypes.M);

            var droppedLLabels = droppedBandpasses.Where(x => x.Type == BandpassChannelTypes.L);

            var droppedSubLabels = droppedBandpasses.Where(x => x.Type == BandpassChannelTypes.SUB);

            var droppedRLabels = droppedBandpasses.Where(x => x.Type == BandpassChannelTypes.R);

            // Lists with no M at all are treated as balanced regardless of the other labels.
            if (!droppedMLabels.Any()) return true;

            if (new[] { droppedMLabels, droppedLLabels, droppedSubLabels, droppedRLabels }.All(list => list.Count() == droppedMLabels.Count()) && droppedMLabels.Any()) return true;

            return false;
        }

        /// <summary>
        /// True when M, L, SUB and R each occur at least once, which is when the default label
        /// cycle can be used.
        /// </summary>
        private static bool AreDefaultDroppedBandpassChannelsAvailable(List<IBandpass> droppedBandpasses)
        {
            var droppedMLabels = droppedBandpasses.Where(x => x.Type == BandpassChannelTypes.M);

            var droppedLLabels = droppedBandpasses.Where(x => x.Type == BandpassChannelTypes.L);

            var droppedSubLabels = droppedBandpasses.Where(x => x.Type == BandpassChannelTypes.SUB);

            var droppedRLabels = droppedBandpasses.Where(x => x.Type == BandpassChannelTypes.R);

            if (droppedMLabels.Any() && droppedRLabels.Any() && droppedSubLabels.Any() && droppedLLabels.Any()) return true;

            return false;
        }

        /// <summary>
        /// For dropped item i, scans the targets in order: the first QSys target is taken right
        /// away (and its rack recorded in vRackModels); otherwise the first target not yet used is
        /// taken. Dropped A and B onto X and Y give A to X and B to Y.
        /// </summary>
        private static void HandleDropToTwoChannelAmplifiers(List<IBandpass> droppedBandpasses, List<IBandpass> freeContainerBandpasses, Dictionary<IBandpass, IBandpass> twoChannelAssociations, List<IChangeWiringModeToCustom> vRackModels, int i)
        {
            for (var j = 0; j < freeContainerBandpasses.Count; j++)
            {
                // QSys targets are paired without checking whether they are already used.
                if (freeContainerBandpasses[j].ParentContainer is PMRackModel rack && rack.ContainerType == DeviceContainerType.QSys)
                {
                    vRackModels.Add(rack);
                    twoChannelAssociations.Add(droppedBandpasses[i], freeContainerBandpasses[j]);
                    break;
                }
                else
                {
                    // A target that is already a value in the dictionary, or a dropped item that
                    // is already a key, is skipped, keeping the pairing one-to-one.
                    if (!twoChannelAssociations.ContainsKey(droppedBandpasses[i]) && !twoChannelAssociations.ContainsValue(freeContainerBandpasses[j]))
                    {
                        twoChannelAssociations.Add(droppedBandpasses[i], freeContainerBandpasses[j]);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of HandleDropToTwoChannelAmplifiers with key and value swapped: the target is the
        /// key and dropped item i the value, which keeps speakers as keys when rack bandpasses are
        /// the dropped side.
        /// </summary>
        private static void HandleDropFromTwoChannelAmplifiers(List<IBandpass> droppedBandpasses, List<IBandpass> freeContainerBandpasses, Dictionary<IBandpass, IBandpass> twoChannelAssociations, List<IChangeWiringModeToCustom> vRackModels, int i)
        {
            for (var j = 0; j < freeContainerBandpasses.Count; j++)
            {
                if (freeContainerBandpasses[j].ParentContainer is PMRackModel rack && rack.ContainerType == DeviceContainerType.QSys)
                {
                    vRackModels.Add(rack);
                    twoChannelAssociations.Add(freeContainerBandpasses[j], droppedBandpasses[i]);
                    break;
                }
                else
                {
                    if (!twoChannelAssociations.ContainsKey(freeContainerBandpasses[j]) && !twoChannelAssociations.ContainsValue(droppedBandpasses[i]))
                    {
                        twoChannelAssociations.Add(freeContainerBandpasses[j], droppedBandpasses[i]);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Checks if the bandpass is from a custom rack that has mixed amp types
        /// </summary>
        /// <param name="bandpass">The bandpass to test</param>
        /// <returns>True if the rack is custom and has mixed amp types. False otherwise</returns>
        private bool HasMixedAmpsInCustomRack(IBandpass bandpass)
        {
            if (bandpass.ParentContainer.ContainerType == DeviceContainerType.Rack)
            {
                var rack = bandpass.ParentContainer as PMRackModel;
                if (rack == null)
                {
                    return false;
                }

                // Distinct product names of the rack's nodes: two nodes of the same product give 1
                // (not mixed), two different products give 2.
                var amplifiers = rack.AllNodes.Select(node => node.ProductName).Distinct();

                return amplifiers.Count() > 1;
            }

            return false;
        }

        /// <summary>
        /// Test to determine if a bandpass is a speaker from the generic speaker array
        /// </summary>
        /// <param name="bandpass">The bandpass to test</param>
        /// <returns>True if the bandpass is from a generic speaker array.</returns>
        private bool IsGenericSpeakerBandpass(IBandpass bandpass)
        {
            // Only DistributedFill parents can count as generic speakers; any other parent returns
            // false.
            var array = bandpass.ParentContainer as DistributedFill;
            return array != null && SpeakerArrayHelpers.IsGenericSpeaker(array.ProductName);
        }

        /// <summary>
        /// Picks the target list in order of preference: free bandpasses if there are enough, then
        /// all bandpasses of the hovered circuit (associated ones included), then every bandpass in
        /// the container, which may still be too few and is checked by the caller.
        /// </summary>
        private static List<IBandpass> ResolveAllowableContainerBandpasses(List<IBandpass> freeBandpasses, List<IBandpass> hoveredCircuitBandpasses, int requiredCount, List<ICircuit> containerCircuits)
        {
            if (requiredCount <= 0)
            {
                if (freeBandpasses != null) return freeBandpasses;
                if (hoveredCircuitBandpasses != null) return hoveredCircuitBandpasses;
            }
            else
            {
                // Dragging 3 with 2 free and a hovered circuit of 4 returns the hovered 4,
                // associated ones included.
                if (freeBandpasses != null && freeBandpasses.Count >= requiredCount) return freeBandpasses;
                if (hoveredCircuitBandpasses != null && hoveredCircuitBandpasses.Count >= requiredCount) return hoveredCircuitBandpasses;
            }

            if (containerCircuits == null)
            {
                return new List<IBandpass>();
            }

            // The last fallback ignores both the mouse and association state.
            return containerCircuits.SelectMany(ckt => ckt.Bandpasses).ToList();
        }

        /// <summary>
        /// Finds the circuit control under the mouse and returns its unassociated bandpasses,
        /// borrowing from the next circuit when the drag is larger than the hovered circuit; the
        /// hovered circuit's full label list goes out through hoveredCircuitBandpasses.
        /// </summary>
        private List<IBandpass> GetFreeBandpassesUnderMouse(Panel container, Point mousePos, List<ICircuit> containerCircuits, List<IBandpass> draggedBandpasses, out List<IBandpass> hoveredCircuitBandpasses)
        {
            List<IBandpass> hoveredBandpasses = null;

            for (var i = 0; i < container.Children.Count; i++)
            {
                var element = container.Children[i] as FrameworkElement;
                if (element == null) continue;

                // Child bounds are mapped into the container's coordinates so they can be compared
                // with the mouse position.
                var topLeft = element.TransformToAncestor(container).Transform(new Point(0, 0));
                var bounds = new Rect(topLeft, element.RenderSize);
                // Bounds are widened by 1 on every side so a drop right on a control's edge still
                // hits it.
                var hitArea = new Rect(bounds.X - 1, bounds.Y - 1, bounds.Width + 2, bounds.Height + 2);

                if (hitArea.Contains(mousePos))
                {
                    // The first child whose area contains the mouse ends the search, even when it
                    // is not a circuit control, in which case nothing counts as hovered.
                    var circuitControl = element as CircuitContainerControl;
                    if (circuitControl != null && circuitControl.Parameters.BandpassLabels != null)
                    {
                        hoveredBandpasses = circuitControl.Parameters.BandpassLabels;
                    }
                    break;
                }
            }

            hoveredCircuitBandpasses = hoveredBandpasses;

            // With nothing hovered, every unassociated bandpass in the container is a candidate.
            if (hoveredBandpasses == null || hoveredBandpasses.Count == 0)
            {
                return containerCircuits.SelectMany(ckt => ckt.Bandpasses).Where(bp => !bp.IsAssociated).ToList();
            }

            var draggedCount = draggedBandpasses?.Count ?? 0;
            var hoveredCount = hoveredBandpasses.Count;
            // Null entries and bandpasses already associated are dropped.
            var freeBandpasses = hoveredBandpasses.Where(bp => bp != null && !bp.IsAssociated).ToList();

            // Not enough room in the hovered circuit, so borrow free bandpasses from the next circuit
            if (draggedCount > hoveredCount && freeBandpasses.Count < draggedCount)
            {
                // Borrowing happens only when the drag has more items than the hovered circuit has
                // bandpasses: dragging 4 onto a 2-bandpass circuit with both free takes up to 2
                // free bandpasses from the next circuit; dragging 2 onto a 3-bandpass circuit with
                // 1 free borrows nothing.
                var circuitIndex = containerCircuits.FindIndex(ckt => ckt.Bandpasses.Contains(hoveredBandpasses[0]));
                // The next circuit is taken from GetCircuits order; the last circuit has none, so
                // nothing is borrowed.
                if (circuitIndex >= 0 && circuitIndex < containerCircuits.Count - 1)
                {
                    var nextCircuit = containerCircuits[circuitIndex + 1];
                    var missing = draggedCount - freeBandpasses.Count;
                    foreach (var bandpass in nextCircuit.Bandpasses)
                    {
                        if (missing <= 0) break;

                        if (bandpass != null && !bandpass.IsAssociated && !freeBandpasses.Contains(bandpass))
                        {
                            freeBandpasses.Add(bandpass);
                            missing--;
                        }
                    }
                }
            }

            return freeBandpasses;
        }

        /// <summary>
        /// Deselects every selected bandpass that is not among the targets, so the drag preview
        /// shows only the current targets.
        /// </summary>
        private void ClearHighlightsOutsideTarget(List<ICircuit> containerCircuits, IEnumerable<IBandpass> targetBandpasses)
        {
            var targets = new HashSet<IBandpass>(targetBandpasses);
            foreach (var circuit in containerCircuits)
            {
                foreach (var bandpass in circuit.Bandpasses)
                {
                    if (!targets.Contains(bandpass) && bandpass.IsSelected)
                    {
                        bandpass.IsSelected = false;
                    }
                }
            }
        }

        #endregion Drag and Drop Code

        #region IDisposable Members

        /// <summary>
        /// Idempotent through _disposed; after it, CanInitialize, RefreshCircuitContainer,
        /// ScheduleRefresh and QueuedRefresh all do nothing.
        /// </summary>
        public void Dispose()
        {
            if (_disposed) return; // We already did the disposing
            if (DesignerProperties.GetIsInDesignMode(this)) return;

            // Handlers are removed first, while DataContext still resolves to the view model they
            // were added to.
            RemoveBandpassHandlers(ViewModel);
            UnsubscribeEvents();
            RemoveCircuitControls();
            // ViewMatrix is nulled here; it is rebuilt only by ContainSubWoofers, which disposed
            // instances no longer reach.
            ViewMatrix = null;
            _disposed = true;
        }
        #endregion IDisposable Members

        /// <summary>
        /// Disposes the cache and then every disposable child on the canvas and in
        /// TopControlContainer, and empties both collections.
        /// </summary>
        public void RemoveCircuitControls()
        {
            ClearCacheControls();
            foreach (UIElement child in Children)
            {
                if (child is IDisposable)
                {
                    ((IDisposable)child).Dispose();
                }
            }

            Children.Clear();

            if (TopControlContainer != null)
            {
                foreach (UIElement child in TopControlContainer.Children)
                {
                    if (child is IDisposable)
                    {
                        ((IDisposable)child).Dispose();
                    }
                }

                TopControlContainer.Children.Clear();
            }
        }

        /// <summary>
        /// The node is looked up again by address; an address the manager does not know leaves the
        /// meters untouched.
        /// </summary>
        private void Instance_NodeNetworkChanged(IDetectedNode node)
        {
            var foundNode = NodeCollectionManager.Instance.GetNodeByAddress(node.NodeAddress);
            if (foundNode != null)
            {
                UpdateMeterOnlineStatus(foundNode);
            }
        }

        /// <summary>
        /// Each circuit control with a display map is updated; an exception is logged and the loop
        /// goes on with the next control.
        /// </summary>
        private void UpdateMeterOnlineStatus(Node n)
        {
            foreach (var child in Children)
            {
                CircuitContainerControl containerControl = child as CircuitContainerControl;

                if (containerControl == null || containerControl.CircuitDisplayMap == null)
                {
                    continue;
                }
                try
                {
                    // System meters show one combined status per control; other indications update
                    // only the meters whose primary state variable is on node n.
                    if (CircuitTypeShown == CircuitIndications.System)
                    {
                        UpdateSystemMeterOnlineStatus(containerControl);
                    }
                    else
                    {
                        UpdateCircuitMeterOnlineStatus(n, containerControl);
                    }
                }
                catch (Exception e)
                {
                    TelnetLog.Fail(e.ToString());
                }
            }
        }

        /// <summary>
        /// Only meters whose primary state variable points at node n change, and they take n's
        /// Online flag.
        /// </summary>
        private void UpdateCircuitMeterOnlineStatus(Node n, CircuitContainerControl containerControl)
        {
            var meterMaps = from meters in containerControl.CircuitDisplayMap.MeterMap.Meters where meters.Primary != null && meters.Primary.iAddr.node == n.Address select meters;
            foreach (var meter in meterMaps)
            {
                meter.ShowMeterMap(n.Online);
            }
        }

        /// <summary>
        /// One flag for the whole control: if any state variable of any meter resolves to an online
        /// node, every meter in the control shows online, otherwise every meter shows offline.
        /// </summary>
        private void UpdateSystemMeterOnlineStatus(CircuitContainerControl containerControl)
        {
            var onlineStatus = false;
            foreach (var meter in containerControl.CircuitDisplayMap.MeterMap.Meters)
            {
                foreach (var stateVariableItem in meter.StateVariableItems)
                {
                    var foundNode = NodeCollectionManager.Instance.GetNodeByAddress(stateVariableItem.iAddr.node);
                    if (foundNode != null && foundNode.Online)
                    {
                        onlineStatus = true;
                        break;
                    }
                }

                if (onlineStatus)
                {
                    break;
                }
            }

            foreach (var meter in containerControl.CircuitDisplayMap.MeterMap.Meters)
            {
                meter.ShowMeterMap(onlineStatus);
            }
        }

        /// <summary>
        /// Gain-reduction meters draw black on red; others draw on black, lime for input meters and
        /// blue for output.
        /// </summary>
        private void ApplyMeterBackgroundColor(RalreRex.ViewModels.QMeterMapViewModel.MeterMapItem meter, bool isGainReduction)
        {
            System.Windows.Media.Color blue = MeterControlsCreationHelper.Instance.IsInputMeter ? Colors.Lime : Colors.Blue;
            meter.OnlineBackground = isGainReduction ? Colors.Red : Colors.Black;
            meter.OnlineForeground = isGainReduction ? Colors.Black : blue;
        }

        /// <summary>
        /// Indexed [stack][slot]; null cells are empty slots. Built by ContainSubWoofers and read
        /// by every parameter builder, so those builders need ContainSubWoofers to have run first.
        /// </summary>
        private ContainerCell[][] ViewMatrix
        {
            get; set;
        }

        private double TotalWidth
        {
            get
            {
                // Hack: ActualWidth is 0 at the first drag enter event so take the last actual width
                // for all subsequent calls and use it
                if (Math.Abs(ActualWidth) > 0.1)
                {
                    return ActualWidth;
                }

                // Circuit container doesn't know about the special rules for padding
                // so the meter container is getting MAX_INT padding for the values
                var view = ViewModel as ICircuitableContainerViewModel;
                // Distributed-fill padding lives in each cell, so the width is summed from the
                // first row instead.
                if (view != null && view.CircuitGridModel.IsDistributedFill)
                {
                    double width = 0;
                    // Calculate the padding on the fly.
                    for (var column = 0; column < ViewMatrix[0].Length; column++)
                    {
                        // Row 0 cell width plus its padding; two cells of 200 with padding 20 give
                        // 440.
                        var c = ViewMatrix[0][column];
                        if (c != null)
                        {
                            width += c.DeviceViewModel.RectangleBounds.Width + c.Padding;
                        }
                        else
                        {
                            // A gap in row 0 falls back to ActualWidth.
                            return ActualWidth;
                        }
                    }
                    return width;
                }

                // Other containers use the first cell's width, or 0 when that slot is empty, which
                // keeps CreateComponentMetersBitmap from drawing.
                var cell = ViewMatrix[0][0];
                return cell == null ? 0 : cell.DeviceViewModel.RectangleBounds.Width;
            }
        }

        /// <summary>
        /// Null whenever the data context is not a rack or speaker collection view model;
        /// CanInitialize checks that before anything else runs.
        /// </summary>
        private IRackOrSpeakerCollectionViewModel ViewModel
        {
            get { return DataContext as IRackOrSpeakerCollectionViewModel; }
        }

        public StackPanel TopControlContainer
        {
            get { return (StackPanel)GetValue(TopControlContainerProperty); }
            set { SetValue(TopControlContainerProperty, value); }
        }

        public bool RefreshFlag
        {
            get { return (bool)GetValue(RefreshFlagProperty); }
            set { SetValue(RefreshFlagProperty, value); }
        }

        /// <summary>
        /// Both dependency-property callbacks go through RefreshCircuitContainer, so the same
        /// suspension and coalescing rules apply.
        /// </summary>
        private static void RefreshFlag_PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs args)
        {
            RefreshCircuitContainer(d);
        }

        public CircuitIndications CircuitTypeShown
        {
            get { return (CircuitIndications)GetValue(CircuitTypeShownProperty); }
            set { SetValue(CircuitTypeShownProperty, value); }
        }

        private static void CircuitTypeShown_PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs args)
        {
            RefreshCircuitContainer(d);
        }

        /// <summary>
        /// Central refresh request path: disposed containers are ignored, and outside a suspension
        /// the refresh is coalesced through ScheduleRefresh.
        /// </summary>
        private static void RefreshCircuitContainer(DependencyObject circuitContainer)
        {
            CircuitContainer circuitContainerDO = circuitContainer as CircuitContainer;

            if (circuitContainerDO != null && !circuitContainerDO._disposed)
            {
                // While DisableAdvancedSpeakerRefresh is suspended only containers whose model is
                // a RackModel still refresh.
                if (!SuspendAction.ActionIsSuspended(SuspendAction.SuspendActionType.DisableAdvancedSpeakerRefresh) || circuitContainerDO.ParentModel is RackModel)
                {
                    // During batch processing or Program suspension the refresh is handed to
                    // BatchProcessingSuspendAction with the ClickSim type instead of running now.
                    if (SuspendAction.ActionIsSuspended(SuspendAction.SuspendActionType.BatchProcessing) || SuspendAction.ActionIsSuspended(SuspendAction.SuspendActionType.Program))
                    {
                        BatchProcessingSuspendAction.AddMethod(circuitContainerDO.Refresh, SuspendAction.SuspendActionType.ClickSim);
                    }
                    else
                    {
                        circuitContainerDO.ScheduleRefresh();
                    }
                }
            }
        }

        public MeterTypes RefreshMeterTypes
        {
            get { return (MeterTypes)GetValue(RefreshMeterTypesProperty); }
            set { SetValue(RefreshMeterTypesProperty, value); }
        }

        /// <summary>
        /// Meter type changes update existing meters in place; a full rebuild comes only from
        /// Handle(PMMeterTypeChangeEvent).
        /// </summary>
        public static void RefreshMeterTypes_PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs args)
        {
            var circuitContainer = d as CircuitContainer;
            if (circuitContainer != null)
            {
                circuitContainer.UpdateSystemOrComponentMeters();
            }
        }

        public MeterAttributes RefreshMeterAttributes
        {
            get { return (MeterAttributes)GetValue(RefreshMeterAttributesProperty); }
            set { SetValue(RefreshMeterAttributesProperty, value); }
        }

        public static void RefreshMeterAttributes_PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs args)
        {
            var circuitContainer = d as CircuitContainer;
            if (circuitContainer != null)
            {
                circuitContainer.UpdateSystemOrComponentMeters();
            }
        }

        /// <summary>
        /// Re-points each meter item to its state variable, reapplies colours and online status,
        /// then starts the cached meter for the current indication.
        /// </summary>
        private void UpdateSystemOrComponentMeters()
        {
            foreach (var child in Children)
            {
                var circuitContainerControl = child as CircuitContainerControl;
                if (circuitContainerControl == null || circuitContainerControl.Parameters == null) continue;
                // Controls with fewer attached view models than bandpasses are skipped.
                if (circuitContainerControl.AttachedViewModels.Count <= 0 || circuitContainerControl.AttachedViewModels.Count < circuitContainerControl.Parameters.NumberOfBandpasses) continue;

                foreach (var subrangedViewModel in circuitContainerControl.AttachedViewModels)
                {
                    var meterMapItem = subrangedViewModel as RalreRex.ViewModels.QMeterMapViewModel.MeterMapItem;
                    if (meterMapItem == null) continue;

                    // Reset index and other meter settings 
                    var meterMapItems = meterMapItem.IsGainReduction;
                    // The gain-reduction flag is read before the refresh and written back after
                    // it, so the refresh does not change it.
                    circuitContainerControl.RefreshViewModelStateVariables(meterMapItem, meterMapItem.BandpassIndex, meterMapItems);
                    ApplyMeterBackgroundColor(meterMapItem, meterMapItems);

                    // Determine if meter map shows online or offline
                    if (meterMapItem.Primary != null)
                    {
                        // Online status is taken from the node of the primary state variable;
                        // items without a primary show offline.
                        UpdateMeterOnlineStatus(NodeCollectionManager.Instance.GetNodeByAddress(meterMapItem.Primary.iAddr.node));
                    }
                    else
                    {
                        meterMapItem.ShowMeterMap(false);
                    }

                    meterMapItem.IsGainReduction = meterMapItems;
                }
            }
            // Starts only the cache entry of the current key; outside the cache this does nothing.
            StartMeters();
        }

        /// <summary>
        /// Cache items for indications other than System and Component hold a NULLMeterCache, whose
        /// start does nothing.
        /// </summary>
        private void StartMeters()
        {
            _cache.StartMeter(CircuitTypeShown);
        }

        public UIElement ParentView
        {
            get { return (UIElement)GetValue(ParentViewProperty); }
            set { SetValue(ParentViewProperty, value); }
        }

        public INodeCollection ParentModel
        {
            get
            {
                return ViewModel.Model;
            }
            set { SetValue(ParentModelProperty, value); }
        }

        /// <summary>
        /// Only PMArrayModel parents can be mirrored; mirroring pairs outer cells in
        /// CreateDelayOrInputAttenuationParameters.
        /// </summary>
        private bool IsMirrored
        {
            get
            {
                var array = ViewModel.Model as PMArrayModel;
                return (array != null) && array.IsMirrored;
            }
        }

        /// <summary>
        /// Zero when the model is not IHaveICircuits; GetCircuitParameters uses zero to skip the
        /// delay, attenuation and AES builders.
        /// </summary>
        public int CircuitCount
        {
            get 
            {
                var circuitContainer = ViewModel.Model as IHaveICircuits;
                if(circuitContainer == null)
                {
                    return 0;
                }

                return circuitContainer.GetCircuits().Count;
            }
        }

        private bool IsRotated
        {
            get
            {
                var distributedFill = ViewModel as IIsRotated;
                if (distributedFill == null)
                {
                    return false;
                };
                return distributedFill.IsRotated;
            }
        }

        /// <summary>
        /// Anchor for shift-click range selection; OnBandpassSelectionChanged clears it when the
        /// anchor is deselected.
        /// </summary>
        private TELTANEX.VALRIBEX.Storage.IBandpass lastShiftbandpassRoot;

        #region Circuit Creating Code

        /// <summary>
        /// Set once by Dispose; every refresh entry point checks it.
        /// </summary>
        private bool _disposed;
        private bool _bandpassHandlersAdded;
        /// <summary>
        /// True while a ScheduleRefresh dispatch is queued, so repeated requests collapse into one
        /// refresh.
        /// </summary>
        private bool _refreshPending;
        /// <summary>
        /// Builds and adds controls without the cache; used by RefreshWithoutCache. An empty
        /// parameter list adds nothing.
        /// </summary>
        private void AddCircuitControls(CircuitIndications circuitType, bool containsSubwoofers)
        {
            var circuitParameters = GetCircuitParameters(circuitType, containsSubwoofers);

            if (circuitParameters.Count == 0) return;

            // IPMVRackViewModel gets plain rack controls; everything else gets speaker controls
            // followed by the mute update.
            if (ViewModel is IPMVRackViewModel)
            {
                AddRackCircuitControls(circuitType, circuitParameters);
            }
            else
            {
                AddSpeakerControls(circuitType, circuitParameters);
                TriggerMuteChange(circuitType);
            }
        }

        private ICircuitableContainerViewModel dc
        {
            get { return DataContext as ICircuitableContainerViewModel; }
        }

        private CircuitableGriddedNodeCollection stackOnEndVM
        {
            get { return ParentModel as CircuitableGriddedNodeCollection; }
        }

        private IIsRotated isRotatedVM
        {
            get { return ViewModel as IIsRotated; }
        }

        /// <summary>
        /// Convenience overload: meters stay running (stopMeter false) and the meter outputs are
        /// dropped.
        /// </summary>
        private void AddSpeakerControls(CircuitIndications circuitType, List<CircuitControlParameters> circuitParameters)
        {
            PMQMeterBitmap meterControl = null;
            List<List<RalreRex.ViewModels.QMeterMapViewModel.MeterMapItem>> meterMaps;
            AddSpeakerControls(circuitType, circuitParameters, false, out meterControl, out meterMaps);
        }

        /// <summary>
        /// Builds one control per parameter; stopMeter pauses the shared meter bitmap, and the out
        /// values hand the bitmap and each control's meter list to ControlCache.Set.
        /// </summary>
        private void AddSpeakerControls(CircuitIndications circuitType, List<CircuitControlParameters> circuitParameters, bool stopMeter, out PMQMeterBitmap meter, out List<List<RalreRex.ViewModels.QMeterMapViewModel.MeterMapItem>> meterMaps)
        {
            meter = null;
            meterMaps = new List<List<RalreRex.ViewModels.QMeterMapViewModel.MeterMapItem>>();
            // Both suspensions last until the using blocks end, covering every control created
            // below.
            using (new SuspendAction(SuspendAction.SuspendActionType.SpeakerControlsCreationInProgress))
            {
                using (new SuspendAction(SuspendAction.SuspendActionType.CircuitControlsCreationInProgress))
                {
                    // Attenuation state variables are refilled before any control reads the shared
                    // dictionary.
                    PopulateAttenuationOrLevelShadingSVsAcrossArrays(circuitType);

                    // Null when there are no parameters; distributed-fill views anchor the meter
                    // map at the leftmost parameter X, other views at 0.
                    var position = circuitParameters == null || circuitParameters.Count <= 0 ? (double?)null
                                                                : (ViewModel is DistributedFillViewModel ? circuitParameters.Min(x => x.Location.X) : 0);
                    // Non-null only for Component with a nonzero TotalWidth; all controls then
                    // share this one meter map instead of generating their own content.
                    RalreRex.ViewModels.QMeterMapViewModel qMeterMapViewModel = CreateComponentMetersBitmap(circuitType, position);

                    for (int i = 0; i < circuitParameters.Count; i++)
                    {
                        var paramater = circuitParameters[i];
                        // Each control receives the shared state-variable collections by
                        // reference, so later refills are visible to it.
                        var control = new CircuitContainerControl(paramater, dc, _stateMachine);
                        control.CoarseDelayStateVariableList = _coarseDelaySVs;
                        control.FineDelayOrAttenuationSVs = _fineDelayOrAttenuationSVs;
                        control.ArrayVolumeControlSVs = _arrayVolumeControlSVs;
                        control.AESTrimsControlSVs = _AESTrimsControlSVs;
                        if (qMeterMapViewModel == null)
                        {
                            control.SetCircuitDisplayAndGenCircuitContent(circuitType);
                            // The parameter's width and height are swapped after the content was
                            // generated; a rotated 100 x 300 parameter becomes 300 x 100.
                            if (IsRotated)
                            {
                                var width = paramater.Width;
                                paramater.Width = paramater.Height;
                                paramater.Height = width;
                            }
                        }
                        else
                        {
                            control.CircuitDisplayMap = new CircuitContainerControl.CircuitDisplayArgs(circuitType, qMeterMapViewModel);
                        }

                        // Top-level spinners go to TopControlContainer when one is set; everything
                        // else goes on this canvas.
                        var children = (TopControlContainer != null && paramater.IsTopLevelSpinner) ? TopControlContainer.Children : Children;
                        control.UpdateVisibility();

                        // A non-null combo box replaces the control in the tree; the control
                        // itself is passed into the combo box.
                        var combobox = MakePopupButtonIfNecessary(control, circuitType, paramater, stackOnEndVM, isRotatedVM);

                        if (combobox != null)
						{
							children.Add(combobox);
						}
						else
						{
							children.Add(control);
						}


                        // The border is added after the control, so it draws above it on the
                        // canvas.
                        AddBorderIfNecessary(children, circuitType, paramater);

                        if (control.CircuitDisplayMap != null && control.CircuitDisplayMap.MeterMap != null)
                        {
                            // The first PMQMeterBitmap found is the one cached; with a shared
                            // component map every control reports the same bitmap.
                            if (meter == null && control.CircuitDisplayMap.MeterMap.Map != null)
                            {
                                meter = control.CircuitDisplayMap.MeterMap.Map as PMQMeterBitmap;
                                if (meter != null && stopMeter)
                                {
                                    meter.SetMeterState(MeterState.Pause);
                                }
                            }
                            if (control.CircuitDisplayMap.MeterMap.Meters != null)
                            {
                                // One meter list per control, consumed by the System or Component
                                // meter cache.
                                meterMaps.Add(control.CircuitDisplayMap.MeterMap.Meters);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Drops cached AES trims controls for the trims indication not currently shown; showing
        /// InputAESTrims removes only the OutputAESTrims entry, and any other indication removes
        /// both.
        /// </summary>
        public void Control_ClearAESCacheControls()
        {
            var ircuitWithAESTrims = new List<CircuitIndications>();

            if (CircuitTypeShown != CircuitIndications.OutputAESTrims)
            {
                ircuitWithAESTrims.Add(CircuitIndications.OutputAESTrims);
            }

            if (CircuitTypeShown != CircuitIndications.InputAESTrims)
            {
                ircuitWithAESTrims.Add(CircuitIndications.InputAESTrims);
            }

            _cache.Remove(ircuitWithAESTrims);
        }

        /// <summary>
        /// Only PrimaryAnalogSource outside distributed-fill views gets an outline; its size is
        /// bound to the parameter's Width and Height, and its position to the Location value at
        /// creation time.
        /// </summary>
        private void AddBorderIfNecessary(UIElementCollection children, CircuitIndications circuitTypeShown, CircuitControlParameters parameters)
        {
            var speakerCollection = ViewModel as DistributedFillViewModel;
            if (circuitTypeShown == CircuitIndications.PrimaryAnalogSource && speakerCollection == null)
            {
                var border = new Border
                {
                    Name = "_circuitBorder",
                    BorderThickness = new Thickness(2, 2, 2, 2),
                    Opacity = .9,
                    BorderBrush = Brushes.Azure
                };

                border.SetBinding(FrameworkElement.WidthProperty, new Binding("Width") { Source = parameters });
                border.SetBinding(FrameworkElement.HeightProperty, new Binding("Height") { Source = parameters });

                border.SetBinding(Canvas.LeftProperty, new Binding("X") { Source = parameters.Location });
                border.SetBinding(Canvas.TopProperty, new Binding("Y") { Source = parameters.Location });
                children.Add(border);
            }
        }

        /// <summary>
        /// Maps an indication to its parameter builder; the delay, attenuation and AES branches
        /// also refill the shared state-variable collections, and a container with no circuits
        /// returns an empty list for them.
        /// </summary>
        private List<CircuitControlParameters> GetCircuitParameters(CircuitIndications circuitType, bool containsSubwoofers)
        {
            var parameters = new List<CircuitControlParameters>();

            // Distributed fills use one container-wide parameter for System, MasterDelay and
            // DSPWarning.
            var useSingleParameters = ParentModel is DistributedFill;
            // Substack layout applies only when subwoofers exist and the array inverts its Y axis.
            var useSingleSubstackParameters = containsSubwoofers;
            var arrayModel = ViewModel.Model as CircuitableGriddedNodeCollection;
            if (arrayModel == null || !arrayModel.InvertYAxis)
            {
                useSingleSubstackParameters = false;
            }

            switch (circuitType)
            {
                case CircuitIndications.DelayOrInputAttenuation:
                    {
                        parameters = CreateDelayOrInputAttenuationParameters(circuitType, useSingleParameters);
                        break;
                    }
                case CircuitIndications.Red:
                case CircuitIndications.Blue:
                case CircuitIndications.Component:
                case CircuitIndications.Laser:
                case CircuitIndications.InputAttenuationMeters:
                case CircuitIndications.InputLevelMonitors:
                case CircuitIndications.CustomRackConfigurationGraphic:
                case CircuitIndications.CustomRackConfigurationSettings:
                case CircuitIndications.OutputAESTrims:
                    {
                        parameters = CreateCircuitParameters();
                        break;
                    }
                case CircuitIndications.AmpThermal:
                    {
                        parameters = CreateAmpGlobalThermalParameters();
                        break;
                    }
                case CircuitIndications.System:
                case CircuitIndications.MasterDelay:
                case CircuitIndications.DSPWarning:
                    {
                        parameters = useSingleParameters ? CreateParametersForContainer() : CreateAdjacentCircuitParameters();
                        break;
                    }
                case CircuitIndications.InputSource:
                case CircuitIndications.SpeakerTuning:
                    {
                        parameters = CreateParametersForContainer();
                        break;
                    }
                case CircuitIndications.PrimaryAnalogSource:
                    {
                        parameters = CreateCircuitParametersPerCircuit();
                        break;
                    }
                case CircuitIndications.ArrayDelays:
                case CircuitIndications.AlignmentDelays:
                case CircuitIndications.ManualDelay:
                    // Coarse, fine and array-volume collections are cleared before refilling, so
                    // controls holding them lose the old entries too.
                    if (CircuitCount != 0)
                    {
                        parameters = CreateDelayParameters(circuitType, useSingleSubstackParameters, useSingleParameters);
                        // Delay views do not use array volume, so that list is left empty.
                        _arrayVolumeControlSVs.Clear();
                        _coarseDelaySVs.Clear();
                        PopulateDelaySVAcrossArrays(PMMonitorParameterType.ManualDelayAdjust);
                        _fineDelayOrAttenuationSVs.Clear();
                        PopulateDelaySVAcrossArrays(PMMonitorParameterType.ManualCorner3Delay);
                    }
                    break;
                case CircuitIndications.InputAttenuation:
                case CircuitIndications.InputLevelShading:
                    {
                        // Attenuation views keep only the array volume list; coarse and fine lists
                        // are emptied.
                        if (CircuitCount != 0)
                        {
                            parameters = CreateDelayParameters(circuitType, useSingleSubstackParameters, useSingleParameters);
                            _coarseDelaySVs.Clear();
                            _fineDelayOrAttenuationSVs.Clear();
                            _arrayVolumeControlSVs.Clear();
                            PopulateArrayVolumeSVsAcrossArrays(PMMonitorParameterType.ArrayVolume);
                        }
                        break;
                    }
                case CircuitIndications.InputAESTrims:
                    {
                        if (CircuitCount != 0)
                        {
                            // AES items are cleared before the spinner parameter is created and
                            // refilled afterwards.
                            _AESTrimsControlSVs.Clear();
                            parameters = CreateAESTrimsParameters();
                            PopulateAESTrimsSVAcrossArrays();
                        }
                        break;
                    }
                default:
                    {
                        parameters = CreateCircuitParameters();
                        break;
                    }
            }
            return parameters;
        }

        /// <summary>
        /// One parameter per circuit, covering the union of that circuit's per-column parameters;
        /// if any two circuits' boxes overlap, a single container-wide parameter flagged
        /// ContainsOverlappingCircuitBounds is returned instead.
        /// </summary>
        private List<CircuitControlParameters> CreateCircuitParametersPerCircuit()
        {
            List<CircuitControlParameters> parameters = new List<CircuitControlParameters>();
            // Grouped by the first circuit of each parameter; the first parameter of a group is
            // reused and grown to the bounding box.
            foreach (var circuitParam in CreateCircuitParameters().GroupBy(cktPrm => cktPrm.Circuits[0]))
            {
                var left = double.MaxValue;
                var right = double.MinValue;
                var top = double.MaxValue;
                var bottom = double.MinValue;
                var paramList = circuitParam.ToList();
                var param = paramList[0];
                foreach (var circuit in paramList)
                {
                    left = Math.Min(left, circuit.Location.X);
                    right = Math.Max(right, circuit.Location.X + circuit.Width);
                    top = Math.Min(top, circuit.Location.Y);
                    bottom = Math.Max(bottom, circuit.Location.Y + circuit.Height);

                    // Parameters at (10,0) 100x50 and (10,50) 100x50 for one circuit merge to
                    // (10,0) with size 100x100.
                    param.Location = new Point(left, top);
                    param.Height = bottom - top;
                    param.Width = right - left;
                }
                parameters.Add(param);
            }

            //Check to see if circuit parameters bounds are overlapping
            if (AreCircuitBoundsOverlapping(parameters))
            {
                //Create new circuit parameters so that circuit containers can span the length and width of the venue circuit
                var cktContainerParam = CreateParametersForContainer().First();
                cktContainerParam.ContainsOverlappingCircuitBounds = true;
                return new List<CircuitControlParameters> { cktContainerParam };
            }

            return parameters;
        }

        /// <summary>
        /// True if any pair of parameter rectangles intersects after each is shrunk by
        /// ColumnMarginSize; fewer than two parameters can't overlap.
        /// </summary>
        private bool AreCircuitBoundsOverlapping(List<CircuitControlParameters> cktParameters)
        {
            if (cktParameters == null || cktParameters.Count < 2)
                return false;

            var isAnyOverlapping = false;
            // Intersection counts touching edges, so a rectangle at X 0 with width 100 spans 0 to
            // 97; a neighbour starting at X 100 does not overlap, one starting at 97 does when the
            // rows also meet.
            var cktParameterRects = cktParameters.Select(x => new Rect(x.Location, new Size(x.Width - CircuitContainer.ColumnMarginSize, x.Height - CircuitContainer.ColumnMarginSize))).ToList();
            for (int i = 0; i < cktParameterRects.Count; i++)
            {

                for (int j = i + 1; j < cktParameters.Count; j++)
                {
                    if (cktParameterRects[i].IntersectsWith(cktParameterRects[j]))
                    {
                        isAnyOverlapping = true;
                        break;
                    }
                }

                if (isAnyOverlapping)
                    break;
            }

            return isAnyOverlapping;
        }

        /// <summary>
        /// Rack controls get no data context and generate their content at once; they are always
        /// placed on this canvas, never in TopControlContainer.
        /// </summary>
        private void AddRackCircuitControls(CircuitIndications circuitType, IEnumerable<CircuitControlParameters> circuitParameters)
        {
            foreach (var paramater in circuitParameters)
            {
                var control = new CircuitContainerControl(paramater, null, _stateMachine);
                control.CoarseDelayStateVariableList = _coarseDelaySVs;
                control.FineDelayOrAttenuationSVs = _fineDelayOrAttenuationSVs;
                control.ArrayVolumeControlSVs = _arrayVolumeControlSVs;
                control.AESTrimsControlSVs = _AESTrimsControlSVs;
                control.SetCircuitDisplayAndGenCircuitContent(circuitType);
                Children.Add(control);
            }
        }

        /// <summary>
        /// Only DelayOrInputAttenuation and InputLevelShading refill the fine dictionary, with
        /// ManualCorner3Attenuation items.
        /// </summary>
        private void PopulateAttenuationOrLevelShadingSVsAcrossArrays(CircuitIndications circuitType)
        {
            if (circuitType == CircuitIndications.DelayOrInputAttenuation || circuitType == CircuitIndications.InputLevelShading)
            {
                this._fineDelayOrAttenuationSVs.Clear();
                PopulateAttenuationSVAcrossArrays(PMMonitorParameterType.ManualCorner3Attenuation);
            }
        }

        /// <summary>
        /// Creates the shared component meter map sized TotalWidth x ActualHeight (fractions
        /// truncated, 812.7 becomes 812) and adds it to the canvas ahead of the circuit controls.
        /// </summary>
        private RalreRex.ViewModels.QMeterMapViewModel CreateComponentMetersBitmap(CircuitIndications circuitType, double? position)
        {
            if (circuitType == CircuitIndications.Component && Math.Abs(TotalWidth) > .001)
            {
                var viewModel = new RalreRex.ViewModels.QMeterMapViewModel((int)TotalWidth, (int)ActualHeight, null);
                var qMeterMap = new RalreRex.Views.QMeterMap();

                if (position != null)
                {
                    qMeterMap.XPosition = position.Value;
                }

                qMeterMap.Container.Children.Add(viewModel.Map);

                // The border gets a null data context so it does not inherit the container's view
                // model.
                var border = new MeterMapBorder {BorderThickness = new Thickness(12), Child = qMeterMap, DataContext = null };
                Children.Add(border);
                return viewModel;
            }

            return null;
        }

        /// <summary>
        /// Ignored in Edit and OnlineEdit; otherwise visibility moves the canvas above (1) or below
        /// (-1) its siblings and runs a deferred refresh when one is pending.
        /// </summary>
        private void CircuitContainer_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (_stateMachine != null)
            {
                if (_stateMachine.IsInMode(PMModeFunctions.Edit) || _stateMachine.IsInMode(PMModeFunctions.OnlineEdit))
                {
                    return;
                }
            }
            if ((bool)e.NewValue)
            {
                SetZIndex(this, 1);
                if (DelayRefresh)
                {
                    // Refresh runs on idle, after the layout that made the canvas visible.
                    IdleMethodManager.Queue(Refresh);
                }
            }
            else
            {
                SetZIndex(this, -1);
            }
        }

        /// <summary>
        /// Returns a popup combo box wrapping the control for InputSource, PrimaryAnalogSource and
        /// SpeakerTuning when they qualify; for every other indication returns null and the control
        /// is placed directly.
        /// </summary>
        private CircuitPopupComboBox MakePopupButtonIfNecessary(CircuitContainerControl control, CircuitIndications indication, CircuitControlParameters parameters, CircuitableGriddedNodeCollection container, IIsRotated distFill)
        {
            bool hasAssociation;
            var sizeMult = 1.0;
            switch (indication)
            {
                case CircuitIndications.InputSource:
                case CircuitIndications.PrimaryAnalogSource:
                    {
                        sizeMult = 1.0;
                        hasAssociation = (control.CircuitContent as InputSourceSelector)?.HasAssociation ?? false;
                        break;
                    }
                case CircuitIndications.SpeakerTuning:
                    {
                        sizeMult = 1.6;
                        hasAssociation = true;
                        break;
                    }
                default:
                    {
                        return null;
                    }
            }

            // Controls that use a viewbox are treated as having no association.
            hasAssociation = (control.IsUsingViewbox) ? false : hasAssociation;

            var speakerTuningControl = control.CircuitContent as SpeakerTuningControl;

            // A SpeakerTuningControl with AlwaysLaunchAsPopUp gets the combo box even without an
            // association.
            if (speakerTuningControl == null || speakerTuningControl.AlwaysLaunchAsPopUp == false)
            {
                if (hasAssociation == false)
                {
                    return null;
                }
            }


            control.CircuitContent.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));

            var width = parameters.Width;
            var height = parameters.Height;
            var comboBoxHeight = control.CircuitContent.DesiredSize.Height * sizeMult;

            // Rotated distributed fills swap width and height so the combo box matches the rotated
            // layout.
            if (distFill != null && distFill.IsRotated)
            {
                var t = height;
                height = width;
                width = t;
            }

            return new CircuitPopupComboBox(new Rect(parameters.Location, new Size(width, height)), control, container, indication);
        }
        /// <summary>
        /// Returns the top-level spinner followed by per-row delay or attenuation parameters; null
        /// when the model is not a CircuitableGriddedNodeCollection.
        /// </summary>
        private List<CircuitControlParameters> CreateDelayParameters(CircuitIndications circuitType, bool containsSubStack, bool isDistributedFill)
        {
            var arrayRoot = ViewModel.Model as CircuitableGriddedNodeCollection;
            if (arrayRoot == null) return null;

            // Circuits are made distinct within each column only, so a circuit spanning columns
            // can appear more than once.
            var circuits = ViewMatrix.SelectMany(column => column.Select(cell => cell == null ? null : cell.Circuit).Where(circuit => circuit != null).Distinct()).ToList();
            var parameters = new List<CircuitControlParameters>
            {
                AddTopLevelSpinner(circuits, containsSubStack, isDistributedFill)
            };

            parameters.AddRange(CreateDelayOrInputAttenuationParameters(circuitType,
                                              isDistributedFill));
            return parameters;
        }

        /// <summary>
        /// AES trims use only the top-level spinner; no per-row parameters are created.
        /// </summary>
        private List<CircuitControlParameters> CreateAESTrimsParameters()
        {
            var arrayRoot = ViewModel.Model as CircuitableGriddedNodeCollection;
            if (arrayRoot == null) return null;

            var circuits = ViewMatrix.SelectMany(column => column.Select(cell => cell == null ? null : cell.Circuit).Where(circuit => circuit != null).Distinct()).ToList();
            var parameters = new List<CircuitControlParameters>
            {
                AddTopLevelSpinner(circuits, false, false)
            };

            return parameters;
        }

        /// <summary>
        /// The spinner sits at the origin with a fixed size: 525 x 350 with an enable button for
        /// inverted-Y or stacked-on-end arrays, 350 x 350 otherwise.
        /// </summary>
        private CircuitControlParameters AddTopLevelSpinner(List<ICircuit> circuits, bool containsSubStack, bool isDistributedFill)
        {
            double locationX = 0;
            double width = 0;
            var distributedFill = ViewModel.Model as CircuitableGriddedNodeCollection;
            TelnetLog.Assert(distributedFill != null);
            var isControlAtLocationZero = distributedFill.InvertYAxis || distributedFill.IsStackedOnEnd;
            // The centred location and width computed here are not applied to the parameter; its
            // Location stays at (0,0).
            GetCenterLocation(ref locationX, ref width);
            var parameter = new CircuitControlParameters(circuits)
            {
                Location = new Point(),
                Width = isControlAtLocationZero ? 525 : 350,
                Height = 350,
                IsTopLevelSpinner = true,
                IsSubStackOrDistFill = (containsSubStack || isDistributedFill),
                ShowEnableButton = isControlAtLocationZero
            };
            return parameter;
        }

        /// <summary>
        /// Walks ViewMatrix column by column and builds parameters for groups of rows, with special
        /// handling for mirrored arrays and all-subwoofer columns.
        /// </summary>
        private List<CircuitControlParameters> CreateDelayOrInputAttenuationParameters(CircuitIndications circuitType, bool isDistributedFill)
        {
            var result = new List<CircuitControlParameters>();
            foreach (var column in ViewMatrix)
            {
                var uiElementsInColumn = column.Where(c => c != null && c.Circuit != null).ToList();
                if (uiElementsInColumn.Count > 0)
                {
                    var uiElementsPerRow = new List<List<ContainerCell>>();

                    if (IsMirrored)
                    {
                        var totalNumber = uiElementsInColumn.Count;
                        // Mirrored columns pair outer cells: five cells give rows (0,4), (1,3) and
                        // then (2) alone.
                        var half = totalNumber / 2;
                        for (var i = 0; i < half; ++i)
                        {
                            uiElementsPerRow.Add(new List<ContainerCell> { uiElementsInColumn[i], uiElementsInColumn[totalNumber - i - 1] });
                        }
                        if (uiElementsInColumn.Count % 2 != 0)
                        {
                            uiElementsPerRow.Add(new List<ContainerCell> { uiElementsInColumn[half] });
                        }
                    }
                    else
                    {
                        // Otherwise rows are grouped by circuit Id in order of first appearance
                        // within the column.
                        var circuits = uiElementsInColumn.Select(c => c.Circuit).Distinct().ToList();
                        uiElementsPerRow.AddRange(circuits.Select(circuit => uiElementsInColumn.Where(c => c.Circuit.Id == circuit.Id).ToList()));
                    }

                    var model = ParentModel as CircuitableGriddedNodeCollection;
                    // Returns what has been gathered so far when the parent is not a gridded
                    // collection.
                    if (model == null) return result; // Not an Array or Array Section
                    var allInSubStack = uiElementsInColumn.All(cell => cell.Circuit.Bandpasses.All(bp => bp.IsSubwooferType));
                    // InputLevelShading on an all-subwoofer column in an inverted or
                    // stacked-on-end array returns at once, including results from earlier columns
                    // only.
                    if (circuitType == CircuitIndications.InputLevelShading && allInSubStack && (model.InvertYAxis || model.IsStackedOnEnd))
                    {
                        return result;
                    }
                    else if (model.InvertYAxis && !model.IsStackedOnEnd && allInSubStack)
                    {
                        // Inverted-Y arrays not stacked on end get one parameter for the whole
                        // subwoofer column: narrowest width, summed height, placed at the first
                        // cell.
                        uiElementsInColumn = uiElementsInColumn.Where(c => c.Circuit.Bandpasses.Any(bp => bp.IsSubwooferType)).ToList();
                        var parameter = new CircuitControlParameters(new List<ICircuit>(uiElementsInColumn.Select(c => c.Circuit).Distinct().ToList()))
                        {
                            Width = uiElementsInColumn.Min(d => Math.Min(d.DeviceViewModel.RectangleBounds.Width, d.DeviceViewModel.RectangleBounds.Width)),
                            Height = uiElementsInColumn.Sum(d => d.DeviceViewModel.RectangleBounds.Height),
                            NumberOfDevices = uiElementsInColumn.Count,
                            Location = uiElementsInColumn.First().VElement.TranslatePoint(new Point(0, 0), this),
                            IsSubStackOrDistFill = uiElementsInColumn.Any(d => d.Circuit.Bandpasses.Any(x => x.IsSubwooferType)),
                            ShowEnableButton = false
                        };
                        result.Add(parameter);
                    }
                    else
                    {
                        foreach (var excludedList in uiElementsPerRow)
                        {
                            // Each row group is split into runs of consecutive cells sharing a
                            // Row; every run gets a parameter, but all runs list the circuits of
                            // the whole group.
                            var adjacentElements = GetAdjacentCells(excludedList);
                            var adjacentList = adjacentElements as IList<List<ContainerCell>> ?? adjacentElements.ToList();
                            var circuits = adjacentList.SelectMany(grp => grp.Select(c => c.Circuit)).Distinct().ToList();
                            foreach (var uiList in adjacentList)
                            {
                                // A run with any cell lacking a view is skipped, because its first
                                // cell supplies the location.
                                if (!uiList.Any(c => c.VElement == null))
                                {
                                    var parameter = new CircuitControlParameters(new List<ICircuit>(circuits))
                                    {
                                        Width = uiList.Min(d => Math.Min(d.DeviceViewModel.RectangleBounds.Width, d.DeviceViewModel.RectangleBounds.Width)),
                                        Height = uiList.Sum(d => d.DeviceViewModel.RectangleBounds.Height),
                                        NumberOfDevices = uiList.Count,
                                        Location = uiList.First().VElement.TranslatePoint(new Point(0, 0), this),
                                        IsSubStackOrDistFill = (uiList.Any(d => d.Circuit.Bandpasses.Any(x => x.IsSubwooferType))) || isDistributedFill
                                    };
                                    result.Add(parameter);
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Splits cells into runs of consecutive equal Row values: rows [2,2,3,5,5] give [2,2], [3]
        /// and [5,5].
        /// </summary>
        private IEnumerable<List<ContainerCell>> GetAdjacentCells(List<ContainerCell> cells)
        {
            var result = new List<List<ContainerCell>>();
            for (int i = 0; i < cells.Count; i++)
            {
                List<ContainerCell> temp = new List<ContainerCell> { cells[i] };
                while (i < cells.Count - 1 && cells[i + 1].Row == cells[i].Row)
                {
                    temp.Add(cells[++i]);
                }
                result.Add(temp);
            }
            return result;
        }

        /// <summary>
        /// One parameter per run of stacked cells in the same circuit per column; distributed fills
        /// give every cell its own parameter.
        /// </summary>
        private List<CircuitControlParameters> CreateCircuitParameters()
        {
            // Forces layout when arrange is invalid so TranslatePoint below returns current
            // positions.
            if (!IsArrangeValid)
            {
                UpdateLayout();
            }

            var parameters = new List<CircuitControlParameters>();
            var isDistributedFill = ViewModel.Model is DistributedFill;

            // The nested loops below iterate through the collection 
            // of devices that were added to the speaker system and find the ones
            // that are the same circuit AND that are in the same column set.
            foreach (var column in ViewMatrix)
            {
                var cellsInColumn = column.Where(c => c != null && c.Circuit != null).ToList();
                for (var i = 0; i < cellsInColumn.Count; ++i)
                {
                    // Create a list of devices that share the same columns
                    // and if they are 'in' the same circuit as the 1st cell.
                    var groupedCells = new List<ContainerCell> { cellsInColumn[i] };

                    // If not in dist fill there will only be 1 circuit per column.
                    // For dist fill the same circuit is in different columns.
                    if (!isDistributedFill)
                    {
                        // Circuits are compared by reference, so only adjacent cells holding the
                        // same circuit object merge.
                        for (; i < cellsInColumn.Count - 1 && cellsInColumn[i + 1].Circuit == cellsInColumn[i].Circuit; i++)
                        {
                            groupedCells.Add(cellsInColumn[i + 1]);
                        }
                    }

                    // Of the groupedCells found above, if any of them has a null VElement
                    // then this list won't have a top left element to grab a location.
                    // This can happen if there are 2 circuits in a column and one of
                    // the circuits is scrolled to the top of the column pushing the
                    // other cell to the last element in the matrix column with a null
                    // VElement.  If this is the case we will skip the creation of
                    // the parameters and their display during Refresh.
                    if (!groupedCells.Any(c => c.VElement == null))
                    {
                        // Narrowest width and summed height: two stacked 200 x 100 cells give 200
                        // x 200.
                        var width = groupedCells.Min(d => d.DeviceViewModel.RectangleBounds.Width);
                        var height = groupedCells.Sum(d => d.DeviceViewModel.RectangleBounds.Height);
                        var firstElement = groupedCells[0];
                        var dragOffset = 0.0;

                        // Distributed-fill views can be wider than the device bounds; half the
                        // difference centres the parameter, so a 220-wide view over 200 bounds
                        // shifts it 10 to the right.
                        if (isDistributedFill)
                        {
                            dragOffset = firstElement.VElement.ActualWidth - firstElement.DeviceViewModel.RectangleBounds.Width;
                        }

                        var locationXY = firstElement.VElement.TranslatePoint(new Point(0, 0), this) + new Vector((double)dragOffset / 2, 0);


                        parameters.Add(new CircuitControlParameters(new List<ICircuit> { groupedCells[0].Circuit })
                        {
                            Width = width,
                            Height = height,
                            NumberOfDevices = groupedCells.Count,
                            Location = locationXY
                        });
                    }
                }
            }

            return parameters;
        }

        /// <summary>
        /// Builds a single parameter spanning every populated column; if no cell has a view, the
        /// parameter keeps its default location and size and lists no circuits.
        /// </summary>
        private List<CircuitControlParameters> CreateParametersForContainer()
        {
            var speakerList = new List<ICircuit>();
            double width = 0;
            double height = 0;
            var x = 0.0;
            var totalCols = 0;
            var padding = false;
            var originalValue = false;
            ContainerCell leftMostCell = null;
            var leftMostAtPosZero = false;

            for (var col = 0; col < ViewMatrix.Length; ++col)
            {
                var column = ViewMatrix[col];
                double currentWidth = 0;
                double currentHeight = 0;
                foreach (var cell in column)
                {
                    // An empty slot after the first populated cell gives its column at least the
                    // default width, unless no later column has a device in row 0.
                    if (cell == null)
                    {
                        originalValue = true;
                        if (leftMostCell != null)
                        {
                            if (!BeyondLastPopulatedSpeakerColumn(col))
                            {
                                currentWidth = DefaultEmptyColumnWidth;
                            }
                        }
                        continue;
                    }

                    if (cell.VElement == null)
                    {
                        continue;
                    }

                    // The first populated cell fixes the starting X and the layout mode;
                    // distributed fills (leftMostAtPosZero) start their height from this cell.
                    if (leftMostCell == null)  // First cell
                    {
                        leftMostCell = cell;
                        totalCols = col;

                        x = DefaultEmptyColumnWidthPlusMargins * (col);
                        leftMostAtPosZero = ParentModel is DistributedFill;
                        // Arrays use the cell's real X; inverted-Y arrays also mark that padding
                        // may need adding later.
                        if (leftMostCell.Circuit != null && ParentModel is PMArrayModel)
                        {
                            padding = ((PMArrayModel)ParentModel).InvertYAxis;
                            x = leftMostCell.VElement.TranslatePoint(new Point(0, 0), this).X;
                        }
                        if (leftMostAtPosZero)
                        {
                            height = cell.DeviceViewModel.RectangleBounds.Height;
                        }

                    }

                    // X keeps the smallest cell X seen so far.
                    var cellX = cell.VElement.TranslatePoint(new Point(0, 0), this).X;
                    if (x > cellX)
                    {
                        x = cellX;
                    }

                    if (!speakerList.Contains(cell.Circuit))
                    {
                        speakerList.Add(cell.Circuit);
                    }

                    // Column width is the widest cell plus its padding.
                    currentWidth = Math.Max(currentWidth, cell.DeviceViewModel.RectangleBounds.Width + cell.Padding);
                    // Distributed fills add the running column width per cell and keep their
                    // height from the first cell; other containers sum the heights of the column's
                    // cells.
                    if (leftMostAtPosZero)
                    {
                        width += currentWidth;
                    }
                    if (!leftMostAtPosZero)
                    {
                        currentHeight += cell.DeviceViewModel.RectangleBounds.Height;
                    }

                    // For distributed fills the leftmost cell follows the smallest X, which later
                    // supplies the padding and, for non-array parents, the location.
                    if (leftMostAtPosZero)
                    {
                        var leftX = cell.VElement.TranslatePoint(new Point(0, 0), this).X;
                        if (leftX < leftMostCell.VElement.TranslatePoint(new Point(0, 0), this).X)
                        {
                            leftMostCell = cell;
                        }
                    }
                }

                // Non-fill containers add one column width each: columns of 200 and 250 with cell
                // heights 100+100 and 100 give width 450 and height 200.
                width += leftMostAtPosZero ? ColumnMarginSize : currentWidth;
                height = Math.Max(height, currentHeight);
            }

            var parameters = new CircuitControlParameters(speakerList);
            if (leftMostCell == null)
            {
                return new List<CircuitControlParameters> { parameters };
            }

            // The leftmost cell's padding is taken off once, for the last column.
            width -= leftMostCell.Padding;  // last column
            // Unpadded inverted-Y arrays get one margin plus 6 for every later column that still
            // has a device in row 0 at or beyond it.
            if (Math.Abs(leftMostCell.Padding) < .001 && padding)
            {
                width += ColumnMarginSize;
                // Fill Empty Columns if existing
                for (var column = totalCols + 1; column < ViewMatrix.Length; ++column)
                {
                    if (!BeyondLastPopulatedSpeakerColumn(column))
                    {
                        width += 6;
                    }
                }
            }

            if (speakerList.Count > 0)
            {
                var arrayRootCollection = ParentModel as PMArrayModel;
                if (arrayRootCollection != null)
                {
                    // Stacked-on-end arrays anchor at the leftmost cell when an empty slot was met
                    // or the array is not on the left side; otherwise at (x,0).
                    if (arrayRootCollection.IsStackedOnEnd)
                    {
                        parameters.Location = (originalValue || !arrayRootCollection.IsLeftSide) ?
                            leftMostCell.VElement.TranslatePoint(new Point(0, 0), this) : new Point(x, 0);

                        // Stacked-on-end arrays on the right side without passive devices are
                        // pinned at (100,3).
                        if (!arrayRootCollection.ContainsPassiveDevices && !arrayRootCollection.IsLeftSide)
                        {
                            parameters.Location = new Point(100, 3);
                        }
                    }
                    else
                    {
                        // Other arrays start at the smallest cell X and the top of the canvas.
                        parameters.Location = new Point(x, 0);
                    }
                }
                else
                {
                    parameters.Location = leftMostCell.VElement.TranslatePoint(new Point(0, 0), this);
                }

                parameters.Width = width;

                parameters.Height = height;
                parameters.NumberOfDevices = 0;
                return new List<CircuitControlParameters> { parameters };
            }

            return new List<CircuitControlParameters>();
        }

        /// <summary>
        /// One parameter per amplifier device: cells are grouped by the device key of their
        /// circuit's amplifier channel and each group gets the bounding box of its cells.
        /// </summary>
        private List<CircuitControlParameters> CreateAmpGlobalThermalParameters()
        {
            if (!IsArrangeValid)
            {
                UpdateLayout();
            }

            // The comparer decides when two device keys name the same amplifier.
            var ampDict = new Dictionary<IVenueElementKey, List<ContainerCell>>(new VenueElementKeyComparer());
            foreach (var column in ViewMatrix)
            {
                foreach (var cell in column)
                {
                    if (cell == null || cell.Circuit == null || cell.VElement == null || cell.DeviceViewModel == null)
                    {
                        continue;
                    }
                    // Cells whose circuit has no amplifier channel with a device key are left out.
                    var amplifierKey = GetAmpDeviceKeyFromCircuit(cell.Circuit);
                    if (amplifierKey == null)
                    {
                        continue;
                    }

                    List<ContainerCell> devices;
                    if (!ampDict.TryGetValue(amplifierKey, out devices))
                    {
                        devices = new List<ContainerCell>();
                        ampDict[amplifierKey] = devices;
                    }

                    devices.Add(cell);
                }
            }
            var parameters = new List<CircuitControlParameters>();
            // Cells at (0,0) 100x50 and (0,50) 100x50 on one amplifier give a parameter at (0,0)
            // of 100 x 100.
            foreach (var ampHubProcessorSpeaker in ampDict)
            {
                var ampHubProcessorSpeakerContainerCells = ampHubProcessorSpeaker.Value;
                double left = double.MaxValue;
                double top = double.MaxValue;
                double right = double.MinValue;
                double bottom = double.MinValue;
                var circuitControlParameters = new List<ICircuit>();

                foreach (var containerCell in ampHubProcessorSpeakerContainerCells)
                {
                    if (!circuitControlParameters.Contains(containerCell.Circuit))
                    {
                        circuitControlParameters.Add(containerCell.Circuit);
                    }

                    var location = containerCell.VElement.TranslatePoint(new Point(0, 0), this);
                    var width = containerCell.DeviceViewModel.RectangleBounds.Width;
                    var height = containerCell.DeviceViewModel.RectangleBounds.Height;

                    if (location.X < left)
                    {
                        left = location.X;
                    }

                    if (location.Y < top)
                    {
                        top = location.Y;
                    }

                    if (location.X + width > right)
                    {
                        right = location.X + width;
                    }

                    if (location.Y + height > bottom)
                    {
                        bottom = location.Y + height;
                    }
                }

                if (circuitControlParameters.Count != 0)
                {
                    parameters.Add(new CircuitControlParameters(circuitControlParameters)
                    {
                        Location = new Point(left, top),
                        Width = right - left,
                        Height = bottom - top,
                        NumberOfDevices = 0
                    });
                }
            }

            return parameters;
        }

        /// <summary>
        /// Returns the device key of the first bandpass that is an amplifier channel with a key, or
        /// null.
        /// </summary>
        private static IVenueElementKey GetAmpDeviceKeyFromCircuit(ICircuit circuit)
        {
            if (circuit == null || circuit.Bandpasses == null)
            {
                return null;
            }
            foreach (var bandPass in circuit.Bandpasses)
            {
                var amplifierChannel = bandPass as IChannelData;
                if (amplifierChannel != null && amplifierChannel.DeviceKey != null)
                {
                    return amplifierChannel.DeviceKey;
                }
            }
            return null;
        }

        /// <summary>
        /// True when no column from index onward has a device in row 0; other rows are not checked.
        /// </summary>
        private bool BeyondLastPopulatedSpeakerColumn(int index)
        {
            int arrayLength = ViewMatrix.Length;
            for (int col = index; col < arrayLength; ++col)
            {
                if (ViewMatrix[col][0] != null)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Groups cells by circuit within each column and merges adjacent circuits whose speaker
        /// bandpass names match into one parameter.
        /// </summary>
        private List<CircuitControlParameters> CreateAdjacentCircuitParameters()
        {
            if (!IsArrangeValid)
            {
                UpdateLayout();
            }

            var parameters = new List<CircuitControlParameters>();
            ICircuit lastCircuit = null;
            foreach (var column in ViewMatrix)
            {
                for (var i = 0; i < column.Length; ++i)
                {
                    var cell = column[i];
                    if (cell == null || cell.VElement == null)
                    {
                        continue;
                    }

                    var circuit = cell.Circuit;
                    // Cells without a circuit or with circuit Id 0 are skipped.
                    if (cell.Circuit == null || cell.Circuit.Id == 0)
                    {
                        continue;
                    }

                    // The search covers parameters from earlier columns too, so a circuit seen
                    // before adds its height to its existing parameter.
                    var param = parameters.Find(g => g.Circuits.Any(c => c.Id == cell.Circuit.Id));

                    if (param != null)
                    {
                        param.Width = Math.Max(param.Width, cell.DeviceViewModel.RectangleBounds.Width);
                        param.Height += cell.DeviceViewModel.RectangleBounds.Height;
                    }
                    else if (SameBandpasses(circuit, lastCircuit) && lastCircuit != null)
                    {

                        // Merges into the parameter of the last circuit that opened one. With
                        // A(L,R), B(L,R), C(L,SUB) in one column, A opens a parameter, B joins it,
                        // and C opens its own because its second bandpass name differs.
                        param = parameters.Find(g => g.Circuits.Any(c => c.Id == lastCircuit.Id));
                        var locationXY = cell.VElement.TranslatePoint(new Point(0, 0), this);
                        // Half the difference between view width and device width centres the
                        // parameter on the device.
                        var dragOffset = cell.VElement.ActualWidth - cell.DeviceViewModel.RectangleBounds.Width;
                        locationXY += new Vector((double)dragOffset / 2, 0);

                        if (locationXY.X < param.Location.X)
                        {
                            param.Location = new Point(locationXY.X, param.Location.Y);
                        }

                        param.Circuits.Add(circuit);
                        param.Width = Math.Max(param.Width, cell.DeviceViewModel.RectangleBounds.Width);
                        param.Height += cell.DeviceViewModel.RectangleBounds.Height;
                    }
                    else
                    {
                        // Height starts from the default and is grown by the cell height;
                        // NumberOfDevices is set to 0.
                        var dragOffset = 0.0;
                        var paramater = new CircuitControlParameters(new List<ICircuit> { circuit })
                        {
                            Location = cell.VElement.TranslatePoint(new Point(0, 0), this),
                            Width = cell.DeviceViewModel.RectangleBounds.Width
                        };
                        dragOffset = cell.VElement.ActualWidth - cell.DeviceViewModel.RectangleBounds.Width;
                        paramater.Location += new Vector((double)dragOffset / 2, 0);
                        paramater.Height += cell.DeviceViewModel.RectangleBounds.Height;
                        paramater.NumberOfDevices = 0;
                        parameters.Add(paramater);
                        lastCircuit = circuit;
                    }
                }
                // Merging by matching names never crosses a column boundary.
                lastCircuit = null;
            }
            return parameters;
        }

        /// <summary>
        /// False for a null circuit or different bandpass counts; otherwise false only when both
        /// bandpasses at some index are SpeakerBandpass and their names differ, so non-speaker
        /// bandpasses are not compared.
        /// </summary>
        private bool SameBandpasses(ICircuit one, ICircuit two)
        {
            if (one == null || two == null)
            {
                return false;
            }
            if (one.NumberOfBandpasses != two.NumberOfBandpasses)
            {
                return false;
            }
            for (var i = 0; i < one.NumberOfBandpasses; i++)
            {
                var bandOne = one.Bandpasses[i] as SpeakerBandpass;
                var bandTwo = two.Bandpasses[i] as SpeakerBandpass;

                if (bandOne != null && bandTwo != null && bandOne.Name != bandTwo.Name)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Centres a width between the left edge of the left anchor and the right edge of the right
        /// anchor in ParentView coordinates; leaves the refs unchanged when no anchor exists.
        /// </summary>
        private void GetCenterLocation(ref double locationX, ref double width)
        {
            var count = ViewMatrix.GetLength(0);
            //Find Left Circuit
            var leftAnchorCell = GetLeftAnchorCell(count);
            //Find Right Circuit
            var rightAnchorCell = GetRightAnchorCell(count);

            if (leftAnchorCell == null || rightAnchorCell == null)
            {
                return;
            }

            // With one column only the left anchor's width is used; otherwise both anchor widths
            // are added.
            if (count.Equals(1))
            {
                width = leftAnchorCell.DeviceViewModel.RectangleBounds.Width;
            }
            else
            {
                width = leftAnchorCell.DeviceViewModel.RectangleBounds.Width +
                        rightAnchorCell.DeviceViewModel.RectangleBounds.Width;
            }

            var locationA = leftAnchorCell.VElement.TranslatePoint(new Point(0, 0), ParentView).X;
            var locationB = rightAnchorCell.VElement.TranslatePoint(new Point(rightAnchorCell.DeviceViewModel.RectangleBounds.Width, 0), ParentView).X;

            // Left edge 0 and right edge 500 with width 400 give 250 - 200 = 50.
            locationX = (locationA + locationB) / 2 - width / 2;
        }

        /// <summary>
        /// First non-null cell in the lowest-indexed column that has one.
        /// </summary>
        private ContainerCell GetLeftAnchorCell(int columnCount)
        {
            for (var i = 0; i < columnCount; i++)
            {
                foreach (var interaction in ViewMatrix[i].Where(interaction => interaction != null))
                {
                    return interaction;
                }
            }
            return null;
        }

        /// <summary>
        /// First non-null cell, from the top, in the highest-indexed column that has one.
        /// </summary>
        private ContainerCell GetRightAnchorCell(int columnCount)
        {
            for (var i = columnCount - 1; i >= 0; i--)
            {
                foreach (var interaction in ViewMatrix[i].Where(interaction => interaction != null))
                {
                    return interaction;
                }
            }
            return null;
        }

        /// <summary>
        /// Fills the delay collections from this array and, when the repeating-array property
        /// "AliaseDelayAdjustments" is verified, from every aliased array as well.
        /// </summary>
        private void PopulateDelaySVAcrossArrays(PMMonitorParameterType parameterType)
        {
            var currentContainer = ParentModel as CircuitableGriddedNodeCollection;
            if (currentContainer == null)
            {
                return;
            }
            PopulateDelayOrAttenuationSVs(currentContainer, parameterType);
            if (SpeakerArrayHelpers.VerifyRepeatingArrayProperty(currentContainer, "AliaseDelayAdjustments"))
            {
                foreach (var alias in currentContainer.AliasedArrays)
                {
                    PopulateDelayOrAttenuationSVs(alias, parameterType);
                }
            }
        }

        /// <summary>
        /// Same as the delay path but gated on "AliaseGainAdjustments", for attenuation items.
        /// </summary>
        private void PopulateAttenuationSVAcrossArrays(PMMonitorParameterType parameterType)
        {
            var currentContainer = ParentModel as CircuitableGriddedNodeCollection;
            if (currentContainer == null)
            {
                return;
            }
            PopulateDelayOrAttenuationSVs(currentContainer, parameterType);
            if (SpeakerArrayHelpers.VerifyRepeatingArrayProperty(currentContainer, "AliaseGainAdjustments"))
            {
                foreach (var alias in currentContainer.AliasedArrays)
                {
                    PopulateDelayOrAttenuationSVs(alias, parameterType);
                }
            }
        }

        /// <summary>
        /// Array volume items from this array and, under "AliaseGainAdjustments", from aliased
        /// arrays.
        /// </summary>
        private void PopulateArrayVolumeSVsAcrossArrays(PMMonitorParameterType parameterType)
        {
            var currentContainer = ParentModel as CircuitableGriddedNodeCollection;
            if (currentContainer == null)
            {
                return;
            }
            PopulateArrayVolumeControlSVs(currentContainer, parameterType);
            if (SpeakerArrayHelpers.VerifyRepeatingArrayProperty(currentContainer, "AliaseGainAdjustments"))
            {
                foreach (var alias in currentContainer.AliasedArrays)
                {
                    PopulateArrayVolumeControlSVs(alias, parameterType);
                }
            }
        }

        /// <summary>
        /// Only ArrayVolume adds items; other parameter types leave the list unchanged.
        /// </summary>
        private void PopulateArrayVolumeControlSVs(IHaveICircuits container, PMMonitorParameterType parameterType)
        {
            foreach (var circuit in container.GetCircuits())
            {
                foreach (var bandpass in circuit.Bandpasses)
                {
                    if (parameterType == PMMonitorParameterType.ArrayVolume)
                    {
                        ArrayVolumeControlHelper.PopulateSVList(_arrayVolumeControlSVs, bandpass);
                    }
                }
            }
        }

        /// <summary>
        /// AES items from this array and, under "AliaseInputSourceSelection", from aliased arrays.
        /// </summary>
        private void PopulateAESTrimsSVAcrossArrays()
        {
            var currentContainer = ParentModel as CircuitableGriddedNodeCollection;
            if (currentContainer == null)
            {
                return;
            }
            PopulateAESTrimsSVs(currentContainer);
            if (SpeakerArrayHelpers.VerifyRepeatingArrayProperty(currentContainer, "AliaseInputSourceSelection"))
            {
                foreach (var alias in currentContainer.AliasedArrays)
                {
                    PopulateAESTrimsSVs(alias);
                }
            }
        }

        /// <summary>
        /// Uses the amplifier channel each bandpass is associated with, adding its own channel and
        /// each linked channel.
        /// </summary>
        private void PopulateAESTrimsSVs(IHaveICircuits container)
        {
            foreach (var circuit in container.GetCircuits())
            {
                foreach (var bandpass in circuit.Bandpasses)
                {
                    var amplifierChannel = bandpass.AssociatedBandpass as IChannelData;
                    if (amplifierChannel != null)
                    {
                        AddAESTrimsStateVariable(amplifierChannel.DeviceKey, amplifierChannel.ChannelNumber);
                        if (amplifierChannel.HasLinkedChannels)
                        {
                            foreach (int channel in amplifierChannel.LinkedChannels)
                            {
                                AddAESTrimsStateVariable(amplifierChannel.DeviceKey, channel);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// An item is added only when no existing item holds an equal state variable, so shared
        /// amplifier channels do not repeat.
        /// </summary>
        private void AddAESTrimsStateVariable(IVenueElementKey deviceKey, int channel)
        {
            foreach (var param in this.GetAESTrimStateVariables(deviceKey, channel, PMMonitorParameterType.AdjustOutputAESTrim))
            {
                if (!_AESTrimsControlSVs.Any(svi => svi.SV != null && svi.SV.Equals(param)))
                {
                    _AESTrimsControlSVs.Add(new StateVariableItem(param));
                }
            }
        }

        /// <summary>
        /// For each input-source option of the channel, its unit text is matched against known AES
        /// source names and the AES trim monitor parameter of each named input (1 to 4) is
        /// collected; "AES Inputs 1 + 2" adds inputs 1 and 2.
        /// </summary>
        private List<StateVariable> GetAESTrimStateVariables(IVenueElementKey deviceKey, int channel, PMMonitorParameterType aesParamType)
        {
            List<StateVariable> aesStateVariables = new List<StateVariable>();

            // The channel argument selects the input-source options; the monitor parameter is
            // looked up by AES input number instead.
            var inputSourceData = PMAmplifierSVTableBasic.GetInputSourceData(deviceKey, channel, false);

            for (int i = 0; i < inputSourceData.Pairs.Length; ++i)
            {
                var sv = inputSourceData.Pairs[i].Key;
                string text = sv.GetUnitString(sv.UnitType, sv.UnitStringFormat, true);


                // Text matches are exact, so a source name not listed here adds nothing.
                if (text == "AES Input 1" || text == "AES with Analog Fallback" || text == "AES Only" || text == "AES Channel 1")
                {
                    AddStateVariable(aesStateVariables, PMAmplifierSVTableBasic.GetMonitorParameter(deviceKey, 1, aesParamType));
                }
                else if (text == "AES Input 2")
                {
                    AddStateVariable(aesStateVariables, PMAmplifierSVTableBasic.GetMonitorParameter(deviceKey, 2, aesParamType));
                }
                else if (text == "AES Input 3")
                {
                    AddStateVariable(aesStateVariables, PMAmplifierSVTableBasic.GetMonitorParameter(deviceKey, 3, aesParamType));
                }
                else if (text == "AES Input 4")
                {
                    AddStateVariable(aesStateVariables, PMAmplifierSVTableBasic.GetMonitorParameter(deviceKey, 4, aesParamType));
                }
                else if (text == "AES Input 1 + AES Input 2" || text == "AES Inputs 1 + 2")
                {
                    // Combined sources add both inputs; AddStateVariable drops duplicates, so
                    // options naming input 1 twice give it once.
                    AddStateVariable(aesStateVariables, PMAmplifierSVTableBasic.GetMonitorParameter(deviceKey, 1, aesParamType));
                    AddStateVariable(aesStateVariables, PMAmplifierSVTableBasic.GetMonitorParameter(deviceKey, 2, aesParamType));
                }
                else if (text == "AES Input 3 + AES Input 4" || text == "AES Inputs 3 + 4")
                {
                    AddStateVariable(aesStateVariables, PMAmplifierSVTableBasic.GetMonitorParameter(deviceKey, 3, aesParamType));
                    AddStateVariable(aesStateVariables, PMAmplifierSVTableBasic.GetMonitorParameter(deviceKey, 4, aesParamType));
                }
            }


            return aesStateVariables;
        }

        /// <summary>
        /// Ignores nulls and state variables already in the list.
        /// </summary>
        private static void AddStateVariable(List<StateVariable> svList, StateVariable svToAdd)
        {
            if (svToAdd != null && !svList.Contains(svToAdd))
            {
                svList.Add(svToAdd);
            }
        }

        /// <summary>
        /// ManualDelayAdjust fills the coarse list and the bypass list; corner-3 delay or
        /// attenuation fills the per-circuit list, creating it on the first use of a circuit Id.
        /// Other types add nothing.
        /// </summary>
        private void PopulateDelayOrAttenuationSVs(IHaveICircuits container, PMMonitorParameterType parameterType)
        {
            foreach (var circuit in container.GetCircuits())
            {
                foreach (var bandpass in circuit.Bandpasses)
                {
                    if (parameterType == PMMonitorParameterType.ManualDelayAdjust)
                    {
                        DelayControlsHelpers.PopulateSVList(_coarseDelaySVs, bandpass, parameterType);
                        DelayControlsHelpers.PopulateSVList(_coarseDelayBypassSVs, bandpass, PMMonitorParameterType.AdjustManualDelay);
                    }
                    else if (parameterType == PMMonitorParameterType.ManualCorner3Delay || parameterType == PMMonitorParameterType.ManualCorner3Attenuation)
                    {
                        if (!_fineDelayOrAttenuationSVs.ContainsKey(circuit.Id))
                        {
                            _fineDelayOrAttenuationSVs.Add(circuit.Id, new List<IStateVariableItem>());
                        }

                        DelayControlsHelpers.PopulateSVList(
                            _fineDelayOrAttenuationSVs[circuit.Id],
                            bandpass,
                            parameterType);
                    }
                }
            }
        }


        /// <summary>
        /// Used when no meter bitmap or meter maps were captured, and for indications other than
        /// System and Component.
        /// </summary>
        private class NULLMeterCache : IMeterCache
        {
            public void Dispose()
            {
                
            }

            public bool PauseMeters()
            {
                // False tells ReCreateCircuitControls that nothing was paused, so it keeps looking
                // at other children.
                return false;
            }

            public void StartMeters()
            {
                
            }
        }

        /// <summary>
        /// Wraps the shared meter bitmap; subclasses collect meter maps in the constructor and
        /// decide online status the first time meters start.
        /// </summary>
        private abstract class BaseMeterCache : IMeterCache
        {
            private readonly PMQMeterBitmap _meter;
            private bool _metersShown;

            /// <summary>
            /// Calls the abstract AddMeterMaps from the base constructor; C# runs derived field
            /// initializers before the base constructor, so the subclasses' _meters lists already
            /// exist.
            /// </summary>
            public BaseMeterCache(PMQMeterBitmap meter, List<List<RalreRex.ViewModels.QMeterMapViewModel.MeterMapItem>> meterMaps)
            {
                _meter = meter;
                foreach (var meterMap in meterMaps)
                {
                    AddMeterMaps(meterMap);
                }
            }

            protected abstract void AddMeterMaps(List<RalreRex.ViewModels.QMeterMapViewModel.MeterMapItem> meterMaps);

            /// <summary>
            /// Online status is shown once, on the first start; later starts only restart the
            /// bitmap.
            /// </summary>
            public void StartMeters()
            {
                if (!_metersShown)
                {
                    ShowMeters();
                    _metersShown = true;
                }

                _meter.SetMeterState(MeterState.Start);
            }

            protected abstract void ShowMeters();

            /// <summary>
            /// Always pauses and reports true, which stops the pause search in
            /// ReCreateCircuitControls.
            /// </summary>
            public bool PauseMeters()
            {
                _meter.SetMeterState(MeterState.Pause);
                return true;
            }

            /// <summary>
            /// Clears the collected maps and disposes the bitmap, which is then unusable for this
            /// cache item.
            /// </summary>
            public void Dispose()
            {
                DisposeMeters();
                _meter.Dispose();
            }

            protected abstract void DisposeMeters();

            /// <summary>
            /// Key is the state variable's node address, or null when the item, its state variable,
            /// object or node is missing; the value is the node's Online flag.
            /// </summary>
            protected KeyValuePair<ushort?, bool> IsOnline(IStateVariableItem svi)
            {
                ushort? nodeAddress = null;
                bool isOnline = false;
                var node = svi != null && svi.SV != null ? svi.SV.Object?.Node : null;
                if (node != null)
                {
                    nodeAddress = node.Address;
                    isOnline = node.Online;
                }
                return new KeyValuePair<ushort?, bool>(nodeAddress, isOnline);
            }
        }

        /// <summary>
        /// Keeps one meter list per control; status is decided per control.
        /// </summary>
        private class SystemMeterCache : BaseMeterCache
        {
            private readonly List<List<RalreRex.ViewModels.QMeterMapViewModel.MeterMapItem>> _meters = new List<List<RalreRex.ViewModels.QMeterMapViewModel.MeterMapItem>>();

            public SystemMeterCache(PMQMeterBitmap meter, List<List<RalreRex.ViewModels.QMeterMapViewModel.MeterMapItem>> meterMaps) : base(meter, meterMaps)
            {
            }

            protected override void AddMeterMaps(List<RalreRex.ViewModels.QMeterMapViewModel.MeterMapItem> meterMaps)
            {
                _meters.Add(meterMaps);
            }

            /// <summary>
            /// A control's meters all show online if any meter with a primary has a state variable
            /// on a known online node; otherwise all show offline.
            /// </summary>
            protected override void ShowMeters()
            {
                foreach (var g in _meters)
                {
                    bool isOnline = false;
                    foreach (var meter in g)
                    {
                        if (meter.Primary != null)
                        {
                            foreach (var svi in meter.StateVariableItems)
                            {
                                var kw = IsOnline(svi);
                                if (kw.Key != null && kw.Value)
                                {
                                    isOnline = true;
                                    break;
                                }
                            }

                            if (isOnline)
                            {
                                break;
                            }
                        }
                    }
                    g.ForEach(m => m.ShowMeterMap(isOnline));
                }
            }

            protected override void DisposeMeters()
            {
                _meters.Clear();
            }
        }

        /// <summary>
        /// Flattens all controls' meters into one list; status is decided per meter.
        /// </summary>
        private class ComponentMeterCache : BaseMeterCache
        {
            private readonly List<RalreRex.ViewModels.QMeterMapViewModel.MeterMapItem> _meters = new List<RalreRex.ViewModels.QMeterMapViewModel.MeterMapItem>();

            public ComponentMeterCache(PMQMeterBitmap meter, List<List<RalreRex.ViewModels.QMeterMapViewModel.MeterMapItem>> meterMaps) : base(meter, meterMaps)
            {
            }

            protected override void AddMeterMaps(List<RalreRex.ViewModels.QMeterMapViewModel.MeterMapItem> meterMaps)
            {
                _meters.AddRange(meterMaps);
            }

            /// <summary>
            /// Each meter follows the node of its primary state variable; meters without a
            /// resolvable node show offline.
            /// </summary>
            protected override void ShowMeters()
            {
                // The first reading per node address is reused, so meters on the same node show
                // the same status within one call.
                var onlineMap = new Dictionary<ushort, bool>();
                foreach (var meter in _meters)
                {
                    bool isOnline = false;
                    var kw = IsOnline(meter.Primary);
                    if (kw.Key != null)
                    {
                        var value = kw.Key.Value;
                        if (!onlineMap.ContainsKey(value))
                        {
                            onlineMap.Add(value, kw.Value);
                        }

                        isOnline = onlineMap[value];
                    }
                    meter.ShowMeterMap(isOnline);
                }

            }

            protected override void DisposeMeters()
            {
                _meters.Clear();

            }
        }

        private interface IMeterCache : IDisposable
        {
            void StartMeters();

            bool PauseMeters();
        }


        /// <summary>
        /// Snapshot of one indication's build: canvas children, top controls, parameters and meter
        /// cache.
        /// </summary>
        private class ControlCacheItem : IDisposable
        {
            private readonly List<FrameworkElement> _childControls;
            private readonly List<FrameworkElement> _topControls;
            private readonly List<CircuitControlParameters> _parameters;
            private readonly IMeterCache _meterCache;

            public IReadOnlyList<FrameworkElement> ChildControls => _childControls;
            public IReadOnlyList<FrameworkElement> TopControls => _topControls;
            public IReadOnlyList<CircuitControlParameters> Parameters => _parameters;

            public ControlCacheItem(List<FrameworkElement> childControls, List<FrameworkElement> topControls,
                List<CircuitControlParameters> parameters, IMeterCache meterCache)
            {
                _childControls = childControls;
                _topControls = topControls;
                _parameters = parameters;
                _meterCache = meterCache;
            }

            public void StartMeters()
            {
                _meterCache.StartMeters();
            }

            public bool PauseMeters()
            {
                return _meterCache.PauseMeters();
            }

            /// <summary>
            /// Disposes disposable controls and the meter cache, then empties the lists, including
            /// the parameter list passed to the constructor.
            /// </summary>
            public void Dispose()
            {
                foreach (var c in this.ChildControls)
                {
                    var d = c as IDisposable;
                    if (d != null)
                    {
                        d.Dispose();
                    }
                }

                foreach (var c in this.TopControls)
                {
                    var d = c as IDisposable;
                    if (d != null)
                    {
                        d.Dispose();
                    }
                }

                _meterCache.Dispose();
                _childControls.Clear();
                _topControls.Clear();
                _parameters.Clear();
            }
        }

        /// <summary>
        /// Maps a string key per indication (with the meter type for System and Component) to its
        /// built controls; _currentKey names the set currently on screen.
        /// </summary>
        private class ControlCache : IDisposable
        {
            private readonly Dictionary<string, ControlCacheItem> _collection = new Dictionary<string, ControlCacheItem>();

            /// <summary>
            /// Empty until SetKey runs, so the first lookup of any key reports a needed refresh.
            /// </summary>
            private string _currentKey = string.Empty;

            public bool HasData
            {
                get { return _collection.Count > 0; }
            }

            public void Dispose()
            {
                foreach (var item in _collection.Values)
                {
                    item.Dispose();
                }

                _collection.Clear();
                _currentKey = string.Empty;
            }

            /// <summary>
            /// True when the requested key differs from the one on screen: with System_Output
            /// shown, a switch of the helper to Input makes System_Input differ.
            /// </summary>
            public bool NeedRefresh(CircuitIndications key)
            {
                var stringKey = GetKey(key);
                return _currentKey != stringKey;
            }

            /// <summary>
            /// Disposes and removes each listed entry that exists; a null list does nothing.
            /// </summary>
            public void Remove(List<CircuitIndications> keys)
            {
                if (keys != null)
                {
                    foreach(var key in keys)
                    {
                        var stringKey = GetKey(key);
                        ControlCacheItem controlItem = null;
                        if (_collection.TryGetValue(stringKey, out controlItem))
                        {
                            controlItem.Dispose();
                            _collection.Remove(stringKey);
                        }
                    }
                }

            }

            /// <summary>
            /// Null when nothing is cached under the key; ReCreateCircuitControls then builds
            /// fresh.
            /// </summary>
            public ControlCacheItem Get(CircuitIndications key)
            {
                var stringKey = GetKey(key);
                ControlCacheItem item = null;
                if (_collection.ContainsKey(stringKey))
                {
                    item = _collection[stringKey];
                }
                return item;
            }

            /// <summary>
            /// Copies the current canvas and top-panel elements into new lists, skipping
            /// non-FrameworkElements and duplicates, so later clearing of the canvas does not empty
            /// the snapshot.
            /// </summary>
            public void Set(CircuitIndications key, UIElementCollection childControls, StackPanel topControls, List<CircuitControlParameters> parameters, PMQMeterBitmap meterControl, List<List<QMeterMapViewModel.MeterMapItem>> meterMaps)
            {
                var childrenList = new List<FrameworkElement>();
                var topList = new List<FrameworkElement>();

                foreach (var child in childControls)
                {
                    var fe = child as FrameworkElement;
                    if (fe == null)
                    {
                        continue;
                    }

                    if (!childrenList.Contains(fe))
                    {
                        childrenList.Add(fe);
                    }
                }

                if (topControls != null && topControls.Children != null)
                {
                    foreach (var child in topControls.Children)
                    {
                        var fe = child as FrameworkElement;
                        if (fe == null)
                        {
                            continue;
                        }

                        if (!topList.Contains(fe))
                        {
                            topList.Add(fe);
                        }
                    }
                }

                var stringKey = GetKey(key);
                // Any existing entry under the same key is replaced.
                _collection[stringKey] = new ControlCacheItem(childrenList, topList, parameters, CreateMeterCache(key, meterControl, meterMaps));
            }

            /// <summary>
            /// Pauses the meters of the key's entry; false when the key is absent or its meter
            /// cache is a NULLMeterCache.
            /// </summary>
            public bool StopMeter(CircuitIndications key)
            {
                bool resume = false;
                var stringKey = GetKey(key);
                if (_collection.ContainsKey(stringKey))
                {
                    resume = _collection[stringKey].PauseMeters();
                }

                return resume;
            }

            public void StartMeter(CircuitIndications key)
            {
                var stringKey = GetKey(key);
                if (_collection.ContainsKey(stringKey))
                {
                    _collection[stringKey].StartMeters();
                }
            }

            /// <summary>
            /// Marks the key as the one on screen, which NeedRefresh compares against.
            /// </summary>
            public void SetKey(CircuitIndications key)
            {
                _currentKey = GetKey(key);
            }

            /// <summary>
            /// System and Component keys include the helper's current MeterType, such as
            /// "Component_Input", so each meter type has its own entry; other keys are the enum
            /// name.
            /// </summary>
            private string GetKey(CircuitIndications key)
            {
                if (key == CircuitIndications.System || key == CircuitIndications.Component)
                {
                    return string.Format("{0}_{1}", key, MeterControlsCreationHelper.Instance.MeterType);
                }

                return key.ToString();
            }

            /// <summary>
            /// System and Component get their meter caches only when a bitmap and meter maps were
            /// captured; all other cases get a NULLMeterCache.
            /// </summary>
            private IMeterCache CreateMeterCache(CircuitIndications key, PMQMeterBitmap meterControl, List<List<QMeterMapViewModel.MeterMapItem>> meterMaps)
            {
                if (meterControl == null || meterMaps == null)
                {
                    return new NULLMeterCache();
                }

                if (key == CircuitIndications.System)
                {
                    return new SystemMeterCache(meterControl, meterMaps);
                }

                if (key == CircuitIndications.Component)
                {
                    return new ComponentMeterCache(meterControl, meterMaps);
                }

                return new NULLMeterCache();
            }
        }

        #endregion

        /// <summary>
        /// One device slot of ViewMatrix: the device view model, its view (may be null), its
        /// circuit, its slot index as Row and the distributed-fill padding.
        /// </summary>
        private class ContainerCell
        {
            public ContainerCell(IDeviceViewModel dvm, FrameworkElement ui, ICircuit circuit, int row, double padding = 0)
            {
                DeviceViewModel = dvm;
                VElement = ui;
                Circuit = circuit;
                Row = row;
                this.Padding = padding;
            }

            public IDeviceViewModel DeviceViewModel { get; private set; }
            public FrameworkElement VElement { get; private set; }
            public ICircuit Circuit { get; private set; }
            public int Row { get; private set; }

            public double Padding { get; private set; }
        }

        /// <summary>
        /// Lets the meter-map border stand in a selectable collection; selecting it does nothing.
        /// </summary>
        public class MeterMapBorder : Border, ISimpleSelectable
        {
            public void Select()
            {
            }

            public void Unselect()
            {
            }
        }

        /// <summary>
        /// Drops the range anchor when it has been deselected, except during this class's own range
        /// updates, which run under SuppressBandpassSelectionChange.
        /// </summary>
        private void OnBandpassSelectionChanged(TELTANEX.VALRIBEX.Storage.IBandpass bandpass)
        {
            if (lastShiftbandpassRoot != null && !lastShiftbandpassRoot.IsSelected)
            {
                if (!SuspendAction.ActionIsSuspended(SuspendAction.SuspendActionType.SuppressBandpassSelectionChange))
                    lastShiftbandpassRoot = null;
            }
        }
        /// <summary>
        /// Shift-click with an anchor selects the range between anchor and clicked bandpass; any
        /// other click makes the clicked bandpass the new anchor.
        /// </summary>
        private void OnBandpassClicked(TELTANEX.VALRIBEX.Storage.IBandpass bandpass)
        {
            if (lastShiftbandpassRoot != null && (Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift)
            {
                using (new SuspendAction(SuspendAction.SuspendActionType.SuppressBandpassSelectionChange))
                {
                    // Positions come from the flat order of every bandpass of every circuit in the
                    // parent model.
                    List<TELTANEX.VALRIBEX.Storage.IBandpass> bandpassesToSelect = ((ParentModel as Storage.Interfaces.IPMCircuitModel).GetCircuits().SelectMany(ckt => ckt.Bandpasses)).ToList();
                    var rootIndex = bandpassesToSelect.IndexOf(bandpass);
                    var lastRootIndex = bandpassesToSelect.IndexOf(lastShiftbandpassRoot);
                    // If either bandpass is not in that order the clicked one becomes the anchor
                    // and no range is applied.
                    if (rootIndex < 0 || lastRootIndex < 0)
                    {
                        lastShiftbandpassRoot = bandpass;
                        return;
                    }
                    // Anchor at index 2 and click at index 5 select 2 through 5; the anchor stays
                    // for the next shift-click.
                    if (rootIndex > lastRootIndex)
                    {
                        ChangeBandpassSelection(bandpassesToSelect, lastRootIndex, rootIndex);
                    }
                    else
                    {
                        ChangeBandpassSelection(bandpassesToSelect, rootIndex, lastRootIndex);
                    }
                }
            }
            else
            {
                lastShiftbandpassRoot = bandpass;
            }
        }

        /// <summary>
        /// Touch extends the selection from the first selected bandpass, in flat order, to the
        /// touched one; with nothing selected it does nothing.
        /// </summary>
        private void OnBandpassTouchEntered(TELTANEX.VALRIBEX.Storage.IBandpass bandpass)
        {
            using (new SuspendAction(SuspendAction.SuspendActionType.SuppressBandpassSelectionChange))
            {
                List<TELTANEX.VALRIBEX.Storage.IBandpass> bandpassesToSelect = ((ParentModel as Storage.Interfaces.IPMCircuitModel).GetCircuits().SelectMany(ckt => ckt.Bandpasses)).ToList();
                var touchedIndex = bandpassesToSelect.IndexOf(bandpass);
                // The first selected bandpass in flat order acts as the anchor.
                var selectedBandpassesIndexes = bandpassesToSelect.Where(x => x.IsSelected == true);
                if (selectedBandpassesIndexes.Any())
                {
                    var firstSelectedBandIndex = bandpassesToSelect.IndexOf(selectedBandpassesIndexes.First());
                    if (touchedIndex > firstSelectedBandIndex)
                    {
                        ChangeBandpassSelection(bandpassesToSelect, firstSelectedBandIndex, touchedIndex);
                    }
                    else
                    {
                        ChangeBandpassSelection(bandpassesToSelect, touchedIndex, firstSelectedBandIndex);
                    }
                }
            }
        }

        /// <summary>
        /// Publishes one ShiftSelectionEvent instead of setting IsSelected directly: unselected
        /// bandpasses in the inclusive range are to be selected, and selected ones outside it are
        /// to be deselected.
        /// </summary>
        private void ChangeBandpassSelection(List<IBandpass> bandpasses, int fromIndex, int toIndex)
        {
            var bandpassesToDeselect = new List<object>();
            var bandpassesToSelect = new List<object>();
            for (var i = 0; i < bandpasses.Count; i++)
            {
                var inRange = (i >= fromIndex && i <= toIndex);
                if (inRange && !bandpasses[i].IsSelected)
                {
                    bandpassesToSelect.Add(bandpasses[i].ControlViewModel);
                }
                else if (!inRange && bandpasses[i].IsSelected && ((Keyboard.Modifiers & ModifierKeys.Control) != ModifierKeys.Control))
                {
                    // Holding Ctrl keeps existing selection outside the range.
                    bandpassesToDeselect.Add(bandpasses[i].ControlViewModel);
                }
            }
            // The event carries each bandpass's control view model, not the bandpass itself.
            _events.Publish(new ShiftSelectionEvent() { SelectedItems = bandpassesToSelect.ToArray(), DeselectedItems = bandpassesToDeselect.ToArray(), SourceType = SelectionSourceType.UnknownSource });
        }

        /// <summary>
        /// Does nothing after Dispose; otherwise a plain Refresh.
        /// </summary>
        public void QueuedRefresh(object data)
        {
            if (!_disposed)
            {
                Refresh();
            }
        }

        /// <summary>
        /// Coalesces requests: while one dispatch is queued further calls return, and the flag is
        /// cleared when it runs so later requests schedule again.
        /// </summary>
        private void ScheduleRefresh()
        {
            if (_refreshPending)
            {
                return;
            }
            _refreshPending = true;
            Dispatcher.BeginInvoke(new Action(() =>
            {
                _refreshPending = false;
                if (_disposed)
                {
                    return;
                }

                // Delay indications on speaker collections are dropped while the control is not
                // loaded; a later trigger has to schedule again.
                if (IsDelayCircuitType(CircuitTypeShown) && DataContext is SpeakerCollectionBaseViewModel)
                {
                    if (!IsLoaded)
                    {
                        return;
                    }
                }

                Refresh();
            }));
        }

        /// <summary>
        /// ArrayDelays, AlignmentDelays and ManualDelay count as delay indications.
        /// </summary>
        private static bool IsDelayCircuitType(CircuitIndications circuitType)
        {
            return circuitType == CircuitIndications.ArrayDelays || circuitType == CircuitIndications.AlignmentDelays
                                                                 || circuitType == CircuitIndications.ManualDelay;
        }

        /// <summary>
        /// Entry point for every refresh path; suspensions block it, Program mode uses the cache
        /// and other modes rebuild.
        /// </summary>
        public void Refresh()
        {
            // BlockRefresh and BlockMeterContainerRefresh discard the request; nothing is queued
            // for later.
            if (SuspendAction.ActionIsSuspended(SuspendAction.SuspendActionType.BlockRefresh) ||
                SuspendAction.ActionIsSuspended(SuspendAction.SuspendActionType.BlockMeterContainerRefresh))
            {
                return;
            }

            // Batch-processing refreshes go through RefreshCircuitContainer's deferral instead.
            if (SuspendAction.ActionIsSuspended(SuspendAction.SuspendActionType.BatchProcessing))
            {
                return;
            }

            // Outside Program mode the cache is bypassed entirely. RefreshWithoutCache tears down and
            // rebuilds the controls on every call.
            var cacheCheckEnabled = this._stateMachine.IsInMode(PMPreShowWorkflow.Program);
            CircuitIndications circuitType = CircuitTypeShown;

            if (!cacheCheckEnabled)
            {
                RefreshWithoutCache(circuitType);
                return;
            }

            // True means the requested indication is not what is on screen, despite the variable's
            // name.
            bool hasbeenCreatedBefore = _cache.NeedRefresh(circuitType);

            // When the indication is already shown, nothing is done.
            if (hasbeenCreatedBefore)
            {
                ReCreateCircuitControls(circuitType);
            }
        }

        /// <summary>
        /// Rebuilds ViewMatrix and reports whether any placed circuit has a subwoofer bandpass.
        /// </summary>
        private bool ContainSubWoofers()
        {
            var containSubWoofers = false;
            var totalPadding = 0.0;
            var speakerCollection = ViewModel as DistributedFillViewModel;
            if (speakerCollection != null)
            {
                // Distributed fills give every cell twice the side-by-side or distributed padding,
                // depending on layout.
                totalPadding += speakerCollection.IsSideBySide ? Utilities.TeltaNexApplication.SideBySidePadding : Utilities.TeltaNexApplication.DistributedFillPadding;
                totalPadding *= 2;
            }

            // ViewMatrix is rebuilt from scratch here, as one column per stack, each sized by
            // GetSlotCount. Every parameter builder reads ViewMatrix, so ContainSubWoofers must
            // run before GetCircuitParameters. Both RefreshWithoutCache and InitializeCircuitControls keep
            // that order.
            ViewMatrix = new ContainerCell[(int)ViewModel.StackCount][];

            for (var i = 0; i < ViewMatrix.Length; i++)
            {
                ViewMatrix[i] = new ContainerCell[ViewModel.GetSlotCount(i)];
            }

            // Devices whose position cannot be resolved are skipped; a later device at the same
            // position replaces an earlier one.
            foreach (var cell in ViewModel.ContainedDeviceVMs)
            {
                if (cell != null)
                {
                    var stack = 0;
                    var height = 0;
                    var slot = 0;
                    // Stack selects the column and height the slot; the circuit is looked up by
                    // the same stack and height.
                    if (ViewModel.TryGetItemPosition(cell.Model, ref stack, ref height, ref slot))
                    {
                        var uiControl = cell as IViewAware;
                        var container = new ContainerCell(cell as IDeviceViewModel,
                                                          uiControl == null ? null : (uiControl.GetView(null) as FrameworkElement),
                                                          ViewModel.CircuitModel.GetCircuitAtPosition(stack, height), height, padding: totalPadding);
                        // Row is the slot index, used by GetAdjacentCells.
                        ViewMatrix[stack][height] = container;

                        // Once a subwoofer is found no further circuits are tested.
                        if (container.Circuit != null && !containSubWoofers)
                        {
                            containSubWoofers = container.Circuit.Bandpasses.Any(x => x.IsSubwooferType);
                        }
                    }
                }
            }
            return containSubWoofers;
        }

        /// <summary>
        /// Full rebuild path used outside Program mode: clear, test readiness, rebuild ViewMatrix,
        /// attach bandpass handlers and add controls.
        /// </summary>
        public void RefreshWithoutCache(CircuitIndications circuitType)
        {
            RemoveCircuitControls();

            // Controls are removed before the readiness test, so an early return leaves the canvas
            // empty.
            var canInitialize = this.CanInitialize(circuitType);
            if (!canInitialize.HasValue)
            {
                return;
            }

            // Layout not ready: a refresh is retried when the canvas becomes visible.
            if (!canInitialize.Value)
            {
                DelayRefresh = true;
                return;
            }

            // Speaker collections have their master and fine delay models reset before controls
            // are created.
            var speakerCollection = DataContext as SpeakerCollectionBaseViewModel;
            if (speakerCollection != null)
            {
                speakerCollection.MasterDelay = null;
                speakerCollection.FineDelays = new List<MasterDelayViewModel>();
            }

            // Must precede AddCircuitControls, which reads ViewMatrix.
            var containsSubwoofers = ContainSubWoofers();
            DelayRefresh = false;

            // Attaching handlers here also sets _bandpassHandlersAdded, so later data-context
            // changes carry them over.
            AddBandpassHandlers(ViewModel);

            AddCircuitControls(circuitType, containsSubwoofers);
        }

        /// <summary>
        /// Cached path: pauses the current meters, clears the canvas, and either restores the
        /// requested indication's cached controls or builds and caches them.
        /// </summary>
        private void ReCreateCircuitControls(CircuitIndications circuitType)
        {
            Unsubscribe();

            // Each child is asked to pause its indication's meters, stopping at the first whose
            // cache entry held a real meter.
            foreach (var child in Children)
            {
                CircuitContainerControl containerControl = child as CircuitContainerControl;

                if (containerControl != null)
                {
                    CircuitIndications circuitIndication = containerControl.CircuitDisplay;
                    // StopMeter uses the current MeterType in System/Component keys, so it finds
                    // the entry only if the helper's type matches what was cached.
                    var stopped = _cache.StopMeter(circuitIndication);
                    if (stopped)
                    {
                        break;
                    }
                }
            }

            Children.Clear();
            if (TopControlContainer != null && TopControlContainer.Children != null)
            {
                TopControlContainer.Children.Clear();
            }

            // Existing entry: reattach its elements; none: build now, subject to CanInitialize.
            var item = _cache.Get(circuitType);

            if (item != null)
            {
                // count advances for each circuit control or popup combo passed and indexes the
                // cached Parameters.
                var count = 0;
                foreach (var child in item.ChildControls)
                {
                    if (!Children.Contains(child))
                    {
                        Children.Add(child);

                        // ResizeControls runs only on the child whose addition makes the canvas
                        // count equal the parameter count.
                        if (Children.Count == item.Parameters.Count)
                            ResizeControls(child, item.Parameters[count].Location);
                    }

                    if (child is CircuitContainerControl || child is CircuitPopupComboBox)
                    {
                        count++;
                    }
                }

                if (TopControlContainer != null)
                {
                    foreach (var child in item.TopControls)
                    {
                        if (!TopControlContainer.Children.Contains(child))
                        {
                            TopControlContainer.Children.Add(child);
                        }
                    }
                }

                // Cached controls were unsubscribed when stored, so they are resubscribed once
                // back on screen.
                Subscribe();
                // Records the shown key so repeated refreshes of the same indication do nothing.
                _cache.SetKey(circuitType);
            }

            else
            {
                // Null from CanInitialize ends the call; false defers it to the next visibility
                // change.
                var canInitialize = this.CanInitialize(circuitType);
                if (!canInitialize.HasValue)
                {
                    return;
                }

                if (!canInitialize.Value)
                {
                    DelayRefresh = true;
                    return;
                }
                // ContainSubWoofers runs inside the call, so ViewMatrix is rebuilt before
                // parameters are derived.
                var circuitParameters = GetCircuitParameters(circuitType, ContainSubWoofers());

                if (circuitParameters.Count == 0)
                {
                    return;
                }

                PMQMeterBitmap meterMap = null;
                List<List<RalreRex.ViewModels.QMeterMapViewModel.MeterMapItem>> meterMaps = null;
                var shouldCache = true;

                // Rack views check IPMRackViewModel here, while AddCircuitControls checks
                // IPMVRackViewModel.
                if (ViewModel is IPMRackViewModel)
                {
                    AddRackCircuitControls(circuitType, circuitParameters);
                }
                else if (!_stateMachine.IsInMode(PMDeviceMode.Design))
                {
                    // Speaker controls are built with meters running, since they are shown right
                    // away.
                    AddSpeakerControls(circuitType, circuitParameters, false, out meterMap, out meterMaps);
                }
                else
                {
                    // In Design device mode speaker views get no controls and nothing is cached.
                    shouldCache = false;
                }

                // The newly built controls stay subscribed on the canvas and are also stored as
                // the current key.
                if (shouldCache)
                {
                    _cache.Set(circuitType, Children, TopControlContainer, circuitParameters, meterMap, meterMaps);
                    _cache.SetKey(circuitType);
                }
            }

            // Blue shows mute state, so the mute mediator is told after each swap or build.
            TriggerMuteChange(circuitType);
        }

        /// <summary>
        /// Moves a reused control to the given location; popup combo boxes are positioned directly.
        /// </summary>
        private void ResizeControls(FrameworkElement frameWorkElement, Point location)
        {
            var circuitControl = frameWorkElement as CircuitContainerControl;
            if (circuitControl != null)
            {
                // Controls already at the location are left untouched.
                if (circuitControl.Parameters.Location != location)
                {
                    circuitControl.Parameters.Location = location;
                    circuitControl.ResizeUpdate();


                    // Location is a Point value, so a binding whose Source is it holds a boxed
                    // copy; after a new Location is assigned, the Left/Top bindings are cleared
                    // and rebuilt against it.
                    BindingOperations.ClearBinding(circuitControl, Canvas.TopProperty);
                    BindingOperations.ClearBinding(circuitControl, Canvas.LeftProperty);

                    circuitControl.SetBinding(Canvas.LeftProperty, new Binding("X") { Source = circuitControl.Parameters.Location });
                    circuitControl.SetBinding(Canvas.TopProperty, new Binding("Y") { Source = circuitControl.Parameters.Location });

                    // The new bindings are pushed to the control at once so it moves before the
                    // next layout pass.
                    circuitControl.GetBindingExpression(Canvas.TopProperty).UpdateTarget();
                    circuitControl.GetBindingExpression(Canvas.LeftProperty).UpdateTarget();
                    circuitControl.GetBindingExpression(Canvas.TopProperty).UpdateSource();
                    circuitControl.GetBindingExpression(Canvas.LeftProperty).UpdateSource();
                    circuitControl.UpdateLayout();
                    circuitControl.InvalidateVisual();
                }
            }

            // Combo boxes are placed with attached Canvas properties, without bindings.
            var combo = frameWorkElement as CircuitPopupComboBox;
            if (combo != null)
            {
                SetLeft(combo, location.X);
                SetTop(combo, location.Y);
            }
        }

        /// <summary>
        /// Only the Blue indication notifies the mute mediator.
        /// </summary>
        private void TriggerMuteChange(CircuitIndications circuitType)
        {
            if (circuitType == CircuitIndications.Blue)
            {
                MuteMediator.Instance.MutingChange();
            }
        }

        /// <summary>
        /// True when either the canvas or the top container still holds any element.
        /// </summary>
        private bool IsNewRefreshRequired()
        {
            if (Children.Count > 0 || (TopControlContainer != null && TopControlContainer.Children != null && TopControlContainer.Children.Count > 0))
            {
                return true;
            }
            return false;
        }
    }
}
