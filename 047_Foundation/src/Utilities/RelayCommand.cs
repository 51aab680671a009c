using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace Utilities
{
    /// <summary>
    /// LACUtilities' delegate command under the name the PM parts use: with no predicate it can
    /// always execute.
    /// </summary>
    public class RelayCommand : LACUtilities.RelayCommand, ICommand, IDisposable
    {
        private readonly List<EventHandler> _handlers = new List<EventHandler>();

        public RelayCommand(Action<object> execute) : base(execute) { }

        public RelayCommand(Action<object> execute, Predicate<object> canExecute) : base(execute, canExecute) { }

        /// <summary>Hooked to WPF's requery as the base does, and remembered so Dispose can unhook them.</summary>
        public new event EventHandler CanExecuteChanged
        {
            add { base.CanExecuteChanged += value; lock (_handlers) _handlers.Add(value); }
            remove { base.CanExecuteChanged -= value; lock (_handlers) _handlers.Remove(value); }
        }

        /// <summary>Unhooks every CanExecuteChanged handler still attached.</summary>
        public void Dispose()
        {
            EventHandler[] handlers;
            lock (_handlers)
            {
                handlers = _handlers.ToArray();
                _handlers.Clear();
            }
            foreach (EventHandler handler in handlers)
                base.CanExecuteChanged -= handler;
        }
    }
}
