/*
 * Holds the one venue root node and exposes it through an observable collection for binding.
 * Initialize empties both the node and the collection, loads the model into that same node and
 * re-adds it, so the collection holds at most one item.
 */
using Caliburn.Micro;
using Foundation.Interfaces;
using PMComponents.Interfaces;
using PMComponents.SystemGroupFormat.SGFPMModels;
using System.Collections.ObjectModel;

namespace PMComponents.SystemGroupFormat.SGFTreeviewItems
{
	public class SGFTreeview
	{
		public ObservableCollection<SGFVenueTreeviewItem> Venue => _venue;
		private readonly SGFVenueTreeviewItem _venueInstance;
		private readonly ObservableCollection<SGFVenueTreeviewItem> _venue = new ObservableCollection<SGFVenueTreeviewItem>();

		public SGFTreeview(ISGFSelectionMediator mediator, TELTANEX.VALRIBEX.Storage.Interfaces.IEnumDescConverterCache converter, IDeleteContainer deleteContainer,
			IPMVenueViewModel venueViewModel, IEventAggregator events)
		{
			_venueInstance = new SGFVenueTreeviewItem(mediator, converter, deleteContainer, venueViewModel, events);
		}

		public void Clear()
		{
			_venueInstance.Clear();
			Venue.Clear();
		}

		public void Initialize(SGFPMModel model)
		{
			Clear();
			_venueInstance.Initialize(model);
			Venue.Add(_venueInstance);
		}
	}
}
