using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Caliburn.Micro;
using ControlPanels;
using Foundation;
using Foundation.Interfaces;
using Foundation.Interfaces.PMComponents;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Storage.Interfaces;
using PMComponents.Interfaces;
using PMComponents.ViewModels;
using Storage;
using Storage.Models;
using Storage.RackBuilder;
using Utilities;
using Utilities.ViewModels;
using IAddressableDevice = Foundation.Interfaces.IAddressableDevice;

namespace PMComponents
{
    public class UserRackBuilder : IDropAt<ContainerPanelViewModel>
    {
        public UserRackBuilder(IRackTemplate template, 
            IWindowGovernor windowGoverner, 
            IAddressRacksViewModel addressRacksViewModel,
            IEventAggregator events)
        {
            // The template is held as XML and rebuilt on every drop, so each drop gets its own
            // RackTemplate rather than sharing the caller's object.
            _xmlString = template.ToXml().ToString();
            _windowGoverner = windowGoverner;
            _events = events;
            _addressRacksViewModel = addressRacksViewModel;
            // The quantity is read once at construction; later changes to the template do not
            // change how many racks one drop adds.
            _productQuantity = template.ProductQuantity;
        }

        public void DropAt(Point point, ISurface surface)
        {
            if (_xmlString == null) return;

            var serializedTemplate = new RackTemplate();
            serializedTemplate.FromXml(System.Xml.Linq.XElement.Parse(_xmlString));

            var venue = surface as IPMVenueViewModel;
            if (venue == null) return;
            AddMultipleRacks(venue, serializedTemplate, point);

            if (venue != null)
                venue.AutoZoomToFit();
        }

        private ICustomRackViewModel AddRackTemplate(IPMVenueViewModel surface, IRackTemplate template,
            Point location)
        {
            ICustomRackViewModel rack;

            // These two breakout products are built from the single ProductName; every other
            // template uses the ProductNames list.
            if ((template.ProductName == "VRack12000") || (template.ProductName == "VRack4x3500"))
                rack = AddRackTemplate(surface, location, template.ProductName, template.BandpassLabels);
            else
            {
                rack = AddRackTemplate(surface, location, template.ProductNames, template.BandpassLabels);
            }

            return rack;
        }

        private void AddMultipleRacks(IPMVenueViewModel surface, IRackTemplate template, Point location)
        {
            // Racks are placed left to right, each at the right edge of the one before. If any
            // rack fails or is canceled, the remaining racks are skipped.
            for (var index = 0; index < _productQuantity; index++)
            {
                var rackViewModel = AddRackTemplate(surface, template, location);

                if (rackViewModel == null)
                {
                    break;
                }

                (rackViewModel.Model as PMRackModel).Template = template;

                if (template is VRackTemplate)
                {
                    (rackViewModel.Model as PMRackModel).OutputWiringMode = VRackTemplate.GetVRackOutputWiringMode(template.BandpassLabels.ToArray());
                }

                SetRackTemplateDevicePowerModels(surface, rackViewModel.Model as PMRackModel);

                var collection = rackViewModel as CollectionViewModel;
                if (collection != null)
                {
                    location = new Point(collection.Location.X + collection.ExtendedRectangleBounds.Width, collection.Location.Y);
                }

            }
        }

        private void SetRackTemplateDevicePowerModels(IPMVenueViewModel surface, PMRackModel rack)
        {
            var template = rack.Template;

            if (template == null || template.ProductNames == null || template.ProductNames.Count == 0)
                return;

            //set power for amps, if applicable.  note that this,
            //is the way we support this--not with a new amp product
            for (int i = 0; i < template.ProductNames.Count; i++)
            {
                //there's no other way to get to this,
                //because Collection removes all empty, unaddresed devices
                //from the rack in the AddProducts
                if (template.ProductNames[i] == "I-Tech HD Series")
                {
                    var modelStr = template.AmplifierModels[i];
                    // This relies on AllNodes lining up by index with ProductNames, which holds
                    // only while no template slot is dropped from the rack.
                    var device = rack.AllNodes[i];
                    TelnetLog.Assert(device != null && device.ProductName == "I-Tech HD Series");
                    SetAmpPowerModel(modelStr, device);
                }
            }
        }

