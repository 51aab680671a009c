using System;
using System.Collections.Generic;
using Foundation.Interfaces;

namespace SVOrganizerUtility
{
	/// <summary>
	/// A branch line (node, virtual device, object …) with the lines beneath it. Opening or closing
	/// it calls back, so the owner can lay the lines out again.
	/// </summary>
	public class OrganizedSVCollection : IOrganizedSVTree
	{
		/// <summary>Separates the names of merged branches on one line.</summary>
		public const string TitleSeperator = " / ";

		protected internal readonly IFastSvLookupCache _svCache;
		protected internal readonly IPreferences _preferences;
		readonly Action _expandCollapseCallback;
		bool _expanded;

		public OrganizedSVCollection(IFastSvLookupCache svCache, object representedObject, IOrganizedSVTree parent, OrganizedLineRepresentingType representedType, bool isSelected, IPreferences prefs, Action expandCollapseCallback = null)
		{
			_svCache = svCache;
			RepresentedObject = representedObject;
			Parent = parent;
			RepresentedType = representedType;
			IsSelected = isSelected;
			_preferences = prefs;
			_expandCollapseCallback = expandCollapseCallback;
		}

		public object RepresentedObject { get; }

		public OrganizedLineRepresentingType RepresentedType { get; }

		public IOrganizedSVTree Parent { get; }

		public bool IsSelected { get; set; }

		/// <summary>Set by the branch combiner, so a merged line shares its former child's lines.</summary>
		public IList<IOrganizedSVTreeElement> Children { get; internal set; } = new List<IOrganizedSVTreeElement>();

		public virtual string LocalName
		{
			get
			{
				var node = RepresentedObject as INode;
				if (node != null)
					return node.Name;
				var parent = RepresentedObject as ISVParent;
				if (parent != null)
					return parent.Name;
				var vd = RepresentedObject as IVirtualDevice;
				return vd != null ? vd.Name : Convert.ToString(RepresentedObject);
			}
		}

		public virtual bool Expanded
		{
			get { return _expanded; }
			set
			{
				_expanded = value;
				_expandCollapseCallback?.Invoke();
			}
		}

		public override string ToString()
		{
			return LocalName;
		}
	}
}
