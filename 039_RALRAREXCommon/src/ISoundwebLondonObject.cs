namespace RALRAREX.Common
{
    /// <summary>An object of a London processor, which knows the virtual device it belongs to.</summary>
    public interface ISoundwebLondonObject
    {
        ISoundwebLondonVirtualDevice SoundwebVirtualDevice { get; }
    }
}
