using System.Xml;
using CyriTix;
using Foundation;
using TELTANEX.VALRIBEX.Networking;
using TELTANEX.VALRIBEX.Storage;

namespace WelneTix
{
    /// <summary>
    /// The WelneTix (USP4) node with Ethernet AVB: besides the base objects, per channel a
    /// channel-attribute object (its signal name), an AVB talker and an AVB listener block, and
    /// the sample clock converter; its AVB routing is an AvbDeviceViewModel. Its class name is the
    /// one 015's NodeBot gives the AVB network id; no class id for it is in the tree: 0xFF18 is a
    /// placeholder beside NodeTypes' others.
    /// </summary>
    [ProductDefinitionNode(0xFF18, "Crown USP4AVB", "Crown", "WelneTixAVB", "", "", "", "")]
    public class WelneTixAVB : WelneTixBase
    {
        public WelneTixAVB(ushort address, bool online, IQMessaging msg, bool startup)
            : base(address, online, msg, startup)
        {
        }

        public WelneTixAVB(ushort address, bool online, IQMessaging msg, XmlTextReader r)
            : base(address, online, msg, r)
        {
        }

        /// <summary>Versions of the talker and listener blocks the stream factories build for.</summary>
        public int AvbTalkerBlockVersion { get { return 1; } }
        public int AvbListenerBlockVersion { get { return 1; } }

        public override void InitializeNodeManager(bool online)
        {
            if (GetObject((byte)HiQnetAddresses.SampleClockConverter, 239, 0) == null)
                BuildAvbObjects();
            base.InitializeNodeManager(online);
            EthernetAVB = new AvbDeviceViewModel(this);
        }

        void BuildAvbObjects()
        {
            for (byte ch = 1; ch <= 2; ch++)
            {
                CrownBaseObj attributes = Add(HiQnetAddresses.ChannelAttributesBA, 236, ch, 1);
                CrownBaseSV name = (CrownBaseSV)attributes.StateVariables[(ushort)ParameterID.ChannelName];
                name.SVDataType = (byte)eSvValueTypes.UTF8;
                name.DefaultValue = "Channel " + ch;
                name.SetValue(null, name.DefaultValue);
                Add(HiQnetAddresses.AVBTalkerBA, 237, ch, 2);
                Add(HiQnetAddresses.AVBListenerBA, 238, ch, 3);
            }
            Add(HiQnetAddresses.SampleClockConverter, 239, 0, 2);
        }

        CrownBaseObj Add(HiQnetAddresses block, byte classId, byte channel, int svCount)
        {
            CrownBaseObj obj = new CrownBaseObj(classId, BraveRia.MakeObjectAddress((byte)block, classId, channel), NodeManager);
            obj.Name = string.Format("{0} {1}", block, channel);
            for (ushort id = 0; id < svCount; id++)
                AddNewSV(obj, id, 0, "Parameter " + id, eSvValueTypes.SvtByte, SVFLAGS.DefaultFlag, (byte)0, (byte)255, (byte)0);
            NodeManager.Objects.Add(obj);
            return obj;
        }
    }
}
