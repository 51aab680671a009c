using System;
using System.Collections.Generic;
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
    /// the ids other than 0x1A1700/2 are numbered here.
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
            CrownBaseObj sigGen = AddModelObject(NodeManager, 0x18, SignalGeneratorAddress);
            AddModelSV(sigGen, SigGenOnSVID, "Signal Generator On", eSvValueTypes.SvtByte, (byte)0, (byte)1, (byte)0);
            AddModelSV(sigGen, SigGenLevelSVID, "Signal Generator Level", eSvValueTypes.SvtFloat, -100f, 0f, -100f);
            base.InitializeNodeManager(online);
        }

        /// <summary>
        /// The master panels of VRMasterFormManager. The product form VRProductForm is not built
        /// (its designer half is not in the tree), so the amplifier information panel stands as
        /// the product panel (object 0).
        /// </summary>
        public override FormProxy FormFactory(FormId formId, FormTypes formType)
        {
            FormId panelId = formId.obj == 0 ? new FormId(formId.node, formId.vd, (uint)ITHDPanels.ZONE_AMP_INFO) : formId;
            MasterControlPanel panel = VRMasterFormManager.GetMasterFormProxy(panelId, new List<PanelNode> { new PanelNode(this) });
            return panel == null ? null : new FormProxy(panel, formId, new FormsAvailable(1), formType);
        }
    }
}
