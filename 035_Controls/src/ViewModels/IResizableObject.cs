namespace Controls.ViewModels
{
    /// <summary>
    /// A surface object that a resize decorator can resize, unless it is locked.
    /// </summary>
    public interface IResizableObject
    {
        bool IsLocked { get; }
    }
}
