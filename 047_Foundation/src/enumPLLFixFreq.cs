namespace Foundation
{
    /// <summary>Whether a wireless device tunes by PLL or has fixed frequencies.</summary>
    public enum enumPLLFixFreq
    {
        PLL,
        FixFreq,
    }
}
