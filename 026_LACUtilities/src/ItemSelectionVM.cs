using System;
using System.Collections.Generic;

namespace LACUtilities
{
  /// <summary>
  /// A selection of option texts that can be switched off as a whole.
  /// </summary>
  public class ItemSelectionVM : BaseSelectionVM
  {
    private bool _enabled = true;
    public bool Enabled { get { return _enabled; } set { if (_enabled == value) return; _enabled = value; OnPropertyChanged("Enabled"); } }
    public String Value { get { return (Index >= 0 && Index < Options.Count) ? Options[Index] : String.Empty; } }
    public void SetOptionsAndIndex(IEnumerable<String> options, int index = 0)
    {
      Options.SetStrings(options);
      Index = index < Options.Count ? index : -1;
      OnPropertyChanged("Value");
    }
    /// <summary>
    /// The options are set again only when they differ from those shown; the value is then selected.
    /// </summary>
    public void SetOptionsAndValueIfDifferent(String value, IEnumerable<String> options)
    {
      if (!System.Linq.Enumerable.SequenceEqual(Options, options))
        Options.SetStrings(options);
      if (Value == value) return;
      Index = Options.IndexOf(value);
      OnPropertyChanged("Value");
    }
  }
}
