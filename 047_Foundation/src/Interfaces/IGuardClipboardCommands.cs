namespace Foundation.Interfaces
{
    /// <summary>
    /// Marks a view model that says when cut, copy and paste are allowed.
    /// </summary>
    public interface IGuardClipboardCommands
    {
    }
}
