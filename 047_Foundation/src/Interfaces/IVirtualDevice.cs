namespace Foundation.Interfaces
{
    /// <summary>
    /// A virtual device of a node: its index in the node and its name.
    /// </summary>
    public interface IVirtualDevice
    {
        byte Index { get; }

        string Name { get; }
    }
}
