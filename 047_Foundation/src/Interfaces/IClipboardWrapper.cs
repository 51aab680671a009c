namespace Foundation.Interfaces
{
    /// <summary>
    /// The clipboard the venue surface copies and pastes through.
    /// </summary>
    public interface IClipboardWrapper
    {
    }
}
