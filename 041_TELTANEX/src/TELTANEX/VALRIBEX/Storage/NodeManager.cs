using System;
using System.Linq;
using AccessControl;
using Foundation;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Networking;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// Virtual device 0 of every node: device-wide settings (software version, configuration
    /// state, channel table) and preset recall/store.
    /// </summary>
    public class NodeManager : VirtualDevice
    {
        private ChannelCollection _channelTable = new ChannelCollection();

        public NodeManager(ushort classID, Node node, IVenueElementKey key)
            : base(classID, 0, node, key)
        {
            Name = "Node Manager";
        }

        public NodeManager(NodeManager nm)
            : base(nm)
        {
            SoftwareVersion = nm.SoftwareVersion;
            ConfigState = nm.ConfigState;
            AddressMode = nm.AddressMode;
            Permissions = nm.Permissions;
            SerialNumber = nm.SerialNumber;
            AdminPassword = nm.AdminPassword;
            DeviceState = nm.DeviceState;
        }

        /// <summary>Bits of the state word a device reports (DeviceState).</summary>
        [Flags]
        public enum DeviceStateEnum : uint
        {
            LocateActive = (uint)enDeviceState.Locating,
        }

        public virtual string SoftwareVersion { get; set; }

        /// <summary>The container data the device holds while online (its container attributes).</summary>
        public VenueData OnlineVenueData { get; set; }

        /// <summary>The node's serial number, the GUID it gives in its disco.</summary>
        public byte[] SerialNumber { get; set; }

        public byte[] AdminPassword { get; set; }

        /// <summary>The device's state word (DeviceStateEnum bits).</summary>
        public uint DeviceState { get; set; }

        /// <summary>What the logged-in user may do on the device; all until access control narrows it.</summary>
        public eNmPermissions Permissions { get; set; } = Enum.GetValues(typeof(eNmPermissions)).Cast<eNmPermissions>().Aggregate((a, b) => a | b);

        public bool IsDoable(eNmPermissions permission)
        {
            return (Permissions & permission) == permission;
        }

        /// <summary>
        /// The device functions access control can grant, one per node manager permission; the
        /// AccessControlDevices property adds them to its object.
        /// </summary>
        public virtual AccessControlDeviceFunctionInfo[] GetACDeviceFunctions()
        {
            return Enum.GetValues(typeof(eNmPermissions)).Cast<eNmPermissions>()
                .Select(p => new AccessControlDeviceFunctionInfo(p.ToString(), p)).ToArray();
        }

        public virtual byte[] ConfigState { get; set; }

        /// <summary>How the device hands out addresses (0 random, 1 sequential).</summary>
        public virtual byte AddressMode { get; set; }

        public virtual ChannelCollection ChannelTable
        {
            get { return _channelTable; }
            set { _channelTable = value; }
        }

        /// <summary>The most routers a message to the device may cross.</summary>
        public byte HopCount { get; set; }

        /// <summary>The four access control users of the device: name, password, device function permissions.</summary>
        public string UserNameA { get; set; }
        public string UserNameB { get; set; }
        public string UserNameC { get; set; }
        public string UserNameD { get; set; }
        public byte[] UserPasswordA { get; set; }
        public byte[] UserPasswordB { get; set; }
        public byte[] UserPasswordC { get; set; }
        public byte[] UserPasswordD { get; set; }
        public uint DevFuncPermsA { get; set; }
        public uint DevFuncPermsB { get; set; }
        public uint DevFuncPermsC { get; set; }
        public uint DevFuncPermsD { get; set; }

        /// <summary>The access rights of the developer user.</summary>
        public ushort DeveloperAccessRights { get; set; }

        /// <summary>The device's own form for granting its functions to users; null where the device has none.</summary>
        public virtual System.Windows.Forms.Form GetAccessControlDeviceFunctionForm()
        {
            return null;
        }

        /// <summary>Asks the device for its serial number attribute. False when it is not online.</summary>
        public bool SendGetSerialNumber()
        {
            return SendGetAttribute(eNmAttributes.NmDnstrmDevSerialNumber);
        }

        /// <summary>Asks the device for its software version attribute. False when it is not online.</summary>
        public bool SendGetSoftwareVersion()
        {
            return SendGetAttribute(eNmAttributes.NmDnstrmDevSwid);
        }

        private bool SendGetAttribute(eNmAttributes attribute)
        {
            IQMessaging messaging = Messaging;
            if (messaging == null) return false;
            return messaging.SendGetAttributes(new[] { (ushort)attribute }, IQAddress, messaging.MyAddress, 0);
        }

        /// <summary>Recalls a preset offline by telling the node; online devices answer for themselves.</summary>
        public virtual bool SendRecall(byte action, ushort recallNum, byte vdIndex)
        {
            if (Node == null) return false;
            Node.PresetNumber = recallNum;
            return true;
        }

        /// <summary>Tells the device to store its current settings as preset storeNum. False when the node is not online.</summary>
        public virtual bool SendStore(byte action, byte storeNum)
        {
            IQMessaging messaging = Messaging;
            if (messaging == null) return false;
            return messaging.SendStore(action, storeNum, IQAddress, messaging.MyAddress, 0);
        }
    }
}
