namespace Foundation.Interfaces
{
    /// <summary>
    /// One proxy connection of the network preferences: its address with port and whether it is used.
    /// </summary>
    public interface IProxyInfo
    {
        string IPAddressWithPort { get; set; }

        bool IsActive { get; set; }
    }
}
