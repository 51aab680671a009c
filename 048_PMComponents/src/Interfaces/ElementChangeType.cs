/*
 * Separates a change to a device's state from a change to its position.
 */
namespace PMComponents.Interfaces
{
	public enum ElementChangeType
	{
		DeviceStateChanged,
		DevicePositionChanged
	}
}
