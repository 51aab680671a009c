using System;

namespace Foundation.Interfaces
{
    /// <summary>
    /// Releases objects at their end: owners subscribe a release callback for an object, Reap
    /// calls it, and an owner that released the object itself marks it done.
    /// </summary>
    public interface IGrimReaper
    {
        void SubscribeForFuneralInvitation(object doomed, Action<object> invitation);

        void MarkAsAlreadyDone(object doomed, Action<object> invitation);

        void Reap(object doomed);
    }
}
