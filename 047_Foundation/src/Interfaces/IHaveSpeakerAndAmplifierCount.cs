namespace Foundation.Interfaces
{
    /// <summary>
    /// Read-only counts of amplifiers and speakers assigned in the venue.
    /// </summary>
    public interface IHaveSpeakerAndAmplifierCount
    {
        /// <summary>
        /// Retrieves number of amplifier assigned in venue
        /// </summary>
        int VenueAmplifierCount { get; }

        /// <summary>
        /// Retrieves number of speaker assigned in venue
        /// </summary>
        int VenueSpeakerCount { get; }
    }
}
