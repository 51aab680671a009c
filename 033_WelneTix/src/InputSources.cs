namespace WelneTix
{
    /// <summary>Source a channel takes its audio from, singly or as a pair.</summary>
    public enum InputSources : byte
    {
        None = 0,
        Analog1 = 1,
        Analog2 = 2,
        Analog1plus2 = 3,
        AES1 = 4,
        AES2 = 5,
        AES1plus2 = 6,
        Network1 = 7,
        Network2 = 8,
        Network1plus2 = 9,
    }
}
