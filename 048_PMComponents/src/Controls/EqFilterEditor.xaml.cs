/*
 * Provides a WPF editor that binds one EQ filter's controls (on/off, type, frequency, gain, Q or
 * bandwidth, slope, delete, copy, paste) to a curve of the EQ graph taken from the control's
 * DataContext. OnApplyTemplate runs SetFilterControlDataContext once the template exists, then
 * either binds a fixed curve (EditingFilterNumber above zero, 1-based, first channel) or follows
 * the graph's selection through EqGraph_OnSelectionChanged. AttachFilterControls gathers the
 * curve's state variable items per parameter and hands each list to its view model, remembering
 * the curve in _lastCurve so a Q/bandwidth mode change can rebind it. Delete and paste change the
 * curve and then raise SaveGraph, and all three buttons write a log line. Dispose unhooks the
 * event handlers and disposes the graph and every view model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Components;
using Components.ViewModels;
using DiscreteItem = Components.ViewModels.DiscreteItem;
using Foundation;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Controls.Graphs;
using TELTANEX.VALRIBEX.Graphs;
using EQGraphControl;
using FilterType = EQGraphControl.FilterType;
using Utilities;

namespace PMComponents.Controls
{
    /// <summary>
    /// Interaction logic for EqFilterEditor
    /// </summary>
    public partial class EqFilterEditor : UserControl, IDisposable
    {
        /// <summary>
        /// Taken from DataContext in OnApplyTemplate. The delete, copy and paste actions only act
        /// while it is set, and Dispose also disposes the graph through this field.
        /// </summary>
        private TeltaNexEQGraph _eqGraph;
        /// <summary>
        /// Name used only as the equalizer label in log lines; LogEQAction writes "Unknown" when it
        /// is null.
        /// </summary>
        private string _selectedItemName;
        // set to 0 to use legacy filter editor, otherwise use the cloned filter number of the curve
        public static readonly DependencyProperty EditingFilterNumberProperty = DependencyProperty.Register("EditingFilterNumber", typeof(int), typeof(EqFilterEditor), new PropertyMetadata(0));

        public QButtonViewModel BypassViewModel => _bypassViewModel;
        private QButtonViewModel _bypassViewModel;

        public QListViewModel TypeViewModel => _typeViewModel;
        private QListViewModel _typeViewModel;

        public QSpinnerViewModel FrequencyViewModel => _frequencyViewModel;
        private QSpinnerViewModel _frequencyViewModel;

        public QSpinnerViewModel GainViewModel => _gainViewModel;
        private QSpinnerViewModel _gainViewModel;

        public QSpinnerViewModel QViewModel => _qViewModel;
        private QSpinnerViewModel _qViewModel;

        /// <summary>
        /// Held privately, unlike the public view models above, because callers reach the slope,
        /// delete, copy and paste controls only through this class's methods.
        /// </summary>
        private QSpinnerViewModel _slopeViewModel;
        private QButtonViewModel _deleteViewModel;
        private QButtonViewModel _copyViewModel;
        private QButtonViewModel _pasteViewModel;
        /// <summary>
        /// Most recently attached curve. ConvertingQBandwidth rebinds it so the Q spinner shows
        /// values in the new unit, and Dispose clears it.
        /// </summary>
        private TeltaNexEQCurve _lastCurve;
        /// <summary>
        /// Number of parameter indexes refreshed with UpdateShadowSVs after a paste: indexes 0
        /// through 5.
        /// </summary>
        private const ushort CURVE_PARAM_COUNT = 6;
        /// <summary>
        /// Stays null until SetFilterTypeFilters runs. While null, CanCopyPasteFilterType checks
        /// the full item list of the type combo instead of this list.
        /// </summary>
        private List<object> _filterTypeFilters;

        /// <summary>
        /// Type display names that turn the Q spinner on in FilterType_PropertyChanged; any other
        /// type sets IsEditingQ to false.
        /// </summary>
        private static readonly List<string> QEditableFilterTypes = new List<string>()
        {
            "Parametric EQ",
            "LP EQ",
            "HP EQ",
            "All Pass 2"
        };

        /// <summary>
        /// Type display names that turn the slope spinner on, for example "LP Shelf EQ" gives
        /// IsEditingSlope true and IsEditingQ false.
        /// </summary>
        private static readonly List<string> SlopeEditableFilterTypes = new List<string>()
        {
            "LP Shelf EQ",
            "HP Shelf EQ",
        };
 
        /// <summary>
        /// Type display names that turn gain editing off and force the curve's gain to 0 dB. "All
        /// Pass 2" is also in the Q list, so it keeps Q editable but locks gain.
        /// </summary>
        private static readonly List<string> GainEditableFilterTypes = new List<string>()
        {
            "All Pass 1",
            "All Pass 2"
        };

        /// <summary>
        /// One brush shared by every spinner of every editor instance. The static constructor
        /// freezes it so that sharing it can't let one instance change another's colour.
        /// </summary>
        private static readonly SolidColorBrush ForegroundBrush = new SolidColorBrush(Color.FromArgb(0xff, 0xd0, 0xd0, 0xd0));

        public EqFilterEditor()
        {
            // Must run first, because InitializeViewModels and the lines below use the named
            // controls that InitializeComponent creates.
            this.InitializeComponent();
            this.InitializeViewModels();

            //disable the pasteButton at the start
            this._pasteButton.IsEnabled = false;

            //We don't want to expose the copy/paste functionality temporarily - waiting for reference model decision
            _copyButton.Visibility = Visibility.Collapsed;
            // View models are built here, but styling and DataContext binding wait for
            // OnApplyTemplate, so the properties set on the view models stay defaults until then.
            _pasteButton.Visibility = Visibility.Collapsed;
        }

        static EqFilterEditor()
        {
            // Freezing makes the shared brush read-only and usable from any thread, which lets all
            // instances share it.
            ForegroundBrush.Freeze();
        }
        
        /// <summary>
        /// Only builds the view models, each over a fresh model. Sizes, items and click actions are
        /// set later in SetFilterControlDataContext, and the state variables are attached in
        /// AttachFilterControls.
        /// </summary>
        private void InitializeViewModels()
        {
            this._bypassViewModel = new BoolQButtonViewModel(new QMultiParameterModel());

            this._typeViewModel = new QListViewModel(new QMultiParameterModel());

            // Mixed-state display starts off for each spinner; SetSpinnersShouldShowMixedState can
            // turn it on later for all of them together.
            this._frequencyViewModel = new QSpinnerViewModel(new QSubrangedModel())
            {
                ShouldShowMixedState = false,
                IsVisible = true
            };

            this._gainViewModel = new QSpinnerViewModel(new QSubrangedModel())
            {
                ShouldShowMixedState = false,
                IsVisible = true
            };

            // Only the Q spinner sets IsQBW, which sets it apart from the others in the view
            // model.
            this._qViewModel = new QSpinnerViewModel(new QSubrangedModel())
            {
                IsQBW = true,
                ShouldShowMixedState = false,
                IsVisible = true
            };

            this._slopeViewModel = new QSpinnerViewModel(new QSubrangedModel())
            {
                ShouldShowMixedState = false,
                IsVisible = true
            };

            // The three action buttons share one model type. Their ClickAction delegates are set
            // in SetFilterControlDataContext to DeleteCurve, CopyCurve and PasteCurve.
            this._deleteViewModel = new QButtonViewModel(new QMultiParameterModel());
            this._copyViewModel = new QButtonViewModel(new QMultiParameterModel());
            this._pasteViewModel = new QButtonViewModel(new QMultiParameterModel());
        }

        /// <summary>
        /// Adds the caller's delegate to the gain view model's update event. The editor keeps no
        /// reference to it, and Dispose doesn't remove it.
        /// </summary>
        public void HookupGainCallback(Action callback)
        {
            this._gainViewModel.GainUpated += callback;
        }


        /// <summary>
        /// Same as HookupGainCallback, but for values entered through the gain keypad.
        /// </summary>
        public void HookupGainKeypadCallback(Action callback)
        {
            this._gainViewModel.KeypadValueApplied += callback;
        }


        /// <summary>
        /// Raised after delete, copy, paste and any left mouse-up on the control, with no
        /// arguments; a null check guards each raise.
        /// </summary>
        public event Action SaveGraph;

        /// <summary>
        /// Styles the view models, wires the buttons, subscribes to type and Q/bandwidth changes,
        /// and only then sets each control's DataContext. It runs from OnApplyTemplate, so each
        /// application of the template repeats these steps and the subscriptions.
        /// </summary>
        private void SetFilterControlDataContext()
        {
            // The ON item carries value 1 and the OFF item value 0. The delete, copy and paste
            // items each form a single-item list with value 0 that only acts as the button face.
            ButtonItem onItem = new ButtonItem(Colors.Green, "ON", string.Empty, 1);
            ButtonItem offItem = new ButtonItem(Color.FromArgb(0xff, 0x46, 0x46, 0x47), "OFF", string.Empty, 0);
            ButtonItem deleteItem = new ButtonItem(Color.FromArgb(0xff, 0x46, 0x46, 0x47), "DELETE", string.Empty, 0);
            ButtonItem copyItem = new ButtonItem(Color.FromArgb(0xff, 0x46, 0x46, 0x47), "COPY", string.Empty, 0);
            ButtonItem pasteItem = new ButtonItem(Color.FromArgb(0xff, 0x46, 0x46, 0x47), "PASTE", string.Empty, 0);

            this._bypassViewModel.Size = new Size(77, 30);
            this._bypassViewModel.OverrideAlert = true;
            // Reads FilterForeground once when this runs, so later changes to that property don't
            // recolour the bypass button.
            this._bypassViewModel.Foreground = new SolidColorBrush(FilterForeground);
            this._bypassViewModel.ShowDropShadow = false;
            this._bypassViewModel.Items.Add(onItem);
            this._bypassViewModel.Items.Add(offItem);
            // The bypass button starts on ON until state variables are attached.
            this._bypassViewModel.SelectedItem = onItem;
            this._bypassViewModel.ValueEquation = Foundation.VEQSelect.FELT;

            // The type combo's brushes are built from FilterBackground and FilterForeground at
            // this moment and then frozen, so they can't be changed afterwards.
            this._typeViewModel.Size = new Size(137, 30);
            this._typeViewModel.Background = new SolidColorBrush(FilterBackground);
            this._typeViewModel.Background.Freeze();
            this._typeViewModel.Foreground = new SolidColorBrush(FilterForeground);
            this._typeViewModel.Foreground.Freeze();

            // Drives IsEditingQ, IsEditingSlope and IsEditingGain from the chosen filter type;
            // Dispose removes it only when a graph was bound.
            this._typeViewModel.PropertyChanged += this.FilterType_PropertyChanged;

            // Default step sizes for frequency 0.08, Q 0.1 and slope 0.1; gain keeps the view
            // model's own default. SetControlIncrements and ConfigureGain can replace them.
            this._frequencyViewModel.Increment = 0.08;
            this._frequencyViewModel.Orientation = Orientation.Horizontal;
            this._frequencyViewModel.Size = new Size(90, 30);
            this._frequencyViewModel.Foreground = ForegroundBrush;
            this._frequencyViewModel.DisplayUnits = true;

            this._gainViewModel.Orientation = Orientation.Horizontal;
            this._gainViewModel.Size = new Size(90, 30);
            this._gainViewModel.Foreground = ForegroundBrush;
            this._gainViewModel.DisplayUnits = true;

            this._qViewModel.Increment = 0.1;
            this._qViewModel.Orientation = Orientation.Horizontal;
            this._qViewModel.Size = new Size(90, 30);
            this._qViewModel.Foreground = ForegroundBrush;
            this._qViewModel.DisplayUnits = true;

            this._slopeViewModel.Increment = 0.1;
            this._slopeViewModel.Orientation = Orientation.Horizontal;
            this._slopeViewModel.Size = new Size(90, 30);
            this._slopeViewModel.Foreground = ForegroundBrush;

            this._deleteViewModel.Size = new Size(77, 30);
            this._deleteViewModel.OverrideAlert = true;
            this._deleteViewModel.ShowDropShadow = false;
            this._deleteViewModel.Items.Add(deleteItem);
            this._deleteViewModel.SelectedItem = deleteItem;
            this._deleteViewModel.ClickAction = this.DeleteCurve;

            this._copyViewModel.Size = new Size(77, 30);
            this._copyViewModel.OverrideAlert = true;
            this._copyViewModel.ShowDropShadow = false;
            this._copyViewModel.Items.Add(copyItem);
            this._copyViewModel.SelectedItem = copyItem;
            this._copyViewModel.ClickAction = this.CopyCurve;

            this._pasteViewModel.Size = new Size(77, 30);
            this._pasteViewModel.OverrideAlert = true;
            this._pasteViewModel.ShowDropShadow = false;
            this._pasteViewModel.Items.Add(pasteItem);
            this._pasteViewModel.SelectedItem = pasteItem;
            this._pasteViewModel.ClickAction = this.PasteCurve;

            // Static event. Dispose removes this handler so the static event stops referencing the
            // editor.
            QBandwidthConversion.QBandwidthCovertEvent += ConvertingQBandwidth;

            _QBandwidthLabel.DataContext = this;
            // Called once by hand so QBandwidthLabel holds "BW" or "Q" before any conversion
            // event, because its dependency property has no default string.
            ConvertingQBandwidth(null);

            // DataContexts are set last so each control binds to a view model that is already
            // configured.
            this._bypassButton.DataContext = this._bypassViewModel;
            this._typeCombo.DataContext = this._typeViewModel;
            this._freqSpinner.DataContext = this._frequencyViewModel;
            this._gainSpinner.DataContext = this._gainViewModel;
            this._qSpinner.DataContext = this._qViewModel;
            this._slopeSpinner.DataContext = this._slopeViewModel;
            this._deleteButton.DataContext = this._deleteViewModel;
            this._copyButton.DataContext = this._copyViewModel;
            this._pasteButton.DataContext = this._pasteViewModel;
        }

        /// <summary>
        /// Reacts only to SelectedItem changes on the type view model and sets which parameters may
        /// be edited. For example, "All Pass 2" gives Q true, slope false and gain false, and it
        /// also sets the selected curve's gain to 0.
        /// </summary>
        private void FilterType_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Changes raised off the UI thread are ignored, since the dependency properties set
            // below may only be touched from the dispatcher thread.
            if (!this.Dispatcher.CheckAccess())
            {
                return;
            }

            if (e.PropertyName.Equals("SelectedItem"))
            {
                if (this._typeViewModel.SelectedItem != null && this._typeViewModel.SelectedItem.Display != null)
                {
                    // Display is cast with "as", so a non-string display gives null and matches
                    // none of the three lists: Q and slope turn off and gain stays editable.
                    var s = this._typeViewModel.SelectedItem.Display as string;
                    this.IsEditingQ = QEditableFilterTypes.Contains(s);
                    this.IsEditingSlope = SlopeEditableFilterTypes.Contains(s);
                    this.IsEditingGain = !GainEditableFilterTypes.Contains(s);

                    // Only a parametric curve selected on the graph gets the gain lock. In
                    // fixed-filter mode, with no selected curve, only the editor's flags change.
                    TeltaNexParametricEQCurve _selectedPEQCurve = this._eqGraph?.SelectedCurve as TeltaNexParametricEQCurve;
                    if (_selectedPEQCurve != null)
                    {
                        _selectedPEQCurve.CanGainChange = IsEditingGain;
                        if (!IsEditingGain)
                        {
                            // When gain is locked the curve's gain is also set to 0 dB, so a
                            // filter type that can't use gain doesn't keep an old value.
                            _selectedPEQCurve.GainDB = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs when the Q/bandwidth mode changes and once at setup with a null sender. The label
        /// becomes "BW" or "Q", and the last curve is reattached so the spinners show values in the
        /// new unit.
        /// </summary>
        private void ConvertingQBandwidth(object sender)
        {
            QBandwidthLabel = QBandwidthConversion.ConvertQtoBandwidth ? "BW" : "Q";

            //to update the values of Q/BW in filter control
            if(this._lastCurve != null)
            {
                // Nothing is rebound until AttachFilterControls has run once, because _lastCurve
                // is null before that.
                this.AttachFilterControls(this._lastCurve);
            }
        }

        public int EditingFilterNumber
        {
            get { return ((int)this.GetValue(EditingFilterNumberProperty)); }
            set { this.SetValue(EditingFilterNumberProperty, value); }
        }
        
        /// <summary>
        /// Defaults to true, so the Q spinner counts as editable until a type is selected.
        /// </summary>
        public static readonly DependencyProperty IsEditingQProperty = DependencyProperty.Register("IsEditingQ", typeof(bool), typeof(EqFilterEditor), new PropertyMetadata(true));

        public bool IsEditingQ
        {
            get { return ((bool)this.GetValue(IsEditingQProperty)); }
            set { this.SetValue(IsEditingQProperty, value); }
        }

        public static readonly DependencyProperty IsEditingSlopeProperty = DependencyProperty.Register("IsEditingSlope", typeof(bool), typeof(EqFilterEditor), new PropertyMetadata(false));

        public bool IsEditingSlope
        {
            get { return ((bool)this.GetValue(IsEditingSlopeProperty)); }
            set { this.SetValue(IsEditingSlopeProperty, value); }
        }


        /// <summary>
        /// Defaults to true. FilterType_PropertyChanged sets it to false only for the types in
        /// GainEditableFilterTypes.
        /// </summary>
        public static readonly DependencyProperty IsEditingGainProperty = DependencyProperty.Register("IsEditingGain", typeof(bool), typeof(EqFilterEditor), new PropertyMetadata(true));

        public bool IsEditingGain
        {
            get { return ((bool)this.GetValue(IsEditingGainProperty)); }
            set { this.SetValue(IsEditingGainProperty, value); }
        }

        public static readonly DependencyProperty ShowLabelsProperty = DependencyProperty.Register("ShowLabels", typeof(bool), typeof(EqFilterEditor), new PropertyMetadata(true));

        public bool ShowLabels
        {
            get { return ((bool)this.GetValue(ShowLabelsProperty)); }
            set { this.SetValue(ShowLabelsProperty, value); }
        }

        public static readonly DependencyProperty FilterBackgroundProperty = DependencyProperty.Register("FilterBackground", typeof(Color), typeof(EqFilterEditor),
            new PropertyMetadata(Color.FromRgb(0x47, 0x47, 0x47)));

        public Color FilterBackground
        {
            get { return ((Color)this.GetValue(FilterBackgroundProperty)); }
            set { this.SetValue(FilterBackgroundProperty, value); }
        }

        public static readonly DependencyProperty FilterForegroundProperty = DependencyProperty.Register("FilterForeground", typeof(Color), typeof(EqFilterEditor),
            new PropertyMetadata(Colors.White));

        public Color FilterForeground
        {
            get { return ((Color)this.GetValue(FilterForegroundProperty)); }
            set { this.SetValue(FilterForegroundProperty, value); }
        }

        /// <summary>
        /// No default is given, so the value is null until ConvertingQBandwidth first runs in
        /// SetFilterControlDataContext.
        /// </summary>
        public static readonly DependencyProperty QBandwidthLabelProperty = DependencyProperty.Register("QBandwidthLabel", typeof(string), typeof(EqFilterEditor),
            new PropertyMetadata());

        public string QBandwidthLabel
        {
            get { return ((string)this.GetValue(QBandwidthLabelProperty)); }
            set { this.SetValue(QBandwidthLabelProperty, value); }
        }

        /// <summary>
        /// Plain CLR property with no change notification, read only when log lines are built.
        /// </summary>
        public string SelectedItemName
        {
            get { return _selectedItemName; }
            set { _selectedItemName = value; }
        }


        /// <summary>
        /// Attaches the state variable controls for given graph
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Sets up the view models before the graph is read, so controls are styled and bound
            // even when no graph is available and the method returns early.
            this.SetFilterControlDataContext();

            this._eqGraph = this.DataContext as TeltaNexEQGraph;

            // Fixed mode binds one curve now and never follows selection; mode 0 subscribes to
            // selection changes and attaches nothing until the first selection.
            if (this.EditingFilterNumber > 0)
            {
                if (this._eqGraph == null)
                {
                    return;
                }

                // With no channels there is no curve to bind, so the controls stay unbound.
                if (!this._eqGraph.Channels.Any())
                {
                    return;
                }

                // Most of the controls in the editor are using the first channel only.
                TeltaNexEQCurve curve = this._eqGraph.Channels[0].Curves[this.EditingFilterNumber - 1];
                // The filter number is 1-based on the first channel, so filter 3 binds Curves[2].
                // A number larger than the curve count would fail on the indexer.
                this.AttachFilterControls(curve);
            }
            else if (this._eqGraph != null)
            {
                // Only in selection mode is the handler subscribed; Dispose removes it again.
                this._eqGraph.OnSelectionChanged += this.EqGraph_OnSelectionChanged;
            }
        }

        private void EqGraph_OnSelectionChanged(object sender, CurveSelectionEventArgs e)
        {
            // Selection events carrying a curve of any other type are ignored, so the controls
            // stay bound to the previous curve.
            if (e._curve is TeltaNexEQCurve curve)
            {
                this.AttachFilterControls(curve);
            }
        }

        /// <summary>
        /// Attaches each filter parameter to its proper state variable
        /// </summary>
        /// <param name="curve"> The curve being edited </param>
        public void AttachFilterControls(TeltaNexEQCurve curve)
        {
            // Builds one list per control from every parameter set of the curve, so a single
            // control drives the same parameter on all of them. A curve without state variables
            // leaves every list empty and unbinds the controls.
            List<IStateVariableItem> activeMembers = new List<IStateVariableItem>();
            List<IStateVariableItem> typeMembers = new List<IStateVariableItem>();
            List<IStateVariableItem> freqMembers = new List<IStateVariableItem>();
            List<IStateVariableItem> gainMembers = new List<IStateVariableItem>();
            List<IStateVariableItem> qMembers = new List<IStateVariableItem>();
            List<IStateVariableItem> slopeMembers = new List<IStateVariableItem>();

            if (curve.HasStateVariables)
            {
                // Security control for attaching the right number of svi's
                foreach (PEQ_Params p in curve.Parameters.OfType<PEQ_Params>())
                {
                    // Active and gain items are added only when the item and its SV exist, so
                    // these two lists can be shorter than the others. Type, frequency, Q and slope
                    // items are always added.
                    if (p._ActiveSVI != null && p._ActiveSVI.SV != null)
                    {
                        activeMembers.Add(new StateVariableItem(p._ActiveSVI));
                    }
                    typeMembers.Add(new StateVariableItem(p._FilterTypeSVI));
                    freqMembers.Add(new StateVariableItem(p._FrequencySVI));
                    if (p._GainSVI != null && p._GainSVI.SV != null)
                    {
                        gainMembers.Add(new StateVariableItem(p._GainSVI));
                    }

                    qMembers.Add(new StateVariableItem(p._QSVI));
                    slopeMembers.Add(new StateVariableItem(p._SlopeSVI));
                }
            }

            // The type view model receives its items before SetDefaultSelectedItem runs, so that
            // method inspects the selection made from the new items.
            this._bypassViewModel.StateVariableItems = activeMembers;
            this._typeViewModel.StateVariableItems = typeMembers;

            // The graph is read here without a null check, so this method expects _eqGraph to be
            // set when it is called.
            if (this._eqGraph.InArrayCalibrationPanel)
            {
                this.SetDefaultSelectedItem();
            }
 
            this._frequencyViewModel.StateVariableItems = freqMembers;
            this._gainViewModel.StateVariableItems = gainMembers;
            this._qViewModel.StateVariableItems = qMembers;
            this._slopeViewModel.StateVariableItems = slopeMembers;
            // Saved last, after all view models point at this curve's items, for
            // ConvertingQBandwidth to rebind.
            this._lastCurve = curve;
        }

        /// <summary>
        /// Only for filter 1 while it shows "Parametric EQ", the type switches to "LP Shelf EQ".
        /// Any other filter number or type, or an empty selection, leaves it as it is.
        /// </summary>
        private void SetDefaultSelectedItem()
        {
            if (this._typeViewModel.SelectedItem == null)
            {
                return;
            }

            string selectedItemKey = this._typeViewModel.SelectedItem.Display as string;

            if (string.IsNullOrEmpty(selectedItemKey))
            {
                return;
            }

            if (this.EditingFilterNumber == 1 && selectedItemKey.Equals("Parametric EQ"))
            {
                // SingleOrDefault returns null when no item is named "LP Shelf EQ", which clears
                // the selection, and it throws if two items share that name. Each item's Display
                // is cast to string.
                DiscreteItem desiredItem = this._typeViewModel.Items.SingleOrDefault(i => ((string)i.Display).Equals("LP Shelf EQ"));
                this._typeViewModel.SelectedItem = desiredItem;
            }
        }

        /// <summary>
        /// deletes the current curve from the panel
        /// </summary>
        private void DeleteCurve()
        {
            // SaveGraph below is raised even when no graph is bound and nothing was deleted.
            if (this._eqGraph != null)
            {
                // The number is taken before any reset, because SetAndDeleteCurve changes the
                // graph's selection and could change what GetResolvedFilterNumber returns.
                int filterNumber = this.GetResolvedFilterNumber();
                if (this._eqGraph.SelectedCurve != null)
                {
                    // In selection mode the selected curve is reset directly. In fixed mode
                    // SetAndDeleteCurve selects the bound curve first and keeps its filter type.
                    if (this.EditingFilterNumber == 0)
                    {
                        this._eqGraph.SelectedCurve.ResetCurve();
                    }
                    else
                    {
                        // Outside the array calibration panel flattenOnly is true, but
                        // SetAndDeleteCurve then takes the ResetCurve path, which doesn't use it.
                        // Inside the panel the spaced reset gets false.
                        this.SetAndDeleteCurve(!this._eqGraph.InArrayCalibrationPanel);
                    }
                }
                else if (this.EditingFilterNumber != 0)
                {
                    // With no selection in fixed mode the curve is still reset, using the default
                    // flattenOnly of false.
                    this.SetAndDeleteCurve();
                }

                LogEQAction("Delete", filterNumber);
            }

            if (this.SaveGraph != null)
            {
                this.SaveGraph();
            }
        }

        /// <summary>
        /// copy the current curve data to the clipboard
        /// </summary>
        private void CopyCurve()
        {
            // Needs a graph with a selected channel and its curve list; otherwise it does nothing,
            // without logging or saving.
            if ((this._eqGraph != null) && (this._eqGraph.SelectedChannel != null) && (this._eqGraph.SelectedChannel.Curves != null))
            {
                TeltaNexEQCurve currentCurve = null;
                // Selection mode copies the selected curve. Fixed mode copies the 1-based curve of
                // the selected channel, which can differ from the channel 0 curve that
                // OnApplyTemplate bound.
                if (this.EditingFilterNumber == 0)
                {
                    currentCurve = this._eqGraph.SelectedCurve;
                }
                else
                {
                    currentCurve = this._eqGraph.SelectedChannel.Curves[this.EditingFilterNumber - 1];
                }
                if (currentCurve != null)
                {
                    int filterNumber = this.GetResolvedFilterNumber();
                    // The copy is held on the graph, so PasteCurve reads it back from there
                    // through CopiedCurve and CopiedCurveInfo.
                    this._eqGraph.CopiedCurve = currentCurve;
                    if (this.SaveGraph != null)
                    {
                        this.SaveGraph();
                    }
                    // Records the copy context that the array calibration panel checks through
                    // isPasteValid before it allows a paste.
                    CurvesCopyPasteValidator.Instance.SetCurrentCopyContext();
                    // Paste is enabled only after a successful copy; EnableControls(true) also
                    // enables it.
                    _pasteButton.IsEnabled = true;
                    LogEQAction("Copy", filterNumber);
                }
                else
                {
                    TelnetLog.Fail("Invalid command, curve not selected");
                }
            }
        }

        /// <summary>
        /// paste the curve data from the clipboard
        /// </summary>
        private void PasteCurve()
        {
            // Requires copied curve info on the graph, so a paste before any copy does nothing.
            if ((this._eqGraph != null) && (this._eqGraph.SelectedChannel != null) && (this._eqGraph.SelectedChannel.Curves != null) && (this._eqGraph.CopiedCurveInfo != null))
            {
                TeltaNexEQCurve currentCurve = null;
                if (this.EditingFilterNumber == 0)
                {
                    currentCurve = this._eqGraph.SelectedCurve;
                }
                else
                {
                    currentCurve = this._eqGraph.SelectedChannel.Curves[this.EditingFilterNumber - 1];
                }
                // Within the array calibration panel a paste that fails the validator returns here
                // without saving or logging.
                TeltaNexEQCurve copiedCurve = this._eqGraph.CopiedCurve;
                bool isPasted = false;

                if(this._eqGraph.InArrayCalibrationPanel)
                {
                    // Paste not available for N=16 filters
                    if (!CurvesCopyPasteValidator.Instance.isPasteValid())
                    { 
                        return;
                    }
                }

                // Paste only possible if both curves are of PEQ types. 
                if ((copiedCurve is TeltaNexParametricEQCurve) && (currentCurve is TeltaNexParametricEQCurve))
                {
                    // Both curves must be parametric. Any other pair leaves isPasted false, so
                    // nothing is refreshed, saved or logged.
                    TeltaNexParametricEQCurve peqCurve = currentCurve as TeltaNexParametricEQCurve;
                    ParametericEQCurveInfo copiedPeqCurve = this._eqGraph.CopiedCurveInfo as ParametericEQCurveInfo;
                    if ((copiedPeqCurve != null) && (peqCurve != null))
                    {
                        // The filter type is copied only when the copied type is one this editor
                        // offers. The other values are copied either way.
                        if(this.CanCopyPasteFilterType(copiedPeqCurve))
                        {
                            peqCurve.Filter = copiedPeqCurve.Filter;
                        }
                        
                        // Copies from the stored curve info, not from the copied curve object, so
                        // the pasted values are those held on the graph's CopiedCurveInfo.
                        CopyCurveUtility.CopyCurve(peqCurve, copiedPeqCurve);
                        isPasted = true;
                    }
                }

                if (isPasted)
                {
                    // Refreshes parameter indexes 0 to 5 on the target curve after its values
                    // change.
                    for (int i = 0; i < CURVE_PARAM_COUNT; i++)
                    {
                        currentCurve.UpdateShadowSVs(i);
                    }
                    if (this.SaveGraph != null)
                    {
                        this.SaveGraph();
                    }

                    // Same rule as GetResolvedFilterNumber, but it uses the pasted curve's index.
                    // For example, a curve at index 4 in selection mode logs "Filter 5".
                    var filterNumber = EditingFilterNumber > 0 ? EditingFilterNumber : currentCurve?.CurveIndex + 1 ?? 0;
                    LogEQAction("Paste", filterNumber);
                }
            }
        }

        /// <summary>
        /// True when the copied filter type's display name is offered here. With no filter list set
        /// it searches the combo items, otherwise the list given to SetFilterTypeFilters.
        /// </summary>
        private bool CanCopyPasteFilterType(IBaseCurveInfo copiedCurve)
        {
            ParametericEQCurveInfo peqCurve = copiedCurve as ParametericEQCurveInfo;

            // The result of this call is not kept; the check below uses only FilterTypeDisplay.
            FilterMath.GetFilterSpec(peqCurve.Filter);

            var foundItem = false;

            if (this._filterTypeFilters == null)
            {
                foundItem = this._typeViewModel.Items.Any(item => ((string)item.Display).Equals(peqCurve.FilterTypeDisplay));
            }
            else
            {
                // Contains compares the string against the stored objects using object equality,
                // so only entries that are equal strings match.
                foundItem = this._filterTypeFilters.Contains(peqCurve.FilterTypeDisplay);
            }
 
            return foundItem;
        }

        /// <summary>
        /// Turn Curve off, reset UI and prepare to save
        /// </summary>
        /// <param name="flattenOnly"> Only flatten the curve instead of surgically removing it </param>
        private void SetAndDeleteCurve(bool flattenOnly = false)
        {
            // Moves the graph's selection to the bound 1-based filter, for example filter 2
            // selects index 1, before resetting it.
            this._eqGraph.SetSelectedCurve(this.EditingFilterNumber - 1);
            if ((this._eqGraph.SelectedCurve is TeltaNexParametricEQCurve))
            {
                TeltaNexParametricEQCurve _selectedPEQCurve = this._eqGraph.SelectedCurve as TeltaNexParametricEQCurve;
                // The filter type is saved before the reset and restored after it, so a delete
                // clears the values but keeps the filter type.
                FilterType savedFilter = _selectedPEQCurve.Filter;
                // Only the array calibration panel uses the spaced reset, which honours
                // flattenOnly; elsewhere ResetCurve is used.
                if (this._eqGraph.InArrayCalibrationPanel)
                {
                    _selectedPEQCurve.ResetSpacedCurve(flattenOnly);
                }
                else
                {
                    _selectedPEQCurve.ResetCurve();
                }
                _selectedPEQCurve.Filter = savedFilter;
            }
        }

        /// <summary>
        /// Narrows the type combo's items and keeps the same list for the paste check in
        /// CanCopyPasteFilterType.
        /// </summary>
        public void SetFilterTypeFilters(List<object> filters)
        {
            this._typeViewModel.Filters(filters);
            _filterTypeFilters = filters;
        }

        /// <summary>
        /// Covers the type combo and the four spinners; bypass and the action buttons are not
        /// included.
        /// </summary>
        public void SetSpinnersShouldShowMixedState(bool isallowed)
        {
            this._typeViewModel.ShouldShowMixedState = isallowed;
            this._frequencyViewModel.ShouldShowMixedState = isallowed;
            this._qViewModel.ShouldShowMixedState = isallowed;
            this._slopeViewModel.ShouldShowMixedState = isallowed;
            this._gainViewModel.ShouldShowMixedState = isallowed;
        }

        /// <summary>
        /// One step size for all four spinners, replacing the defaults set in
        /// SetFilterControlDataContext.
        /// </summary>
        public void SetControlIncrements(double increment)
        {
            this._gainViewModel.Increment = increment;
            this._qViewModel.Increment = increment;
            this._slopeViewModel.Increment = increment;
            this._frequencyViewModel.Increment = increment;
        }

        /// <summary>
        /// Sets one Interval on the four spinners.
        /// </summary>
        public void SetSpinnerInterval(int interval)
        {
            this._gainViewModel.Interval = interval;

            this._qViewModel.Interval = interval;

            this._slopeViewModel.Interval = interval;

            this._frequencyViewModel.Interval = interval;
        }

        // Set one gain interface for all filters, and use the supplied increment for each.
        public static void ConfigureGain(List<EqFilterEditor> filters, BumpInterface newInterface, double increment)
        {
            // Gives every editor in the list the same gain interface and increment. Only gain
            // changes; the other spinners keep their settings.
            foreach (EqFilterEditor editor in filters)
            {
                editor._gainViewModel.InterfaceType = newInterface;
                editor._gainViewModel.Increment = increment;
            }
        }

        /// <summary>
        /// Enabling also enables paste, even if nothing has been copied yet.
        /// </summary>
        public void EnableControls(bool enable)
        {
            this._freqSpinner.IsEnabled = enable;
            this._gainSpinner.IsEnabled = enable;
            this._qSpinner.IsEnabled = enable;
            this._deleteButton.IsEnabled = enable;
            this._bypassButton.IsEnabled = enable;
            this._slopeSpinner.IsEnabled = enable;
            this._typeCombo.IsEnabled = enable;
            this._copyButton.IsEnabled = enable;
            this._pasteButton.IsEnabled = enable;
        }

        /// <summary>
        /// Gain, bypass and the action buttons are not hidden here.
        /// </summary>
        public void SetVisibilityofControls(bool isVisible)
        {
            this._typeViewModel.IsControlVisible = isVisible;
            this._frequencyViewModel.IsVisible = isVisible;
            this._qViewModel.IsVisible = isVisible;
            this._slopeViewModel.IsVisible = isVisible;
        }

        /// <summary>
        /// Disposes in a fixed order: event handlers first, then the graph, then each view model.
        /// Null checks and nulled fields let a second call do nothing more.
        /// </summary>
        public void Dispose()
        {
            // ** Clean up the eqgraph memory before the nulling the variable ** //
            if (this._eqGraph != null)
            {
                // Handlers are removed before the graph is disposed. They are removed only inside
                // this branch, so when no graph was bound the type and Q/bandwidth handlers stay
                // subscribed.
                this._eqGraph.OnSelectionChanged -= this.EqGraph_OnSelectionChanged;
                this._typeViewModel.PropertyChanged -= this.FilterType_PropertyChanged;
                QBandwidthConversion.QBandwidthCovertEvent -= this.ConvertingQBandwidth;

                // The editor disposes the graph it received as DataContext, so other users of that
                // graph must not rely on it afterwards.
                this._eqGraph.Dispose();
                this._eqGraph= null;
            }

            if (this._bypassViewModel != null)
            {
                this._bypassViewModel.Dispose();
                this._bypassViewModel = null;
            }

            if (this._typeViewModel != null)
            {
                this._typeViewModel.Dispose();
                this._typeViewModel = null;
            }

            if (this._frequencyViewModel != null)
            {
                this._frequencyViewModel.Dispose();
                this._frequencyViewModel = null;
            }

            if (this._gainViewModel != null)
            {
                this._gainViewModel.Dispose();
                this._gainViewModel = null;
            }

            if (this._qViewModel != null)
            {
                this._qViewModel.Dispose();
                this._qViewModel = null;
            }

            if (this._slopeViewModel != null)
            {
                this._slopeViewModel.Dispose();
                this._slopeViewModel = null;
            }

            if (this._deleteViewModel != null)
            {
                this._deleteViewModel.Dispose();
                this._deleteViewModel = null;
            }

            if (this._copyViewModel != null)
            {
                this._copyViewModel.Dispose();
                this._copyViewModel = null;
            }

            if (this._pasteViewModel != null)
            {
                this._pasteViewModel.Dispose();
                this._pasteViewModel = null;
            }

            // Clearing _lastCurve keeps a later Q/bandwidth event from rebinding a curve.
            this._lastCurve = null;
            this._filterTypeFilters = null;
        }

        /// <summary>
        /// Fixed mode returns EditingFilterNumber. Selection mode returns the selected curve's
        /// index plus one, for example index 2 gives 3, and 0 when there is no graph or no
        /// selection.
        /// </summary>
        private int GetResolvedFilterNumber()
        {
            if (EditingFilterNumber > 0)
            {
                return EditingFilterNumber;
            }

            return (_eqGraph?.SelectedCurve?.CurveIndex + 1) ?? 0;
        }

        /// <summary>
        /// Writes nothing when no graph is bound.
        /// </summary>
        private void LogEQAction(string action, int filterNumber)
        {
            if (_eqGraph == null)
            {
                return;
            }

            string equalizerLabel = _selectedItemName ?? "Unknown";
            // Zero or less means the number couldn't be resolved, so the log shows "Selected
            // Filter" instead of a number.
            string filterLabel = filterNumber > 0 ? $"Filter {filterNumber}" : "Selected Filter";
            HLogger.Information($"EQ {action}: {equalizerLabel}, {filterLabel}", "Tune", null);
        }

        /// <summary>
        /// Any left mouse-up on the editor raises SaveGraph, so edits made by dragging or clicking
        /// are saved when the button is released.
        /// </summary>
        private void UserControl_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (this.SaveGraph != null)
            {
                this.SaveGraph();
            }
        }
    }
}
