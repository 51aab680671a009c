/*
 * Drives a calibration panel that shows five parametric EQ curves on one graph for the grouping
 * item picked in a shared selector, and keeps the view's five filter editors bound to those
 * curves. On a selection change, GroupingSelectionChanged disposes the previous band data,
 * InitializeViewModel gathers new band data into an array-level and a circuit-level dictionary,
 * and AttachGraphCollectingActiveSVIs builds the curves from both. Editors are rebound later
 * through an idle queue in ReattachEditors, which also starts change logging that writes each
 * filter value once per distinct text. Edits, saves and filter creation publish
 * CalibrationFilterChangedEvent for the selected group and for any aliased group. The amplifier
 * type found from the first bandpass's device changes the array size compensation options, its
 * gain step and which curves get extra handlers.
 */
#region using
using Caliburn.Micro;
using Components;
using Components.ViewModels;
using Foundation;
using Foundation.Events;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Graphs;
using TELTANEX.VALRIBEX.Storage;
using Infragistics.Windows.DockManager;
using PMComponents.Controls;
using PMComponents.Events;
using PMComponents.Interfaces;
using PMComponents.Views;
using Storage;
using Storage.Band;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Utilities;
using ViewModels = Utilities.ViewModels;
using NubDrawWhen = EQGraphControl.NubDrawWhen;
using QBandwidthConversion = EQGraphControl.QBandwidthConversion;
#endregion

namespace PMComponents.ViewModels
{
    public sealed class GroupArrayTaperingViewModel : Screen, IGroupArrayTaperingViewModel, IHandle<PMThemeChangeEvent>
    {
        #region Private Fields
        /// <summary>
        /// Shared grouping selector, fetched from MuteMediator by InitializeViewModel when null;
        /// UninitializeViewModel sets it back to null, so the next initialize fetches it again and
        /// re-hooks SelectionChanged.
        /// </summary>
        internal IGroupingSelector Selector;
        internal GroupArrayTaperingView View { get; set; }
        /// <summary>
        /// Gates InitializeView: while false, a call only sets it to true and returns, so the view
        /// wiring runs only on a call made once it is already true.
        /// </summary>
        internal bool InitFromView { get; set; }

        private readonly IWindowRemote _remote;

        /// <summary>
        /// Array-level band data keyed by band group, filled by CollectArrayLevelBandData from
        /// every circuit in the selected circuit's column. This map owns the bands: DetachEqGraph
        /// disposes each one and then clears the map, so a later InitializeViewModel starts from
        /// empty.
        /// </summary>
        private readonly Dictionary<Storage.Band.BandGroupIndex, BandGroup> _eqBandDataArrayLevel = new();
        /// <summary>
        /// Circuit-level band data from the selected model's bandpasses plus those of aliased
        /// circuits; it shares the array-level map's lifetime and disposal in DetachEqGraph.
        /// </summary>
        private readonly Dictionary<Storage.Band.BandGroupIndex, BandGroup> _eqBandDataCircuitLevel = new();

        private readonly IEventAggregator _events;
        /// <summary>
        /// Selection kept across UninitializeViewModel so the next InitializeViewModel can replay
        /// it; Dispose and both ClearData overloads set it to null so nothing is replayed.
        /// </summary>
        private IGroupingItemModel _lastGroupingSelection;
        /// <summary>
        /// Set in InitializeViewModel from the first bandpass's device class and left as it was
        /// when no class matches. It chooses the curve setup, the array size compensation options
        /// and gain step, and whether the ASC curve gets the GainDBChanged handler.
        /// </summary>
        private AmplifierType ampType;

        /// <summary>
        /// Centre frequency that four of the five curves have when untouched; DoDefaultValues
        /// compares against it to tell a fresh graph from an edited one.
        /// </summary>
        private const float DefaultFreq = 1000;

        public readonly TeltaNexEQGraph EQGraph;

        /// <summary>
        /// Group name written into every log line, captured when the editors are subscribed.
        /// </summary>
        private volatile string _currentGroupName = string.Empty;
        /// <summary>
        /// True only from the end of SubscribeToFilterEditorEvents until DetachEditors; every
        /// logging handler returns at once while it is false.
        /// </summary>
        private volatile bool _filterLoggingEnabled;
        /// <summary>
        /// Raised during subscription and lowered by a dispatcher call at Loaded priority, so
        /// property changes fired while the rebound editors settle are not logged.
        /// </summary>
        private volatile bool _isInitializingFilters;
        /// <summary>
        /// Group id of an aliased circuit, assigned only in the array branch of
        /// InitializeViewModel; when it has a value, PublishCalibrationFilterChanged sends a second
        /// event for it.
        /// </summary>
        private Guid? _aliasedId;

        internal Guid? AliasedId => _aliasedId;

        /// <summary>
        /// Last logged text per key, such as "User Filter 1_Gain"; a handler writes a log line only
        /// when the new text differs from this entry.
        /// </summary>
        private readonly ConcurrentDictionary<string, string> _lastLoggedFilterValues = new();
        /// <summary>
        /// Maps each editor's sub view model to the display name of its filter. It is always
        /// swapped for a whole new dictionary rather than edited, so handlers read either a
        /// complete map or an empty one.
        /// </summary>
        private volatile Dictionary<object, string> _filterNameCache = new();
        #endregion

        #region Constructor
        public GroupArrayTaperingViewModel(IEventAggregator events)
        {
            _events = events;
            // Registering with the aggregator is what routes PMThemeChangeEvent to Handle below.
            _events.Subscribe(this);
            var factory = ServiceLocator.Instance.GetService<ICommonRemoteFactory>();
            // The remote gets its owner through the lambda and is exposed by the Remote property.
            _remote = factory.CreateRemote(() => this, WaysToDisappear.None);

            EQGraph = new TeltaNexEQGraph();
            EQGraph.FixParentChangedForWPF();
            // Keeps the PEQ nubs drawn at all times; InitializeViewModel further turns on large
            // nubs and permanent labels.
            EQGraph.NubDrawPeqWhen = NubDrawWhen.NubDrawAlways;

            DisplayName = "Group Array Tapering";
        }

        /// <summary>
        /// Reapplies the theme-specific array shading curve colours to the graph each time the
        /// theme changes.
        /// </summary>
        public void Handle(PMThemeChangeEvent msg) => EQGraphSetupHelper.SetupThemeSpecificArrayShadingCurveColors(EQGraph);
        #endregion

