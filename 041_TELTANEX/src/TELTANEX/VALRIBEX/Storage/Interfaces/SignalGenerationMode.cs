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
        Sine = 2
    }
}
