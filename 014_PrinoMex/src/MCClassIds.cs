namespace PrinoMex
{
    /// <summary>Class ids of MCH processing objects whose variables get buddies and filter-type rules.</summary>
    public enum MCClassIds : ushort
    {
        InputEQ = 16,
        SpeakerProcessingMaster = 50,
        ChannelOutput = 51,
        IPLimiters = 52,
        SPLimiters = 53,
        CrossoverFilters = 54,
    }
}
