namespace Foundation
{
    /// <summary>
    /// Which application is running: Performance Manager sets itself at start-up; a server
    /// application handles messages a client leaves alone.
    /// </summary>
    public static class ApplicationState
    {
        public static bool IsPerformanceManager { get; private set; }

        public static bool IsServer { get; set; }

        public static void SetPerformanceManager()
        {
            IsPerformanceManager = true;
        }
    }
}
