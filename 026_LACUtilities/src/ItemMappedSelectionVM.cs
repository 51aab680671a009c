/*
 * Keeps a selection index in step with a model value through a fixed key-to-value dictionary. A
 * model change moves Index to the matching key's position in Options, or to -1, and any other
 * property change of this object with Index in range writes the mapped value back to the model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LACUtilities;

namespace LACUtilities
{
  public class ItemMappedSelectionVM<R> : BaseSelectionVM
  {
    public R ModelValue { get { return _model.Value; }
                          set { if (Equals(ModelValue, value)) return;
                                _model.Value = value;
                                OnPropertyChanged(nameof(ModelValue)); } }
    public ItemMappedSelectionVM(IBaseInterface<R> model, Dictionary<String, R> dict)
    {
      _model = model;
      _dict = dict;
      _model.PropertyChanged += (o, e) => SetFromModel(_model.Value);
      this.PropertyChanged += (o, e) => { if (e.PropertyName != "Options" && Index >= 0 && Index < Options.Count) { _model.Value = ValueFromKey(Options[Index]);} };
    }
    private R ValueFromKey(String key)
    {
      // An option string missing from the dictionary maps to default(R).
      return _dict.ContainsKey(key) ? _dict[key] : default(R);
    }
    private void SetFromModel(R value)
    {
      if (!_dict.Values.Contains(value))
        Index = -1;
      else
      {
        var resultKey = _dict.First( c => c.Value.Equals(value)).Key;
        if (Options.Contains(resultKey))
          Index = Options.IndexOf(resultKey);
        else
          Index = -1;
      }
      OnPropertyChanged(nameof(ModelValue));
    }
    private IBaseInterface<R> _model;
    private Dictionary<String, R> _dict;
    /// <summary>
    /// Index goes to -1 and Options is emptied before the model is reset, so a model notification
    /// can only map the reset value back to -1.
    /// </summary>
    public void ClearOptionsAndIndex(R resetValue)
    {
      SetIndex(-1);
      Options.Clear();
      _model.Value = resetValue;
    }
  }
}
