using System.ComponentModel;

namespace LACUtilities
{
  /// <summary>
  /// A model value a view model reads and writes, raising PropertyChanged when it changes.
  /// </summary>
  public interface IBaseInterface<T> : INotifyPropertyChanged
  {
    T Value { get; set; }
  }
}
