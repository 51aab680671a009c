namespace Foundation.Interfaces
{
    /// <summary>
    /// The navigation between combined rooms shown beside the venue surface.
    /// </summary>
    public interface IRoomCombineNavigationViewModel
    {
    }
}
