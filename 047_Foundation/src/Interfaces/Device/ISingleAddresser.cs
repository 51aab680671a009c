namespace Foundation.Interfaces.Device
{
    /// <summary>
    /// The device addresser opened without a device: it asks for the one address to use.
    /// </summary>
    public interface ISingleAddresser
    {
    }
}
