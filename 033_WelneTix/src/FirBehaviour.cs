namespace WelneTix
{
    /// <summary>What a FIR filter block does (its Behaviour state variable).</summary>
    public enum FirBehaviour : byte
    {
        Off = 0,
        LowPass = 1,
        HighPass = 2,
        BandPass = 3,
    }

    /// <summary>State variable ids of the FIR filter block.</summary>
    public enum FirFilterSV : ushort
    {
        Frequency = 1,
        Latency = 8,
        Behaviour = 9,
    }

    /// <summary>The FIR filter block's state variable ids as the ushort SetSVValue and the state variable list take.</summary>
    public static class Filter
    {
        public const ushort Frequency = (ushort)FirFilterSV.Frequency;
        public const ushort Behaviour = (ushort)FirFilterSV.Behaviour;
    }
}