        #region Event Handlers

        /// <summary>
        /// Tears down in dependency order: curve handlers and owned band data first, then the
        /// selector hook, then the graph itself. With no view it returns early, skipping both the
        /// SaveGraph unhooking and the disposal of the shared copy/paste validator.
        /// </summary>
        public void Dispose()
        {
            DetachEqGraph();

            if (Selector != null)
            {

                Selector.SelectionChanged -= GroupingSelectionChanged;
            }

            EQGraph.Dispose();
            _lastGroupingSelection = null;

            if (View == null)
            {
                return;
            }

            View._graphButtons.SaveGraph -= GraphButtons_UpdateGraph;
            View._atmosAbsorptionCompensation.SaveGraph -= GraphButtons_UpdateGraph;
            View._hfThrowCompensation.SaveGraph -= GraphButtons_UpdateGraph;
            View._arraySizeCompensation.SaveGraph -= GraphButtons_UpdateGraph;
            View._userPEQ1.SaveGraph -= GraphButtons_UpdateGraph;
            View._userPEQ2.SaveGraph -= GraphButtons_UpdateGraph;
            CurvesCopyPasteValidator.Instance.Dispose();
        }

        /// <summary>
        /// Rebuilds both band data dictionaries for the selector's current model and works out the
        /// amplifier type. It relies on the dictionaries being empty on entry;
        /// GroupingSelectionChanged ensures this by calling DetachEqGraph first. The editors are
        /// rebound through the idle queue, not here.
        /// </summary>
        public void InitializeViewModel()
        {
            EQGraph.DrawLargeNubs = true;
            EQGraph.AlwaysDrawNubsAndLabels = true;
            bool selectorCreated = false;
            if (Selector == null)
            {
                Selector = MuteMediator.Instance.GroupingToolboxVM;
                Selector.SelectionChanged += GroupingSelectionChanged;
                // Replays the remembered selection when one exists and either a view is present or
                // it differs from the selector's current model. For example, with a view and a
                // remembered item, the item is cleared and GroupingSelectionChanged runs, which
                // calls back into this method; Selector is already set by then, so this block is
                // not entered again.
                if (View != null && _lastGroupingSelection != null
                    || (_lastGroupingSelection != null && (View == null && _lastGroupingSelection != Selector.SelectedModel)))
                {
                    _lastGroupingSelection = null;
                    GroupingSelectionChanged();
                    // GroupingSelectionChanged queues ReattachEditors itself, so the flag stops a
                    // second queueing at the end of this method.
                    selectorCreated = true;
                }
            }

            IGroupingItemModel selectedModel = Selector.SelectedModel;
            // With no selection or no bandpasses nothing is collected, ampType keeps its old value
            // and ReattachEditors is not queued.
            if (selectedModel == null || selectedModel.Bandpasses == null || selectedModel.Bandpasses.Count == 0) return;

            var venueVM = ServiceLocator.Instance.GetService<IPMVenueViewModel>();
            // Array branch: taken only when the selector's parent is a speaker template, meaning
            // the selection is part of an array.
            if (Selector.ParentModel is SpeakerTemplate parentModel) // array
            {
                // The first bandpass's circuit id picks the circuit column collected in every
                // member array below.
                var circuitId = selectedModel.Bandpasses[0].CircuitId;
                List<Foundation.Interfaces.INodeCollection> venueItems = [];
                // Collect the Eq data from all the children (all members of our array)
                foreach (var vek in parentModel.ArrayChildrenKeys)
                {
                    if (venueVM.Find(vek) is SpeakerCollectionBaseViewModel speakerCollection)
                    {
                        venueItems.Add(speakerCollection.Model);
                    }
                }
                List<CircuitableGriddedNodeCollection> venueCGNCs = new List<CircuitableGriddedNodeCollection>();
                venueItems.ForEach(venueItem =>
                {
                    if (venueItem is CircuitableGriddedNodeCollection)
                    {
                        venueCGNCs.Add(venueItem as CircuitableGriddedNodeCollection);
                    }
                });
                foreach (var cgnc in venueCGNCs)
                {
                    if (cgnc != null)
                    {
                        CollectArrayLevelBandData(circuitId, cgnc);
                        // Repeating arrays that alias their calibration settings also add the same
                        // column from each aliased array, skipping the array itself so it is not
                        // collected twice.
                        if (cgnc.DroppedArrayType == DroppedArrayType.RepeatingArray && cgnc.RepeatingArrayOptions != null
                            && cgnc.RepeatingArrayOptions.AliseArrayCalibrationSettings)
                        {
                            foreach (var aliasedCgnc in cgnc.AliasedArrays)
                            {
                                if (aliasedCgnc != cgnc)
                                {
                                    CollectArrayLevelBandData(circuitId, aliasedCgnc);
                                }
                            }
                        }
                    }
                }

                // Circuit
                EQGraphSetupHelper.PopulateCalibrationEQBandData(selectedModel.Bandpasses, _eqBandDataCircuitLevel);

                // The helper fills the circuit-level map from aliased circuits and returns the
                // aliased group id, kept for PublishCalibrationFilterChanged.
                _aliasedId = EQGraphSetupHelper.CollectAliasedCircuitBandData(selectedModel, parentModel,
                    venueVM, _eqBandDataCircuitLevel,
                    EQGraphSetupHelper.PopulateCalibrationEQBandData);

                // Writes every collected band's parameters to the log for both levels.
                LogEqBandData("ArrayLevel", _eqBandDataArrayLevel);
                LogEqBandData("CircuitLevel", _eqBandDataCircuitLevel);
            }

            // The amplifier type comes only from the device behind the first bandpass; a device
            // whose class matches neither case leaves ampType unchanged.
            if (selectedModel.Bandpasses.First().AssociatedBandpass is IChannelData)
            {
                var node = NodeCollectionManager.Instance.GetNodeByKey((selectedModel.Bandpasses.First().AssociatedBandpass as IChannelData)!.DeviceKey);
                if (node != null)
                {
                    if (node.ClassID == 76 || node.ClassID == 140)
                    {
                        ampType = AmplifierType.HD2_HD4;
                    }
                    else if (TeltaNexApplication.DPDAClassIDs.Contains(node.ClassID))
                    {
                        ampType = AmplifierType.DPDA;
                    }
                }
            }

            if (!selectorCreated)
            {
                IdleMethodManager.Queue(ReattachEditors);
            }
        }

