/*
 * Presents venue elements from the view model, factories, venue model and surface given to its
 * constructor. FindElement searches the surface objects for the collection view model that wraps a
 * given venue item. DefaultNextPosition hands out placement points that move down on Y by each
 * device's rack height.
 */
using System.Collections.Generic;
using System.Windows;
using Foundation;
using Foundation.Interfaces;
using PMComponents.Interfaces;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Storage.Interfaces;

namespace PMComponents
{
    public class VenueViewPresenter : IVenueViewPresenter
    {
        readonly IPMNodeCollectionFactory _nodeCollectionFactory;
        private readonly IPMVenueViewModel _venueViewModel;
        readonly IPMVenueViewModelFactory _venueViewModelFactory;
        private readonly IVenueModel _venueModel;
        private readonly ISurface _surface;

        private List<IVenueDevice> _aliasedDevices = new List<IVenueDevice>();

        public VenueViewPresenter(IPMVenueViewModel pmVenueViewModel, IPMVenueViewModelFactory pmVenueViewModelFactory, IPMNodeCollectionFactory nodeCollectionFactory, IVenueModel venueModel, ISurface surface)
        {
            GuardClause.Confirm("VenueViewPresenter", pmVenueViewModel, pmVenueViewModelFactory, nodeCollectionFactory, venueModel, surface);

            _venueViewModel = pmVenueViewModel;
            _venueViewModelFactory = pmVenueViewModelFactory;
            _nodeCollectionFactory = nodeCollectionFactory;
            _venueModel = venueModel;
            _surface = surface;
        }

        public bool CanExecuteLaunchLAC { get; set; }

        public void LaunchLacInConfigureMode(IConfigByLAC source) { }

        public void LaunchLacInArrayShadingMode(IConfigByLAC source) { }

        public IDeviceViewModel GetDeviceViewModel(IVenueElementKey key)
        {
            return null;
        }

        public Foundation.Enumerations.CircuitIndications SpeakerCircuitTypeShown { get; set; }

        public void MoveElementsToCollection(List<IDeviceViewModel> viewModels, NodeCollection toCollection) { }
        public void AddDroppedItem(IDataObject dataObject, string path, Foundation.VenueData venueData, IDeviceCollectionNextPosition nextPosition) { }

        /// <summary>
        /// Returns the container for the first surface collection whose Model equals the item by
        /// ==. If that match is not an ICircuitableContainerViewModel, the cast gives null and the
        /// search stops.
        /// </summary>
        public ICircuitableContainerViewModel FindElement(IVenueItem item)
        {
            foreach (var surfaceObject in _surface.SurfaceObjects)
            {
                if (surfaceObject is ICollectionViewModel node && node.Model == item)
                {
                    return node as ICircuitableContainerViewModel;
                }
            }

            return null;
        }
    }

    public class DefaultNextPosition : IDeviceCollectionNextPosition
    {
        private Point _pnt;

        public DefaultNextPosition()
        {
            _pnt = new Point(0, 0);
        }

        public DefaultNextPosition(Point pnt)
        {
            _pnt = pnt;
        }

        /// <summary>
        /// Returns the current point, then advances Y for IDeviceInfo objects only, casting the sum
        /// to int and dropping any fraction. Starting at (0,0), a device of 2 units returns (0,0)
        /// and the next call returns (0,2). Point is a struct, so the returned copy is not changed
        /// by the advance.
        /// </summary>
        public Point NextPosition(object deviceInfo)
        {
            Point result = _pnt;
            if (deviceInfo is IDeviceInfo info)
            {
                _pnt.Y = (int)(_pnt.Y + info.RackHeightUnits);
            }

            return result;
        }
    }
}
