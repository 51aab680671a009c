/*
 * Keeps a dictionary from each state variable to one tree element, so callers can test for an
 * association before they fetch it.
 */
using Foundation.Interfaces;
using System.Collections.Generic;

namespace SVOrganizerUtility
{
	public class FastLookupCache : IFastSvLookupCache
	{
		public bool IsSvAssociatedWithTreeElement(IDeviceStateVariable sv)
		{
			return _svCache.ContainsKey(sv);
		}

		public IOrganizedSVTreeElement GetTreeElementAssociatedWithSv(IDeviceStateVariable sv)
		{
			// Throws KeyNotFoundException for an unassociated sv.
			return _svCache[sv];
		}

		public void AssociateTreeElementWithSv(IDeviceStateVariable sv, IOrganizedSVTreeElement child)
		{
			// Assigning through the indexer replaces any earlier element for the same sv.
			_svCache[sv] = child;
		}

		public void RemoveAssociationWithSv(IDeviceStateVariable sv)
		{
			_svCache.Remove(sv);
		}

		Dictionary<IDeviceStateVariable, IOrganizedSVTreeElement> _svCache = new Dictionary<IDeviceStateVariable, IOrganizedSVTreeElement>();
	}
}
