using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using CrownBenelux;
using CyriTix;
using Foundation;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Networking;
using TELTANEX.VALRIBEX.Storage;
using Utilities;
using ZenreVo;

namespace GarlaRa
{
    /// <summary>
    /// The amplifier node of class id 76 (the id VRMasterFormManager answers to). Its device model
    /// file is not in the tree: the objects and SVs sit where 041's PMAmplifierSVTableBasic
    /// addresses class 76 (panel.class.channel, the channel in the low byte): the amp-global object
    /// 26.0.0 with the fader link (SV 4, as VRProductForm reads it) and the input setup selections
    /// (SVs 33 to 35), the thermal object 26.23.0 (global thermal SV 2, as 015's load simulator
    /// reads it; the model name SV 1), the signal generator 23.11.0 (enable 0, level 2), and per
    /// channel the input router 5.12.ch (primary input 17, secondary input 18), the input EQ
    /// 9.35.ch (16 filters of six SVs from "Enable N", bypasses of filters 1-8 and 9-16 at 96/97),
    /// the output EQ 12.34.ch, the input delay 8.20.ch and the array size compensation 29.39.ch
    /// (two filters of six SVs, bypass 12). Numbered here: the output EQ bypass (72, after the
    /// table's twelve output filters) and the input compressor 18.19.ch (attack, release).
    /// </summary>
    [Serializable]
    [ProductDefinitionNode(76, "GarlaRa", "Crown", "GarlaRa", "", "", "", "")]
    public class GarlaRa : CrownITechHD
    {
        public const uint AmpGlobalObjAddress = 0x1A0000;
        public const uint ThermalObjAddress = 0x1A1700;
        public const uint SignalGeneratorAddress = 0x170B00;
        public const ushort ModelSVID = 1;
        public const ushort GlobalThermalSVID = 2;
        public const ushort SigGenOnSVID = 0;
        public const ushort SigGenLevelSVID = 2;
        public const ushort FaderLinkSVID = 4;
        public const ushort PrimaryInputSVID = 33;
        public const ushort SecondaryInputSVID = 34;
        public const ushort OutputConfigSVID = 35;
        public const uint InputRouterObjAddress = 0x050C00;
        public const uint InputEQObjAddress = 0x092300;
        public const uint OutputEQObjAddress = 0x0C2200;
        public const uint InputDelayObjAddress = 0x081400;
        public const uint InputCompressorObjAddress = 0x121300;
        public const uint ArraySizeCompObjAddress = 0x1D2700;
        public const byte InputRouterClass = 12;
        public const byte InputEQClass = 35;
        public const byte OutputEQClass = 34;
        public const byte InputDelayClass = 20;
        public const byte InputCompressorClass = 19;
        public const ushort RouterPrimarySVID = 17;
        public const ushort RouterSecondarySVID = 18;
        public const ushort InputEQBypass1Thru8SVID = 96;
        public const ushort InputEQBypass9Thru16SVID = 97;
        public const ushort OutputEQBypassSVID = 72;
        public const ushort DelaySVID = 0;
        public const ushort AttackTimeSVID = 0;
        public const ushort ReleaseTimeSVID = 1;

        public GarlaRa(UInt16 address, bool online, IQMessaging msg, bool startup)
            : base(address, online, msg, startup)
        {
        }

        public GarlaRa(UInt16 address, bool online, IQMessaging msg, XmlTextReader r)
            : base(address, online, msg, r)
        {
        }

        protected override uint AmpGlobalAddress { get { return AmpGlobalObjAddress; } }

