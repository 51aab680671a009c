using System.Collections.Generic;
using Foundation;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// The single collection of the HiQnet objects of the loaded venue; emptied when a venue is
    /// closed or a new one started.
    /// </summary>
    public class HiQnetObjectCollectionManager : IHiQnetObjectCollectionManager
    {
        private readonly HashSet<IHiQnetObject> _objects = new HashSet<IHiQnetObject>();

        public static HiQnetObjectCollectionManager Instance { get; private set; }

        public static void CreateInstance()
        {
            if (Instance == null) Instance = new HiQnetObjectCollectionManager();
        }

        public void ClearCollection()
        {
            lock (_objects) _objects.Clear();
        }
    }
}
