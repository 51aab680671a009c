namespace Foundation.Interfaces.VELROVEL
{
    /// <summary>A wireless virtual device made by a virtual device factory.</summary>
    public interface IAKGVirtualDevice
    {
    }
}
