/*
 * Reports the current grouping selection as parent model, selected model and view-model, with
 * flags for EQ tuning, array tapering and venue selections.
 */
using System;
using PMComponents.ViewModels;

namespace PMComponents.Interfaces
{
	public interface IGroupingSelector
	{
		event Action SelectionChanged;
		IGroupingItemModel ParentModel { get; }
		IGroupingItemModel SelectedModel { get; }
		GroupingItemViewModel SelectedVM { get; }
		bool IsValidEQTuningSelection { get; }
		bool IsValidArrayTaperingSelection { get; }
		bool IsVenueSelection { get; }
	}
}
