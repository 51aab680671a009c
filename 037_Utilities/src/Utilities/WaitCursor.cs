using System;
using System.Windows.Input;

namespace Utilities
{
    /// <summary>
    /// Shows the wait cursor over the whole application while it lives (use it in a using block);
    /// disposing it puts back the cursor that was shown before, so wait cursors nest.
    /// </summary>
    public class WaitCursor : IDisposable
    {
        private readonly Cursor _previous;

        public WaitCursor()
        {
            _previous = Mouse.OverrideCursor;
            Mouse.OverrideCursor = Cursors.Wait;
        }

        public void Dispose()
        {
            Mouse.OverrideCursor = _previous;
        }

        /// <summary>
        /// Runs the action (a dialog, say) with the normal cursor and then puts back the cursor
        /// shown before.
        /// </summary>
        public static void SetNormalCursorDuringExecution(Action action)
        {
            Cursor previous = Mouse.OverrideCursor;
            Mouse.OverrideCursor = null;
            try
            {
                action();
            }
            finally
            {
                Mouse.OverrideCursor = previous;
            }
        }
    }
}
