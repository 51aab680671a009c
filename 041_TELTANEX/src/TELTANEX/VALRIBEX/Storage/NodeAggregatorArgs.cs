using System.ComponentModel;
using FirmwareUpdate;
using Foundation;
using Foundation.Interfaces;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// What NodeCollectionManager.CreateInstance starts the node manager with.
    /// </summary>
    public class NodeAggregatorArgs
    {
        public ProductInfoCollection products;
        public ISynchronizeInvoke synchronizeInvoke;
        public IPreferences networkPrefs;
        /// <summary>The synchronization preferences (the PM preferences serve both).</summary>
        public IPreferences syncPrefs;
        public string installDir;
        public IRALRAREXFirmwareHelper BLUFirmwareHelper;
        public IFirmwareUpdateBundle FirmwareBundleHelper;
    }
}
