/*
 * Gives the storage layer access to NodeCollectionManager and its DiscoveryManager. It covers
 * container attribute updates sent to online nodes, firmware checks, product lookups, rack model
 * listing and venue device counts. Container changes go out as attribute messages to the node's
 * network address, and failures are reported to ExceptionTracker and the event log instead of
 * being thrown. The venue counts walk every venue device and classify it by the category of the
 * product its class name resolves to. The class has no fields; its members read
 * NodeCollectionManager state at call time.
 */
using System;
using System.ComponentModel;
using System.Linq;
using EventLog;
using Foundation;
using Foundation.Interfaces;
using FirmwareUpdate.Models;
using TELTANEX.VALRIBEX.Storage;
using Storage.Models;
using Utilities;

namespace Storage
{
    public class PMNodeCollectionManager: IPMNodeCollectionManager, IHaveSpeakerAndAmplifierCount
    {
        /// <summary>
        /// Anything other than an OnlineNode is ignored without error. For an online node, one
        /// set-attributes message clears its container membership: it sends empty Container and
        /// PresetData blobs and zero X, Y and Z positions. When sendGoodbye is true, a goodbye
        /// follows to the same address. A failure in either send is reported and logged, not
        /// rethrown, and a failed attribute send means the goodbye is never sent.
        /// </summary>
        public void PMRemoveOnlineNodeFromContainer(object node, bool sendGoodbye = true)
        {
            var nodeItem = node as OnlineNode;
            if (nodeItem != null)
                try
                {
                    // Determine the attributes to remove
                    var attribs = new[]
                    {
                        new ATTRIB_DATA((eNmAttributes)NodeAttributes.Container, eSvValueTypes.NmBinaryData, new byte[0]),
                        new ATTRIB_DATA((eNmAttributes)NodeAttributes.ContainerX, eSvValueTypes.HPWORD, (ushort)0),
                        new ATTRIB_DATA((eNmAttributes)NodeAttributes.ContainerY, eSvValueTypes.HPWORD, (ushort)0),
                        new ATTRIB_DATA((eNmAttributes)NodeAttributes.ContainerZ, eSvValueTypes.HPWORD, (ushort)0),
                        new ATTRIB_DATA((eNmAttributes)NodeAttributes.PresetData, eSvValueTypes.NmBinaryData, new byte[0]),
                    };

                    var messaging = NodeCollectionManager.Instance.DiscoveryManager.Messaging;
                    messaging.SendSetAttributes(attribs, new IQNetAddress(nodeItem.NodeAddress));
                    if (sendGoodbye)
                        messaging.SendGoodbye(new IQNetAddress(nodeItem.NodeAddress));
                }
                catch (Exception ex)
                {
                    ExceptionTracker.Send(ex);
                    // The log entry is tied to the node's address, has high priority and carries
                    // the full exception text.
                    TeltaNexLog.Log(
                                nodeItem.NodeAddress,
                                logType.Attribute,
                                logCategory.Action,
                                logPriority.High,
                                DateTime.Now,
                                    "RemoveOnlineNodeFromContainer",
                                ex.ToString()
                               );
                }
        }

        /// <summary>
        /// Sets the new name on the node's venue data, serializes that venue data and sends it as
        /// the node's Container attribute. Input that is not an OnlineNode is ignored, and failures
        /// are reported and logged, not rethrown.
        /// </summary>
        public void PMRenameContainerNameofOnlineNode(object node, string containerName)
        {
            var nodeItem = node as OnlineNode;
            if (nodeItem != null)
                try
                {
                    var venueData = nodeItem.VenueData;
                    venueData.ContainerName = containerName;
                    venueData.ContainerPositionAttribute = nodeItem.VenueData.ContainerPositionAttribute;

                    // Determine the attributes to set
                    var attribs = new[]
                    {
                        new ATTRIB_DATA((eNmAttributes)NodeAttributes.Container, eSvValueTypes.NmBinaryData, venueData.Serialize()),
                    };

                    var messaging = NodeCollectionManager.Instance.DiscoveryManager.Messaging;
                    messaging.SendSetAttributes(attribs, new IQNetAddress(nodeItem.NodeAddress));
                }
                catch (Exception ex)
                {
                    ExceptionTracker.Send(ex);
                    TeltaNexLog.Log(
                                nodeItem.NodeAddress,
                                logType.Attribute,
                                logCategory.Action,
                                logPriority.High,
                                DateTime.Now,
                                "RemoveOnlineNodeFromContainer",
                                ex.ToString()
                               );
                }
        }

        public FirmwareStatus CheckFirmwareVersion(ushort nodeAddress)
        {
            return NodeCollectionManager.Instance.CheckFirmwareVersion(nodeAddress);
        }

        /// <summary>
        /// Returns the static synchronizer of NodeCollectionManager rather than anything held per
        /// instance.
        /// </summary>
        public ISynchronizeInvoke Synchronizer
        {
            get
            {
                return NodeCollectionManager.Synchronizer;
            }
        }

        public bool PMResetDPDAData(ushort nodeID)
        {
            return NodeCollectionManager.Instance.DiscoveryManager.ResetVenueData(nodeID);
        }

