namespace Foundation.Interfaces
{
    /// <summary>
    /// There are two event pairs: sync initialization and device sync completion. Each has a wait,
    /// a set and a reset method, and each returns a bool. Check that result rather than assume the
    /// call succeeded.
    /// </summary>
    public interface IPMNetworkSyncEvents
    {
        bool IsAutoMatchDone { get;set; }

        /// <summary>Wait for the sync initialization event</summary>
        /// <returns><c>true</c> if the event was triggered</returns>
        bool WaitForSyncInitialization();

        /// <summary>Set the sync initialization event</summary>
        /// <returns><c>true</c> if the event was signaled</returns>
        bool SetSyncInitializationEvent();

        /// <summary>Reset the sync initialization event</summary>
        /// <returns><c>true</c> if the event was reset</returns>
        bool ResetSyncInitializationEvent();

        /// <summary>Wait for the device sync complete event</summary>
        /// <returns><c>true</c> if the event was triggered</returns>
        bool WaitForDeviceSyncCompletion();

        /// <summary>Set the device sync complete event</summary>
        /// <returns><c>true</c> if the event was signaled</returns>
        bool SetDeviceSyncCompletionEvent();

        /// <summary>Reset the device sync complete event</summary>
        /// <returns><c>true</c> if the event was reset</returns>
        bool ResetDeviceSyncCompletionEvent();
    }
}
