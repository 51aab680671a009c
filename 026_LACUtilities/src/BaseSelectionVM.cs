using System;

namespace LACUtilities
{
  /// <summary>
  /// A list of option texts and the index of the selected one (-1 for none).
  /// </summary>
  public class BaseSelectionVM : BaseVM
  {
    private int _index = -1;
    public ObservableStrings Options { get; } = new ObservableStrings();
    public int Index { get { return _index; } set { if (_index == value) return; SetIndex(value); OnPropertyChanged("Index"); } }
    /// <summary>
    /// Sets the index without raising a change.
    /// </summary>
    public void SetIndex(int index) { _index = index; }
    public BaseSelectionVM()
    {
      Options.CollectionChanged += (o, e) => OnPropertyChanged(nameof(Options));
    }
  }
}
