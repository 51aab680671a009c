namespace Foundation.Interfaces
{
    /// <summary>
    /// An item with a name.
    /// </summary>
    public interface INameable
    {
        string Name { get; }
    }
}
