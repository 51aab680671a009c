/*
 * Hosts the view model's Windows Forms EQ graph inside a WPF user control and keeps the graph's
 * parametric curves in step with the group picked in the view model's selector. On initialization
 * it wires the graph and filter editor callbacks, hands itself to the view model and shows the
 * edit buttons. Mouse-up, filter-type changes and keypad gain edits all go through
 * SaveUsedFilters, which rebuilds the selected group's curve map from the used curves of the first
 * channel and publishes the change. Band-count changes reach bindings and controls through
 * NumberOfBandsAvailableChanged, which acts only on the UI thread. BandpassMonitoringData bundles
 * the clip, meter and peak meter view models for one bandpass type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Forms.Integration;
using Components;
using TELTANEX.VALRIBEX.Graphs;
using PMComponents.Controls;
using PMComponents.Interfaces;
using Utilities;
using PMComponents.ViewModels;
using Rectangle = System.Drawing.Rectangle;
using WinForms = System.Windows.Forms;

namespace PMComponents.Views
{
  public partial class EQTuningPanelView : UserControl, IDisposable
  {
    internal const double DefaultMeterRowWidth = 55;
    internal const string BandpassLabel = "BANDPASSES";

    internal bool IsPreviousGroupSelectionInvalid;

    /// <summary>
    /// Static, so every instance of this view shares it; while true, UpdateBindingProperties skips
    /// resizing the meters.
    /// </summary>
    internal static bool IsCollapsed = true;

    private bool _isDisposed;

    /// <summary>
    /// When DataContext is null, the view model comes from the service locator instead; either way
    /// the cast gives null if the object is not an EQTuningPanelViewModel.
    /// </summary>
    private EQTuningPanelViewModel ViewModel =>
        DataContext == null
            ? ServiceLocator.Instance.GetService<IEQTuningPanelViewModel>() as EQTuningPanelViewModel
            : DataContext as EQTuningPanelViewModel;

    public EQTuningPanelView()
    {
      InitializeComponent();
      IsPreviousGroupSelectionInvalid = false;
    }

    protected override void OnInitialized(EventArgs e)
    {
      base.OnInitialized(e);

      // The graph is a Windows Forms control, so it needs a WindowsFormsHost to sit inside the WPF
      // border.
      _graphBorder.Child = new WindowsFormsHost { Child = ViewModel.EQGraph };
      _eqFilterEditor.DataContext = ViewModel.EQGraph;

      _eqFilterEditor.HookupGainCallback(NumberOfBandsAvailableChanged);

      _eqFilterEditor.HookupGainKeypadCallback(GainKeypadValueApplied);

      ViewModel.EQGraph.SizeChanged += EqGraph_SizeChanged;

      ViewModel.EQGraph.MouseUp += EqGraph_MouseUp;

      ViewModel.View = this;

      ViewModel.InitializeView();

      InitializeButtons();
    }

    public void InitializeButtons()
    {
      if (_graphButtons != null)
      {
        if (_graphButtons._newFilterButton != null)
          _graphButtons._newFilterButton.Visibility = Visibility.Visible;

        if (_graphButtons._copyAllButton != null)
          _graphButtons._copyAllButton.Visibility = Visibility.Visible;

        if (_graphButtons._pasteAllButton != null)
        {
          _graphButtons._pasteAllButton.Visibility = Visibility.Visible;
          _graphButtons._pasteAllButton.IsEnabled = false;
        }
      }

      _eqFilterEditor._copyButton.Visibility = Visibility.Visible;
      _eqFilterEditor._pasteButton.Visibility = Visibility.Visible;
    }

    public void Dispose()
    {
      // Repeated calls do nothing; the flag is set before the view model check, so a null view
      // model still counts as disposed.
      if (_isDisposed) return;

      _isDisposed = true;

      if (ViewModel == null) return;

      _graphButtons.Dispose();
      _graphButtons.SaveGraph -= GraphButtons_SaveGraph;
      _eqFilterEditor.SaveGraph -= GraphButtons_SaveGraph;

      _eqFilterEditor.Dispose();

      ViewModel.EQGraph.SizeChanged -= EqGraph_SizeChanged;

      ViewModel.EQGraph.MouseUp -= EqGraph_MouseUp;
    }

    internal void UpdateBindingProperties()
    {
      NumberOfBandsAvailableChanged();

      ViewModel.NotifyOfPropertyChange(() => ViewModel.BandpassMonitoringCollection);
      ViewModel.NotifyOfPropertyChange(() => ViewModel.MeterPanelWidth);

      CollectionViewSource.GetDefaultView(ViewModel.BandpassMonitoringCollection).Refresh();

      // BeginInvoke queues the resize on the dispatcher instead of running it inside this call.
      if (!IsCollapsed) Dispatcher.BeginInvoke((Action)ResizeMeterViewModels);
    }

    internal void GraphButtons_SaveGraph()
    {
      SaveUsedFilters(ViewModel.Selector.SelectedModel);
    }

    /// <summary>
    /// Clears the group's curve map, then re-adds each used curve of channel 0 that belongs to the
    /// group; curves with an empty CompositeGuid are first claimed by the selected group, and
    /// curves owned by another group are skipped.
    /// </summary>
    internal void SaveUsedFilters(IGroupingItemModel selectedModel)
    {
      if (selectedModel == null) return;

      // With no channels there is nothing to save, and the existing map is left untouched.
      if (ViewModel.EQGraph.Channels == null || ViewModel.EQGraph.Channels.Length == 0) return;

      ViewModel.ClearCurveMapOfGroup(selectedModel.GuidId, true, true);

      foreach (var curve in ViewModel.EQGraph.Channels[0].Curves)
      {
        var pCurve = (TeltaNexParametricEQCurve)curve;

        if (!pCurve.IsFilterUsed) continue;

        if (pCurve.CompositeGuid == Guid.Empty)
          pCurve.CompositeGuid = selectedModel.GuidId;

        // The as cast yields null when Parameters is not a PEQ_Params array, and that null is
        // passed on to the mapping.
        var parameters = pCurve.Parameters as PEQ_Params[];

        if (selectedModel.GuidId == pCurve.CompositeGuid)
          ViewModel.AddToCurveMapping(pCurve.CurveIndex, parameters, pCurve.CompositeGuid, true);
      }

      // Always publishes two ids: the selected group and either its alias or Guid.Empty.
      var guids = new[] { selectedModel.GuidId, Guid.Empty };

      if (ViewModel.AliasedId.HasValue)
        guids[1] = ViewModel.AliasedId.Value;

      ViewModel.PublishEQFilterChanged(guids);
    }

    /// <summary>
    /// Assigns each dictionary entry, in enumeration order, to consecutive curve slots starting at
    /// index, and returns the next free slot. For example, index 2 with three entries and four
    /// curves configures curves 2 and 3, skips the third entry because 4 is not below 4, and
    /// returns 4.
    /// </summary>
    internal int AssignParametersAndConfigureCurve(int index, Dictionary<int, PEQ_Params[]> parameters, IGroupingItemModel selectedModel, bool enabled,
        bool includeInSum, Color color)
    {
      // An empty dictionary returns the index unchanged.
      if (parameters.Count <= 0) return index;

      foreach (var kvp in parameters)
      {
        var parms = kvp.Value;

        if (index >= ViewModel.EQGraph.Channels[0].Curves.Length) continue;

        var curve = ViewModel.EQGraph.Channels[0].Curves[index] as TeltaNexParametricEQCurve;

        ConfigureCurve(curve, parms, index, selectedModel, enabled, includeInSum, color);

        index++;
      }

      return index;
    }

    internal void ConfigureCurve(TeltaNexParametricEQCurve curve, IEnumerable<GraphParamBase> parameters, int number,
        IGroupingItemModel selectedModel, bool enabled, bool includeInSum, Color color)
    {
      // The label is 1-based, so curve number 0 is shown as "1".
      curve.CurveLabel = (number + 1).ToString();
      curve.Parameters = parameters.ToArray();

      // Each call subscribes again, so use ResetCurveHandlers before reconfiguring the same curve.
      curve.FilterTypeChanged += Curve_FilterTypeChanged;
      curve.FiltersCreatedOrDestroyed += Curve_GainDBChanged;

      curve.IsSelectable = enabled;

      if (selectedModel != null)
      {
        curve.CompositeGuid = selectedModel.GuidId;
        curve.BlockLabel = selectedModel.Name;
      }
      else
      {
        curve.CompositeGuid = Guid.Empty;
      }

      // Only curves that cannot be selected take the passed color; selectable curves keep their
      // own.
      if (!curve.IsSelectable)
      {
        curve.Color = color;
      }
    }

    internal void ResetCurveHandlers(TeltaNexParametricEQCurve curve)
    {
      curve.FilterTypeChanged -= Curve_FilterTypeChanged;
      curve.FiltersCreatedOrDestroyed -= Curve_GainDBChanged;
    }

    public void NewFilter()
    {
      NumberOfBandsAvailableChanged();
    }

    private void Curve_GainDBChanged()
    {
      NumberOfBandsAvailableChanged();
    }

    private void Curve_FilterTypeChanged()
    {
      // Nothing is saved until both a view model and a selector exist.
      if (ViewModel?.Selector == null) return;

      SaveUsedFilters(ViewModel.Selector.SelectedModel);

      NumberOfBandsAvailableChanged();
    }

    internal void EqGraph_SizeChanged(object sender, EventArgs e)
    {
      Dispatcher.BeginInvoke((Action)ResizeMeterViewModels);
    }

    internal void EqGraph_MouseUp(object sender, WinForms.MouseEventArgs e)
    {
      if (ViewModel?.Selector == null) return;

      SaveUsedFilters(ViewModel.Selector.SelectedModel);
    }

    internal void GainKeypadValueApplied()
    {
      if (ViewModel?.Selector == null) return;

      SaveUsedFilters(ViewModel.Selector.SelectedModel);
    }

    private void ResizeMeterViewModels()
    {
      foreach (var viewModels in ViewModel.BandpassMonitorMapping.Values)
      {
        // The meters follow the graph's height, with fixed widths of 16 and 10.
        viewModels.MeterViewModel.Size = new System.Windows.Size(16, ViewModel.EQGraph.Height);
        viewModels.PeakMeterViewModel.Size = new System.Windows.Size(10, ViewModel.EQGraph.Height);
      }
    }

    private void NumberOfBandsAvailableChanged()
    {
      // Calls from other threads return without marshaling, so they change nothing.
      if (!Dispatcher.CheckAccess()) return;

      var currentNumberOfBandsAvailable = ViewModel.NumberOfBandsAvailable;

      ViewModel.NotifyOfPropertyChange(() => ViewModel.NumberOfBandsAvailable);

      // The buttons are recomputed only when the count differs from the last recorded value, while
      // EnableOrDisableControls runs on every call.
      if (currentNumberOfBandsAvailable != ViewModel.LatestNumberOfBandsAvailable)
      {
        ViewModel.LatestNumberOfBandsAvailable = currentNumberOfBandsAvailable;

        _graphButtons.DetermineSVsForCurrentCurves();
      }

      ViewModel.EnableOrDisableControls();
    }
  }

  /// <summary>
  /// Holds the clip, meter and peak meter view models for one bandpass Type; they are set only in
  /// the constructor.
  /// </summary>
  public class BandpassMonitoringData : INotifyPropertyChanged
  {
    private bool _isDisposed;

    public string Type { get; private set; }

    public QIndicatorViewModel ClipViewModel { get; private set; }

    public QMeterViewModel MeterViewModel { get; private set; }

    public QMeterViewModel PeakMeterViewModel { get; private set; }

    public BandpassMonitoringData(string type, QIndicatorViewModel clipVm, QMeterViewModel meterVm, QMeterViewModel peakMeterVm)
    {
      Type = type;

      ClipViewModel = clipVm;
      MeterViewModel = meterVm;
      PeakMeterViewModel = peakMeterVm;
    }

    public void Dispose()
    {
      if (_isDisposed) return;

      // The flag is set only after all three disposals finish, so if one throws, a later call
      // tries all three again.
      ClipViewModel.Dispose();
      MeterViewModel.Dispose();
      PeakMeterViewModel.Dispose();

      _isDisposed = true;
    }

    public event PropertyChangedEventHandler PropertyChanged;

    protected virtual void OnPropertyChanged(string propertyName)
    {
      // Copying to a local keeps the delegate from turning null between the check and the call if
      // the last subscriber detaches.
      PropertyChangedEventHandler handler = PropertyChanged;

      if (handler != null)
      {
        handler(this, new PropertyChangedEventArgs(propertyName));
      }
    }
  }
}
