namespace RALRAREX.Common
{
    /// <summary>A virtual device of a London processor (its signal-processing configuration).</summary>
    public interface ISoundwebLondonVirtualDevice
    {
    }
}
