namespace PMShell.Interfaces
{
	/// <summary>
	/// A view model shown as a window of its own through the window governor.
	/// </summary>
	public interface IExampleScreenViewModel
	{
	}
}
