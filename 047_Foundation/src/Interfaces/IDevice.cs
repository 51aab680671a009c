namespace Foundation.Interfaces
{
    /// <summary>
    /// A device item that carries images.
    /// </summary>
    public interface IDevice
    {
    }
}
