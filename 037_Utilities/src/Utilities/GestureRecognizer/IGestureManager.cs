using System;

namespace Utilities.GestureRecognizer
{
    /// <summary>
    /// Reports two-finger gestures recognised on an element.
    /// </summary>
    public interface IGestureManager : IDisposable
    {
        bool HasGestureSubscribers { get; }

        event GestureEventHandler<TwoFingerTapEventArgs> TwoTapGesture;

        event GestureEventHandler<GestureDeltaArgs> GestureDelta;
    }
}
