using System;

namespace Utilities.GestureRecognizer
{
    /// <summary>
    /// Two fingers touched and lifted without moving.
    /// </summary>
    public class TwoFingerTapEventArgs : EventArgs
    {
    }
}
