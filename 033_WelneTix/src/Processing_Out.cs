namespace WelneTix
{
    /// <summary>State variable ids of the processing output block that the crossover panels write.</summary>
    public static class Processing_Out
    {
        public const ushort MixGainA = 3;
        public const ushort MixGainB = 4;
    }

    /// <summary>How a processing output takes its mix gains (its MixGainA/MixGainB state variables).</summary>
    public enum MixGainBehaviours : byte
    {
        Off = 0,
        OnMix = 1,
        OnSum = 2,
    }
}
