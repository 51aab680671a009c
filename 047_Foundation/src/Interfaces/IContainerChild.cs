namespace Foundation.Interfaces
{
    /// <summary>
    /// An item that may sit inside a container.
    /// </summary>
    public interface IContainerChild
    {
        bool IsInContainer { get; }
    }
}
