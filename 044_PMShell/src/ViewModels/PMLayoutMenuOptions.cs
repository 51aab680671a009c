/*
 * Lists the layout commands for aligning, centering and spacing. Each of the sixteen members
 * carries a Description with its display text and an Icon attribute naming the PerformanceManager
 * assembly and a small-icon path. Each icon file name is the Description text plus .png, so
 * renaming one means renaming the other. Members take implicit values from 0 to 15 in declaration
 * order, so AlignLefts is 0 and RemoveVerticalSpacing is 15. Inserting or reordering members
 * shifts those numbers for any code that stores or compares them.
 */
using System.ComponentModel;
using System.Drawing.Configuration;
using System.Runtime.Versioning;
using Controls;
using Foundation;
using Foundation.Interfaces;
using PMComponents.ViewModels;

namespace PMShell.ViewModels
{
	public enum PMLayoutMenuOptions
	{
		/// <summary>
		/// The first six members align against an edge or a center line, left to right and then top
		/// to bottom.
		/// </summary>
		[Description("Align Lefts")]
		[Icon("PerformanceManager", "Resources/SmallIcons/Align Lefts.png")]
		AlignLefts,

		[Description("Align Horizontal Centers")]
		[Icon("PerformanceManager", "Resources/SmallIcons/Align Horizontal Centers.png")]
		AlignHorizontalCenters,

		[Description("Align Rights")]
		[Icon("PerformanceManager", "Resources/SmallIcons/Align Rights.png")]
		AlignRights,

		[Description("Align Tops")]
		[Icon("PerformanceManager", "Resources/SmallIcons/Align Tops.png")]
		AlignTops,

		[Description("Align Vertical Centers")]
		[Icon("PerformanceManager", "Resources/SmallIcons/Align Vertical Centers.png")]
		AlignVerticalCenters,

		[Description("Align Bottoms")]
		[Icon("PerformanceManager", "Resources/SmallIcons/Align Bottoms.png")]
		AlignBottoms,

		/// <summary>
		/// The two centering members come between the alignment group and the spacing groups.
		/// </summary>
		[Description("Center Horizontally")]
		[Icon("PerformanceManager", "Resources/SmallIcons/Center Horizontally.png")]
		CenterHorizontally,

		[Description("Center Vertically")]
		[Icon("PerformanceManager", "Resources/SmallIcons/Center Vertically.png")]
		CenterVertically,

		/// <summary>
		/// Each axis has four spacing members in the same order: make equal, increase, decrease,
		/// remove.
		/// </summary>
		[Description("Make Horizontal Spacing Equal")]
		[Icon("PerformanceManager", "Resources/SmallIcons/Make Horizontal Spacing Equal.png")]
		MakeHorizontalSpacingEqual,

		[Description("Increase Horizontal Spacing")]
		[Icon("PerformanceManager", "Resources/SmallIcons/Increase Horizontal Spacing.png")]
		IncreaseHorizontalSpacing,

		[Description("Decrease Horizontal Spacing")]
		[Icon("PerformanceManager", "Resources/SmallIcons/Decrease Horizontal Spacing.png")]
		DecreaseHorizontalSpacing,

		[Description("Remove Horizontal Spacing")]
		[Icon("PerformanceManager", "Resources/SmallIcons/Remove Horizontal Spacing.png")]
		RemoveHorizontalSpacing,

		/// <summary>
		/// The vertical spacing group repeats the horizontal group's order, ending with the last
		/// member at value 15.
		/// </summary>
		[Description("Make Vertical Spacing Equal")]
		[Icon("PerformanceManager", "Resources/SmallIcons/Make Vertical Spacing Equal.png")]
		MakeVerticalSpacingEqual,

		[Description("Increase Vertical Spacing")]
		[Icon("PerformanceManager", "Resources/SmallIcons/Increase Vertical Spacing.png")]
		IncreaseVerticalSpacing,

		[Description("Decrease Vertical Spacing")]
		[Icon("PerformanceManager", "Resources/SmallIcons/Decrease Vertical Spacing.png")]
		DecreaseVerticalSpacing,

		[Description("Remove Vertical Spacing")]
		[Icon("PerformanceManager", "Resources/SmallIcons/Remove Vertical Spacing.png")]
		RemoveVerticalSpacing,
	}
}
