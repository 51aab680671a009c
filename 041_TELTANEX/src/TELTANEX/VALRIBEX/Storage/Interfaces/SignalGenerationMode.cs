namespace TELTANEX.VALRIBEX.Storage.Interfaces
{
    /// <summary>
    /// Explicit values pin each test signal type to a fixed number, so reordering members never
    /// changes stored or transmitted values.
    /// </summary>
    public enum SignalGenerationMode
    {
        White = 0,
        Pink = 1,
        Sine = 2,
        /// <summary>No test signal.</summary>
        Off = 3,
        /// <summary>The signal goes to the channels of the assigned (selected) bandpasses.</summary>
        BandpassAssigned = 4
    }
}
