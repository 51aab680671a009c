namespace Foundation.Interfaces
{
    /// <summary>
    /// Which labels the venue surface shows on its items.
    /// </summary>
    public interface IVenueDisplayOptions
    {
        bool IsShowingContainerIDs { get; }

        bool IsShowingContainerNames { get; }

        bool IsShowingDeviceNames { get; }

        bool IsShowingHiQnetAddresses { get; }

        bool IsShowingIPAddresses { get; }
    }
}
