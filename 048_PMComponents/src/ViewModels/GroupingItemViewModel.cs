/*
 * View model for one node in a grouping tree, backed by an IGroupingItemModel that must be
 * assigned to Model before commands run or Name is read. Its commands mute or unmute, and switch
 * signal generation on or off, across the model's bandpasses inside a suspend batch, then notify
 * MuteMediator. Button and icon visibilities are computed on each read from the model and the
 * current IStateMachine mode. UpdateVisibility re-raises them down the subtree after a mode
 * change. Filter presence is cached in flags that derived classes fill through DetectFilters, and
 * a selection change re-raises the icon visibilities.
 */
namespace PMComponents.ViewModels;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;
using ICommand = System.Windows.Input.ICommand;
using System.Windows.Media;

using Controls;
using Foundation;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Graphs;
using TELTANEX.VALRIBEX.Storage;
using Utilities;

public class GroupingItemViewModel : TreeViewItemViewModel
{
    #region Public Fields

    /// <summary>
    /// Not set by either constructor; Name, both toggle methods and GroupHasAllSubs dereference it,
    /// so it must be assigned first.
    /// </summary>
    public IGroupingItemModel Model;

    /// <summary>
    /// Backing field for MuteState; the toggle methods in this class do not update it.
    /// </summary>
    private MuteStates _muteState;

    private MuteStates _sigGenState;

    /// <summary>
    /// Cached filter presence flags.
    /// </summary>
    private bool _hasEQFilter;
    private bool _hasLACPArrayFilter;
    private bool _hasLACPCircuitFilter;

    #endregion Public Fields

    #region Constructors

    public GroupingItemViewModel(TreeViewItemViewModel parent)
        : this(parent, null)
    {
    }

    /// <summary>
    /// Passes the colour and false to the base, then wires each command to its handler in this
    /// class.
    /// </summary>
    public GroupingItemViewModel(TreeViewItemViewModel parent, string? itemColor) :
        base(parent, false, itemColor)
    {
        ToggleMutingCommand = new RelayCommand(ToggleMute);
        SignalGeneneratorToggleCommand = new RelayCommand(ToggleSignalGenerator);
        RenameGroupMenuCommand = new RelayCommand(RenameGroupContextMenu);
    }

    public ICommand ToggleMutingCommand { get; internal set; }

    public ICommand SignalGeneneratorToggleCommand { get; internal set; }

    public ICommand RenameGroupMenuCommand { get; internal set; }

