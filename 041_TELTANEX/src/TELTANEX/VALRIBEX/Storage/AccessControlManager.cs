using Caliburn.Micro;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// The single access control manager of the application, made once at start-up (with the
    /// event aggregator and node manager where the application has them) and destroyed at exit.
    /// </summary>
    public class AccessControlManager
    {
        private AccessControlManager(IEventAggregator events, NodeCollectionManager nodeManager)
        {
            Events = events;
            NodeManager = nodeManager;
        }

        public static AccessControlManager Instance { get; private set; }

        public IEventAggregator Events { get; private set; }

        public NodeCollectionManager NodeManager { get; private set; }

        public static AccessControlManager CreateInstance()
        {
            return CreateInstance(null, NodeCollectionManager.Instance);
        }

        public static AccessControlManager CreateInstance(IEventAggregator events, NodeCollectionManager nodeManager)
        {
            if (Instance == null) Instance = new AccessControlManager(events, nodeManager);
            return Instance;
        }

        public static void DestroyInstance()
        {
            Instance = null;
        }
    }
}
