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
    /// The I-Tech HD amplifier node (class id 76, the id VRMasterFormManager answers to). Its
    /// device model file is not in the tree: the node manager gets the amp-global object at
    /// 0x1A1700 (its global thermal reading is SV 2, as 015's load simulator reads it) with the
    /// model name, and the signal generator object beside it (0x1A1800: on/off, level in dB);
    /// the ids other than 0x1A1700/2 are numbered here. VRProductForm adds the fader link (SV 4)
    /// and the developer-only input setup selections (SVs 33 to 35) on the amp-global object, and
    /// per channel an input router (primary input SV 17, secondary input SV 18), an input EQ of 16
    /// filters (six SVs each from "Enable N", then the bypasses of filters 1-8 and 9-16), an
    /// output EQ bypass, an input delay and an input compressor (attack, release).
    /// </summary>
    [Serializable]
    [ProductDefinitionNode(76, "Crown I-Tech HD", "Crown", "I-Tech 12000HD", "", "", "", "")]
    public class GarlaRa : CrownITechHD
    {
        public const uint AmpGlobalObjAddress = 0x1A1700;
        public const uint SignalGeneratorAddress = 0x1A1800;
        public const ushort ModelSVID = 0;
        public const ushort GlobalThermalSVID = 2;
        public const ushort SigGenOnSVID = 0;
        public const ushort SigGenLevelSVID = 1;
        public const ushort FaderLinkSVID = 4;
        public const ushort PrimaryInputSVID = 33;
        public const ushort SecondaryInputSVID = 34;
        public const ushort OutputConfigSVID = 35;
        public const byte InputRouterClass = 0x10;
        public const byte InputEQClass = 0x11;
        public const byte OutputEQClass = 0x12;
        public const byte InputDelayClass = 0x13;
        public const byte InputCompressorClass = 0x14;
        public const ushort RouterPrimarySVID = 17;
        public const ushort RouterSecondarySVID = 18;
        public const ushort InputEQBypass1Thru8SVID = 96;
        public const ushort InputEQBypass9Thru16SVID = 97;
        public const ushort OutputEQBypassSVID = 0;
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
            CrownBaseObj global = AddModelObject(NodeManager, 0x17, AmpGlobalObjAddress);
            AddModelSV(global, ModelSVID, "Model", eSvValueTypes.SvtString, null, null, "I-Tech 12000HD");
            AddModelSV(global, GlobalThermalSVID, "Global Thermal", eSvValueTypes.SvtFloat, 0f, 100f, 0f);
            AddModelSV(global, FaderLinkSVID, "Fader Link", eSvValueTypes.SvtByte, (byte)0, (byte)1, (byte)0);
            AddSelection(global, PrimaryInputSVID, "Primary Input Selection", 15);
            AddSelection(global, SecondaryInputSVID, "Secondary Input Selection", 15);
            AddSelection(global, OutputConfigSVID, "Output Configuration", 0);
            CrownBaseObj sigGen = AddModelObject(NodeManager, 0x18, SignalGeneratorAddress);
            AddModelSV(sigGen, SigGenOnSVID, "Signal Generator On", eSvValueTypes.SvtByte, (byte)0, (byte)1, (byte)0);
            AddModelSV(sigGen, SigGenLevelSVID, "Signal Generator Level", eSvValueTypes.SvtFloat, -100f, 0f, -100f);
            for (byte ch = 1; ch <= 2; ch++)
            {
                CrownBaseObj router = AddModelObject(NodeManager, InputRouterClass, BraveRia.MakeObjectAddress(InputRouterClass, ch, 0));
                AddModelSV(router, RouterPrimarySVID, "Primary Input", eSvValueTypes.SvtUInt16, (ushort)0, (ushort)6, (ushort)1);
                AddModelSV(router, RouterSecondarySVID, "Secondary Input", eSvValueTypes.SvtUInt16, (ushort)0, (ushort)6, (ushort)0);
                CrownBaseObj eq = AddModelObject(NodeManager, InputEQClass, BraveRia.MakeObjectAddress(InputEQClass, ch, 0));
                for (ushort f = 0; f < 16; f++)
                {
                    ushort id = (ushort)(f * 6);
                    AddModelSV(eq, id, "Enable " + (f + 1), eSvValueTypes.SvtByte, (byte)0, (byte)1, (byte)0);
                    AddModelSV(eq, (ushort)(id + 1), "Frequency " + (f + 1), eSvValueTypes.SvtFloat, 20f, 20000f, 1000f);
                    AddModelSV(eq, (ushort)(id + 2), "Q " + (f + 1), eSvValueTypes.SvtFloat, 0.1f, 20f, 4f);
                    AddModelSV(eq, (ushort)(id + 3), "Slope " + (f + 1), eSvValueTypes.SvtFloat, 0.1f, 2f, 1f);
                    AddModelSV(eq, (ushort)(id + 4), "Gain " + (f + 1), eSvValueTypes.SvtFloat, -15f, 15f, 0f);
                    AddModelSV(eq, (ushort)(id + 5), "Filter Type " + (f + 1), eSvValueTypes.SvtByte, (byte)0, (byte)6, (byte)0);
                }
                AddModelSV(eq, InputEQBypass1Thru8SVID, "Bypass Filters 1-8", eSvValueTypes.SvtByte, (byte)0, (byte)1, (byte)0);
                AddModelSV(eq, InputEQBypass9Thru16SVID, "Bypass Filters 9-16", eSvValueTypes.SvtByte, (byte)0, (byte)1, (byte)0);
                CrownBaseObj outEq = AddModelObject(NodeManager, OutputEQClass, BraveRia.MakeObjectAddress(OutputEQClass, ch, 0));
                AddModelSV(outEq, OutputEQBypassSVID, "Bypass", eSvValueTypes.SvtByte, (byte)0, (byte)1, (byte)0);
                CrownBaseObj delay = AddModelObject(NodeManager, InputDelayClass, BraveRia.MakeObjectAddress(InputDelayClass, ch, 0));
                AddModelSV(delay, DelaySVID, "Delay", eSvValueTypes.SvtFloat, 0f, 0.5f, 0f);
                CrownBaseObj comp = AddModelObject(NodeManager, InputCompressorClass, BraveRia.MakeObjectAddress(InputCompressorClass, ch, 0));
                AddModelSV(comp, AttackTimeSVID, "Attack Time", eSvValueTypes.SvtFloat, 0.001f, 0.2f, 0.01f);
                AddModelSV(comp, ReleaseTimeSVID, "Release Time", eSvValueTypes.SvtFloat, 0.01f, 2f, 0.1f);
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
