using System;
using System.Xml;
using CrownCommon;
using CyriTix;
using Foundation;
using PrinoMex;
using TELTANEX.VALRIBEX.Networking;
using TELTANEX.VALRIBEX.Storage;
using Utilities;
using Object = TELTANEX.VALRIBEX.Storage.Object;

namespace CrownDevices
{
    /// <summary>
    /// The MCH amplifier node (CTs four and eight channel). Its embedded model is absent, so its
    /// objects are built from the addresses the MCH code uses: panel list, object class and
    /// channel (BraveRia.MakeObjectAddress), each a CrownMCObj of CrownSVs. The objects get their
    /// buddies, filter-type rules and default fixes when the node manager starts.
    /// </summary>
    public class CrownMCBase : CrownNode
    {
        // panel list, object class, per channel (else ordinal 0 only), state variable count
        static readonly int[][] Model =
        {
            new[] { (int)MCPanels.AnalogInputs, (int)MCObjects.AnalogInputObjects, 1, 3 },
            new[] { (int)MCPanels.CobraNetInputs, (int)MCObjects.CobraNetReceive, 1, 3 },
            new[] { 4, 14, 1, 4 },                 // input processing (GalneTixMCH copies these)
            new[] { 4, (int)MCClassIds.InputEQ, 1, 49 },
            new[] { 4, 34, 1, 2 },
            new[] { 5, 15, 1, 3 },                 // speaker processing
            new[] { 5, (int)MCClassIds.InputEQ, 1, 49 },
            new[] { 5, 24, 1, 3 },
            new[] { 5, 35, 1, 2 },
            new[] { 5, 36, 1, 2 },
            new[] { 5, (int)MCClassIds.SpeakerProcessingMaster, 1, 11 },
            new[] { 5, (int)MCClassIds.ChannelOutput, 1, 3 },
            new[] { 5, (int)MCClassIds.CrossoverFilters, 1, 48 },
            new[] { (int)MCPanels.General, (int)MMClasses.System, 0, 5 },
            new[] { (int)MCPanels.Load, 12, 1, 3 },
            new[] { (int)MCPanels.Foldback, (int)MCObjects.FoldbackListenBus, 0, 3 },
            new[] { (int)MCPanels.SignalGenerator, (int)MCObjects.NoiseGeneratorFilters + 1, 0, 3 },
            new[] { (int)MCPanels.Amp, (int)MCObjects.AmpOutput, 1, 3 },
            new[] { (int)MCPanels.SourceRouting, (int)MCObjects.InputRouter, 1, 2 },
        };

        public CrownMCBase(ushort address, bool online, IQMessaging msg, bool startup)
            : base(address, online, msg, startup)
        {
        }

        public CrownMCBase(ushort address, bool online, IQMessaging msg, XmlTextReader r)
            : base(address, online, msg, r)
        {
        }

        /// <summary>Eight channels for the KV2 class, four for the others.</summary>
        public byte ChannelCount
        {
            get { return (byte)(ClassID == (UInt16)ZClassIds.KV2 ? 8 : 4); }
        }

        public override VirtualDevice VirtualDeviceFactory(byte vdIndex)
        {
            if (vdIndex == 0)
                return new CrownBaseNodeManager(ClassID, this);
            return base.VirtualDeviceFactory(vdIndex);
        }

        public override Object ObjectFactory(ushort classID, uint address, byte vd, Foundation.Interfaces.IVenueElementKey key = null, OptionalObjectParameters optionalParameters = null)
        {
            CrownMCObj o = new CrownMCObj(classID, address, VirtualDevices[vd]);
            o.Key = key;
            return o;
        }

        public override void InitializeNodeManager(bool online)
        {
            BuildObjects();
            // One output channel per amplifier channel: the master products keep those they name.
            NodeManager.ChannelTable.Clear();
            for (int ch = 1; ch <= ChannelCount; ch++)
                NodeManager.ChannelTable.Add(new Channel("Output " + ch, ch, eChannelType.Output));
            base.InitializeNodeManager(online);
            foreach (CrownMCObj obj in NodeManager.Objects.AddressOrderedCollection)
            {
                obj.SetupChangeHandlers();
                obj.FixupDefaultValues();
            }
        }

        protected override void SetupSVBuddies()
        {
            base.SetupSVBuddies();
            foreach (CrownMCObj obj in NodeManager.Objects.AddressOrderedCollection)
                obj.SetupSVBuddies();
        }

        public override FormProxy FormFactory(FormId formId, FormTypes formType)
        {
            if (formId.obj == 0)
                return new FormProxy(new GalneTixMCH(this, formType), formId, new FormsAvailable(1), formType);
            Object obj = NodeManager.Objects[(uint)formId.obj];
            return obj != null ? obj.Edit(formType) : null;
        }

        void BuildObjects()
        {
            if (NodeManager.Objects.Count != 0)
                return;
            foreach (int[] row in Model)
            {
                for (byte ch = (byte)row[2]; ch <= (row[2] == 0 ? 0 : ChannelCount); ch++)
                {
                    Object obj = ObjectFactory((ushort)row[1], BraveRia.MakeObjectAddress((byte)row[0], (byte)row[1], ch), 0);
                    obj.Name = string.Format("{0} {1}.{2}.{3}", (MCPanels)row[0], row[0], row[1], ch);
                    for (ushort id = 0; id < row[3]; id++)
                        AddSV(obj, id);
                    NodeManager.Objects.Add(obj);
                }
            }
            Object labels = ObjectFactory((ushort)MCObjects.ChannelLabels, BraveRia.MakeObjectAddress((byte)MCPanels.General, (byte)MCObjects.ChannelLabels, 0), 0);
            labels.Name = "Channel Labels";
            for (ushort id = 0; id < ChannelCount; id++)
            {
                CrownSV sv = AddSV(labels, id);
                sv.SVDataType = (byte)eSvValueTypes.UTF8;
                sv.DefaultValue = "Channel " + (id + 1);
                sv.SetValue(null, sv.DefaultValue);
            }
            NodeManager.Objects.Add(labels);
        }

        /// <summary>
        /// A parameter of an object: in the EQ and crossover classes each band is six ids (gain,
        /// centre frequency, Q, control, type, enable) and id 48 the EQ's enable status.
        /// </summary>
        CrownSV AddSV(Object obj, ushort id)
        {
            bool band = (obj.ClassID == (ushort)MCClassIds.InputEQ || obj.ClassID == (ushort)MCClassIds.CrossoverFilters) && id < 48;
            bool filterType = band && id % 6 == 4;
            bool status = filterType || obj.ClassID == (ushort)MMClasses.System;
            CrownSV sv = new CrownSV(filterType ? (ushort)DSPTypes.FilterType : (ushort)0, obj);
            sv.ID = id;
            sv.Name = band ? string.Format("Band {0} {1}", id / 6 + 1, BandParams[id % 6]) : "Parameter " + id;
            sv.SVDataType = (byte)(status ? eSvValueTypes.SvtByte : eSvValueTypes.SvtFloat);
            sv.Min = status ? (object)(byte)0 : (object)-100f;
            sv.Max = status ? (object)(byte)8 : (object)100f;
            sv.DefaultValue = status ? (object)(byte)0 : (object)0f;
            sv.SetValue(null, sv.DefaultValue);
            obj.StateVariables.Add(sv);
            return sv;
        }

        static readonly string[] BandParams = { "Gain", "Frequency", "Q", "Control", "Type", "Enable" };
    }
}
