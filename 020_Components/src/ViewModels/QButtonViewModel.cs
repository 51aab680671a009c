/*
 * Drives a two-state button control over a discrete list of ButtonItems. The list starts as ON and
 * OFF entries, taken from the primary parameter's SV when one exists, and selecting a value sets
 * the current item and IsChecked. Outside storage or editor updates, changing IsChecked steps to
 * the next item in the list and wraps at the end, so the button toggles. A click runs the optional
 * ClickAction and then the system functions whose on/off flag matches the checked state. The
 * system function list also sets the control's attach mode, which is re-assessed whenever a
 * function's connection changes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Input;
using Caliburn.Micro;
using Components.Interfaces;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Controls.SystemControlFunctions;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.WPFControls;

using Utilities;

namespace Components.ViewModels
{
  public class QButtonViewModel : QDiscreteViewModel, ISystemFunctionCommand, ISystemFunctionSupport, IHaveMouseDownCallbackOnSelectionCanvas
  {
    bool _isChecked = false;
    private bool _showLabel;
    bool _showDropShadow = true;
    /// <summary>
    /// Last item chosen by Select or by the toggle. Select falls back to it when it finds no match,
    /// and the IsChecked setter re-applies it or advances from it.
    /// </summary>
    DiscreteItem _currentItem;

    double _currentValue;   //  backup number for re-select after item list set

    bool _updateFromEditor;   // used to control the IsChecked behavior when the list if set

    /// <summary>
    /// Raw labels as entered, kept index-aligned with _items, whose labels hold the slug-parsed
    /// text. ItemsClone hands these raw labels back to editors.
    /// </summary>
    List<String> _unsluggedLabels = new List<String>();


    /// <summary>Shows the button in its own colours even while the device is in alert.</summary>
    [Browsable(false)]
    public bool OverrideAlert { get; set; }

    #region CTORs

    public QButtonViewModel(IQMultiParameterModel model)
      : base(model)
    {
      Foreground = Brushes.White;


    }

    #endregion

    /// <summary>
    /// Returns a ButtonItem because ItemsClone and UpdateItems cast every list entry to ButtonItem.
    /// </summary>
    public override DiscreteItem CreateEmptyItem()
    {

      return new ButtonItem();
    }

    protected override void LoadList()
    {
      //  Call this only once at initialisation time
      if (_items.Count != 0)
        return;

      // The defaults are OFF=0 and ON=1. When an SV is present, their labels and values are
      // replaced by the SV's unit positions 0 and 1.
      ButtonItem offItem = new ButtonItem(Colors.Gray, "OFF", "Control Label", 0);
      ButtonItem onItem = new ButtonItem(Colors.Green, "ON", "Control Label", 1);

      if (Primary.SV != null)
      {
        //  use the corresponding SV, but correct for specific default list preference

        double offValue = Convert.ToDouble(Primary.SV.UnitPosToVal(0));
        String offLabel = Primary.SV.UnitPosToString(0, Primary.SV.UnitType,
                                                 Primary.SV.UnitStringFormat, true);

        offItem.Label = offLabel;
        offItem.Value = offValue;

        double onValue = Convert.ToDouble(Primary.SV.UnitPosToVal(1));
        String onLabel = Primary.SV.UnitPosToString(1, Primary.SV.UnitType,
                                                 Primary.SV.UnitStringFormat, true);
        onItem.Label = onLabel;
        onItem.Value = onValue;
      }

      // ON is added first. With the two defaults, the toggle in IsChecked moves ON (index 0) to
      // OFF (index 1) and OFF back to ON.
      _items.Add(onItem);
      _items.Add(offItem);

      //  these are apart from what gets serialized


      _unsluggedLabels.Add(onItem.Label);
      _unsluggedLabels.Add(offItem.Label);

    }








    /// <summary>
    /// Only a match made while Primary.SV exists updates the current item, the checked state and
    /// the stored value. Otherwise the previous _currentItem is returned, which may be null before
    /// any selection. IsChecked follows Convert.ToBoolean, so 0 gives false and 1 or 0.5 give true.
    /// </summary>
    protected override DiscreteItem Select(double value)
    {
      var item = base.Select(value);

      if (item != null && this.Primary != null && this.Primary.SV != null)
      {
        _currentItem = item;
        this.IsChecked = Convert.ToBoolean(value);
        _currentValue = value;

      }
      else

        item = _currentItem;

      return item;
    }








    [Browsable(false)]
    public bool IsChecked
    {
      get
      {
        return _isChecked;
      }
      set
      {
        if (_isChecked != value)
        {
          _isChecked = value;

          // On the toggle path, IndexOf returns -1 for an item that is not in the list, so that
          // case selects index 0. With three items and the current one at index 2, 3 is not below
          // 3, so the selection wraps to 0.
          if (!_updateFromStorage && !_updateFromEditor && _items.Count > 0)
          {
            // if the Virtual IO operator uses this, then assume it's a toggle mechanism
            var select_ix = _items.IndexOf(_currentItem);
            select_ix = select_ix + 1 < _items.Count ? select_ix + 1 : 0;

            SelectedItem = _items[select_ix];
            _currentItem = SelectedItem;


          }
          else
          {
            // During storage or editor updates, the setter only re-applies the current item, so
            // the list does not advance.
            SelectedItem = _currentItem;

          }

          OnPropertyChanged("IsChecked");
        }
      }

    }





    [Category("Appearance"), DisplayName("Show Label")]
    [Description("Whether or not to show a text-based label below this button.")]
    public bool ShowLabel
    {
      get
      {
        return _showLabel;
      }

      set
      {
        _showLabel = value;
        // Always update the UI Graphics!!
        OnPropertyChanged("ShowLabel");

      }
    }

    [Category("Appearance"), DisplayName("Show Drop Shadows")]
    [Description("Whether or not to show drop shadows below the text of the button.")]
    public bool ShowDropShadow
    {
      get { return _showDropShadow; }
      set
      {
        _showDropShadow = value;
        OnPropertyChanged("ShowDropShadow");
      }
    }


    #region System Functions

    private List<SystemFunction> _systemFunctions = new List<SystemFunction>();

    /// <summary>
    /// Matching functions are gathered first and then executed in list order. Passing true runs the
    /// on-functions and false runs the off-functions.
    /// </summary>
    private void ExecuteSystemFunction(bool isOnFunction)
    {
      var systemFunctions = new List<SystemFunction>();

      foreach (var systemFunction in _systemFunctions)
      {
        if (systemFunction.IsOnFunction == isOnFunction)
          systemFunctions.Add(systemFunction);
      }

      foreach (SystemFunction systemFunction in systemFunctions)
      {
        systemFunction.Execute();
      }
    }


    [Browsable(false)]
    public List<SystemFunction> OnSystemFunctions
    {
      get
      {
        var systemFunctions = new List<SystemFunction>();

        if (_systemFunctions != null)
        {
          foreach (var systemFunction in _systemFunctions)
          {
            if (systemFunction != null && systemFunction.IsOnFunction)
              systemFunctions.Add(systemFunction);
          }
        }

        return systemFunctions;
      }
    }


    [Browsable(false)]
    public List<SystemFunction> OffSystemFunctions
    {
      get
      {
        var systemFunctions = new List<SystemFunction>();

        foreach (var systemFunction in _systemFunctions)
        {
          if (!systemFunction.IsOnFunction)
            systemFunctions.Add(systemFunction);
        }

        return systemFunctions;
      }
    }


    [Browsable(false)]
    public override ObservableCollection<DiscreteItem> ItemsClone
    {
      get
      {
        ObservableCollection<DiscreteItem> itemsClone = new ObservableCollection<DiscreteItem>();

        int i = -1;

        // Rebuilds each item with the raw label at the same index in _unsluggedLabels, so both
        // lists must keep the same length and order.
        foreach (ButtonItem buttonItem in _items)
        {
          itemsClone.Add(new ButtonItem(buttonItem.Display, buttonItem.Caption,
                                        _unsluggedLabels[++i], buttonItem.Value));
        }
        return itemsClone;
      }
    }



    /// <summary>
    /// Every entry must be a ButtonItem, or the foreach cast throws. The stored label is
    /// slug-parsed against Primary while the raw text goes to _unsluggedLabels, which keeps the two
    /// lists aligned for ItemsClone.
    /// </summary>
    public override void UpdateItems(ICollection<DiscreteItem> list)
    {
      _items.Clear();
      _unsluggedLabels.Clear();

      foreach (ButtonItem item in list)
      {
        var parsed_label = _sviService.SlugParse(item.Label, Primary);

        _unsluggedLabels.Add(item.Label);
        _items.Add(new ButtonItem(item.Display, item.Caption, parsed_label, item.Value));

      }

      // _updateFromEditor stops the IsChecked setter from toggling while the previous value is
      // re-selected in the new list. The SelectedItem change is raised by hand because the backing
      // field is written directly.
      _updateFromEditor = true;
      _selectedItem = Select(_currentValue);
      OnPropertyChanged("SelectedItem");
      _updateFromEditor = false;

    }




    [Category("System Functions"), DisplayName("System Functions"), Description("Assigns specific system operations to be performed when the button is pressed.")]
    [Editor("TELTANEX.VALRIBEX.WPFControls.SystemFunctionEditor", typeof(UITypeEditor))]
    [TypeConverter(typeof(SystemFunctionConverter))]
    [DefaultValue((string)null)]
    public List<SystemFunction> SystemFunctions
    {
      get { return _systemFunctions; }
      set
      {
        // The old functions are unhooked and disposed before the list is replaced. A null value
        // becomes an empty list.
        foreach (var systemFunction in _systemFunctions)
        {
          systemFunction.ConnectionChanged -= SystemFunction_ConnectionChanged;
          systemFunction.Dispose();
        }

        if (value == null)
          _systemFunctions = new List<SystemFunction>();
        else
          _systemFunctions = value;

        // The attach mode is assessed before handlers are hooked, and functions of type NONE get
        // no ConnectionChanged handler.
        AssessControlAttachMode();

        foreach (var systemFunction in _systemFunctions)
        {
          if (systemFunction.Type != SystemFunctionType.NONE)
            systemFunction.ConnectionChanged += SystemFunction_ConnectionChanged;
        }
      }
    }

    /// <summary>
    /// Disposes every system function and the click command, and drops the click action before the
    /// base cleanup.
    /// </summary>
    protected override void OnDispose()
    {
      foreach (var systemFunction in _systemFunctions)
      {
        systemFunction.Dispose();
      }

      if (_clickCommand != null)
      {
        _clickCommand.Dispose();
        _clickCommand = null;
      }

      if (_clickAction != null) _clickAction = null;

      base.OnDispose();
    }

    //  This is a bit of a hack, but to make the panel switch work both at runtime,
    //  and after reloading from file, for every System Function
    //  we'll need to convert the panel names to IDs just after load.


    public void UpdatePanelSystemFunctions()
    {
      // A non-empty PanelName marks a function that has not been converted yet. Clearing the name
      // after storing the ID makes repeat calls skip that function.
      foreach (var f in _systemFunctions)
      {
        if (f.Type == SystemFunctionType.SET_PANEL ||
            f.Type == SystemFunctionType.VENUE_SWITCH_TARGET)
        {
          // if we haven't already converted the panel names
          if (!String.IsNullOrEmpty(f.PanelName))
          {
            f.PanelId = PanelPreset.PanelIdFromName(f.PanelName);
            f.PanelName = "";
          }
        }

      }

    }





    /// <summary>
    /// Any unconnected function other than NONE gives EditOnlyOffline and ends the scan. With none
    /// connected (an empty list or all NONE), the mode becomes Normal unless it is already
    /// AlwaysOffline. A list with only connected functions gives AlwaysOffline.
    /// </summary>
    protected override void AssessControlAttachMode()
    {
      base.AssessControlAttachMode();

      bool unconnectedSystemFunctionFound = false;
      bool connectedSystemFunctionFound = false;

      if (_systemFunctions != null && _systemFunctions.Count > 0)
      {
        foreach (var systemFunction in _systemFunctions)
        {
          if (systemFunction.Type != SystemFunctionType.NONE)
          {
            if (systemFunction.IsConnected)
              connectedSystemFunctionFound = true;
            else
            {
              unconnectedSystemFunctionFound = true;
              break;
            }
          }
        }
      }

      if (unconnectedSystemFunctionFound)
        AttachMode = ControlAttachMode.EditOnlyOffline;
      else if (!connectedSystemFunctionFound && AttachMode != ControlAttachMode.AlwaysOffline)
        AttachMode = ControlAttachMode.Normal;
      else
        AttachMode = ControlAttachMode.AlwaysOffline;
    }

    private void SystemFunction_ConnectionChanged(bool connected)
    {
      AssessControlAttachMode();
    }

    #endregion

    #region ICommands

    RelayCommand _clickCommand;
    [Browsable(false)]
    public ICommand ClickCommand
    {
      get
      {
        // Created on first access and disposed in OnDispose. Each execution ignores its parameter
        // and calls Click.
        if (_clickCommand == null)
        {
          _clickCommand = new RelayCommand((param) =>
                                               {
                                                 Click();
                                               });
        }

        return _clickCommand;
      }
    }

    /// <summary>
    /// Which system functions run depends on _isChecked at the moment of the call.
    /// </summary>
    void Click()
    {
      if (ClickAction != null)
      {
        ClickAction.Invoke();
      }

      ExecuteSystemFunction(this._isChecked);
    }

    Action _clickAction;
    [Browsable(false)]
    public Action ClickAction
    {
      get { return _clickAction; }
      set { _clickAction = value; }
    }


    #endregion

    #region IHaveMouseDownCallbackOnSelectionCanvas Implementation



    /// <summary>
    /// IsChecked is flipped before Click, so a press that turns the button on runs the
    /// on-functions. The method always returns false.
    /// </summary>
    public virtual bool HandleSelectionCanvasMouseDown(MouseButtonEventArgs e)
    {
      IsChecked = !IsChecked; //toggle button press here;

      Click();

      return false;

    }

    #endregion
  }
}