        /// <summary>
        /// A template may only have one rack.
        /// </summary>
        /// <param name="surface"></param>
        /// <param name="location"></param>
        /// <param name="productNames"></param>
        /// <returns></returns>
        private ICustomRackViewModel AddRackTemplate(IPMVenueViewModel surface, Point location,
            List<string> productNames, IList<string> bandpassLabels)
        {
            ICustomRackViewModel rack = null;

            // A VRack is a whole rack, so it must be the only product; a VRack among more products is rejected.
            if ((productNames[0] == "VRack12000") || (productNames[0] == "VRack4x3500"))
            {
                if (productNames.Count != 1)
                {
                    TelnetLog.Assert(false);
                    return rack;
                }
            }

            rack = this.AddRackAndDevices(surface, location, productNames);

            if (rack != null)
                ConfigureRackBandpasses(rack.Model as PMRackModel, bandpassLabels);

            return rack;
        }

        /// <summary>
        /// This logic is similar to RackBuilder.AddRackToSurface
        /// 
        /// == Summary of algorithm:
        /// 
        /// When adding racks (units) the model will only scale the device (s)
        /// within the rack.  When a rack is scaled and needs to grow it will announce
        /// this event to the parent rack holder which is a ViewModel.  The ViewModel
        /// will end up getting the event and will adjust the ViewModel size to fit the
        /// underlying model.
        /// 
        /// </summary>
        /// <param name="surface"></param>
        /// <param name="dropPoint"></param>
        /// <param name="productNames"></param>
        /// <returns></returns>
        private ICustomRackViewModel AddRackAndDevices(IPMVenueViewModel surface, Point dropPoint,
            List<string> productNames)
        {
            var nodeCollectionKey = NodeCollectionManager.Instance.RootNodeCollection.Key;
            IDeviceCreationSettings deviceCreationSettings = null;
            DisablingWindowWaitCursor disableWindow = null;
            try
            {
                // Zero means no readdressing; it stays zero when the preference is off.
                ushort assocHouseNoneAddress = 0;

                if (TeltaNexApplication.PMPreferences.SpecifyHiQnetAddOnAutoAmp)
                {
                    var info = new PMRackAddressInformation() {HouseNoneAmplifiersCount = productNames.Count};
                    _addressRacksViewModel.Initialize(info, null);
                    _windowGoverner.ShowDialog(_addressRacksViewModel);

                    if (_addressRacksViewModel.IsOperationCanceled)
                        return null;

                    // The end address is the start plus the number of products minus one; for
                    // example, a start of 10 with 4 products gives 13.
                    assocHouseNoneAddress = (ushort) (_addressRacksViewModel.AssociatedRackAddressInfo.HouseNoneAddress + productNames.Count - 1);
                }

                disableWindow = new DisablingWindowWaitCursor(_events);

                var rackNodes = surface.CollectionModel(nodeCollectionKey, DeviceContainerType.Rack, null, null,
                    dropPoint);
                // If no rack view model is created, null is returned and the caller stops adding
                // further racks.
                var rackViewModel = surface.CollectionViewModel(nodeCollectionKey, rackNodes, dropPoint) as CollectionViewModel;

                if (rackViewModel == null)
                {
                    DisableWaitCursor(disableWindow);
                    return null;
                }

                var productLocation = new System.Drawing.Point(0, 0);
                foreach (var productName in productNames)
                {
                    // Map the special product ID to a valid xml DB ID
                    string product = productName.Replace("4x3500HD", "4x3500 HD");

                    var productInfo = QuantityItem<IProductInfo>.TheProductInfoCollection.FindProductClassName(product);
                    if (productInfo.ContainerType == DeviceContainerType.NONE)
                    {
                        productInfo.ContainerType = DeviceContainerType.Rack;
                    }

                    rackViewModel.AddProducts(
                        new QuantityItem<IProductInfo>(productInfo),
                        false,
                        ref deviceCreationSettings,
                        productLocation);

                    // Each product takes the next slot down the rack in the order of the template
                    // list.
                    productLocation.Y++;
                }

                //Handle the assigning of additional IP address from the higher amplifier in the rack to low device in the rack.
                if (assocHouseNoneAddress != 0)
                {
                    // Runs after all products are added, so every device in the rack receives an
                    // address.
                    ReaddressRack(rackViewModel.Model as TELTANEX.VALRIBEX.Storage.NodeCollection, assocHouseNoneAddress);
                }

                DisableWaitCursor(disableWindow);

                return rackViewModel as ICustomRackViewModel;
            }
            finally
            {
                // The wait cursor is also released on an early return or an exception. The
                // explicit calls above dispose it before this runs.
                DisableWaitCursor(disableWindow);
            }
        }