        /// <summary>
        /// Adds aliased circuits' bandpasses to the circuit-level map. The first array child key of
        /// the model, or of the parent when the model is not a template, locates the repeating
        /// array. Each aliased array other than itself is matched to a template through its key: a
        /// template model takes that template's bandpasses, while any other model takes the
        /// grouping map entry under the aliased template whose name equals the model's name.
        /// </summary>
        private void CollectAliasedCircuitBandData(IGroupingItemModel model, SpeakerTemplate parentModel, IPMVenueViewModel venueVM)
        {
            IVenueElementKey venueElementKey;
            if (model is SpeakerTemplate)
            {
                venueElementKey = ((SpeakerTemplate)model).ArrayChildrenKeys.FirstOrDefault();
            }
            else
            {
                venueElementKey = parentModel.ArrayChildrenKeys.FirstOrDefault();
            }

            if (venueElementKey == null) return;

            if (venueVM.Find(venueElementKey) is SpeakerCollectionBaseViewModel speakerCollection)
            {
                if (speakerCollection.Model is CircuitableGriddedNodeCollection cgnc
                    && cgnc.DroppedArrayType == DroppedArrayType.RepeatingArray
                    && cgnc.RepeatingArrayOptions != null && cgnc.RepeatingArrayOptions.AliseArrayCalibrationSettings)
                {
                    foreach (var aliasedCgnc in cgnc.AliasedArrays)
                    {
                        if (aliasedCgnc != cgnc)
                        {
                            List<IBandpass> bandPasses;
                            if (model is SpeakerTemplate)
                            {
                                var template = GroupingToolboxViewModel.AllTemplates.FirstOrDefault(t =>
                                    t.ArrayChildrenKeys.Contains(aliasedCgnc.Key));
                                bandPasses = template.Bandpasses;
                            }
                            else
                            {
                                SpeakerTemplate aliasedParentTemplate = GroupingToolboxViewModel.AllTemplates.FirstOrDefault(t =>
                                    t.ArrayChildrenKeys.Contains(aliasedCgnc.Key));

                                bandPasses = GroupingToolboxViewModel.GroupingMap.Map.FirstOrDefault(kvp =>
                                    kvp.Key.Model.ParentGuid == aliasedParentTemplate.GuidId
                                    && kvp.Key.Model.Name == model.Name).Value;
                            }

                            EQGraphSetupHelper.PopulateCalibrationEQBandData(bandPasses, _eqBandDataCircuitLevel);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Collects band data from every bandpass of every circuit that shares the given circuit's
        /// column, adding it to the array-level map; it returns the circuits it visited.
        /// </summary>
        private List<ICircuit> CollectArrayLevelBandData(int circuitId, CircuitableGriddedNodeCollection cgnc)
        {
            var circuitColumn = cgnc.GetCircuitColumn(circuitId);
            var circuits = cgnc.GetCircuitsInColumn(circuitColumn);

            circuits.ForEach(c => c.Bandpasses.ForEach(bp => EQGraphSetupHelper.CollectCalibrationBandData(bp, _eqBandDataArrayLevel)));

            return circuits;
        }
        /// <summary>
        /// Logs gain, frequency, Q, slope, type and active state for each band, with "N/A" for any
        /// missing state variable. A failure on one band is logged and the loop moves on to the
        /// next band; a failure while iterating the groups themselves ends logging for that level
        /// only.
        /// </summary>
        private void LogEqBandData(string level, Dictionary<Storage.Band.BandGroupIndex, BandGroup> bandGroupDictionary)
        {
            try
            {
                foreach (var bandGroup in bandGroupDictionary)
                {
                    var bandGroupIndex = bandGroup.Key;
                    foreach (var band in bandGroup.Value)
                    {
                        var eqBand = band;
                        try
                        {
                            var peqParams = eqBand.Parameters;
                            if (peqParams == null)
                            {
                                continue;
                            }

                            // Numbers are formatted to two decimals, while the active flag below
                            // uses no decimals.
                            var gain = peqParams._GainSVI?.SV != null ? peqParams._GainSVI.SV.UnitValue.ToString("F2") : "N/A";
                            var freq = peqParams._FrequencySVI?.SV != null ? peqParams._FrequencySVI.SV.UnitValue.ToString("F2") : "N/A";
                            var filterQ = peqParams._QSVI?.SV != null ? peqParams._QSVI.SV.UnitValue.ToString("F2") : "N/A";
                            var slope = peqParams._SlopeSVI?.SV != null ? peqParams._SlopeSVI.SV.UnitValue.ToString("F2") : "N/A";
                            var filterType = peqParams._FilterTypeSVI?.SV != null ? peqParams._FilterTypeSVI.SV.GetUnitString() : "N/A";
                            var active = peqParams._ActiveSVI?.SV != null ? peqParams._ActiveSVI.SV.UnitValue.ToString("F0") : "N/A";

                            HLogger.Information(
                                $"GroupArrayTapering [{level}] BandGroup={bandGroupIndex} Band={eqBand.BandNumber}: " +
                                $"Gain={gain}, Freq={freq}, Q={filterQ}, Slope={slope}, Type={filterType}, Active={active}", "Tune");
                        }
                        catch (Exception ex)
                        {
                            HLogger.Error($"Error logging EQ band data for GroupArrayTapering [{level}] BandGroup={bandGroup.Key}: {ex.Message}", "Tune");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                HLogger.Error($"Error iterating EQ band data for GroupArrayTapering [{level}]: {ex.Message}", "Tune");
            }
        }

        /// <summary>
        /// Detaches from the selector when the panel is uninitialized, keeping a valid selection so
        /// the next InitializeViewModel can replay it.
        /// </summary>
        public void UninitializeViewModel()
        {
            if (Selector == null) return;
            // Only store the previous selection if it constitutes a valid Calibration selection
            _lastGroupingSelection = Selector.IsValidArrayTaperingSelection ? Selector.SelectedModel : _lastGroupingSelection;
            Selector.SelectionChanged -= GroupingSelectionChanged;
            // Nulling the selector makes the next InitializeViewModel fetch it again and take the
            // replay branch.
            Selector = null;
        }
        /// <summary>
        /// Wires the view's editors to this view model: the first call only sets InitFromView.
        /// Later calls hook every SaveGraph event to publishing, set gain steps and type lists, and
        /// fill the graph when the selection is valid.
        /// </summary>
        public void InitializeView()
        {
            if (!InitFromView)
            {
                InitFromView = true;
                return;
            }

            View._graphButtons.InitializeViewModels();

            View._graphButtons.SaveGraph += GraphButtons_UpdateGraph;
            View._atmosAbsorptionCompensation.SaveGraph += GraphButtons_UpdateGraph;
            View._hfThrowCompensation.SaveGraph += GraphButtons_UpdateGraph;
            View._arraySizeCompensation.SaveGraph += GraphButtons_UpdateGraph;
            View._userPEQ1.SaveGraph += GraphButtons_UpdateGraph;
            View._userPEQ2.SaveGraph += GraphButtons_UpdateGraph;

            // For now, we never want the frequency lock to be visible in this toolbox 
            View._graphButtons._frequencyLockButton.Visibility = Visibility.Collapsed;
            // Sets the defaults for all editors first; UpdateViewAsAmpType at the end then
            // overrides the array size compensation editor.
            SetupFilterIncrements();
            SetupFilterTypeFilters();

            if (Selector.SelectedModel != null && Selector.IsValidArrayTaperingSelection)
            {
                View._graphButtons.EnableControls(true);
                // Building the curves here also collects the state variable items the graph
                // buttons work on.
                View._graphButtons.SetData(EQGraph, AttachGraphCollectingActiveSVIs(), null, Selector.SelectedModel.GuidId);
                View._graphButtons.SelectedItemName = Selector.SelectedModel.Name ?? "Unknown";

                CurvesCopyPasteValidator.Instance.TargetSelector = Selector;
            }
            else
            {
                View._graphButtons.EnableControls(false);
                // With no valid selection the graph is cleared and the buttons disabled, so stale
                // curves stay hidden.
                EQGraph.Detach();
            }

            UpdateViewAsAmpType();
        }

        /// <summary>
        /// Applies amplifier-specific settings to the array size compensation editor. HD2_HD4 turns
        /// its controls' visibility flag off, uses a gain step of 1.0 and offers only parametric
        /// EQ. DPDA turns it on, uses a step of 0.5 and offers the two low-pass shelf types. Any
        /// other value changes nothing.
        /// </summary>
        private void UpdateViewAsAmpType()
        {
            switch (ampType)
            {
                case AmplifierType.HD2_HD4:
                    View._arraySizeCompensation.SetVisibilityofControls(false);
                    View._hfThrowCompensation.SetVisibilityofControls(true);
                    EqFilterEditor.ConfigureGain([View._arraySizeCompensation], BumpInterface.StateVariable_0shelf, 1.0);
                    // Reapplies the shared 0.5 gain step to the other four editors, leaving the
                    // 1.0 step just set on this one untouched.
                    SetupFilterIncrements();
                    var ascControlTypes = new List<object> { "Parametric EQ" };
                    View._arraySizeCompensation.SetFilterTypeFilters(ascControlTypes);
                    break;
                case AmplifierType.DPDA:
                    View._arraySizeCompensation.SetVisibilityofControls(true);
                    View._hfThrowCompensation.SetVisibilityofControls(true);
                    EqFilterEditor.ConfigureGain([View._arraySizeCompensation], BumpInterface.StateVariable_0shelf, 0.5);
                    var dpdaTypes = new List<object>
                    {
                        "LP Shelf 6dB/oct",
                        "LP Shelf EQ"
                    };
                    View._arraySizeCompensation.SetFilterTypeFilters(dpdaTypes);
                    break;
            }
        }

        public void InitializeButtons()
        {
            if (View != null)
            {
                View.InitializeButtons();
            }
        }

        /// <summary>
        /// Builds the five curves from both band data maps and returns the active state variable
        /// items for the graph buttons. It then sets editor enablement for array or circuit
        /// selections and hooks curve events, which DetachEqGraph unhooks using the same label and
        /// ampType tests, so the two must stay in step.
        /// </summary>
        private List<IStateVariableItem> AttachGraphCollectingActiveSVIs()
        {
            var svi = CreateCalibrateCurves.CreateandAttachCurves(Selector.SelectedModel, EQGraph, 5, ampType, _eqBandDataArrayLevel, _eqBandDataCircuitLevel);

            try
            {
                List<EqFilterEditor> circuitControls
                    = [View._hfThrowCompensation, View._userPEQ1, View._userPEQ2];
                var bIsArray = Selector.SelectedModel is SpeakerTemplate;
                // The three circuit controls show mixed state only when the selection is a circuit
                // bandpass group.
                CreateCalibrateCurves.SetMixedStateforSpinners(circuitControls, Selector.SelectedModel is CircuitBandpassGroup);
                if (bIsArray)
                {
                    View.SetEnableforArrayFilters();
                }
                else
                {
                    View.SetEnableforCircuitControls();
                }

                foreach (var curve in EQGraph.Channels[0].Curves)
                {
                    if (curve is TeltaNexParametricEQCurve startingcurve)
                    {
                        // Only the ASC curve on HD2_HD4 amplifiers drives its slope and frequency
                        // from its gain through ParametricCurve_GainDBChanged.
                        if (curve.CurveLabel == "ASC" && ampType == AmplifierType.HD2_HD4)
                        {
                            startingcurve.GainDBChanged += ParametricCurve_GainDBChanged;
                        }

                        startingcurve.FiltersCreatedOrDestroyed += ParametricCurve_FiltersChanged;
                        // Only the PEQ1, PEQ2 and TDC curves are marked as having filter options.
                        var bHasFilterOptions = curve.CurveLabel == "PEQ1"
                            || curve.CurveLabel == "PEQ2"
                            || curve.CurveLabel == "TDC";

                        CreateCalibrateCurves.UpdateCurves(startingcurve, bIsArray, bHasFilterOptions, ampType, startingcurve.CurveLabel == "ASC");
                    }
                }
            }
            catch (Exception)
            {
                // A failure while hooking is only logged; default values are still applied and the
                // items are still returned.
                TelnetLog.Log(TelnetLogCategory.Misc, "Crash in GroupArrayTapering.AttachStateVariables");
            }

            DoDefaultValues();

            return svi;
        }

        /// <summary>
        /// Makes the ASC curve follow a settings table: the gain in dB, truncated to an integer,
        /// indexes ArraySizeCompensationSettings. For example, a gain of 3.7 selects entry 3, whose
        /// first filter's slope and frequency are copied onto the curve. Curve 0 is the one bound
        /// to the array size compensation editor in ReattachEditors.
        /// </summary>
        private void ParametricCurve_GainDBChanged()
        {
            if (EQGraph.Channels[0].Curves[0] is not TeltaNexParametricEQCurve startingcurve)
            {
                return;
            }

            var setting = CurveStatics.ArraySizeCompensationSettings[(int)startingcurve.GainDB];
            startingcurve.Slope = setting.Filter1_Slope;
            startingcurve.CenterFreq = setting.Filter1_Freq;
        }

        /// <summary>
        /// Any filter created or removed on a curve is announced through the calibration event.
        /// </summary>
        private void ParametricCurve_FiltersChanged()
        {
            PublishCalibrationFilterChanged();
        }

        /// <summary>
        /// Applies default curve setups only to a graph nobody has edited. All five curves must sit
        /// at their expected frequency (1000, 1000, 6300, 1000, 1000 by index) with 0 dB gain; one
        /// mismatch stops the check and leaves every curve as it is.
        /// </summary>
        private void DoDefaultValues()
        {
            var bAvailable = true;
            var defaultFreqs = new[] { DefaultFreq, DefaultFreq, 6300, DefaultFreq, DefaultFreq };
            for (var i = 0; i < 5; i++)
            {
                // The cast result is used without a null check, so all five curves at indexes 0 to
                // 4 must be TeltaNexParametricEQCurve instances here.
                var parameters = EQGraph.Channels[0].Curves[i] as TeltaNexParametricEQCurve;
                var freq = defaultFreqs[i];
                if (parameters.CenterFreq != freq || parameters.GainDB != 0)
                {
                    bAvailable = false;
                    break;
                }
            }

            // Per the editor order in ReattachEditors, indexes 3, 4 and 1 are the User Filter 1,
            // User Filter 2 and atmospheric absorption curves.
            if (bAvailable)
            {
                var curve = EQGraph.Channels[0].Curves[3] as TeltaNexParametricEQCurve;
                if (curve != null)
                {
                    CurveHelperPEQ.SetupDefaultCurve(curve);
                }

                var userCurve1 = EQGraph.Channels[0].Curves[4] as TeltaNexParametricEQCurve;
                if (userCurve1 != null)
                {
                    CurveHelperPEQ.SetupDefaultCurve(userCurve1);
                }

                var userCurve2 = EQGraph.Channels[0].Curves[1] as TeltaNexParametricEQCurve;
                if (userCurve2 != null)
                {
                    CurveHelperPEQ.SetupDefaultCurve(userCurve2);
                }
            }
        }
        /// <summary>
        /// Gives the four editors other than array size compensation a 0.5 gain step; that editor's
        /// step is set in UpdateViewAsAmpType.
        /// </summary>
        private void SetupFilterIncrements()
        {
            EqFilterEditor.ConfigureGain(
                [View._atmosAbsorptionCompensation, View._hfThrowCompensation, View._userPEQ1, View._userPEQ2],
                BumpInterface.StateVariable_0shelf, 0.5);
        }

        /// <summary>
        /// Limits the filter types each editor offers: the atmospheric and throw distance editors
        /// allow both high-pass shelf types and parametric EQ, and the two user filters allow
        /// parametric EQ only.
        /// </summary>
        private void SetupFilterTypeFilters()
        {
            var aacControlTypes = new List<object>
            {
                "HP Shelf EQ",
                "HP Shelf 6dB/oct",
                "Parametric EQ"
            };
            View._atmosAbsorptionCompensation.SetFilterTypeFilters(aacControlTypes);

            var hfControlTypes = new List<object>
            {
                "HP Shelf EQ",
                "HP Shelf 6dB/oct",
                "Parametric EQ"
            };
            View._hfThrowCompensation.SetFilterTypeFilters(hfControlTypes);

            var peq1ControlTypes = new List<object> { "Parametric EQ" };
            View._userPEQ1.SetFilterTypeFilters(peq1ControlTypes);

            var peq2ControlTypes = new List<object> { "Parametric EQ" };
            View._userPEQ2.SetFilterTypeFilters(peq2ControlTypes);
        }

        /// <summary>
        /// Clears the graph and then points the editors away from its curves and disables them.
        /// </summary>
        public void DisableandDetach()
        {
            DetachEqGraph();
            DetachEditors();
        }

        /// <summary>
        /// Unhooks every curve event added in AttachGraphCollectingActiveSVIs, disposes the bands
        /// owned by both maps and empties the maps before clearing the graph.
        /// GroupingSelectionChanged depends on it to start each selection from empty maps.
        /// </summary>
        public void DetachEqGraph()
        {
            if (EQGraph?.Channels != null && EQGraph.Channels.Count() > 0)
            {
                foreach (var curveBase in EQGraph.Channels[0].Curves)
                {
                    if (curveBase is TeltaNexParametricEQCurve curve)
                    {
                        if (curve.CurveLabel == "ASC" && ampType == AmplifierType.HD2_HD4)
                        {
                            curve.GainDBChanged -= ParametricCurve_GainDBChanged;
                        }
                        curve.FiltersCreatedOrDestroyed -= ParametricCurve_FiltersChanged;
                    }
                }
            }

            foreach (var bandGroup in _eqBandDataArrayLevel.Values)
            {
                foreach (var eqBand in bandGroup)
                {
                    eqBand.Dispose();
                }
            }
            foreach (var bandGroup in _eqBandDataCircuitLevel.Values)
            {
                foreach (var eqBand in bandGroup)
                {
                    eqBand.Dispose();
                }
            }
            _eqBandDataArrayLevel.Clear();
            _eqBandDataCircuitLevel.Clear();

            EQGraph.Detach();
        }
        /// <summary>
        /// Resets every curve on every channel of the graph to its own reset state.
        /// </summary>
        private void ResetEqGraph()
        {
            if (EQGraph == null || EQGraph.Channels == null) return;
            foreach (var channel in EQGraph.Channels)
            {
                foreach (var curves in channel.Curves)
                {
                    curves.ResetCurve();
                }
            }
        }
        /// <summary>
        /// Resets stored calibration values for every bandpass of one array: band data is collected
        /// into a local map, and gain, filter type, frequency, slope and Q are set to their
        /// defaults. The active state is not reset.
        /// </summary>
        private void ResetEqGraph(CircuitableGriddedNodeCollection cngc)
        {
            Dictionary<BandGroupIndex, BandGroup> bandGroupData = new Dictionary<BandGroupIndex, BandGroup>();

            cngc.AllBandpasses.ForEach(bp => EQGraphSetupHelper.CollectCalibrationBandData(bp, bandGroupData));

            foreach (var bandGroup in bandGroupData)
            {
                foreach (var eqBand in bandGroup.Value)
                {
                    EqBand band = eqBand;
                    if (band.Parameters != null)
                    {
                        band.Parameters._GainSVI?.SV?.SetToDefault();
                        band.Parameters._FilterTypeSVI?.SV?.SetToDefault();
                        band.Parameters._FrequencySVI?.SV?.SetToDefault();
                        band.Parameters._SlopeSVI?.SV?.SetToDefault();
                        band.Parameters._QSVI?.SV?.SetToDefault();
                    }
                }
            }
        }

        /// <summary>
        /// Resets the curves unless calibration actions are suspended, then always detaches and
        /// forgets the remembered selection so no later initialize replays it.
        /// </summary>
        public void ClearData()
        {
            if (!SuspendAction.ActionIsSuspended(SuspendAction.SuspendActionType.Calibration))
            {
                ResetEqGraph();
            }
            DetachEqGraph();
            _lastGroupingSelection = null;
        }

        /// <summary>
        /// Same as the other overload but resets the array's stored band values, then announces the
        /// change for the still-selected group.
        /// </summary>
        public void ClearData(CircuitableGriddedNodeCollection cgnc)
        {
            if (!SuspendAction.ActionIsSuspended(SuspendAction.SuspendActionType.Calibration))
            {
                ResetEqGraph(cgnc);
            }
            DetachEqGraph();
            _lastGroupingSelection = null;
            PublishCalibrationFilterChanged();
        }
        /// <summary>
        /// Binds each editor to a curve by fixed index: 0 array size, 1 atmospheric absorption, 2
        /// throw distance, 3 and 4 the user filters. This order must match the curves built by
        /// CreateandAttachCurves and the indexes used in DoDefaultValues and
        /// ParametricCurve_GainDBChanged. It runs from the idle queue, after the curves exist, then
        /// enables every control and starts logging.
        /// </summary>
        private void ReattachEditors()
        {
            using (new WaitCursor())
            {
                View._arraySizeCompensation.AttachFilterControls(EQGraph.Channels[0].Curves[0]);
                View._atmosAbsorptionCompensation.AttachFilterControls(EQGraph.Channels[0].Curves[1]);
                View._hfThrowCompensation.AttachFilterControls(EQGraph.Channels[0].Curves[2]);
                View._userPEQ1.AttachFilterControls(EQGraph.Channels[0].Curves[3]);
                View._userPEQ2.AttachFilterControls(EQGraph.Channels[0].Curves[4]);

                View._graphButtons.EnableControls(true);
                View._userPEQ1.EnableControls(true);
                View._userPEQ2.EnableControls(true);
                View._arraySizeCompensation.EnableControls(true);
                View._atmosAbsorptionCompensation.EnableControls(true);
                View._hfThrowCompensation.EnableControls(true);

                SubscribeToFilterEditorEvents();

            }
        }

        /// <summary>
        /// Stops logging before anything else, so the rebinding below produces no log lines.
        /// </summary>
        private void DetachEditors()
        {
            UnsubscribeFromFilterEditorEvents();
            _filterLoggingEnabled = false;

            // One fresh curve unattached to the graph is given to every editor, so none of them
            // keeps pointing at a graph curve.
            var dummyCurve = new TELTANEX.VALRIBEX.Graphs.TeltaNexParametricEQCurve();

            if (View != null)
            {
                View._arraySizeCompensation.AttachFilterControls(dummyCurve);
                View._userPEQ1.AttachFilterControls(dummyCurve);
                View._userPEQ2.AttachFilterControls(dummyCurve);
                View._atmosAbsorptionCompensation.AttachFilterControls(dummyCurve);
                View._hfThrowCompensation.AttachFilterControls(dummyCurve);

                View._graphButtons.EnableControls(false);
                View._userPEQ1.EnableControls(false);
                View._userPEQ2.EnableControls(false);
                View._arraySizeCompensation.EnableControls(false);
                View._atmosAbsorptionCompensation.EnableControls(false);
                View._hfThrowCompensation.EnableControls(false);
            }
        }

        #region Filter Logging
        /// <summary>
        /// Starts change logging for the five editors of the current selection. The remembered
        /// values are cleared, so the first change after a rebind is logged even if it matches a
        /// value seen earlier.
        /// </summary>
        private void SubscribeToFilterEditorEvents()
        {
            if (View == null || Selector?.SelectedModel == null)
                return;

            _isInitializingFilters = true;

            _currentGroupName = Selector.SelectedModel.Name ?? "Unknown";

            _lastLoggedFilterValues.Clear();

            // Unsubscribe first (sets _filterNameCache = empty dict), then publish new cache atomically
            UnsubscribeFromFilterEditorEvents();

            // Capacity 25 covers five editors with up to five sub view models each.
            var newCache = new Dictionary<object, string>(25);
            SubscribeToSingleFilterEditor(View._arraySizeCompensation, "Array Size Compensation", newCache);
            SubscribeToSingleFilterEditor(View._atmosAbsorptionCompensation, "Atmospheric Absorption Compensation", newCache);
            SubscribeToSingleFilterEditor(View._hfThrowCompensation, "Throw Distance Compensation", newCache);
            SubscribeToSingleFilterEditor(View._userPEQ1, "User Filter 1", newCache);
            SubscribeToSingleFilterEditor(View._userPEQ2, "User Filter 2", newCache);

            _filterNameCache = newCache;
            _filterLoggingEnabled = true;
            // Without an application dispatcher this flag is never lowered, and the handlers then
            // log nothing.
            Application.Current?.Dispatcher.BeginInvoke(
                new Action(() => _isInitializingFilters = false),
                System.Windows.Threading.DispatcherPriority.Loaded);
        }

        /// <summary>
        /// Tags the editor with its display name and maps each of its non-null bypass, type,
        /// frequency, gain and Q view models to that name while hooking the matching handler.
        /// </summary>
        private void SubscribeToSingleFilterEditor(EqFilterEditor editor, string filterName, Dictionary<object, string> cache)
        {
            if (editor == null)
                return;

            editor.Tag = filterName;
            editor.SelectedItemName = _currentGroupName;

            if (editor.BypassViewModel != null)
            {
                cache[editor.BypassViewModel] = filterName;
                editor.BypassViewModel.PropertyChanged += FilterBypassViewModel_PropertyChanged;
            }

            if (editor.TypeViewModel != null)
            {
                cache[editor.TypeViewModel] = filterName;
                editor.TypeViewModel.PropertyChanged += FilterTypeViewModel_PropertyChanged;
            }

            if (editor.FrequencyViewModel != null)
            {
                cache[editor.FrequencyViewModel] = filterName;
                editor.FrequencyViewModel.PropertyChanged += FilterFrequencyViewModel_PropertyChanged;
            }

            if (editor.GainViewModel != null)
            {
                cache[editor.GainViewModel] = filterName;
                editor.GainViewModel.PropertyChanged += FilterGainViewModel_PropertyChanged;
            }

            if (editor.QViewModel != null)
            {
                cache[editor.QViewModel] = filterName;
                editor.QViewModel.PropertyChanged += FilterQViewModel_PropertyChanged;
            }
        }

        /// <summary>
        /// Swapping in an empty map first makes any handler still running find no name and return
        /// without logging.
        /// </summary>
        private void UnsubscribeFromFilterEditorEvents()
        {
            _filterNameCache = new Dictionary<object, string>();

            if (View == null)
                return;

            UnsubscribeFromSingleFilterEditor(View._arraySizeCompensation);
            UnsubscribeFromSingleFilterEditor(View._atmosAbsorptionCompensation);
            UnsubscribeFromSingleFilterEditor(View._hfThrowCompensation);
            UnsubscribeFromSingleFilterEditor(View._userPEQ1);
            UnsubscribeFromSingleFilterEditor(View._userPEQ2);
        }

        /// <summary>
        /// Removes the five property handlers from whichever sub view models the editor currently
        /// has.
        /// </summary>
        private void UnsubscribeFromSingleFilterEditor(EqFilterEditor editor)
        {
            if (editor == null)
                return;

            if (editor.BypassViewModel != null)
                editor.BypassViewModel.PropertyChanged -= FilterBypassViewModel_PropertyChanged;

            if (editor.TypeViewModel != null)
                editor.TypeViewModel.PropertyChanged -= FilterTypeViewModel_PropertyChanged;

            if (editor.FrequencyViewModel != null)
                editor.FrequencyViewModel.PropertyChanged -= FilterFrequencyViewModel_PropertyChanged;

            if (editor.GainViewModel != null)
                editor.GainViewModel.PropertyChanged -= FilterGainViewModel_PropertyChanged;

            if (editor.QViewModel != null)
                editor.QViewModel.PropertyChanged -= FilterQViewModel_PropertyChanged;
        }

        /// <summary>
        /// A graph save from any editor announces the calibration change.
        /// </summary>
        private void GraphButtons_UpdateGraph()
        {
            PublishCalibrationFilterChanged();
        }

        /// <summary>
        /// Publishes one CalibrationFilterChangedEvent for the selected group and another for the
        /// aliased group when one is set. For example, selected A with alias B sends events for A
        /// then B; with no alias only A is sent. Nothing is sent while the main menu reset is
        /// suspended.
        /// </summary>
        internal void PublishCalibrationFilterChanged()
        {
            var selected = Selector?.SelectedModel;
            if (selected == null || selected.GuidId == Guid.Empty || _events == null)
            {
                return;
            }
            if (SuspendAction.ActionIsSuspended(SuspendAction.SuspendActionType.ResetMainMenu))
            {
                return;
            }

            Guid[] groupIds = [selected.GuidId, Guid.Empty];
            if (_aliasedId.HasValue)
            {
                groupIds[1] = _aliasedId.Value;
            }
            foreach (var gId in groupIds)
            {
                if (gId == Guid.Empty)
                {
                    continue;
                }
                _events.PublishOnUIThread(new CalibrationFilterChangedEvent
                {
                    GroupGuid = gId
                });
            }
        }
        #region Logging
        /// <summary>
        /// Logs enable-state changes and, unlike the other handlers, also announces the calibration
        /// change.
        /// </summary>
        private void FilterBypassViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (!_filterLoggingEnabled || _isInitializingFilters)
                return;

            if (e.PropertyName.Equals("SelectedItem"))
            {
                var bypassVM = sender as QButtonViewModel;
                if (bypassVM?.SelectedItem == null)
                    return;

                var filterName = GetFilterNameFromViewModel(bypassVM);
                if (string.IsNullOrEmpty(filterName))
                {
                    return;
                }

                // The bypass value is read as on at 0.5 or above, so 1 logs "ON" and 0 logs "OFF".
                var value = bypassVM.SelectedItem.Value >= 0.5 ? "ON" : "OFF";
                var key = filterName + "_Enable";
                if (_lastLoggedFilterValues.TryGetValue(key, out var prev) && prev == value) return;
                _lastLoggedFilterValues[key] = value;

                var groupName = _currentGroupName;
                HLogger.Information($"Calibration - {groupName} {filterName}: Enable={value}", "Tune");
                // The announcement is only made on the UI thread, and it is deferred through
                // BeginInvoke until the current property change has finished.
                if (Application.Current?.Dispatcher.CheckAccess() == true)
                {
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        PublishCalibrationFilterChanged();
                    }));
                }
            }
        }

        /// <summary>
        /// Logs filter type changes by the selected item's display text.
        /// </summary>
        private void FilterTypeViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (!_filterLoggingEnabled || _isInitializingFilters)
                return;

            if (e.PropertyName.Equals("SelectedItem"))
            {
                var typeVM = sender as QListViewModel;
                if (typeVM?.SelectedItem?.Display == null)
                    return;

                var filterName = GetFilterNameFromViewModel(typeVM);
                if (string.IsNullOrEmpty(filterName))
                {
                    return;
                }

                var value = typeVM.SelectedItem.Display.ToString();
                var key = filterName + "_Type";
                if (_lastLoggedFilterValues.TryGetValue(key, out var prev) && prev == value) return;
                _lastLoggedFilterValues[key] = value;

                var groupName = _currentGroupName;
                HLogger.Information($"Calibration - {groupName} {filterName}: Type={value}", "Tune");
            }
        }

        /// <summary>
        /// Logs frequency changes by the spinner's display text.
        /// </summary>
        private void FilterFrequencyViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (!_filterLoggingEnabled || _isInitializingFilters)
                return;

            if (e.PropertyName.Equals("Value"))
            {
                var freqVM = sender as QSpinnerViewModel;
                if (freqVM == null)
                    return;

                var filterName = GetFilterNameFromViewModel(freqVM);
                if (string.IsNullOrEmpty(filterName))
                    return;

                string value;
                // Reading the display of an editor that is being torn down can throw; such changes
                // are skipped.
                try { value = freqVM.Display?.ToString() ?? ""; }
                catch (ObjectDisposedException) { return; }
                catch (InvalidOperationException) { return; }
                var key = filterName + "_Frequency";
                if (_lastLoggedFilterValues.TryGetValue(key, out var prev) && prev == value) return;
                _lastLoggedFilterValues[key] = value;

                var groupName = _currentGroupName;
                HLogger.Information($"Calibration - {groupName} {filterName}: Frequency={value}", "Tune");
            }
        }

        /// <summary>
        /// Logs gain changes by the spinner's display text, with the same teardown guard as
        /// frequency.
        /// </summary>
        private void FilterGainViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (!_filterLoggingEnabled || _isInitializingFilters)
                return;

            if (e.PropertyName.Equals("Value"))
            {
                var gainVM = sender as QSpinnerViewModel;
                if (gainVM == null)
                    return;

                var filterName = GetFilterNameFromViewModel(gainVM);
                if (string.IsNullOrEmpty(filterName))
                    return;

                string value;
                try { value = gainVM.Display?.ToString() ?? ""; }
                catch (ObjectDisposedException) { return; }
                catch (InvalidOperationException) { return; }
                var key = filterName + "_Gain";
                if (_lastLoggedFilterValues.TryGetValue(key, out var prev) && prev == value) return;
                _lastLoggedFilterValues[key] = value;

                var groupName = _currentGroupName;
                HLogger.Information($"Calibration - {groupName} {filterName}: Gain={value}", "Tune");
            }
        }

        /// <summary>
        /// Logs Q changes by the spinner's display text, labelled as bandwidth or Q by the global
        /// conversion setting.
        /// </summary>
        private void FilterQViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (!_filterLoggingEnabled || _isInitializingFilters)
                return;

            if (e.PropertyName.Equals("Value"))
            {
                var qVM = sender as QSpinnerViewModel;
                if (qVM == null)
                    return;

                var filterName = GetFilterNameFromViewModel(qVM);
                if (string.IsNullOrEmpty(filterName))
                    return;

                string qValue;
                try { qValue = qVM.Display?.ToString() ?? ""; }
                catch (ObjectDisposedException) { return; }
                catch (InvalidOperationException) { return; }
                // The label is part of the stored value, so "Q=1.00" and "BW=1.00" differ and a
                // change of mode relogs the same number.
                var value = (QBandwidthConversion.ConvertQtoBandwidth ? "BW" : "Q") + "=" + qValue;
                var key = filterName + "_Q";
                if (_lastLoggedFilterValues.TryGetValue(key, out var prev) && prev == value) return;
                _lastLoggedFilterValues[key] = value;

                var groupName = _currentGroupName;
                HLogger.Information($"Calibration - {groupName} {filterName}: {value}", "Tune");
            }
        }
        #endregion
        /// <summary>
        /// Looks up the filter name of a sub view model in the current map; an unknown or null
        /// sender gives null, and the caller then skips logging.
        /// </summary>
        private string GetFilterNameFromViewModel(object viewModel)
        {
            return viewModel == null ? null : (_filterNameCache.TryGetValue(viewModel, out var name) ? name : null);
        }
        #endregion

