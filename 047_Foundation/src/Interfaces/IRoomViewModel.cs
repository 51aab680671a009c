namespace Foundation.Interfaces
{
    /// <summary>
    /// The view model of a room on the venue surface (removed and pasted with its contents).
    /// </summary>
    public interface IRoomViewModel : ICollectionViewModel
    {
    }
}
