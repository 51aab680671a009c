/*
 * Collects one update entry per imported array for a group refresh. Each entry pairs the array
 * model with its speaker collection view model and that view model's column 0 configuration.
 * Setting an error message wipes the collection and makes IsSuccess false. ArrayMap groups the
 * entries that need attention with the entries whose view models are linked to theirs.
 */
using TELTANEX.VALRIBEX.Storage.Interfaces;
using PMComponents.SystemGroupFormat.SGFPMModels;
using PMComponents.ViewModels;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace PMComponents.SystemGroupFormat.SGFUpdate
{
	public class SGFUpdateItem
	{
		public SGFUpdateItem(SGFPMArrayModel model, SpeakerCollectionBaseViewModel viewModel, bool speakerCountDifferent)
		{
			Model = model;
			Config = viewModel.GetLacColumnHelper(0);
			ViewModel = viewModel;
			SpeakerCountDifferent = speakerCountDifferent;
		}

		public SGFUpdateItem(SGFPMArrayModel model, SpeakerCollectionBaseViewModel viewModel, bool speakerCountDifferent, bool isMapped)
		{
			Model = model;
			Config = viewModel.GetLacColumnHelper(0);
			ViewModel = viewModel;
			SpeakerCountDifferent = speakerCountDifferent;
			IsMapped = isMapped;
		}

		public SGFPMArrayModel Model { get; private set; }
		public IConfigByLAC Config { get; private set; }
		public SpeakerCollectionBaseViewModel ViewModel { get; private set; }
		public bool SpeakerCountDifferent { get; private set; }

		public bool IsDSW => Model != null && Model.DSWOrientation.HasValue;

		public bool OrientationChanged
		{
			get
			{
				bool changed = false;
				if (IsDSW)
				{
					// The expected orientation is 0 when the grid is stacked on end and 1
					// otherwise, and any other value counts as changed. For example, stacked on
					// end with DSWOrientation 1 gives true.
					changed = ViewModel.CircuitGridModel.IsStackedOnEnd ? (int)Model.DSWOrientation != 0 : (int)Model.DSWOrientation != 1;
				}
				return changed;
			}
		}
		public bool IsMapped { get; private set; }
	}

	public class SGFUpdateCollection : IEnumerable<SGFUpdateItem>
	{
		public SGFSpeakerTemplate Template { get; private set; }
		public SGFPMGroupModel Model { get; private set; }
		public string ErrorMessage { get; private set; }

		public bool IsSuccess => string.IsNullOrWhiteSpace(ErrorMessage);

		private readonly List<SGFUpdateItem> _collection = new List<SGFUpdateItem>();

		public SGFUpdateCollection(SGFSpeakerTemplate template, SGFPMGroupModel model)
		{
			this.Template = template;
			this.Model = model;
		}

		public void Clear()
		{
			Template = null;
			Model = null;
			_collection.Clear();
		}

		public void Add(string errorMessage)
		{
			ErrorMessage = errorMessage;
			// A blank message leaves everything in place, while a non-blank one also drops the
			// template, the model and all entries.
			if (!IsSuccess)
			{
				Clear();
			}
		}

		public void Add(SGFPMArrayModel model, SpeakerCollectionBaseViewModel viewModel, bool speakerCountDifferent, bool isMapped)
		{
			_collection.Add(new SGFUpdateItem(model, viewModel, speakerCountDifferent, isMapped));
		}

		public Dictionary<SGFUpdateItem, IEnumerable<IConfigByLAC>> ArrayMap()
		{
			var arrayMap = new Dictionary<SGFUpdateItem, IEnumerable<IConfigByLAC>>();
			var processed = new HashSet<SGFUpdateItem>();
			foreach (var item in this)
			{
				// Example: with entries A, B and C, where A's speaker count differs and B's view
				// model is linked to A's, A maps to the configs of its linked entries and B is
				// skipped once processed. C appears only if it qualifies on its own.
				if (item.SpeakerCountDifferent || item.IsMapped)
				{
					if (processed.Contains(item))
					{
						continue;
					}
					var linked = item.ViewModel.GetLinkedViewModels(true);
					var linkedItems = from i in this
									  where linked.Contains(i.ViewModel)
									  select i;
					// The value is a deferred query that is re-evaluated on each enumeration, so
					// it reflects the collection's contents at that time.
					arrayMap.Add(item, linkedItems.Select(i => i.Config));
					foreach (var i in linkedItems)
					{
						processed.Add(i);
					}
				}
			}
			return arrayMap;
		}

		#region IEnumerable
		IEnumerator IEnumerable.GetEnumerator()
		{
			return _collection.GetEnumerator();
		}

		IEnumerator<SGFUpdateItem> IEnumerable<SGFUpdateItem>.GetEnumerator()
		{
			return _collection.GetEnumerator();
		}
		#endregion
	}
}
