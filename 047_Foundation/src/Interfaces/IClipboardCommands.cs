namespace Foundation.Interfaces
{
    /// <summary>
    /// Marks a view model that cuts, copies and pastes.
    /// </summary>
    public interface IClipboardCommands
    {
    }
}
