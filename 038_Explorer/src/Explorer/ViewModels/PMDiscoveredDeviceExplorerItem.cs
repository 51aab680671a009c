/*
 * Presents one discovered device as a tree-view item, exposing its address, sort keys, firmware
 * and locate flags, and a container label built from the model's venue data. Firmware checks and
 * container-type fallback both go through the node collection manager. On a device-state message
 * it resolves the key to an online node through the discovery manager. Only when that node's
 * address equals this device's address does it raise IsLocating, so bindings re-read the model's
 * locate flag.
 */
#region using

using System;
using System.Text;
using Caliburn.Micro;
using Foundation;
using Foundation.Interfaces;
using System.Linq;
using Utilities;

#endregion

namespace Explorer.ViewModels
{
    public class PMDiscoveredDeviceExplorerItem : DiscoveredDeviceExplorerItem, IHandle<ExplorerItemDeviceStateChangedMessage>
    {
        #region Member Variables
        private readonly IPMNodeCollectionManager _pmNCM;
        private readonly IDiscoveryManager _discoveryManager;
        #endregion

        #region CTORs

        public PMDiscoveredDeviceExplorerItem(IDiscoveredDeviceModel model, IVenueExplorerItem parent,
            IEventAggregator eventAggregator, IPMNodeCollectionManager pmNCM, ILocateDiscoveredDevices locateHelper,
            IDiscoveryManager discoveryManager)
            : base(model, parent, eventAggregator, locateHelper)
        {
            // The node collection manager is required because the firmware and container
            // properties call into it.
            GuardClause.Confirm("PMDiscovered Device Explorer Item C'tor", pmNCM);

            _pmNCM = pmNCM;
            _discoveryManager = discoveryManager;
        }



        #endregion

        #region IHandle

        public void Handle(ExplorerItemDeviceStateChangedMessage message)
        {
            var node = _discoveryManager.OnlineNodeList.Where(x => x.Key == message.Key).FirstOrDefault();

            if (node != null)
            {
                // Messages for other devices reach every handler, so only a matching address
                // triggers a refresh.
                if (node.NodeAddress == Address)
                {
                    NotifyOfPropertyChange("IsLocating");
                }
            }
        }

        #endregion

        #region Properties

        public ushort Address => _model.Address;

        public string SortableAddress
        {
            get
            {
                if (_model != null)
                {
                    // D6 zero-pads to six digits, e.g. address 42 gives "D000042", so text
                    // ordering follows numeric ordering.
                    return "D" + _model.Address.ToString("D6");
                }

                return String.Empty;
            }
        }

        public string SortableName => "Z" + _model.ClassName;

        public string ClassName => _model.ClassName;

        /// <summary>
        /// Returns empty when there is no venue data or the container id is 0. Y of
        /// ContainerPosition is treated as the position and X as the venue position.
        /// </summary>
        public string ContainerInfo
        {
            get
            {
                if (_model.VenueData == null)
                    return string.Empty;

                if (_model.VenueData.ContainerId == 0)
                    return string.Empty;

                var position = _model.VenueData.ContainerPosition.Y;
                var venuePos = _model.VenueData.ContainerPosition.X;

                StringBuilder info = new StringBuilder();

                info.Append(_model.VenueData.ContainerName);

                // For these class IDs, a Y above 0 shows the gridded node position, otherwise X
                // plus one. For example, X 0 and Y 0 gives "Name : 1".
                if (TeltaNexApplication.DPDAClassIDs.Contains(_model.ClassID))
                {
                    info.Append(" : ");
                    info.Append(position > 0 ? _model.VenueData.GriddedNodePosition.ToString() : (venuePos + 1).ToString());
                    return info.ToString();
                }

                DeviceContainerType containerType = _model.VenueData.ContainerType;

                // An Unknown type falls back to the product info for the class name. If that is
                // missing it stays Unknown, and only the container name is returned.
                if (containerType == DeviceContainerType.Unknown)
                {
                    var prodInfo = _pmNCM.GetProdInfoFromClassName(ClassName);
                    if ((prodInfo != null) && (prodInfo.DeviceInfo != null))
                    {
                        containerType = prodInfo.DeviceInfo.ContainerType;
                    }
                }

                // Rack and Array2D show X as stored, while the one- and three-dimensional arrays
                // and Array2 show X plus one. For example, X 2 gives "Name : 2" for a rack and
                // "Name : 3" for Array1D. Any other type shows the name alone.
                switch (containerType)
                {
                    case DeviceContainerType.Rack:
                    case DeviceContainerType.Array2D:
                        info.Append(" : ");
                        info.Append(venuePos.ToString());
                        break;
                    case DeviceContainerType.Array1D:
                    case DeviceContainerType.Array2:
                    case DeviceContainerType.Array3D:
                        info.Append(" : ");
                        info.Append((venuePos + 1).ToString());
                        break;
                }

                return info.ToString();
            }
        }

        public bool IsFirmwareUpdateReq => _pmNCM.IsFirmwareUpdateRequired(Address);

        public bool IsLocating => _model.IsLocating;

        #endregion

    }
}
