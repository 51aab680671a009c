/*
 * Keeps a list of choices whose display strings come from each value's GetDescription, and keeps
 * the selected string, the selected value and an optional model in step. Setting Value looks the
 * string up and writes the mapped value to the model; setting ModelValue looks the value up and
 * selects its string. A string or value not in the list clears the selection and writes
 * default(R). SetOptions replaces the list and selects a value, Clear empties everything, and
 * visibility and enabling follow the option count.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using LACUtilities;

namespace LACUtilities
{
  public class ItemCollection<R> : INotifyPropertyChanged
  {
    /// <summary>
    /// When null, as with the parameterless constructor, ModelValue is read back from the
    /// dictionary using the current Value instead.
    /// </summary>
    private readonly IBaseInterface<R> _model;
    /// <summary>
    /// True only while SetOptions or Clear run, so a Value assignment made by a handler reacting to
    /// those changes does not raise ValueChanged.
    /// </summary>
    private bool _SuppressNotification;
    private Dictionary<String, R> _dict = new Dictionary<String, R>();
    public ItemCollection () : this(null) { }

    public event PropertyChangedEventHandler PropertyChanged;
    public event EventHandler ValueChanged;

    public ObservableStrings Options { get; } = new ObservableStrings();
    public IEnumerable<R> OptionValues { get { return _dict.Values; } }

    public R ModelValue { get {return GetModelValue();} set { if (Equals(ModelValue, value)) return; ModelValueChanged(value); OnPropertyChanged("ModelValue"); } }
    private String _Value = string.Empty;
    public String Value { get { return _Value; }
                          set { if (String.Equals(_Value, value, StringComparison.Ordinal)) return;
                                SetValue(value);
                                if (!_SuppressNotification) RaiseValueChanged();
                                OnPropertyChanged("Index");
                                OnPropertyChanged("Value"); } }

    /// <summary>
    /// Hidden with no options; IsEnabled below also needs at least two, since a single option
    /// leaves nothing to choose.
    /// </summary>
    public bool IsVisible { get { return Options.Count > 0 && _IsVisible; }
                            set { if (_IsVisible == value) return;
                                  _IsVisible = value;
                                  OnPropertyChanged("IsVisible"); } }
    private bool _IsVisible = true;

    public bool IsEnabled { get { return Options.Count > 1 && _IsEnabled; }
                            set { if (_IsEnabled == value) return;
                                  _IsEnabled = value;
                                  OnPropertyChanged("IsEnabled"); } }
    private bool _IsEnabled = true;

    /// <summary>
    /// Gives -1 when Value is empty or not among the options.
    /// </summary>
    public int Index { get { return Options.IndexOf(Value); } }
    public void SetOptions(IEnumerable<R> options, R value)
    {
      _SuppressNotification = true;
      if (options != null && options.Any())
      {
        // Duplicate descriptions make ToDictionary throw, so each option must describe itself
        // uniquely; a null value selects the first option.
        _dict = options.ToDictionary(k => k.GetDescription(), v => v);
        Options.SetStrings(_dict.Keys);
        if (value == null)
          value = options.First();
        SetValue(value.GetDescription());
      }
      else
      {
        _dict.Clear();
        Options.Clear();
      }
      _SuppressNotification = false;
      OnPropertyChanged("IsEnabled");
      OnPropertyChanged("IsVisible");
    }
    public void Clear()
    {
      _SuppressNotification = true;
      _dict.Clear();
      Options.Clear();
      _Value = String.Empty;
      _SuppressNotification = false;
      OnPropertyChanged("Value");
      OnPropertyChanged("IsEnabled");
      OnPropertyChanged("IsVisible");
    }
    //force refresh of UI values
    public void Refresh()
    {
      OnPropertyChanged("ModelValue");
      OnPropertyChanged("Value");
      OnPropertyChanged("IsEnabled");
      OnPropertyChanged("IsVisible");
    }

    public ItemCollection(IBaseInterface<R> model)
    {
      _model = model;
      _dict = new Dictionary<String, R>();
      // Changes to the option list are forwarded as an "Options" property change so bindings to it
      // refresh.
      this.Options.CollectionChanged += (o, e) => { OnPropertyChanged(nameof(Options));};
    }
    private void ModelValueChanged(R value)
    {
      var modelValue = GetModelValue();
      if (modelValue == null || !modelValue.Equals(value))
      {
        if (_dict.Values.Any(v => v.Equals(value)))
        {
          // With two keys mapped to equal values, whichever matching entry the dictionary
          // enumerates first becomes the selected string.
          _Value = _dict.First( d => d.Value.Equals(value)).Key;
          SetModelValue(value);
        }
        else
        {
          _Value = String.Empty;
          SetModelValue();
        }
        OnPropertyChanged("ModelValue");
        OnPropertyChanged("Value");
      }
    }

    private bool SetValue(String value)
    {
      var changed = false;
      if (_Value != value)
      {
        // A blank or unknown string clears the selection and writes default(R) to the model; the
        // result is true only when a known option was selected.
        if (!String.IsNullOrWhiteSpace(value) && _dict.ContainsKey(value))
        {
          _Value = value;
          SetModelValue(_dict[value]);
          changed = true;
        }
        else
        {
          _Value = String.Empty;
          SetModelValue();
        }
        OnPropertyChanged("ModelValue");
        OnPropertyChanged("Value");
      }
      return changed;
    }

    private void SetModelValue(R value = default(R))
    {
      if (_model != null)
        _model.Value = value;
    }
    private R GetModelValue()
    {
      R result = default(R);
      if (_model != null)
        result = _model.Value;
      else if (_dict.ContainsKey(Value))
        result = _dict[Value];
      return result;
    }

    protected virtual void RaiseValueChanged() { ValueChanged?.Invoke(this, EventArgs.Empty); }
    private void OnPropertyChanged(String propertyName) { if (PropertyChanged == null || String.IsNullOrWhiteSpace(propertyName)) return;
                                                          PropertyChanged(this, new PropertyChangedEventArgs(propertyName)); }
  }
}