        /// <summary>
        /// Returns null when the product name is not among the known products, so callers must
        /// handle a missing speaker.
        /// </summary>
        public IGenericSpeaker GetGenericSpeakerFromProductName(string productName)
        {
            if (NodeCollectionManager.Instance.Products.Contains(productName))
            {
                var productInfo = NodeCollectionManager.Instance.Products[productName];
                return productInfo.DeviceInfo.GenericSpeaker;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns a List of PMRackModel typed as object. The list is empty when parent is not a
        /// NodeCollection.
        /// </summary>
        public object GetAllPMRackModels(object parent){

			var allRacks = new System.Collections.Generic.List<PMRackModel>();

			NodeCollection nodeCollection = parent as NodeCollection;
			if(nodeCollection == null)
			{
				return allRacks;
			}

			// Items that are not PMRackModel become null through the as cast and are skipped.
			foreach (var castedRackModel in from object iteratableObject in nodeCollection.Collection select iteratableObject as PMRackModel) {
				if (castedRackModel != null)
					allRacks.Add(castedRackModel);
			}

			return allRacks;
		}

        public IProductInfo GetProdInfoFromClassName(string className)
        {
            return NodeCollectionManager.Instance.Products.GetProdInfoFromClassName(className);
        }

        /// <summary>
        /// Counts venue devices whose class name resolves to an Amplifier or Dsp product. Devices
        /// with a blank class name or no matching product are skipped, and the count is 0 when
        /// there is no NodeCollectionManager instance.
        /// </summary>
        public int VenueAmplifierCount
        {
            get
            {
                var count = 0;
                if (NodeCollectionManager.Instance == null)
                {
                    return count;
                }

                var list = NodeCollectionManager.Instance.RootNodeCollection.AllVenueDevices;
                foreach (var device in list)
                {
                    if (!string.IsNullOrWhiteSpace(device.ClassName))
                    {
                        var productInfo = NodeCollectionManager.Instance.Products.FindProductClassName(device.ClassName);
                        if (productInfo != null)
                            if (productInfo.Category == DeviceCategory.Amplifier || productInfo.Category == DeviceCategory.Dsp)
                            {
                                // We only wanna count the top level node which is either an amp or a dsp
                                count++; 
                            }
                    }
                }
                return count;
            }

        }

        /// <summary>
        /// Walks the devices the same way as VenueAmplifierCount, but counts StandardSpeaker and
        /// UtilitySpeaker products instead.
        /// </summary>
        public int VenueSpeakerCount
        {
            get
            {
                var count = 0;
                if (NodeCollectionManager.Instance == null)
                {
                    return count;
                }

                var list = NodeCollectionManager.Instance.RootNodeCollection.AllVenueDevices;
                foreach (var device in list)
                {
                    if(!string.IsNullOrWhiteSpace(device.ClassName))
                    {
                        var productInfo = NodeCollectionManager.Instance.Products.FindProductClassName(device.ClassName);
                        if (productInfo != null)
                            if (productInfo.Category == DeviceCategory.StandardSpeaker || productInfo.Category == DeviceCategory.UtilitySpeaker)
                            {
                                count++;                                
                            }
                    }                                
                }
                return count;
            }
        }

        /// <summary>
        /// Returns false when no online node has this address. For a Soundweb London device with a
        /// RALRAREX firmware helper present, that helper's answer is final. Otherwise, including
        /// when the helper is null, the bundle check below decides.
        /// </summary>
        public bool IsFirmwareUpdateRequired(ushort nodeAddress)
        {
            var nodeCollectionManager = NodeCollectionManager.Instance;
            var node = nodeCollectionManager.DiscoveryManager.GetOnlineNode(nodeAddress);
            if (node == null)
            {
                return false;
            }

            var deviceNode = NodeCollectionManager.Instance.GetNodeByAddress(nodeAddress);
            var soundwebLondonNode = deviceNode as ISoundwebLondonNode;
            if (soundwebLondonNode != null)
            {
                if (nodeCollectionManager.RALRAREXFirmwareHelper != null)
                {
                    if (nodeCollectionManager.RALRAREXFirmwareHelper.NeedsFirmwareUpdate(node, soundwebLondonNode))
                        return true;
                    else
                        return false;
                }
            }
                
            // Collects the version string of every bundle found for the node's class. With no
            // bundles, i stays 0 and no update is reported.
            var devicesBundles = nodeCollectionManager.FirmwareUpdateHelper.FindDevicesBundles(node.ClassName);
            var bundleVersions = new string [devicesBundles.Count()];
            int i = 0;
            foreach(var item in devicesBundles)
            {
                var BundleInfoItem = (BundleInfo)item;
                bundleVersions[i++] = BundleInfoItem.version;
            }
            if (i > 0)
            {
                // An update is required when FindNewestVersion, given the bundle version and the
                // node's SoftwareVersion, returns something other than the node's SoftwareVersion
                // string.
                var bundleVersion = nodeCollectionManager.FirmwareUpdateHelper.FindNewestVersion(bundleVersions);
                if (node.SoftwareVersion != nodeCollectionManager.FirmwareUpdateHelper.FindNewestVersion(bundleVersion, node.SoftwareVersion))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
