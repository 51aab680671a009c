namespace Foundation.Interfaces.VELROVEL
{
    /// <summary>The wireless device model an explorer panel shows.</summary>
    public interface IAKGDeviceModel
    {
    }
}
