using Foundation.Interfaces;

namespace SVOrganizerUtility
{
	/// <summary>
	/// One line of the organizer: what it stands for, its name, and whether its branch is open.
	/// </summary>
	public interface IOrganizedSVTreeElement
	{
		object RepresentedObject { get; }

		OrganizedLineRepresentingType RepresentedType { get; }

		string LocalName { get; }

		bool Expanded { get; set; }

		bool IsSelected { get; set; }

		IOrganizedSVTree Parent { get; }
	}
}
