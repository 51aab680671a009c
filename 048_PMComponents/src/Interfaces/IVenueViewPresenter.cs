namespace PMComponents.Interfaces
{
	/// <summary>
	/// Presents the venue's view models to the LAC and drop paths (VenueViewPresenter); the
	/// components module binds it.
	/// </summary>
	public interface IVenueViewPresenter
	{
	}
}
