namespace PMComponents.Interfaces
{
	/// <summary>
	/// Sent to navigable views when a wire is drawn or removed by hand.
	/// </summary>
	public class ManualWireChangedMessage
	{
	}
}
