namespace Foundation.Interfaces.Device
{
    /// <summary>
    /// The dialog that gives the selected devices new HiQnet (or IP) addresses.
    /// </summary>
    public interface IDeviceAddresser
    {
        /// <summary>True to change the devices' IP addresses rather than their HiQnet addresses.</summary>
        bool IsIpReaddress { get; set; }

        /// <summary>Shows the dialog (modal) and readdresses the devices the user confirms.</summary>
        void Readdress();
    }
}
