namespace PMComponents.Interfaces
{
	/// <summary>
	/// Published when the active venue surface changes; IsSurfaceCollectionUpdated tells that the
	/// set of open surfaces changed too.
	/// </summary>
	public interface IActiveSurface
	{
		bool IsSurfaceCollectionUpdated { get; }
	}
}
