namespace PrinoMex
{
    /// <summary>Node class ids of the MCH products; KV2 is the eight-channel one.</summary>
    public enum ZClassIds : ushort
    {
        KV2 = 33,
    }
}
