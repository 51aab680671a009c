namespace Foundation.Interfaces
{
    /// <summary>
    /// An item identified by a key of type T.
    /// </summary>
    public interface IHaveKey<T>
    {
        T Key { get; }
    }
}
