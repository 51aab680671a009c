namespace ControlPorts.UndoEvents.ControlPorts
{
	/// <summary>
	/// Identifies the wiring surface whose view models an undo action belongs to.
	/// </summary>
	public interface IWireSurfaceScreenKey
	{
	}
}
