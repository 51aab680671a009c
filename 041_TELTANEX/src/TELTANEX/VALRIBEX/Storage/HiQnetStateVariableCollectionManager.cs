using System.Collections.Generic;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// The single collection of the state variables of the loaded venue; emptied when a venue is
    /// closed or a new one started.
    /// </summary>
    public class HiQnetStateVariableCollectionManager : IHiQnetStateVariableCollectionManager
    {
        private readonly HashSet<StateVariable> _stateVariables = new HashSet<StateVariable>();

        public static HiQnetStateVariableCollectionManager Instance { get; private set; }

        public static void CreateInstance()
        {
            if (Instance == null) Instance = new HiQnetStateVariableCollectionManager();
        }

        public void ClearCollection()
        {
            lock (_stateVariables) _stateVariables.Clear();
        }
    }
}
