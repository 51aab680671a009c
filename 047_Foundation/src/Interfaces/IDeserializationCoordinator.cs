namespace Foundation.Interfaces
{
    /// <summary>
    /// The context objects are read from XML in: whether they come from a template (new keys) or
    /// from a venue or device file.
    /// </summary>
    public interface IDeserializationCoordinator
    {
        bool IsTemplate { get; }
    }
}
