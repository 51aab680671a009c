namespace Foundation.ControlPanels
{
    /// <summary>
    /// A custom control panel held in the panel gallery (made by the panel designer from a venue
    /// file's panel stream); Text is its name.
    /// </summary>
    public interface IGalleryHandle
    {
        string Text { get; }
    }
}
