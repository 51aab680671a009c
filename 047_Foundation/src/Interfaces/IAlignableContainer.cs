/*
 * Exposes WPF rectangles for a container and its alignment area, and an offset from the container.
 */
using System.Windows;

namespace Foundation.Interfaces
{
	public interface IAlignableContainer
	{
		Rect ContainerRectangleBounds { get; }
		Rect AlignmentRectangleBounds { get; }
		Point OffsetFromContainer { get; }
	}
}
