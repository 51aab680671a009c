namespace Foundation.Interfaces
{
    /// <summary>
    /// Coordinates muting between the hardware mute state and signal generator playback. Mute is
    /// lifted only for a bandpass that has signal generation turned on.
    /// </summary>
    public interface IMuteMediator : IHaveDefaultState , IDependency
    {
        /// <summary>
        /// Raises from Hardware based muting state change
        /// </summary>
        void MutingChange();

        /// <summary>
        /// Raise from Signal generation change notifier
        /// </summary>
        void NotifyOfSignalGenerationChange();

        /// <summary>
        ///  Set signal generation for each bandpass
        /// </summary>
        /// <param name="bandpass">treget bandpass to set its signal generation to new value</param>
        /// <param name="status">true if signal generation should be on and mute should be off, false otherwise</param>
        void SetSignalGenerationForBandpass(object bandpass, bool status);
    }
}
