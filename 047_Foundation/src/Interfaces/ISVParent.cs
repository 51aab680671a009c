namespace Foundation.Interfaces
{
    /// <summary>
    /// The object that owns state variables: its name and object address.
    /// </summary>
    public interface ISVParent
    {
        uint Address { get; }

        string Name { get; }
    }
}
