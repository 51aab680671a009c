using System;
using System.Collections.Generic;
using System.Xml;
using CyriTix;
using Foundation;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Networking;
using TELTANEX.VALRIBEX.Storage;
using Utilities;

namespace GarlaRa4
{
    /// <summary>
    /// The I-Tech 4 HD amplifier node (class id 140, the id VR4MasterFormManager answers to). Its
    /// device model file is not in the tree: the node manager gets the amp-global object at
    /// 0x211800 (its global thermal reading is SV 10, as 015's load simulator reads it) with the
    /// model name, and the signal generator object beside it (0x211900: on/off, level in dB);
    /// the ids other than 0x211800/10 are numbered here.
    /// </summary>
    [Serializable]
    [ProductDefinitionNode(140, "Crown I-Tech 4 HD", "Crown", "I-Tech 4x3500HD", "", "", "", "")]
    public class GarlaRa4 : CrownBeneluxMCH
    {
        public const uint AmpGlobalObjAddress = 0x211800;
        public const uint SignalGeneratorAddress = 0x211900;
        public const ushort ModelSVID = 0;
        public const ushort GlobalThermalSVID = 10;
        public const ushort SigGenOnSVID = 0;
        public const ushort SigGenLevelSVID = 1;

        public GarlaRa4(UInt16 address, bool online, IQMessaging msg, bool startup)
            : base(address, online, msg, startup)
        {
        }

        public GarlaRa4(UInt16 address, bool online, IQMessaging msg, XmlTextReader r)
            : base(address, online, msg, r)
        {
        }

        protected override uint AmpGlobalAddress { get { return AmpGlobalObjAddress; } }

        public override void InitializeNodeManager(bool online)
        {
            CrownBaseObj global = AddModelObject(NodeManager, 0x18, AmpGlobalObjAddress);
            AddModelSV(global, ModelSVID, "Model", eSvValueTypes.SvtString, null, null, "I-Tech 4x3500HD");
            AddModelSV(global, GlobalThermalSVID, "Global Thermal", eSvValueTypes.SvtFloat, 0f, 100f, 0f);
            CrownBaseObj sigGen = AddModelObject(NodeManager, 0x19, SignalGeneratorAddress);
            AddModelSV(sigGen, SigGenOnSVID, "Signal Generator On", eSvValueTypes.SvtByte, (byte)0, (byte)1, (byte)0);
            AddModelSV(sigGen, SigGenLevelSVID, "Signal Generator Level", eSvValueTypes.SvtFloat, -100f, 0f, -100f);
            base.InitializeNodeManager(online);
        }

        /// <summary>
        /// The master panels of VR4MasterFormManager. The tree has no product form for the I-Tech 4
        /// HD, so its general (amplifier information) panel stands as the product panel (object 0).
        /// </summary>
        public override FormProxy FormFactory(FormId formId, FormTypes formType)
        {
            FormId panelId = formId.obj == 0 ? new FormId(formId.node, formId.vd, (uint)ITHD4Panels.General) : formId;
            MasterControlPanel panel = VR4MasterFormManager.GetMasterFormProxy(panelId, new List<PanelNode> { new PanelNode(this) });
            return panel == null ? null : new FormProxy(panel, formId, new FormsAvailable(1), formType);
        }
    }
}
