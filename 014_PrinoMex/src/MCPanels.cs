namespace PrinoMex
{
    /// <summary>Panel list of an MCH object address (its first byte); Edit opens one panel per list.</summary>
    public enum MCPanels : byte
    {
        AnalogInputs = 1,
        CobraNetInputs = 2,
        General = 3,
        InputProcessing = 4,
        SpeakerProcessing = 5,
        Load = 6,
        Foldback = 7,
        SignalGenerator = 8,
        Amp = 9,
        SourceRouting = 10,
    }
}