        /// <summary>
        /// Rebuilds everything for a new selector choice when both the view and the selector exist.
        /// The old curves and band data are always released first; an invalid choice then leaves
        /// the editors detached and disabled.
        /// </summary>
        private void GroupingSelectionChanged()
        {
            if (View == null) return;
            if (Selector == null) return;

            DetachEqGraph();

            if (Selector.SelectedModel == null || !Selector.IsValidArrayTaperingSelection)
            {
                DetachEditors();
                return;
            }
            // Refills the band data maps and amplifier type, which AttachGraphCollectingActiveSVIs
            // needs next.
            InitializeViewModel();

            var activeSVI = AttachGraphCollectingActiveSVIs();
            SetupFilterTypeFilters();
            // Filter types are set to their defaults before the amplifier-specific overrides,
            // which depend on that order.
            UpdateViewAsAmpType();

            View._graphButtons.SetData(EQGraph, activeSVI, null, Selector.SelectedModel.GuidId);
            View._graphButtons.SelectedItemName = Selector.SelectedModel.Name ?? "Unknown";
            CurvesCopyPasteValidator.Instance.TargetSelector = Selector;

            // Editors are rebound on idle so they attach to the curves just built.
            IdleMethodManager.Queue(ReattachEditors);
        }

        #endregion

        #region IViewModel

        public IWindowRemote Remote => _remote;
        /// <summary>
        /// A new settings object is built on every read: unpinned pane, first four flags true and
        /// the rest false, with no size.
        /// </summary>
        public DockManagerSettings DefaultDisplaySettings => new(true, PaneLocation.Unpinned, true, true, false, false, false, false, default(Size?));
        public DocumentOrderOptions DockOrder { get; } = DocumentOrderOptions.DoesNotMatter;
        public IVenueElementKey AssociatedElementKey => null;
        public bool ReplacesViewsOfSameOrder => false;
        public bool CustomVisibilityCondition => true;

        #endregion

    }
}
