namespace Foundation.Interfaces
{
    /// <summary>
    /// Knows which document (venue view) is active.
    /// </summary>
    public interface IActiveDocumentTracker
    {
        IWindowViewModel ActiveDocument { get; }
    }
}
