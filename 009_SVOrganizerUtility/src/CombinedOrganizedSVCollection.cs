using Foundation.Interfaces;
using System;
using System.Linq;

namespace SVOrganizerUtility
{
	/// <summary>
	/// This represents an OrganizedSVCollection that only has one branch, but we don't want to display the branch. Both my parent and I will have references
	/// to the same Elements collection.
	/// 
	/// NOTE: I have set everything as a shallow copy. This assumes I will always have only one branch
	/// </summary>
	internal class CombinedOrganizedSVCollection : OrganizedSVCollection, IShallowCopyMyselfToAlternateParent
	{
		/// <summary>
		/// The base receives both represented objects and the union of both represented types, so
		/// this one line stands for the two merged branches.
		/// </summary>
		public CombinedOrganizedSVCollection (IFastSvLookupCache svCache, IOrganizedSVTree combinedParent, IOrganizedSVTree formerBranch1, IOrganizedSVTree formerBranch2, bool isSelected, Foundation.Interfaces.IPreferences prefs, Action expandCollapseCallback = null)
			: base(svCache, new object[] { formerBranch1.RepresentedObject, formerBranch2.RepresentedObject }, combinedParent, formerBranch1.RepresentedType | formerBranch2.RepresentedType, isSelected, prefs, expandCollapseCallback)
		{
			// Runs only after the base constructor, which already read RepresentedObject from both
			// branches, so a null branch fails there first.
			CheckArgumentsForExceptions(formerBranch1, formerBranch2);
			_branchParent = formerBranch1;
			_branchChild = formerBranch2;
		}

		static void CheckArgumentsForExceptions(IOrganizedSVTree formerBranch1, IOrganizedSVTree formerBranch2)
		{
			if (formerBranch1 == null || formerBranch2 == null)
			{
				throw new ArgumentNullException();
			}

			// Both checks together mean formerBranch2 is the only child of formerBranch1; the
			// shallow copies below depend on that.
			if (!formerBranch1.Children.Contains(formerBranch2))
			{
				throw new ArgumentException("formerBranch2 must be a child of formerBranch1");
			}

			if (formerBranch1.Children.Count != 1)
			{
				throw new ArgumentException("formerBranch1 does not have the right number of children to qualify for combining");
			}
		}

		/// <summary>
		/// If our combination is expanded, we should represent both branches in this name
		/// If our combination is collapsed, we should only represent the parent branch
		/// </summary>
		public override string LocalName
		{
			get
			{
				if (Expanded)
				{
					// Expanded shows "parent" + separator + "child" on one line; collapsed shows
					// only the parent name.
					return $"{_branchParent.LocalName}" + TitleSeperator + $"{_branchChild.LocalName}";
				}
				else
				{
		 			return _branchParent.LocalName;
				}
			}
		}

		/// <summary>
		/// Calling this sets the expanded flag, which enables us to see both parent and child
		/// PLUS it sets the expanded flag on the child, so we properly see his elements as well
		/// </summary>
		public override bool Expanded
		{
			get
			{
				return base.Expanded;
			}
			set
			{
				base.Expanded = value;
				// Both former branches follow this flag too, so the child's own elements show once
				// the merged line is expanded.
				_branchParent.Expanded = value;
				_branchChild.Expanded = value;
			}
		}

		readonly IOrganizedSVTree _branchParent;
		readonly IOrganizedSVTree _branchChild;

		#region IShallowCopyMyselfToAlternateParent implementation

		IOrganizedSVTreeElement IShallowCopyMyselfToAlternateParent.ShallowCopy(IOrganizedSVTree newParent)
		{
			// Reuses the same branch objects rather than copying them, so the copy and this
			// instance share one branch pair.
			return new CombinedOrganizedSVCollection(_svCache, newParent, _branchParent, _branchChild, IsSelected, _preferences, null);
		}

		#endregion
		public override string ToString()
		{
			return $"[* {LocalName} *]";
		}
	}
}
