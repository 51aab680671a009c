/*
 * Creates the Performance Manager node collection models for each container type, returning null
 * after logging a failure for clusters and unknown types. Array creation reads the
 * SpeakerContainers property as a one-shot selector for back, extra or fill variants, while the
 * room, building and simple object overloads throw NotImplementedException.
 */
using System;
using System.Xml.Linq;
using Foundation;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage;
using Storage.Models;

namespace PMShell
{
public class PMNodeCollectionFactory : IPMNodeCollectionFactory, INodeCollectionFactory
{
    public SpeakerContainers SpeakerContainers { get; set; }

    public bool IsRepeatingArray { get; set; }
    public string ProductName { get; set; }

    public INodeCollection Create(DeviceContainerType type, string name, IVenueElementKey key = null,
        bool isRepeatingArray = false)
    {
        switch (type)
        {
            case DeviceContainerType.Rack:
            case DeviceContainerType.PMRack:
                // Plain and PM racks both produce a PMRackModel with a null second argument.
                return new PMRackModel(name, null, key);
            case DeviceContainerType.Stackable:
            case DeviceContainerType.PMArray:
                SpeakerContainers containerTypeReference = SpeakerContainers;

                // The selector is reset before use, so it affects exactly one array creation and
                // must be set right before calling Create; other container types leave it
                // untouched.
                SpeakerContainers = SpeakerContainers.None;
                switch (containerTypeReference)
                {
                    // Example: SpeakerContainers set to Back with isRepeatingArray true yields
                    // PMRATArrayModel(name, key, true, false); the next call sees None and falls
                    // through to the false, false array below.
                    case SpeakerContainers.Back:
                        return isRepeatingArray
                            ? (INodeCollection)new PMRATArrayModel(name, key, true, false)
                            : new PMArrayModel(name, key, true, false);
                    case SpeakerContainers.Extra:
                        return isRepeatingArray
                            ? (INodeCollection)new PMRATArrayModel(name, key, true, true)
                            : new PMArrayModel(name, key, true, true);
                    // The three fill selectors ignore isRepeatingArray and always return a
                    // DistributedFill, differing only in the flags they set.
                    case SpeakerContainers.SideBySideFill:
                        return new DistributedFill(name, key)
                        {
                            IsSideBySide = true,
                        };
                    case SpeakerContainers.StackedFill:
                        return new DistributedFill(name, key)
                        {
                            IsRotatated = false,
                        };
                    case SpeakerContainers.MonitorFill:
                        return new DistributedFill(name, key)
                        {
                            IsRotatated = false,
                            IsMonitor = true,
                        };

                }
                // None, or any selector without a case, gives an array with both flags false.
                return isRepeatingArray
                    ? (INodeCollection)new PMRATArrayModel(name, key, false, false)
                    : new PMArrayModel(name, key, false, false);
            case DeviceContainerType.Cluster:
                TelnetLog.Fail("Cluster not implemented");
                return null;
            case DeviceContainerType.SumNTell:
                // SumNTell gets the same flags as the Back array but never becomes a repeating
                // array.
                return new PMArrayModel(name, key, true, false);
            case DeviceContainerType.Fill:
                return new DistributedFill(name, key)
                {
                    IsRotatated = false,
                };
            case DeviceContainerType.VRack:
            case DeviceContainerType.PMVRack:
                // Virtual racks are the only type that uses the ProductName property.
                return new PMVRackModel(name, ProductName, key);
            default:
                TelnetLog.Fail("Unknown container type");
                return null;
        }
    }

    public void Release(ISimpleVenueItem model)
    {
        // Hands the model to the composition root for release.
        PMCompositionRoot.Instance.Release(model);
    }

    #region Not valid for PM

    public INodeCollection Create(RoomTypes type, string name, IVenueElementKey key = null)
    {
        throw new NotImplementedException();
    }

    public IRoomCollectionModel CreateRoomCollection(RoomTypes type, string name, IVenueElementKey key = null)
    {
        throw new NotImplementedException();
    }

    public IBuildingModel CreateBuilding(RoomTypes type, string name, int gridSize, IVenueElementKey key = null)
    {
        throw new NotImplementedException();
    }

    public IResizableModel Create(SimpleObjects type, int gridSize)
    {
        throw new NotImplementedException();
    }

    public IResizableModel Create(XElement elem)
    {
        throw new NotImplementedException();
    }

    #endregion
}
}
