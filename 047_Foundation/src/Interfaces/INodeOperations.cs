namespace Foundation.Interfaces
{
    /// <summary>
    /// Marks the service of operations on venue devices.
    /// </summary>
    public interface INodeOperations
    {
    }
}
