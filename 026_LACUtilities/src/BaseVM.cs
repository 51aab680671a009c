using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace LACUtilities
{
  /// <summary>
  /// Base of the view models: raises PropertyChanged for the name its setters pass.
  /// </summary>
  public class BaseVM : INotifyPropertyChanged
  {
    public event PropertyChangedEventHandler PropertyChanged;
    public virtual void OnPropertyChanged([CallerMemberName] String propertyName = "") { PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName)); }
  }
}
