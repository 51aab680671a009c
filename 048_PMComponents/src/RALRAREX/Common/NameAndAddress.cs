namespace RALRAREX.Common
{
    /// <summary>
    /// A device's name and address, as LogicHelper.GetAllDeviceNames lists them.
    /// </summary>
    public class NameAndAddress
    {
    }
}
