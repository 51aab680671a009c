using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using CyriTix;
using Raize.CodeSiteLogging;
using Foundation;
using TELTANEX.VALRIBEX.Networking;
using TELTANEX.VALRIBEX.Storage;
using Utilities;

namespace CrownDRADETIACommon
{
    /// <summary>
    /// Base of the Crown/DRADETIA DSP nodes (PIP modules, DrivePacks). A model's factory sets
    /// classId, oifName and oifStream (its embedded model) and then calls
    /// VirtualDeviceFactory here, which builds the node manager and its state variables from
    /// that model. Control windows come from the model's form manager.
    /// </summary>
    public class CrownNode : CrownBaseNode
    {
        protected ushort classId;
        protected string oifName;
        protected Stream oifStream;
        protected bool isCobraNet;
        protected FormManager formManager;

        uint cobraNetOemID, cobraNetModelID, cobraNetFirmware;

        public CrownNode(ushort address, bool online, IQMessaging msg, bool startup)
            : base(address, online, msg, startup)
        {
        }

        public CrownNode(ushort address, bool online, IQMessaging msg, XmlTextReader r)
            : base(address, online, msg, r)
        {
        }

        #region Model

        /// <summary>
        /// Device 0 is the node manager with the state variables of the model in oifStream: one
        /// element a variable (id, class, name, type, min, max, value), each passed through
        /// ProcessSVBeforeAdding before it is added. Without a model the manager has none.
        /// </summary>
        public override VirtualDevice VirtualDeviceFactory(byte index)
        {
            if (index != 0)
                return base.VirtualDeviceFactory(index);
            CrownNodeManager nm = new CrownNodeManager(classId, this);
            if (oifStream != null)
            {
                using (XmlReader r = XmlReader.Create(oifStream))
                {
                    while (r.ReadToFollowing("sv"))
                    {
                        eSvValueTypes type = (eSvValueTypes)Enum.Parse(typeof(eSvValueTypes), r.GetAttribute("type"));
                        CrownSV sv = new CrownSV(ushort.Parse(r.GetAttribute("class") ?? "0"), nm);
                        sv.ID = ushort.Parse(r.GetAttribute("id"));
                        sv.Name = r.GetAttribute("name");
                        sv.DataType = type;
                        sv.Min = ModelValue(type, r.GetAttribute("min"));
                        sv.Max = ModelValue(type, r.GetAttribute("max"));
                        sv.DefaultValue = ModelValue(type, r.GetAttribute("value"));
                        sv.Value = sv.DefaultValue;
                        sv.AccessRights = 3;
                        sv.IncludeInPreset = r.GetAttribute("preset") != "0";
                        ProcessSVBeforeAdding(sv);
                        nm.StateVariables.Add(sv);
                    }
                }
                oifStream.Dispose();
                oifStream = null;
            }
            return nm;
        }

