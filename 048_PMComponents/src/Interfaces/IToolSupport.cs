namespace PMComponents.Interfaces
{
	/// <summary>
	/// Marks a tool window that works on the active venue surface (the navigation bar).
	/// </summary>
	public interface IToolSupport
	{
	}
}
