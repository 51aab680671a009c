using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Foundation;
using Foundation.Interfaces;
using Foundation.Interfaces.Controls;

namespace Venue.ViewModels
{
    /// <summary>
    /// The rack inside a PM VRack (the view model IPMVenueViewModelFactory.CreateTalvato makes):
    /// its devices and rows, drawn one rack unit wide.
    /// </summary>
    public class VRackViewModel : RackViewModel
    {
        public VRackViewModel(INodeCollection model, ISurface parent, IVenueModel venueModel, IVenueViewModelFactory viewModelFactory, IEventAggregator events,
            IIOCardDialogFactory ioCardDialogFactory, IStateMachine stateMachine, IWpfDeviceScreenManager wpfDeviceScreenManager, INetworkSynchronizationVmFactory stateMachineViewModelFactory,
            IMasterPanelGalleryViewModel masterPanelGalleryViewModel, IWindowGovernor windowGovernor, IDeviceCount numericPad, IContainerPanelFactory containerPanelFactory,
            INodeAggregator ncm, ProductInfoCollection prodInfo, IDiscoveryManager dm)
            : base(model, parent, venueModel, viewModelFactory, events, ioCardDialogFactory, stateMachine, wpfDeviceScreenManager, stateMachineViewModelFactory,
                  masterPanelGalleryViewModel, windowGovernor, numericPad, containerPanelFactory, ncm, prodInfo, dm)
        {
        }

        // The drawn width of a rack unit: the width of a custom rack (CustomRackViewModel.DefaultRackWidth).
        public double UnitWidth
        {
            get { return 828; }
        }

        /// <summary>Opens the panel of the rack's devices; nothing when it has none.</summary>
        public void LaunchContainerPanel()
        {
            List<INode> nodes = Items.OfType<IDeviceViewModel>().Select(d => d.Model as INode).Where(n => n != null).ToList();
            if (nodes.Count > 0)
                LaunchContainerPanel(Name, null, nodes, false);
        }
    }
}
