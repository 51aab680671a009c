namespace PMComponents
{
    /// <summary>
    /// Source ids of event log entries written by a software module rather than by a device
    /// (the first argument of TeltaNexLog.Log).
    /// </summary>
    public static class ModuleIds
    {
        /// <summary>The system itself: 0, the id the other system messages log with (LACWrapper, LoadSim).</summary>
        public const ushort System = 0;
    }
}
