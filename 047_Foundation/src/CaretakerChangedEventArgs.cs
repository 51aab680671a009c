using System;

namespace Foundation
{
    /// <summary>
    /// The venue's changed (dirty) state after a change of the caretaker.
    /// </summary>
    public class CaretakerChangedEventArgs : EventArgs
    {
        public CaretakerChangedEventArgs(bool isDirty)
        {
            IsDirty = isDirty;
        }

        public bool IsDirty { get; private set; }
    }
}
