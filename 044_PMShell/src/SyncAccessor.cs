using System.ComponentModel;

namespace PMShell
{
    /// <summary>
    /// The application's one ISynchronizeInvoke (the UI thread's), set while the storage module
    /// loads and released when the composition root is destroyed.
    /// </summary>
    public static class SyncAccessor
    {
        public static ISynchronizeInvoke Instance { get; private set; }

        public static void InitializeInstance(ISynchronizeInvoke syncObject)
        {
            Instance = syncObject;
        }

        public static void Release()
        {
            Instance = null;
        }
    }
}
