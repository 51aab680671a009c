/*
 * Routes selection changes from a source object to the listeners registered for it. Each
 * registration is one-way, from a source to its listeners. To link two objects both ways, each
 * must be registered as a source. UnRegister also removes these reverse links, so a listener that
 * is left with no listeners of its own is dropped too.
 */
using System.Collections.Generic;
using System.Linq;
using PMComponents.Interfaces;

namespace PMComponents.SystemGroupFormat
{
    public class SGFSelectionMediator : ISGFSelectionMediator
    {
        #region Fields

        private readonly Dictionary<IHandleSGFSelection, List<IHandleSGFSelection>> _collection = new Dictionary<IHandleSGFSelection, List<IHandleSGFSelection>>();

        #endregion Fields

        #region Methods

        /// <summary>
        /// Replaces any earlier listener list for the source with a new list built from the given
        /// listeners. Calling it again for the same source overwrites the list rather than adding
        /// to it, and calling it with no listeners leaves an empty list.
        /// </summary>
        public void Register(IHandleSGFSelection source, params IHandleSGFSelection[] listeners)
        {
            if (!_collection.ContainsKey(source))
            {
                _collection.Add(source, null);
            }
            _collection[source] = listeners.ToList();
        }

        /// <summary>
        /// Passes the flag to each listener of the source in the order they were registered; a
        /// source that was never registered is ignored.
        /// </summary>
        public void SetSelection(IHandleSGFSelection source, bool isSelected)
        {
            if (_collection.ContainsKey(source))
            {
                foreach (IHandleSGFSelection listener in _collection[source])
                {
                    listener.Handle(isSelected);
                }
            }
        }

        /// <summary>
        /// With no argument, forgets every registration. For example, after Register(A, B) and
        /// Register(B, A), UnRegister(A) removes A from B's list. Because that list is now empty,
        /// B's entry is removed, and then A's entry is removed.
        /// </summary>
        public void UnRegister(IHandleSGFSelection source = null)
        {
            if (source == null)
            {
                _collection.Clear();
                return;
            }
            if (_collection.ContainsKey(source))
            {
                foreach (IHandleSGFSelection listener in _collection[source])
                {
                    if (_collection.ContainsKey(listener) && _collection[listener].Contains(source))
                    {
                        _collection[listener].Remove(source);
                        if (_collection[listener].Count == 0)
                        {
                            _collection.Remove(listener);
                        }
                    }
                }
                _collection.Remove(source);
            }
        }

        #endregion Methods
    }
}