        static object ModelValue(eSvValueTypes type, string text)
        {
            if (text == null)
                return null;
            switch (type)
            {
                case eSvValueTypes.UTF8: return text;
                case eSvValueTypes.Block: return new byte[0];
                case eSvValueTypes.F32: return float.Parse(text, CultureInfo.InvariantCulture);
                case eSvValueTypes.U32: return uint.Parse(text, CultureInfo.InvariantCulture);
                case eSvValueTypes.U16: return ushort.Parse(text, CultureInfo.InvariantCulture);
                case eSvValueTypes.S16: return short.Parse(text, CultureInfo.InvariantCulture);
                case eSvValueTypes.S32: return int.Parse(text, CultureInfo.InvariantCulture);
                default: return byte.Parse(text, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>Called for each state variable of the model before it joins the node manager.</summary>
        protected virtual void ProcessSVBeforeAdding(CrownSV sv)
        {
        }

        /// <summary>The presets (names, data, last recalled) are state variables of the node manager.</summary>
        public override void InitializeNodeManager(bool online)
        {
            PresetObj = NodeManager;
            base.InitializeNodeManager(online);
            InitializeGroupingWizard();
        }

        /// <summary>Offline, a preset stores the node manager's preset SVs in its preset data, and a recall sets them back.</summary>
        protected override void SVsToPreset(ushort presetNr, string presetName)
        {
            StorePresetNameAndData(presetNr, presetName, NodeManagerPresetBlob());
        }

        public override void PresetToSVs(ushort presetNr)
        {
            PresetToNodeManagerSVs(presetNr);
        }

        public override List<PresetEntry> ParsePresetBlob(byte[] blob)
        {
            return blob == null ? new List<PresetEntry>() : ParseLegacyPresetBlob(NodeManager, blob);
        }

        /// <summary>Fills the node manager's channel table and the channels' state variables.</summary>
        protected virtual void InitializeGroupingWizard()
        {
        }

        readonly Dictionary<Tuple<int, eChannelType, eChannelSvType>, ushort> channelSVs = new Dictionary<Tuple<int, eChannelType, eChannelSvType>, ushort>();

        /// <summary>Names the state variable that plays a part (mute, level, …) for a channel.</summary>
        protected void AddChannelSV(ushort svid, int number, eChannelType type, eChannelSvType svType)
        {
            channelSVs[Tuple.Create(number, type, svType)] = svid;
        }

        /// <summary>The state variable that plays a part for a channel, or null.</summary>
        public StateVariable GetChannelSV(int number, eChannelType type, eChannelSvType svType)
        {
            ushort svid;
            return channelSVs.TryGetValue(Tuple.Create(number, type, svType), out svid) ? NodeManager.StateVariables[svid] : null;
        }

        #endregion

        #region Identity

        [Browsable(false)]
        public bool IsCobraNet { get { return isCobraNet; } }

        [Browsable(false)]
        public bool IsItech { get { return this is ITech; } }

        [Browsable(false)]
        public bool IsPipUSP3 { get { return ClassID == (ushort)Assemblies.PIPUSP3 || ClassID == (ushort)Assemblies.PIPUSP3CN; } }

        [Browsable(false)]
        public bool IsPipLite { get { return ClassID == (ushort)Assemblies.PIPLite; } }

        [Browsable(false)]
        public new virtual int NumberOfChannels { get { return base.NumberOfChannels; } }

        [Browsable(false)]
        public new virtual string ProductName { get { return base.ProductName; } }

        /// <summary>Which of the products sharing this class the node is.</summary>
        [Browsable(false)]
        public virtual byte ProductIndex { get; set; }

        /// <summary>The picture of the device in the system view.</summary>
        [Browsable(false)]
        public virtual Image SystemViewImage { get { return null; } }

        /// <summary>False stops the state-variable flags going to the device with the data.</summary>
        [Browsable(false)]
        public bool SendFlagsToDevice { get; set; } = true;

        /// <summary>A channel is renamed; returns the name it takes.</summary>
        public virtual string UpdateChannelName(int channelNumber, string newChannelName)
        {
            return newChannelName;
        }

        #endregion

        #region Commands

        /// <summary>Runs the command on every node of the venue, this one too.</summary>
        public void SendCommandAll(string cmd, params object[] args)
        {
            if (NodeCollectionManager.Instance == null)
            {
                Execute(cmd, args);
                return;
            }
            foreach (Node n in NodeCollectionManager.Instance.VenueNodes)
                n.Execute(cmd, args);
        }

        #endregion

        #region CobraNet

        /// <summary>
        /// Keeps the CobraNet interface's OEM id, model id and firmware version, told in the
        /// device information and logged when the firmware is older than the node expects.
        /// </summary>
        public void CheckCobraNetVersion(uint oemID, uint modelID, uint firmwareVersion)
        {
            cobraNetOemID = oemID;
            cobraNetModelID = modelID;
            cobraNetFirmware = firmwareVersion;
            if (firmwareVersion < MinimumCobraNetFirmware)
                CodeSiteProxy.SendFmtMsg("{0}: CobraNet firmware {1} is older than {2}", new object[] { Name, FirmwareString(firmwareVersion), FirmwareString(MinimumCobraNetFirmware) });
        }

        /// <summary>The oldest CobraNet firmware (major, minor, build bytes) the node works with; 0 takes any.</summary>
        protected virtual uint MinimumCobraNetFirmware { get { return 0; } }

        static string FirmwareString(uint v)
        {
            return string.Format("{0}.{1}.{2}", (v >> 16) & 0xFF, (v >> 8) & 0xFF, v & 0xFF);
        }

        public override string GetCobraNetInfoString()
        {
            if (cobraNetFirmware == 0)
                return string.Empty;
            return string.Format("CobraNet: OEM {0}, model {1}, firmware {2}", cobraNetOemID, cobraNetModelID, FirmwareString(cobraNetFirmware));
        }

        #endregion

        #region EQ

        [Browsable(false)]
        public virtual bool NodeSupportsSlope { get { return false; } }

        protected virtual bool NodeSupportsCurrentPreset { get { return true; } }

        public virtual ushort GetSlopeSVIDForFilterTypeSVID(ushort svid) { return svid; }

        public virtual ushort GetQSVIDForSlopeSVID(ushort svid) { return svid; }

        /// <summary>The slope state variable of a filter, given its filter-type state variable.</summary>
        public StateVariable GetSlopeSVForFilterTypeSV(StateVariable filterTypeSV)
        {
            return filterTypeSV.Object.StateVariables[GetSlopeSVIDForFilterTypeSVID(filterTypeSV.ID)];
        }

        /// <summary>Sets the ten state variables of the filter starting at svid to their defaults.</summary>
        public void SetOneFilterToDefault(ushort svid)
        {
            for (ushort id = svid; id < svid + 10; id++)
            {
                StateVariable sv = NodeManager.StateVariables[id];
                if (sv != null && sv.DefaultValue != null && !Equals(sv.Value, sv.DefaultValue))
                    sv.SetValue(this, sv.DefaultValue);
            }
        }

        #endregion

        #region Forms

        /// <summary>The product panel while it is open.</summary>
        [Browsable(false)]
        public Form ProductForm { get; set; }

        /// <summary>The forms the product panel offers.</summary>
        [Browsable(false)]
        public FormsAvailable FormsAvailable { get; set; }

        protected void ProductFormClosed(object sender, EventArgs e)
        {
            if (ReferenceEquals(sender, ProductForm))
                ProductForm = null;
        }

        /// <summary>The node's panels: the product panel at the base address, else the form manager's window.</summary>
        public override FormProxy FormFactory(FormId formId, FormTypes formType)
        {
            return formManager != null ? formManager.GetFormProxy(formId.obj) : null;
        }

        #endregion
    }
}