        public override void InitializeNodeManager(bool online)
        {
            CrownBaseObj global = AddModelObject(NodeManager, 0, AmpGlobalObjAddress);
            AddModelSV(global, FaderLinkSVID, "Fader Link", eSvValueTypes.SvtByte, (byte)0, (byte)1, (byte)0);
            AddSelection(global, PrimaryInputSVID, "Primary Input Selection", 15);
            AddSelection(global, SecondaryInputSVID, "Secondary Input Selection", 15);
            AddSelection(global, OutputConfigSVID, "Output Configuration", 0);
            CrownBaseObj thermal = AddModelObject(NodeManager, 0x17, ThermalObjAddress);
            AddModelSV(thermal, ModelSVID, "Model", eSvValueTypes.SvtString, null, null, "GarlaRa");
            AddModelSV(thermal, GlobalThermalSVID, "Global Thermal", eSvValueTypes.SvtFloat, 0f, 100f, 0f);
            CrownBaseObj sigGen = AddModelObject(NodeManager, 0x0B, SignalGeneratorAddress);
            AddModelSV(sigGen, SigGenOnSVID, "Signal Generator On", eSvValueTypes.SvtByte, (byte)0, (byte)1, (byte)0);
            AddModelSV(sigGen, SigGenLevelSVID, "Signal Generator Level", eSvValueTypes.SvtFloat, -100f, 0f, -100f);
            for (byte ch = 1; ch <= 2; ch++)
            {
                NodeManager.ChannelTable.Add(new Channel("Ch " + ch, ch, eChannelType.Output));
                CrownBaseObj router = AddModelObject(NodeManager, InputRouterClass, InputRouterObjAddress + ch);
                AddModelSV(router, RouterPrimarySVID, "Primary Input", eSvValueTypes.SvtUInt16, (ushort)0, (ushort)6, (ushort)1);
                AddModelSV(router, RouterSecondarySVID, "Secondary Input", eSvValueTypes.SvtUInt16, (ushort)0, (ushort)6, (ushort)0);
                CrownBaseObj eq = AddModelObject(NodeManager, InputEQClass, InputEQObjAddress + ch);
                AddFilters(eq, 16, "");
                AddModelSV(eq, InputEQBypass1Thru8SVID, "Bypass Filters 1-8", eSvValueTypes.SvtByte, (byte)0, (byte)1, (byte)0);
                AddModelSV(eq, InputEQBypass9Thru16SVID, "Bypass Filters 9-16", eSvValueTypes.SvtByte, (byte)0, (byte)1, (byte)0);
                CrownBaseObj outEq = AddModelObject(NodeManager, OutputEQClass, OutputEQObjAddress + ch);
                AddModelSV(outEq, OutputEQBypassSVID, "Bypass", eSvValueTypes.SvtByte, (byte)0, (byte)1, (byte)0);
                CrownBaseObj delay = AddModelObject(NodeManager, InputDelayClass, InputDelayObjAddress + ch);
                AddModelSV(delay, DelaySVID, "Delay", eSvValueTypes.SvtFloat, 0f, 0.5f, 0f);
                CrownBaseObj comp = AddModelObject(NodeManager, InputCompressorClass, InputCompressorObjAddress + ch);
                AddModelSV(comp, AttackTimeSVID, "Attack Time", eSvValueTypes.SvtFloat, 0.001f, 0.2f, 0.01f);
                AddModelSV(comp, ReleaseTimeSVID, "Release Time", eSvValueTypes.SvtFloat, 0.01f, 2f, 0.1f);
                CrownBaseObj asc = AddModelObject(NodeManager, 0x27, ArraySizeCompObjAddress + ch);
                AddFilters(asc, 2, "ASC ");
                AddModelSV(asc, 12, "ASC Bypass", eSvValueTypes.SvtByte, (byte)0, (byte)1, (byte)0);
            }
            base.InitializeNodeManager(online);
        }

        /// <summary>A developer-only selection of the input setup (values 0 to 15, 15 is Custom).</summary>
        static void AddSelection(CrownBaseObj global, ushort id, string name, ushort value)
        {
            CrownBaseSV sv = AddModelSV(global, id, name, eSvValueTypes.SvtUInt16, (ushort)0, (ushort)15, value);
            sv.UnitStrings = Enumerable.Range(1, 15).Select(n => name + " " + n).Concat(new[] { "Custom" }).ToArray();
            sv.DeveloperOnly = true;
        }

        protected override byte InputEQObjectClass { get { return InputEQClass; } }
        protected override byte InputRouterObjectClass { get { return InputRouterClass; } }
        protected override byte OutputEQObjectClass { get { return OutputEQClass; } }
        public override ushort InputEqFiltersBypass1Thru8SVID { get { return InputEQBypass1Thru8SVID; } }
        public override ushort InputEqFiltersBypass9Thru16SVID { get { return InputEQBypass9Thru16SVID; } }
        public override ushort OutputEqFiltersBypassSVID { get { return OutputEQBypassSVID; } }

        /// <summary>
        /// The product panel VRProductForm (object 0) and the master panels of VRMasterFormManager.
        /// </summary>
        public override FormProxy FormFactory(FormId formId, FormTypes formType)
        {
            List<PanelNode> nodes = new List<PanelNode> { new PanelNode(this) };
            MasterControlPanel panel = formId.obj == 0 ? new VRProductForm(nodes) : VRMasterFormManager.GetMasterFormProxy(formId, nodes);
            return panel == null ? null : new FormProxy(panel, formId, new FormsAvailable(1), formType);
        }
    }
}
