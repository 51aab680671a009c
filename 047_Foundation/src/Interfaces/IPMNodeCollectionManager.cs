using System.ComponentModel;

namespace Foundation.Interfaces
{
    public interface IPMNodeCollectionManager
    {
        /// <summary>
        /// sendGoodbye defaults to true when it is omitted.
        /// </summary>
        void PMRemoveOnlineNodeFromContainer(object node, bool sendGoodbye = true);
        bool PMResetDPDAData(ushort nodeID);
        IGenericSpeaker GetGenericSpeakerFromProductName(string productName);
        object GetAllPMRackModels(object parent);
        IProductInfo GetProdInfoFromClassName(string className);

        /// <summary>
        /// Node addresses are ushort values throughout this interface, so they range from 0 to
        /// 65535.
        /// </summary>
        FirmwareStatus CheckFirmwareVersion(ushort nodeAddress);

        /// <summary>Object used for synchronizing calls to user interface controls</summary>
        ISynchronizeInvoke Synchronizer { get; }

        /// <summary>Determines whether the firmware on the amp is the same version as the application
        /// </summary>
        /// <param name="nodeAddress">Node we are checking against</param>
        /// <returns><c>true</c> if a firmware update is required</returns>
        bool IsFirmwareUpdateRequired(ushort nodeAddress);

        void PMRenameContainerNameofOnlineNode(object node, string containerName);

    }
}
