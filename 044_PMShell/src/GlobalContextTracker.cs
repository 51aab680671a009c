/*
 * Keeps a list of declared contexts: DeclareContext adds one and returns a scope, and disposing
 * that scope removes the context from the list and then disposes it. Each change to the list is
 * made under its lock, so contexts can be declared and ended from different threads.
 */
using System;
using System.Collections.Generic;
using TELTANEX.VALRIBEX.Controls.Interfaces;

namespace PMShell
{
    /// <summary>
    /// The application's context tracker: each declared context stays in force until its scope
    /// is disposed, which also disposes the context.
    /// </summary>
    public class GlobalContextTracker : IGlobalContextTracker
    {
        private readonly List<IDisposable> _contexts = new List<IDisposable>();

        public IDisposable DeclareContext<T>(T context) where T : IDisposable
        {
            lock (_contexts)
                _contexts.Add(context);
            return new Scope(this, context);
        }

        private void End(IDisposable context)
        {
            lock (_contexts)
                _contexts.Remove(context);
            context.Dispose();
        }

        private class Scope : IDisposable
        {
            private readonly GlobalContextTracker _tracker;
            private IDisposable _context;

            public Scope(GlobalContextTracker tracker, IDisposable context)
            {
                _tracker = tracker;
                _context = context;
            }

            public void Dispose()
            {
                // Clearing _context after the first call makes a second Dispose of the same scope
                // do nothing, so the context is removed and disposed only once.
                if (_context == null) return;
                _tracker.End(_context);
                _context = null;
            }
        }
    }
}