        private void DisableWaitCursor(DisablingWindowWaitCursor disableWindow)
        {
            if (disableWindow != null)
            {
                disableWindow.Dispose();
                disableWindow = null;
            }
        }

        /// <summary>
        /// Readdress the multiple debices in the rack in stacking order
        /// </summary>
        /// <param name="rackNodes"></param>
        /// <param name="endAddress">Last device address in the reaaddress iteration</param>
        private void ReaddressRack(INodeCollection rackNodes, ushort endAddress)
        {
            var devices = rackNodes.AllVenueDevices.ToList();
            // adjust the bottom most device first
            for (var idx = (devices.Count - 1); idx >= 0; idx--)
            {
                var netAddress = (devices[idx] as INode).Address;
                NodeCollectionManager.Instance.ReaddressDevice(netAddress, endAddress--, true);
            }
        }

        /// <summary>
        /// This method should be able to handle any breakout device template
        /// that supports having multiple bandpasses
        /// </summary>
        /// <param name="surface"></param>
        /// <param name="location"></param>
        /// <param name="productName"></param>
        /// <param name="bandpassLabels"></param>
        /// <returns></returns>
        private ICustomRackViewModel AddRackTemplate(IPMVenueViewModel surface, Point location, string productName,
            IList<string> bandpassLabels)
        {
            return this.AddRackTemplate(surface, location, new List<string>() {productName}, bandpassLabels);
        }

        private void ConfigureRackBandpasses(PMRackModel rack, IList<string> bandpassLabels)
        {
            if (rack == null)
                return;

            var bandpassIndex = 0;

            foreach (var j in rack.AllVenueDevices)
            {
                var node = j as Node;
                if (node == null)
                    continue;

                var newLabels = new List<string>();
                // Labels are consumed in device order, NumberOfChannels at a time; for example,
                // devices with 2 and 4 channels take labels 0–1 and 2–7. Too few labels throws.
                for (int idx = bandpassIndex, bpCnt=(bandpassIndex + node.NumberOfChannels)
                    ; idx < bpCnt; ++idx)
                {
                    newLabels.Add(bandpassLabels[idx]);
                }

                rack.ConfigureChannels(node, newLabels);
                bandpassIndex += node.NumberOfChannels;
            }
        }

        /// <summary>
        /// Set default amp power model for I-Tech HD Series products
        /// </summary>
        /// <param name="modelStr"></param>
        /// <param name="device"></param>
        private static void SetAmpPowerModel(string modelStr, Node device)
        {
            TelnetLog.Assert(device != null);
            TelnetLog.Assert(!String.IsNullOrEmpty(modelStr));

            int powerEnumValue;

            switch (modelStr)
            {
                case "I-T5000":
                    powerEnumValue = 0;
                    break;
                case "I-T9000":
                    powerEnumValue = 1;
                    break;
                case "I-T12000":
                    powerEnumValue = 2;
                    break;
                default:
                    // An I-Tech HD slot must carry one of these three model names; anything else
                    // aborts placing the rack.
                    throw new Exception("Amp viewModel not known");
            }

            var stateVariable = device.NodeManager.Objects[1703936].StateVariables[0];
            stateVariable.SetValue(null, powerEnumValue);
            // The value is set, then a change notification is fired as Internal so listeners see
            // the new power model.
            stateVariable.FireChangeNotification(null, eSvChangeType.Internal);
        }

        /// <summary>
        /// Member fields
        /// </summary>
        private readonly IAddressRacksViewModel _addressRacksViewModel;
        private readonly IWindowGovernor _windowGoverner;
        private readonly string _xmlString;
        private readonly IEventAggregator _events;
        private int _productQuantity;
    }
}
