namespace Foundation.Interfaces.Controls
{
    /// <summary>
    /// Marks the keypad that asks for a number of devices.
    /// </summary>
    public interface IDeviceCount
    {
    }
}