    /// <summary>
    /// Opens the keypad prefilled with the current name and applies the result only when the dialog
    /// returns true with a non-blank value. Cancel or blank input leaves the name unchanged.
    /// </summary>
    public void RenameGroupContextMenu(object? obj)
    {
        var keypad = new OnScreenKeypad(this.Name, true);

        var res = keypad.ShowDialog();
        if (res.HasValue && (res == true) && !string.IsNullOrWhiteSpace(keypad.Value))
        {
            // A name containing a backslash is refused with an error dialog, and the old name is
            // kept.
            if (!keypad.Value.Contains(@"\"))
            {
                this.Name = keypad.Value;
            }
            else
            {
                _ = new Dialog<Answer>(DialogType.Error,
                                       TeltaNexStrings.APP_NAME,
                                       "This folder name is invalid and cannot be applied.",
                                       [Answer.OK]);
            }
        }
    }

    /// <summary>
    /// Acts only on non-null, associated bandpasses; a null Bandpasses list returns before logging
    /// or notifying. If none is generating, all are turned on; otherwise all are turned off. For
    /// example, with three associated bandpasses and one on, all three go off and "OFF" is logged.
    /// An empty list counts as all off, so it logs "ON" and notifies while changing nothing.
    /// </summary>
    public void ToggleSignalGenerator(object obj)
    {
        // Retrieve associated bandpasses from the model
        var groups = Model.Bandpasses?.Where(x => (x != null) && x.IsAssociated).ToList();
        if (groups is null)
        {
            return;
        }

        // This using declaration lives until the method returns, so the mediator notification
        // below runs while the batch is still open.
        using var pActionBatch = new BatchProcessingSuspendAction(SuspendAction.SuspendActionType.SigGenBatchUpdatesAndNotification);
        var allSigGenOff = groups.All(bp => !bp.IsSignalGenerationOn);
        var groupName = Name ?? "Unknown";
        var state = allSigGenOff ? "ON" : "OFF";

        if (groups.All(bp => !bp.IsSignalGenerationOn))
        {
            groups.ForEach(bp => bp.IsSignalGenerationOn = true);
        }
        else
        {
            groups.ForEach(bp => bp.IsSignalGenerationOn = false);
        }

        HLogger.Information($"System Group '{groupName}' signal generator toggled: {state}");
        MuteMediator.Instance.NotifyOfSignalGenerationChange();
    }

    /// <summary>
    /// Unlike the signal generator toggle, this covers every bandpass, with no association filter
    /// or null check. If all are muted they are unmuted and "OFF" is logged; otherwise all are
    /// muted. For example, two of four muted leads to all four muted and "ON". An empty list counts
    /// as all muted and logs "OFF".
    /// </summary>
    public void ToggleMute(object? obj)
    {
        using (var pActionBatch = new BatchProcessingSuspendAction(SuspendAction.SuspendActionType.MuteBatchUpdatesAndNotification))
        {
            var groups = Model.Bandpasses;
            var muted = !groups.All(bp => bp.IsMuted);
            var groupName = Name ?? "Unknown";
            var state = muted ? "ON" : "OFF";

            if (groups.All(bp => bp.IsMuted))
            {
                groups.ForEach(bp => bp.SetMuteValue(false)); // Unmute all
            }
            else
            {
                groups.ForEach(bp => bp.SetMuteValue(true)); // Mute all
            }

            HLogger.Information($"System Group '{groupName}' mute toggled: {state}");
        }

        // Runs after the batch block has been disposed.
        MuteMediator.Instance.MutingChange();
    }

    /// <summary>
    /// Raises change for the five visibility properties, then recurses into children that are
    /// GroupingItemViewModel; other child types are skipped.
    /// </summary>
    public void UpdateVisibility()
    {
        this.OnPropertyChanged(nameof(this.MuteButtonVisibility));
        this.OnPropertyChanged(nameof(this.SignalGeneratorButtonVisibility));
        this.OnPropertyChanged(nameof(this.EQIconVisibility));
        this.OnPropertyChanged(nameof(this.LACPIconVisibility));
        this.OnPropertyChanged(nameof(this.LACPCircuitIconVisibility));
        foreach (var child in Children.OfType<GroupingItemViewModel>())
        {
            child.UpdateVisibility();
        }
    }

    #endregion Constructors

    #region Public Properties

    /// <summary>
    /// The setter raises change even when the value is unchanged.
    /// </summary>
    public MuteStates MuteState
    {
        get => _muteState;

        set
        {
            _muteState = value;
            OnPropertyChanged(nameof(MuteState));
        }
    }

    public MuteStates SigGenState
    {
        get => _sigGenState;

        set
        {
            _sigGenState = value;
            OnPropertyChanged(nameof(SigGenState));
        }
    }

    /// <summary>
    /// Collapsed for the user grouping GUID and for templates without circuits. Otherwise it is
    /// visible only in Muting mode, the reverse of the mute button, which hides in that mode.
    /// Models that are not SpeakerTemplate skip the template checks.
    /// </summary>
    public Visibility SignalGeneratorButtonVisibility
    {
        get
        {
            if (Model is SpeakerTemplate speakerModel)
            {
                // Hide for the "User Group"
                if (speakerModel.GuidId == GroupingToolboxViewModel.UserGroupingGuid)
                {
                    return Visibility.Collapsed;
                }

                // Hide for groups that don't have any of their children in use
                if (!speakerModel.HasCircuits())
                {
                    return Visibility.Collapsed;
                }
            }

            // The service is used without a null check here, unlike IsInGroupEQMode.
            var mode = ServiceLocator.Instance.GetService<IStateMachine>();

            if (mode.IsInMode(PMModeFunctions.Muting))
            {
                return Visibility.Visible;
            }
            else
            {
                return Visibility.Collapsed;
            }
        }
    }

    /// <summary>
    /// Uses the same template checks as the signal generator button, but is hidden when the system
    /// is Online or in Muting mode.
    /// </summary>
    public Visibility MuteButtonVisibility
    {
        get
        {
            if (Model is SpeakerTemplate speakerModel)
            {
                // Hide for the "User Group"
                if (speakerModel.GuidId == GroupingToolboxViewModel.UserGroupingGuid)
                {
                    return Visibility.Collapsed;
                }

                // Hide for groups that don't have any of their children in use
                if (!speakerModel.HasCircuits())
                {
                    return Visibility.Collapsed;
                }
            }

            var mode = ServiceLocator.Instance.GetService<IStateMachine>();

            if (mode.IsInMode(PMOnlineControl.Online) || mode.IsInMode(PMModeFunctions.Muting))
            {
                return Visibility.Collapsed;
            }

            return Visibility.Visible;
        }
    }

    /// <summary>
    /// Proxies Model.Name so that renames reach the model and raise change for bindings.
    /// </summary>
    public string Name
    {
        get => Model.Name;

        set
        {
            Model.Name = value;
            OnPropertyChanged(nameof(Name));
        }
    }

    /// <summary>
    /// The base class never shows filter icons; a derived class overrides these to opt in.
    /// </summary>
    public virtual bool CanHaveEQFilter => false;

    public virtual bool CanHaveLACPArrayFilter => false;

    public virtual bool CanHaveLACPCircuitFilter => false;

    /// <summary>
    /// Returns false for an empty group, and true only when every bandpass is a subwoofer type. For
    /// example, two subs and one full-range bandpass give false.
    /// </summary>
    protected bool GroupHasAllSubs()
    {
        if (Model.Bandpasses.Count > 0)
        {
            return Model.Bandpasses.All(x => x.IsSubwooferType);
        }

        return false;
    }

    #region EQ

    /// <summary>
    /// Equal values return early; a real change also re-raises the matching icon visibility,
    /// because that getter reads the flag.
    /// </summary>
    public bool HasEQFilter
    {
        get => _hasEQFilter;

        set
        {
            if (_hasEQFilter == value)
            {
                return;
            }

            _hasEQFilter = value;
            OnPropertyChanged(nameof(HasEQFilter));
            OnPropertyChanged(nameof(EQIconVisibility));
        }
    }

    public bool HasLACPArrayFilter
    {
        get => _hasLACPArrayFilter;

        set
        {
            if (_hasLACPArrayFilter == value)
            {
                return;
            }

            _hasLACPArrayFilter = value;
            OnPropertyChanged(nameof(HasLACPArrayFilter));
            OnPropertyChanged(nameof(LACPIconVisibility));
        }
    }

    public bool HasLACPCircuitFilter
    {
        get => _hasLACPCircuitFilter;

        set
        {
            if (_hasLACPCircuitFilter == value)
            {
                return;
            }

            _hasLACPCircuitFilter = value;
            OnPropertyChanged(nameof(HasLACPCircuitFilter));
            OnPropertyChanged(nameof(LACPCircuitIconVisibility));
        }
    }

    /// <summary>
    /// Requires an override allowing EQ and GroupEQ mode. After that, the icon shows if a filter
    /// exists, or if the node is unselected. So only a selected node without a filter hides it.
    /// </summary>
    public Visibility EQIconVisibility
    {
        get
        {
            if (!CanHaveEQFilter)
            {
                return Visibility.Collapsed;
            }

            if (!IsInGroupEQMode())
            {
                return Visibility.Collapsed;
            }

            if (!HasEQFilter && IsSelected)
            {
                return Visibility.Collapsed;
            }

            return Visibility.Visible;
        }
    }

    /// <summary>
    /// Same pattern as the EQ icon, but in GroupArrayTapering mode, and also hidden when the group
    /// holds only subwoofers.
    /// </summary>
    public Visibility LACPIconVisibility
    {
        get
        {
            if (!CanHaveLACPArrayFilter)
            {
                return Visibility.Collapsed;
            }

            if (!IsInGroupArrayTaperingMode() || GroupHasAllSubs())
            {
                return Visibility.Collapsed;
            }

            if (!HasLACPArrayFilter && IsSelected)
            {
                return Visibility.Collapsed;
            }

            return Visibility.Visible;
        }
    }

    public Visibility LACPCircuitIconVisibility
    {
        get
        {
            if (!CanHaveLACPCircuitFilter)
            {
                return Visibility.Collapsed;
            }

            if (!IsInGroupArrayTaperingMode() || GroupHasAllSubs())
            {
                return Visibility.Collapsed;
            }

            if (!HasLACPCircuitFilter && IsSelected)
            {
                return Visibility.Collapsed;
            }

            return Visibility.Visible;
        }
    }

    #endregion EQ
    #endregion Public Properties

    #region Private Methods
    /// <summary>
    /// A missing state machine service yields false, not an exception.
    /// </summary>
    private bool IsInGroupEQMode()
    {
        var mode = ServiceLocator.Instance.GetService<IStateMachine>();
        return mode?.IsInMode(PMModeFunctions.GroupEQ) == true;
    }
    private bool IsInGroupArrayTaperingMode()
    {
        var mode = ServiceLocator.Instance.GetService<IStateMachine>();
        return mode?.IsInMode(PMModeFunctions.GroupArrayTapering) == true;
    }

    /// <summary>
    /// Prefers the state variable already attached to the active item. Otherwise it looks up the
    /// node by address, takes its first virtual device, then the object and state variable by id. A
    /// null at any step, or any exception in the lookup, returns false.
    /// </summary>
    protected static bool IsFilterEnabled(PEQ_Params? peq)
    {
        if (peq == null)
        {
            return false;
        }

        var sv = peq._ActiveSVI;
        if (sv == null)
        {
            return false;
        }

        if (sv.SV != null)
        {
            return IsEnabledFromSVUnitValue(sv.SV.Name, sv.SV.UnitValue);
        }

        try
        {
            var nodeAddr = sv.NodeAddr;
            var node = NodeCollectionManager.Instance.GetNodeByAddress(nodeAddr);
            if (node is null)
            {
                return false;
            }

            var objAddr = sv.ObjAddr;
            var obj = node.VirtualDevices[0].Objects[objAddr];
            if (obj is null)
            {
                return false;
            }

            var svAddr = sv.svID;
            var state = obj.StateVariables[svAddr];
            return state != null && IsEnabledFromSVUnitValue(state.Name, state.UnitValue);
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Inverts the test for bypass-type variables: a name containing "bypass" in any case is
    /// enabled at 0, any other name only at exactly 1. For example, "Bypass" with 0 gives true and
    /// "Enable" with 0.5 gives false. A null name is treated as non-bypass.
    /// </summary>
    private static bool IsEnabledFromSVUnitValue(string svName, double unitValue)
    {
        var isBypass = svName?.IndexOf("bypass", StringComparison.OrdinalIgnoreCase) >= 0;
        return isBypass ? (unitValue == 0) : (unitValue == 1);
    }

    /// <summary>
    /// True when the static group EQ mapping has this GUID and any PEQ entry, in any band array, is
    /// both active from state variables and enabled per IsFilterEnabled.
    /// </summary>
    protected static bool GroupEQMapIsActiveAndEnabled(Guid guid)
    {
        if (!EQTuningPanelViewModel.GroupEQMapping.ContainsKey(guid))
        {
            return false;
        }

        EQTuningPanelViewModel.GroupEQMapping.TryGetValue(guid, out Dictionary<int, PEQ_Params[]> dictionary);
        if (dictionary is null)
        {
            return false;
        }

        return dictionary.Values.Any(dd => dd.Any(pp => pp.IsActiveFromStateVariables && IsFilterEnabled(pp)));
    }
    #endregion Private Methods

    #region Public Methods

    /// <summary>
    /// Detect EQ and array-taper filters for this node only.
    /// Virtual so child ViewModels can override with their own logic;
    /// the base implementation does nothing.
    /// </summary>
    public virtual void DetectFilters()
    {
    }

    /// <summary>
    /// Pre-order walk: this node's detection runs before its GroupingItemViewModel children,
    /// recursively.
    /// </summary>
    public void DetectFiltersInSubTree()
    {
        DetectFilters();

        foreach (var child in this.Children.OfType<GroupingItemViewModel>())
        {
            child.DetectFiltersInSubTree();
        }
    }

    /// <summary>
    /// Unlike DetectFiltersInSubTree, this leaves the children untouched.
    /// </summary>
    public void InvalidateFilterCache()
    {
        // Re-run detection on this node.
        DetectFilters();
    }

    /// <summary>
    /// The icon visibilities depend on IsSelected, so a selection change re-raises them. The nested
    /// calls pass other names, so they do not come back into this branch.
    /// </summary>
    public override void OnPropertyChanged(string propertyName)
    {
        base.OnPropertyChanged(propertyName);
        if (propertyName == nameof(IsSelected))
        {
            this.OnPropertyChanged(nameof(EQIconVisibility));
            this.OnPropertyChanged(nameof(LACPIconVisibility));
            this.OnPropertyChanged(nameof(LACPCircuitIconVisibility));
        }
    }

    /// <summary>
    /// Lets the model recompute its name, then raises change because Name reads straight from the
    /// model.
    /// </summary>
    public void UpdateTemplateName()
    {
        Model.UpdateTemplateName();
        OnPropertyChanged(nameof(Name));
    }

    /// <summary>
    /// A blank argument falls back to ItemColor, and it returns if both are blank. A six-digit hex
    /// value gets an opaque alpha prefix before parsing, so "#3366CC" becomes "#FF3366CC". A
    /// FormatException is written to the console instead of being thrown.
    /// </summary>
    public void UpdateSelectedBrushFromItemColor(string itemcolor)
    {
        string color = !string.IsNullOrWhiteSpace(itemcolor) ? itemcolor : ItemColor;
        if (string.IsNullOrWhiteSpace(color)) return;

        try
        {
            // Ensure 8-digit ARGB for WPF
            if (System.Text.RegularExpressions.Regex.IsMatch(color, @"^#([0-9A-Fa-f]{6})$"))
                color = "#FF" + color.Substring(1); // add alpha

            var convertFromString = (Color)ColorConverter.ConvertFromString(color);
        }
        catch (FormatException)
        {
            Console.WriteLine("Invalid color format: " + color);
        }
    }
    #endregion Public Methods
}
