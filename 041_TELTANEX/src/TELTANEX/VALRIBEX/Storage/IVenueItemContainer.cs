/*
 * Locates venue items in a grid of columns, each column with its own row count.
 */
using Foundation.Interfaces;

namespace TELTANEX.VALRIBEX.Storage
{
	/// <summary>
	/// Container for processor cards and bandpasses
	/// </summary>
	public interface IVenueItemContainer
	{
		ushort ColumnCount { get; }
		int GetRowCount(int column);
		/// <summary>
		/// The ref arguments carry back the found column, row and position.
		/// </summary>
		bool TryGetItemPosition(IVenueItem itemToFind, ref int column, ref int row, ref int position);
		IVenueItem GetItemAtPosition(int column, int row);
		bool Contains(IVenueItem itemToFind);
		bool CanMove { get; set; }
	}
}
