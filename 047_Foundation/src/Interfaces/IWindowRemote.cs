namespace Foundation.Interfaces
{
    /// <summary>
    /// The handle by which a view model's window is shown, hidden and closed.
    /// </summary>
    public interface IWindowRemote
    {
    }
}
