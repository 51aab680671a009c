using System;
using Foundation.Interfaces;

namespace Foundation
{
    /// <summary>
    /// The deserialization context in force: SetCoordinator puts one in place until the returned
    /// object is disposed, which restores the one before (so the scopes nest).
    /// </summary>
    public static class DeserializationGlobalService
    {
        private static readonly object _lock = new object();
        private static IDeserializationCoordinator _coordinator;

        public static IDeserializationCoordinator Coordinator
        {
            get { lock (_lock) return _coordinator; }
        }

        public static IDisposable SetCoordinator(IDeserializationCoordinator coordinator)
        {
            IDeserializationCoordinator previous;
            lock (_lock)
            {
                previous = _coordinator;
                _coordinator = coordinator;
            }
            return new Scope(previous);
        }

        private class Scope : IDisposable
        {
            private IDeserializationCoordinator _previous;
            private bool _disposed;

            public Scope(IDeserializationCoordinator previous)
            {
                _previous = previous;
            }

            public void Dispose()
            {
                if (_disposed) return;
                _disposed = true;
                lock (_lock) _coordinator = _previous;
            }
        }
    }
}
