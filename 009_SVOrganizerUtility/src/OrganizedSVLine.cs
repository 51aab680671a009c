using Foundation.Interfaces;

namespace SVOrganizerUtility
{
	/// <summary>
	/// A leaf line showing one state variable; the cache finds it from the variable.
	/// </summary>
	public class OrganizedSVLine : IOrganizedSVTreeElement
	{
		public OrganizedSVLine(IFastSvLookupCache svCache, IDeviceStateVariable sv, IOrganizedSVTree parent)
		{
			RepresentedObject = sv;
			Parent = parent;
			svCache.AssociateTreeElementWithSv(sv, this);
		}

		public object RepresentedObject { get; }

		public OrganizedLineRepresentingType RepresentedType => OrganizedLineRepresentingType.STATE_VARIABLE;

		public string LocalName => ((IDeviceStateVariable)RepresentedObject).Name;

		public bool Expanded { get; set; }

		public bool IsSelected { get; set; }

		public IOrganizedSVTree Parent { get; }

		public override string ToString()
		{
			return LocalName;
		}
	}
}
