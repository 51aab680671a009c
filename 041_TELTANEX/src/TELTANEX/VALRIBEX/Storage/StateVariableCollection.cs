using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// The state variables of an object, keyed by their ID.
    /// </summary>
    public class StateVariableCollection : IEnumerable
    {
        private readonly Dictionary<ushort, StateVariable> _byId = new Dictionary<ushort, StateVariable>();
        private readonly List<StateVariable> _inserted = new List<StateVariable>();

        public event SVAddedHandler SVAdded;
        public event SVRemovedHandler SVRemoved;

        public int Count { get { return _inserted.Count; } }

        /// <summary>The state variables in insert order.</summary>
        public StateVariableList Collection { get { return new StateVariableList(_inserted); } }

        public IEnumerable<StateVariable> IDOrderedCollection { get { return _inserted.OrderBy(sv => sv.ID); } }

        public StateVariable this[ushort id]
        {
            get
            {
                StateVariable sv;
                return _byId.TryGetValue(id, out sv) ? sv : null;
            }
        }

        public StateVariable this[int id] { get { return this[(ushort)id]; } }
        public StateVariable this[uint id] { get { return this[(ushort)id]; } }

        /// <summary>Adds or replaces the state variable with the same ID.</summary>
        public void Add(StateVariable sv)
        {
            StateVariable old;
            if (_byId.TryGetValue(sv.ID, out old)) _inserted.Remove(old);
            _byId[sv.ID] = sv;
            _inserted.Add(sv);
            if (SVAdded != null) SVAdded(sv);
        }

        public bool Remove(ushort id)
        {
            StateVariable sv;
            if (!_byId.TryGetValue(id, out sv)) return false;
            _byId.Remove(id);
            _inserted.Remove(sv);
            if (SVRemoved != null) SVRemoved(sv);
            return true;
        }

        /// <summary>Removes every state variable, telling SVRemoved of each.</summary>
        public void Clear()
        {
            foreach (StateVariable sv in _inserted.ToArray()) Remove(sv.ID);
        }

        public bool Contains(ushort id)
        {
            return _byId.ContainsKey(id);
        }

        public IEnumerator GetEnumerator()
        {
            return _inserted.GetEnumerator();
        }

        public void Dispose()
        {
            foreach (StateVariable sv in _inserted) sv.Dispose();
            _inserted.Clear();
            _byId.Clear();
        }
    }

    /// <summary>A copy of the state variables of a collection, counted as a list (Count) or an array (Length).</summary>
    public class StateVariableList : List<StateVariable>
    {
        public StateVariableList(IEnumerable<StateVariable> svs)
            : base(svs)
        {
        }

        public int Length
        {
            get { return Count; }
        }
    }
}
