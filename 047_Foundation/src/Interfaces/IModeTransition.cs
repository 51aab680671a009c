namespace Foundation.Interfaces
{
    /// <summary>
    /// Available in VIEW|CONFIGURE and MEASURE mode switch controll
    /// </summary>
    public interface IModeTransition
    {
        /// <summary>
        /// Moves to the next or previous mode, or enters the current one.
        /// </summary>
        void Handle(ModeTransitionType type);

        /// <summary>
        /// Carries out the first transition whose mode passes the filter; false when none can.
        /// </summary>
        bool TryExecuteFirstValid(System.Predicate<System.Enum> modeFilter);
    }
}
