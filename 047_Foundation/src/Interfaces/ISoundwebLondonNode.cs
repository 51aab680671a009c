namespace Foundation.Interfaces
{
    /// <summary>
    /// A London (BLU) device in the venue: it can be linked to another device through one of its
    /// virtual devices, and is taken out of safe mode when going online is cancelled.
    /// </summary>
    public interface ISoundwebLondonNode
    {
        ushort Address { get; }

        bool IsMatched { get; }

        string Name { get; }

        /// <summary>The virtual device that links this node to another device, or null when it has none.</summary>
        IVirtualDevice GetLinkingVirtualDevice();

        void SetSafeMode(bool on);
    }
}
