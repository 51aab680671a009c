namespace Foundation.Interfaces.VELROVEL
{
    /// <summary>The view model of a wireless device's screens (Performance Manager binds an inert mock).</summary>
    public interface IAKG4DeviceViewModel
    {
    }
}
