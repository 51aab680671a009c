using System.Collections.Generic;
using Foundation.Interfaces;

namespace PMComponents
{
	/// <summary>
	/// Venue element keys are equal when their text is (as VenueElementKey.Equals has it), whatever
	/// class carries them.
	/// </summary>
	public class VenueElementKeyComparer : IEqualityComparer<IVenueElementKey>
	{
		public bool Equals(IVenueElementKey x, IVenueElementKey y)
		{
			if (x == null || y == null)
			{
				return x == null && y == null;
			}
			return x.ToXmlAttributeString() == y.ToXmlAttributeString();
		}

		public int GetHashCode(IVenueElementKey obj)
		{
			return obj.ToXmlAttributeString().GetHashCode();
		}
	}
}
