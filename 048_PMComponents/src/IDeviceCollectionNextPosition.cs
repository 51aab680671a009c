/*
 * Supplies the next placement point for a device, given its info object.
 */
using System.Windows;

namespace PMComponents
{
	public interface IDeviceCollectionNextPosition
	{
		Point NextPosition(object deviceInfo);
	}
}
