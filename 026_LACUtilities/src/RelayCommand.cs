/*
 * Wraps a delegate as an ICommand for binding; the command can run when no predicate was given or
 * the predicate accepts the parameter.
 */
using System;
using System.Windows.Input;

namespace LACUtilities
{
  public class RelayCommand : ICommand
  {
    readonly Action<object> _execute;
    readonly Predicate<object> _canExecute;
    public RelayCommand(Action<object> execute) : this(execute, null) {}
    public RelayCommand(Action<object> execute, Predicate<object> canExecute)
    {
      if (execute == null) throw new ArgumentNullException("execute");
      _execute = execute;
      _canExecute = canExecute;
    }
    public bool CanExecute(object parameter) { return _canExecute == null || _canExecute(parameter); }
    /// <summary>
    /// Handlers go to CommandManager.RequerySuggested, so CanExecute is re-queried whenever WPF
    /// suggests a requery, not by any call from this class.
    /// </summary>
    public event EventHandler CanExecuteChanged { add { CommandManager.RequerySuggested += value; } remove { CommandManager.RequerySuggested -= value; } }
    public void Execute(object parameter) { _execute(parameter); }
  }
}
