namespace Foundation.Interfaces
{
    /// <summary>
    /// The venue tile of a DriveCore/DRADETIA amplifier, removed from the venue like the other
    /// device tiles.
    /// </summary>
    public interface ICrownDRADETIADeviceViewModel : IDeviceViewModel
    {
    }
}
