using Foundation.Interfaces;

namespace SVOrganizerUtility
{
	/// <summary>
	/// Finds the line that shows a state variable.
	/// </summary>
	public interface IFastSvLookupCache
	{
		bool IsSvAssociatedWithTreeElement(IDeviceStateVariable sv);

		IOrganizedSVTreeElement GetTreeElementAssociatedWithSv(IDeviceStateVariable sv);

		void AssociateTreeElementWithSv(IDeviceStateVariable sv, IOrganizedSVTreeElement child);

		void RemoveAssociationWithSv(IDeviceStateVariable sv);
	}
}
