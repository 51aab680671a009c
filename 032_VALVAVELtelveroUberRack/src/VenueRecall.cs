using System;

namespace TELTANEX.VALRIBEX.Storage
{
	/// <summary>One venue recall number and the actions the device takes when it is recalled.</summary>
	public class VenueRecall
	{
		public UInt16 uVenueRecall;
		public ActionCollection Actions = new ActionCollection();

		public VenueRecall(UInt16 venueRecall)
		{
			uVenueRecall = venueRecall;
		}
	}
}
