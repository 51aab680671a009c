namespace Foundation.Interfaces
{
    /// <summary>
    /// A device found on the network, possibly matched to a venue device.
    /// </summary>
    public interface IDiscoveredDeviceModel
    {
        ushort Address { get; }

        ushort ClassID { get; }

        string ClassName { get; }

        bool IsLocating { get; }

        string Name { get; set; }

        IProductInfo ProductInfo { get; }

        VenueData VenueData { get; }
    }
}
