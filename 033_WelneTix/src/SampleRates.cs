namespace WelneTix
{
    /// <summary>AES output sample rates (CobraNet general object).</summary>
    public enum SampleRates : byte
    {
        fSample48k = 0,
        fSample96k = 1,
        fSample32k = 2,
        RATE_48 = fSample48k,
    }
}
