/*
 * Names seven processing states; their values default to 0 through 6 in declaration order,
 * StartPrepareOnline being 0.
 */
namespace NetworkSynchronization
{
    public enum PMProcessingState
    {
        StartPrepareOnline,
        WaitForPrepareOnlineToFinish,
        SetDefaultConfig,
        StartMatchAndSyncDialog,
        ProcessSyncRequests,
        JoinSyncingThreads,
        Stop
    }
}
