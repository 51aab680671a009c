namespace RALRAREX.Common
{
    /// <summary>Follows signals through a London design; asked to renumber a device's signals after its names change.</summary>
    public interface ISignalFollowingEngine
    {
        void NeedNewSignalIDs(ISoundwebLondonVirtualDevice device);
    }
}
