using Foundation;

namespace PMShell
{
    /// <summary>
    /// Holds back the venue explorer's refreshes (SuspendActionType.BlockRefresh) while a venue is
    /// loaded or cleared, until disposed. With suspend false nothing is held.
    /// </summary>
    public class VERefreshSuspendAction : SuspendAction
    {
        public VERefreshSuspendAction(bool suspend) : base(SuspendActionType.BlockRefresh)
        {
            if (!suspend)
                Dispose();
        }
    }
}
