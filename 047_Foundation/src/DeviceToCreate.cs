namespace Foundation.Interfaces
{
    /// <summary>
    /// One device to create: its name, product and network address.
    /// </summary>
    public class DeviceToCreate
    {
        public string Name { get; set; }

        public string productName { get; set; }

        public ushort id { get; set; }
    }
}
