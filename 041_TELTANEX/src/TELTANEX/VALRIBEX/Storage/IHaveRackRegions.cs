using System.Windows;

namespace TELTANEX.VALRIBEX.Storage
{
	/// <summary>
	/// Describes the orientation of the offset from its parent.
	/// </summary>
	public enum OffsetOrientation
	{
		/// <summary>
		/// Where a rack region is placed relative to its parent.
		/// </summary>
		Above,
		Left,
		Right,
		Below,
		Top = Above,
		TOP = Above,
		BOTTOM = Below,
		RIGHT = Right
	}

    public interface IHaveRackRegions
    {
        /// <summary>
        /// Position and size of the item, together with the suggested rack offset and region.
        /// </summary>
        Point Location { get; }
        int Height { get; }
        int Width { get; }
        OffsetOrientation SuggestedOffsetFrom { get; }
        Vector SuggestedRackOffset { get; }
        Size SuggestedRackRegion { get; }
    }
}
