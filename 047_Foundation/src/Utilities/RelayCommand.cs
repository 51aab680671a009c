using System;

namespace Utilities
{
    /// <summary>
    /// LACUtilities' delegate command under the name the PM parts use: with no predicate it can
    /// always execute.
    /// </summary>
    public class RelayCommand : LACUtilities.RelayCommand
    {
        public RelayCommand(Action<object> execute) : base(execute) { }

        public RelayCommand(Action<object> execute, Predicate<object> canExecute) : base(execute, canExecute) { }
    }
}
