/*
 * A WPF control with six buttons that act on an EQ graph's curves: all on, delete all, frequency
 * lock, new filter, copy all and paste all. SetData supplies the graph, the selected group Guid
 * and the bypass state variable items. InitializeViewModels builds one button view model per
 * button and wires its click action. The two calls may come in either order, because SetBypassSVs
 * caches its inputs and applies them once the bypass view model exists. Click handlers change
 * curves on channel 0 or on the selected channel, write a "Tune" log line and mostly end by
 * raising SaveGraph.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Components;
using Components.ViewModels;
using Foundation;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Controls.Graphs;
using TELTANEX.VALRIBEX.Graphs;
using Storage;
using Utilities;
using Color = System.Windows.Media.Color;

namespace PMComponents.Views
{
    public partial class GraphHelperButtons : UserControl
    {
        /// <summary>
        /// Gain in dB written to the curve that New Filter picks.
        /// </summary>
        private const double NEW_FILTER_GAIN = 0.01;
        /// <summary>
        /// Returned by GetNewFilterFrequency when every step of its search up to
        /// FREQUENCY_RANGE_END is already used as a center frequency.
        /// </summary>
        private const double DEFAULT_FREQUENCY = 1000;
        private const int FREQUENCY_RANGE_START = 20;
        /// <summary>
        /// Upper bound of the frequency search in GetNewFilterFrequency; the first step past it
        /// ends the search.
        /// </summary>
        private const int FREQUENCY_RANGE_END = 20000;

        private TeltaNexEQGraph _eqGraph;
        private bool _isArrayCalibration;
        private bool _areButtonsEnabled;
        private QButtonViewModel _bypassViewModel;
        private QButtonViewModel _deleteViewModel;
        private QButtonViewModel _frequencyLockViewModel;
        private QButtonViewModel _newFilterViewModel;
        private QButtonViewModel _copyAllViewModel;
        private QButtonViewModel _pasteAllViewModel;
        /// <summary>
        /// Curves whose CompositeGuid equals this belong to the selected group. Curves with
        /// Guid.Empty are treated as shared, and copy, paste and the SV check include them
        /// alongside the group.
        /// </summary>
        private Guid _selectedCompositeGuid = Guid.Empty;
        private Guid _copiedCompositeGuid = Guid.Empty;
        /// <summary>
        /// Null until the first copy. After that it holds curve infos in channel curve order, and
        /// PasteCurves relies on that order.
        /// </summary>
        private List<IBaseCurveInfo> _copiedFilters;
        private string _selectedItemName;
        /// <summary>
        /// Cached by SetBypassSVs, together with _bypassParams, so InitializeViewModels can apply
        /// them if SetData ran before the view models existed.
        /// </summary>
        private Dictionary<int, PEQ_Params[]> _savedBypassParameters;
        private List<IStateVariableItem> _bypassParams;

        public string SelectedItemName 
        { 
            get { return _selectedItemName; }
            set { _selectedItemName = value; }
        }

        public GraphHelperButtons()
        {
            InitializeComponent();

            _pasteAllButton.IsEnabled = false;
        }

        /// <summary>
        /// True only when a copy has run and captured at least one curve.
        /// </summary>
        public bool IsCopied => _copiedFilters != null && _copiedFilters.Any();

        public event Action SaveGraph;
        public event Action NewFilter;

        /// <summary>
        /// Builds the bypass list from band data, then hands off to the other overload. Which bands
        /// are taken depends on the array calibration flag read from the graph.
        /// </summary>
        public void SetData(TeltaNexEQGraph eqGraph, Dictionary<Storage.Band.BandGroupIndex, BandGroup> eqBandData, 
            Dictionary<int, PEQ_Params[]> savedBypassParameters, Guid selectedGroupGuid)
        {
            _isArrayCalibration = eqGraph.InArrayCalibrationPanel;
            SetData(eqGraph, GetBypassParams(eqBandData), savedBypassParameters, selectedGroupGuid);
        }

        public void SetData(TeltaNexEQGraph eqGraph, List<IStateVariableItem> bypassParams, Dictionary<int, PEQ_Params[]> savedBypassParameters, Guid selectedGroupGuid)
        {
            _eqGraph = eqGraph;
            _selectedCompositeGuid = selectedGroupGuid;
            // This must be read before GetBypassParams runs. The other SetData overload calls
            // GetBypassParams, so it sets this value itself before that call.
            _isArrayCalibration = _eqGraph.InArrayCalibrationPanel;
            _areButtonsEnabled = true;

            SetBypassSVs(savedBypassParameters, bypassParams);
        }

        /// <summary>
        /// All six view models are created together in InitializeViewModels, so a null bypass model
        /// means none exist and there is nothing to dispose.
        /// </summary>
        public void Dispose()
        {
            if (_bypassViewModel == null)
            {
                return;
            }

            _bypassViewModel.Dispose();
            _deleteViewModel.Dispose();
            _frequencyLockViewModel.Dispose();
            _newFilterViewModel.Dispose();
            _copyAllViewModel.Dispose();
            _pasteAllViewModel.Dispose();

            if (_copiedFilters != null)
            {
                _copiedFilters.Clear();
                _copiedFilters = null;
            }
        }

        /// <summary>
        /// Every button gets one or two ButtonItems. A numeric Value on an item becomes the
        /// button's state. The bypass items use 0 and 1, which BypassAll turns into false and true
        /// with Convert.ToBoolean.
        /// </summary>
        public void InitializeViewModels()
        {
            var deleteAllItem = new ButtonItem(Color.FromArgb(255, 70, 70, 71), "DELETE ALL");
            var frequencyUnLockItem = new ButtonItem(Color.FromArgb(255, 70, 70, 71), "FREQUENCY LOCK", value: 0);
            var frequencyLockItem = new ButtonItem(Color.FromArgb(255, 22, 104, 167), "FREQUENCY LOCK", value: 1);
            var newFilterItem = new ButtonItem(Color.FromArgb(255, 70, 70, 71), "NEW FILTER", value: 0);
            var copyAllItem = new ButtonItem(Color.FromArgb(255, 70, 70, 71), "COPY ALL", value: 0);
            var pasteAllItem = new ButtonItem(Color.FromArgb(255, 70, 70, 71), "PASTE ALL", value: 0);
            var bypassAllItem = new ButtonItem(Color.FromArgb(255, 70, 70, 71), "ALL ON", value: 0);
            var bypassAllOffItem = new ButtonItem(System.Windows.Media.Colors.Green, "ALL ON", value: 1);

            _bypassViewModel = new BoolQButtonViewModel(new QMultiParameterModel()) { Size = new Size(77, 30), OverrideAlert = true };
            _bypassViewModel.Items.Add(bypassAllItem);
            _bypassViewModel.Items.Add(bypassAllOffItem);
            // The bypass button starts on the value 0 item, so the first read in BypassAll yields
            // false until the selection changes.
            _bypassViewModel.SelectedItem = bypassAllItem;
            _bypassViewModel.ValueEquation = VEQSelect.WorstCase;

            _bypassViewModel.ClickAction = BypassAll;

            // SetData may already have run and cached its inputs; applying them now gives the new
            // bypass model its state variable items.
            if (_eqGraph != null)
            {
                SetBypassSVs(_savedBypassParameters, _bypassParams);
            }

            _deleteViewModel = new QButtonViewModel(new QMultiParameterModel()) { Size = new Size(77, 30), OverrideAlert = true };
            _deleteViewModel.Items.Add(deleteAllItem);
            _deleteViewModel.SelectedItem = deleteAllItem;
            _deleteViewModel.ClickAction = DeleteAll;

            _frequencyLockViewModel = new QButtonViewModel(new QMultiParameterModel()) { Size = new Size(77, 30), OverrideAlert = true };
            _frequencyLockViewModel.Items.Add(frequencyLockItem);
            _frequencyLockViewModel.Items.Add(frequencyUnLockItem);
            // Mirrors the graph's current lock state, so the button opens checked when the graph
            // is already locked.
            if (_eqGraph != null && _eqGraph.IsFrequencyLocked)
            {
                _frequencyLockViewModel.IsChecked = true;
                _frequencyLockViewModel.SelectedItem = frequencyLockItem;
            }
            else
            {
                _frequencyLockViewModel.SelectedItem = frequencyUnLockItem;
            }
            _frequencyLockViewModel.ClickAction = LockFrequency;

            _newFilterViewModel = new QButtonViewModel(new QMultiParameterModel()) { Size = new Size(77, 30), OverrideAlert = true };
            _newFilterViewModel.Items.Add(newFilterItem);
            _newFilterViewModel.SelectedItem = newFilterItem;
            _newFilterViewModel.ClickAction = NewFilterUpdates;

            _copyAllViewModel = new QButtonViewModel(new QMultiParameterModel()) { Size = new Size(77, 30), OverrideAlert = true };
            _copyAllViewModel.Items.Add(copyAllItem);
            _copyAllViewModel.SelectedItem = copyAllItem;
            _copyAllViewModel.ClickAction = CopyAllUpdates;

            _pasteAllViewModel = new QButtonViewModel(new QMultiParameterModel()) { Size = new Size(77, 30), OverrideAlert = true };
            _pasteAllViewModel.Items.Add(pasteAllItem);
            _pasteAllViewModel.SelectedItem = pasteAllItem;
            _pasteAllViewModel.ClickAction = PasteAllUpdates;

            _bypassAllButton.DataContext = _bypassViewModel;       
            _deleteAllButton.DataContext = _deleteViewModel;
            _frequencyLockButton.DataContext = _frequencyLockViewModel;
            _newFilterButton.DataContext = _newFilterViewModel;
            _copyAllButton.DataContext = _copyAllViewModel;
            _pasteAllButton.DataContext = _pasteAllViewModel;

            // These three buttons are collapsed right after setup. Their view models and click
            // actions still exist.
            _newFilterButton.Visibility = Visibility.Collapsed;
            _copyAllButton.Visibility = Visibility.Collapsed;
            _pasteAllButton.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Caches both inputs first, then applies them only if the bypass view model exists. Saved
        /// parameters win: every PEQ_Params in every dictionary entry adds its _ActiveSVI, so two
        /// entries of three parameters give six items. Without saved parameters, bypassParams is
        /// used only in array calibration. Otherwise the current list is left untouched.
        /// </summary>
        private void SetBypassSVs(Dictionary<int, PEQ_Params[]> savedBypassParameters, List<IStateVariableItem> bypassParams)
        {
            _savedBypassParameters = savedBypassParameters;
            _bypassParams = bypassParams;
            if (_bypassViewModel == null)
            {
                return;
            }

            if (savedBypassParameters != null && savedBypassParameters.Count > 0)
            {
                var savedBypassSVITems = new List<IStateVariableItem>();
                foreach (var param in savedBypassParameters.Values)
                {
                    foreach(var parameter in param)
                    {
                        savedBypassSVITems.Add(parameter._ActiveSVI);
                    }
                }

                _bypassViewModel.StateVariableItems = savedBypassSVITems;
            }
            else if (_eqGraph.InArrayCalibrationPanel)
            {
                _bypassViewModel.StateVariableItems = bypassParams;
            }
        }

        /// <summary>
        /// If saved bypass parameters are not provided, bypass StateVariableItems will include everycurve's SVI in the selected group context. 
        /// Every time the selected group/filter is changed, there needs to be a check for SVI membership within that context. 
        /// </summary>
        public void DetermineSVsForCurrentCurves()
        {
            if(_bypassViewModel == null)
            {
                return;
            }

            // Works on a copy. Items are added to and removed from bypassParams, while lookups
            // still search the unchanged list held by the view model.
            var tmpStateVariableItems = new IStateVariableItem[_bypassViewModel.StateVariableItems.Count];
            _bypassViewModel.StateVariableItems.CopyTo(tmpStateVariableItems);
            var bypassParams = tmpStateVariableItems.ToList();

            // With no channels the method returns before the final assignment, so the existing
            // items stay as they are.
            if (!_eqGraph.Channels.Any())
            {
                return;
            }

            // Only the first channel's curves are checked.
            var allCurves = _eqGraph.Channels.First().Curves;

            foreach (TeltaNexParametricEQCurve curve in allCurves)
            {
                // Both the selected group's curves and the shared Guid.Empty curves count toward
                // the bypass list.
                bool isInActiveGroup = curve.CompositeGuid == _selectedCompositeGuid;
                bool isInCommonFrequencyBandsGroup = curve.CompositeGuid == Guid.Empty;
                if (isInActiveGroup || isInCommonFrequencyBandsGroup)
                {
                    if (curve.IsFilterUsed)
                    {
                        // Logs an assertion when a used curve has no parameters. The null check
                        // below then skips that curve.
                        TelnetLog.Assert(curve.Parameters != null);

                        if (curve.Parameters != null)
                        {
                            foreach (PEQ_Params curveParams in curve.Parameters)
                            {
                                // An item matches when both svID and ObjectAddrStr agree with the
                                // parameter's active SVI. Only parameters with no match in the
                                // original list are added.
                                var found = _bypassViewModel.StateVariableItems.Find(o => o.svID == curveParams._ActiveSVI.ParamID && o.ObjectAddrStr.Equals(curveParams._ActiveSVI.ObjectAddrStr));

                                if (found == null)
                                {
                                    bypassParams.Add(curveParams._ActiveSVI);
                                }
                            }
                        }
                    }
                    else
                    {
                        // For an unused curve, only the first parameter's SVI is looked up.
                        var paramToCheck = curve.Parameters.First() as PEQ_Params;

                        var foundSVIs = new List<IStateVariableItem>();

                        if (paramToCheck != null)
                        {
                            foundSVIs = _bypassViewModel.StateVariableItems.FindAll(o => o.svID == paramToCheck._ActiveSVI.ParamID && o.ObjectAddrStr.Equals(paramToCheck._ActiveSVI.ObjectAddrStr));
                        }

                        // Removal happens only when the unused curve's center frequency differs
                        // from its default. At the default frequency, an existing item stays in
                        // the list.
                        if (foundSVIs.Count > 0 && curve.CenterFreq != curve.DefaultFreq)
                        {
                            bypassParams.RemoveAll(o => o.svID == foundSVIs.First().svID && o.ObjectAddrStr.Equals(foundSVIs.First().ObjectAddrStr));
                        }
                    }
                }
            }

            _bypassViewModel.StateVariableItems = bypassParams;
        }

        public void CollapseDeleteAll()
        {
            _deleteAllButton.Visibility = Visibility.Collapsed;
        }

        public void RestoreDeleteAll()
        {
            _deleteAllButton.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// The new filter button is not touched here; the other five follow the flag.
        /// </summary>
        public void EnableControls(bool enable)
        {
            _areButtonsEnabled = enable;
            _bypassAllButton.IsEnabled = enable;
            _deleteAllButton.IsEnabled = enable;
            _frequencyLockButton.IsEnabled = enable;
            _copyAllButton.IsEnabled = enable;
            _pasteAllButton.IsEnabled = enable;
        }

        /// <summary>
        /// In array calibration, the active SVI of every reserved band in every group is collected.
        /// Otherwise every non-reserved band's SVI is collected. The two branches pick opposite
        /// sets of bands.
        /// </summary>
        private List<IStateVariableItem> GetBypassParams(Dictionary<Storage.Band.BandGroupIndex, BandGroup> bandData)
        {
            var bypassParams = new List<IStateVariableItem>();
            var bandGroups = bandData.Values.ToList();

            if (_isArrayCalibration)
            {
                foreach (var bandGroup in bandGroups)
                {
                    var reservedBands = bandGroup.ReservedBands;

                    for (int j = 0; j < reservedBands.Count; j++)
                    {
                        bypassParams.Add(reservedBands[j].PEQCurveParameters.ActiveSVI);
                    }
                }
            }
            else
            {
                foreach (var bandGroup in bandGroups)
                {
                    for (int i = 0; i < bandGroup.Count; i++)
                    {
                        var band = bandGroup[i];

                        if (band.IsReserved)
                        {
                            continue;
                        }

                        bypassParams.Add(band.PEQCurveParameters.ActiveSVI);
                    }
                }
            }

            return bypassParams;
        }

        /// <summary>
        /// The bypass value comes from the selected item's Value, so 0 gives false and 1 gives
        /// true, and it is written to each curve's Active. Curves change only when the bypass model
        /// has state variable items. In array calibration every channel 0 curve changes; otherwise
        /// only the selected group's curves change, and shared Guid.Empty curves do not. The log
        /// line and SaveGraph happen either way.
        /// </summary>
        private void BypassAll()
        {
            if (_eqGraph == null || _eqGraph.Channels == null || _eqGraph.Channels.Length == 0)
            {
                return;
            }

            // Convert.ToBoolean maps any nonzero Value to true.
            bool bypassValue = Convert.ToBoolean(_bypassViewModel.SelectedItem.Value);

            if (_bypassViewModel.StateVariableItems.Count > 0)
            {
                foreach (var curve in _eqGraph.Channels[0].Curves)
                {
                    bool isInSelectedCompositeGuid = curve.CompositeGuid == _selectedCompositeGuid;

                    // This reads the graph's flag live, while LogEQAction uses the
                    // _isArrayCalibration value cached at SetData.
                    if (isInSelectedCompositeGuid || _eqGraph.InArrayCalibrationPanel)
                    {
                        curve.Active = bypassValue;
                    }
                }
            }

            string fieldName = bypassValue ? "All ON" : "All OFF";
            LogEQAction(fieldName);

            SaveGraph?.Invoke();
        }

        /// <summary>
        /// In array calibration, every channel 0 curve is cast to the parametric type and gets a
        /// spaced reset that leaves LPF and HPF alone. In the other context, only the selected
        /// group's curves get ResetCurve.
        /// </summary>
        private void DeleteAll()
        {
            if (_eqGraph == null || _eqGraph.Channels == null || _eqGraph.Channels.Length == 0)
            {
                return;
            }

            if (_isArrayCalibration)
            {
                foreach (var curve in _eqGraph.Channels[0].Curves)
                {
                    var pEqCurve = (TeltaNexParametricEQCurve)curve;

                    bool includeLPFHPF = false;
                    pEqCurve.ResetSpacedCurve(includeLPFHPF);
                }
            }
            else
            {
                foreach (var curve in _eqGraph.Channels[0].Curves)
                {
                    bool isInSelectedCompositeGuid = curve.CompositeGuid == _selectedCompositeGuid;

                    if (isInSelectedCompositeGuid)
                    {
                        curve.ResetCurve();
                    }
                }
            }

            LogEQAction("Delete All");

            SaveGraph?.Invoke();
        }
        
        /// <summary>
        /// Copies the button's checked state straight to the graph, then logs the new state.
        /// </summary>
        private void LockFrequency()
        {
            _eqGraph.IsFrequencyLocked = _frequencyLockViewModel.IsChecked;
            string lockState = _frequencyLockViewModel.IsChecked ? "Locked" : "Unlocked";

            LogFrequencyLockAction(lockState);
        }

        /// <summary>
        /// SaveGraph is raised before NewFilter, so NewFilter subscribers see the curve state after
        /// the save was requested.
        /// </summary>
        private void NewFilterUpdates()
        {
            SelectNextAvailableCurve();

            LogEQAction("New Filter");

            SaveGraph?.Invoke();
            NewFilter?.Invoke();
        }

        /// <summary>
        /// Paste is enabled even when CopyFilters returned early. PasteAllUpdates checks for a null
        /// list on its own.
        /// </summary>
        private void CopyAllUpdates()
        {
            CopyFilters();
            _pasteAllButton.IsEnabled = true;

            LogEQAction("Copy All");
        }

        /// <summary>
        /// Stops with a failure log when there is no graph, no selected channel or no copy. When
        /// the selected group already has a used filter, the user must confirm the overwrite. Only
        /// when no confirmation is needed does array calibration also consult the paste validator.
        /// </summary>
        private void PasteAllUpdates()
        {
            if (_eqGraph == null || _eqGraph.SelectedChannel == null || _copiedFilters == null)
            {
                TelnetLog.Fail("Trying to paste without copying anything.");
                return;
            }

            var channel = _eqGraph.SelectedChannel;

            if (channel.Curves.Any(cc => cc.IsFilterUsed && cc.CompositeGuid == _selectedCompositeGuid))
            {
                if (WPFMessageBox.Show("Group EQ", "You are about to erase this group's filters and replace them with new ones",
                    WPFMessageBoxButtons.OKCancel) == WPFMessageBoxResult.Cancel)
                {
                    return;
                }
            }
            else if (_isArrayCalibration && !CurvesCopyPasteValidator.Instance.isPasteValid())
            {
                return;
            }
            
            // The paste goes to the selected channel, which may differ from the channel the copy
            // was taken from.
            PasteCurves(channel.Curves, _copiedFilters);

            LogEQAction("Paste All");

            SaveGraph?.Invoke();
        }

        /// <summary>
        /// The list object is reused between copies and cleared, not replaced. The copy source is
        /// the selected channel, not channel 0.
        /// </summary>
        private void CopyFilters()
        {
            if (_eqGraph == null)
            {
                return;
            }

            var channel = _eqGraph.SelectedChannel;

            if (channel == null || channel.CurveCount == 0)
            {
                return;
            }

            if (_copiedFilters == null)
            {
                _copiedFilters = new List<IBaseCurveInfo>();
            }
            else
            { 
                _copiedFilters.Clear();
            }

            _copiedCompositeGuid = _selectedCompositeGuid;

            foreach (var curve in channel.Curves)
            {
                // Every curve of the selected group and every shared Guid.Empty curve is copied,
                // used or not. PasteCurves walks the same two sets, which keeps the positions
                // aligned.
                if (curve.CompositeGuid == _selectedCompositeGuid || curve.CompositeGuid == Guid.Empty)
                {
                    var curveInfo = CurveInfoFactory.GetCurveinformation(curve);
                    _copiedFilters.Add(curveInfo);
                }
            }

            // Tells the validator a copy has been made, so PasteAllUpdates can later ask it
            // whether a paste is valid.
            CurvesCopyPasteValidator.Instance.SetCurrentCopyContext();
        }

        /// <summary>
        /// The target curves and the copied infos are walked in step, using a manual enumerator
        /// that is advanced only when a matching curve takes an info. For example, with 3 infos and
        /// 5 matching target curves, the first 3 curves are updated and the last 2 are reset if
        /// they are in use.
        /// </summary>
        private void PasteCurves(TeltaNexEQCurve[] curvesToBeUpdated, List<IBaseCurveInfo> copiedCurves)
        {
            var curvesInfoToBeCopied = copiedCurves.GetEnumerator();
            // The first MoveNext positions the enumerator on the first info. With an empty list,
            // Current is null from the start, so every used matching curve is reset.
            curvesInfoToBeCopied.MoveNext();
            
            foreach (var curveToBeUpdated in curvesToBeUpdated)
            {
                if (curveToBeUpdated.CompositeGuid == _selectedCompositeGuid || curveToBeUpdated.CompositeGuid == Guid.Empty)
                {
                    var curveInfoToBeCopied = curvesInfoToBeCopied.Current;

                    // Once the list is exhausted, List<T>'s enumerator gives null for Current, and
                    // the remaining matching curves fall through to the reset branch.
                    if (curveInfoToBeCopied != null)
                    {
                        UpdateCurve(curveToBeUpdated, curveInfoToBeCopied);
                        curvesInfoToBeCopied.MoveNext();
                    }
                    else if (curveToBeUpdated.IsFilterUsed)
                    {
                        curveToBeUpdated.ResetCurve();
                    }
                }
            }
        }

        /// <summary>
        /// ForceUpdates is raised on a parametric curve for the length of the copy and lowered
        /// afterwards. A parametric info also copies its Filter after CopyCurve has run.
        /// </summary>
        private void UpdateCurve(TeltaNexEQCurve toBeUpdatedCurve, IBaseCurveInfo filterParameter)
        {
            var parametricCurve = toBeUpdatedCurve as TeltaNexParametricEQCurve;
            if (parametricCurve != null)
            {
                parametricCurve.ForceUpdates = true;
            }

            CopyCurveUtility.CopyCurve(toBeUpdatedCurve, filterParameter);

            if (parametricCurve != null)
            {
                if (filterParameter is ParametericEQCurveInfo)
                {
                    parametricCurve.Filter = ((ParametericEQCurveInfo)filterParameter).Filter;
                }   

                parametricCurve.ForceUpdates = false;
            }
        }

        /// <summary>
        /// Makes the first unused curve of the selected channel the selected curve. It then stamps
        /// the curve with the selected group, a small gain and a free frequency. Nothing changes
        /// when there are no channels or no unused curve.
        /// </summary>
        private void SelectNextAvailableCurve()
        {
            if (!_eqGraph.Channels.Any())
            {
                return;
            }

            var currentlyAvailableBand = GetNextAvailableBand();

            if (currentlyAvailableBand == -1)
            {
                return;
            }

            // The selected channel number is passed through, so the index from
            // GetNextAvailableBand applies to that channel's curves.
            _eqGraph.SetSelectedCurve(currentlyAvailableBand, _eqGraph.SelectedChannelNumber, null);

            var pEqCurve = _eqGraph.SelectedCurve as TeltaNexParametricEQCurve;
            if (pEqCurve != null)
            {
                pEqCurve.CompositeGuid = _selectedCompositeGuid;
                pEqCurve.GainDB = NEW_FILTER_GAIN;
                pEqCurve.CenterFreq = GetNewFilterFrequency();
            }
        }

        /// <summary>
        /// Returns the index of the first curve with IsFilterUsed false, or -1 when every curve is
        /// used.
        /// </summary>
        private int GetNextAvailableBand()
        {
            var nextAvailableBand = _eqGraph.SelectedChannel.Curves.FirstOrDefault(curve => !curve.IsFilterUsed);

            return nextAvailableBand != null ? _eqGraph.SelectedChannel.Curves.IndexOf(nextAvailableBand) : -1;
        }

        /// <summary>
        /// Steps through frequencies from 30 Hz by powers of 10^0.3, each rounded to 2 decimals,
        /// and returns the first one no parametric curve uses exactly. Trace: 30, 30 again (10^0),
        /// 59.86, 119.43, 238.3, 475.47, 948.68, 1892.87, 3776.78, 7535.66 and 15035.62. The next
        /// step is 30000, which exits the loop and returns DEFAULT_FREQUENCY.
        /// </summary>
        private double GetNewFilterFrequency()
        {
            var existingPEqCurves = _eqGraph.SelectedChannel.Curves.Where(curve => curve is TeltaNexParametricEQCurve)
                                                                        .Select(curve => new { (curve as TeltaNexParametricEQCurve).CenterFreq })
                                                                        .ToList();

            double plotMultiplier = 0; 
            double start = 30; 
            double plotFrequency = 30;

            while (plotFrequency < FREQUENCY_RANGE_END)
            {
                // Exact equality is used, so an existing curve at 59.85 does not block 59.86.
                if (!existingPEqCurves.Any(item => item.CenterFreq == plotFrequency))
                {
                    return plotFrequency;
                }

                // Go to next octave
                plotFrequency = start * System.Math.Pow(10, plotMultiplier);
                plotFrequency = System.Math.Round(plotFrequency, 2);
                plotMultiplier += .3;
            }
            return DEFAULT_FREQUENCY;
        }

        #region Logging Methods

        /// <summary>
        /// Writes one "Tune" log line naming the action, the selected item and the context. Nothing
        /// is logged when no graph has been set.
        /// </summary>
        private void LogEQAction(string action)
        {
            if (_eqGraph == null)
            {
                return;
            }

            // Get element name - use SelectedItemName if available, otherwise "Unknown"
            string selectedElementName = _selectedItemName ?? "Unknown";
            string contextType = _isArrayCalibration ? "Array Calibration" : "Group EQ";

            HLogger.Information($"EQ {action}: {selectedElementName}, Context={contextType}", "Tune");
        }

        /// <summary>
        /// Logs the lock state under the selected channel's label, or under "Unknown" when no
        /// channel is selected.
        /// </summary>
        private void LogFrequencyLockAction(string lockState)
        {
            if (_eqGraph == null)
            {
                return;
            }

            // Get channel name from SelectedChannel
            string channelName = _eqGraph.SelectedChannel?.ChannelLabel ?? "Unknown";
            string contextType = _isArrayCalibration ? "Array Calibration" : "Group EQ";

            HLogger.Information($"EQ Frequency {lockState}: Channel={channelName}, Context={contextType}", "Tune");
        }

        #endregion
    }
}
