/*
 * Holds four sort-direction settings as plain ints; each starts at the Windows Forms
 * SortOrder.Ascending value, so a new instance sorts all four ascending.
 */
using Foundation.Interfaces;

namespace TELTANEX.VALRIBEX.Storage
{
	public class SortedPreferences : ISortedPreferences
	{
	

		public SortedPreferences()
		{
			SortNodes = (int)System.Windows.Forms.SortOrder.Ascending;
			SortVirtualDevices = (int)System.Windows.Forms.SortOrder.Ascending;
			SortObjects = (int)System.Windows.Forms.SortOrder.Ascending;
			SortStateVariables = (int)System.Windows.Forms.SortOrder.Ascending;
		}

		public int SortNodes { get; set; }
		public int SortVirtualDevices { get; set; }
		public int SortObjects { get; set; }
		public int SortStateVariables { get; set; }
	}
}
