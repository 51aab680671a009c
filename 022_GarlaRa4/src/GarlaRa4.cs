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
    /// The amplifier node of class id 140 (the id VR4MasterFormManager answers to). Its device
    /// model file is not in the tree: the objects and SVs sit where 041's PMAmplifierSVTableBasic
    /// addresses class 140 (panel.class.channel, the channel in the low byte): the amp-global
    /// object 33.24.0 (global thermal SV 10, as 015's load simulator reads it; the model name
    /// SV 1), the signal generator 29.12.0 (enable 0, level 2), and per channel the input EQ
    /// 11.36.ch (16 filters of six SVs, bypasses of filters 1-8 and 9-16 at 96/97) and the array
    /// size compensation 40.52.ch (two filters of six SVs, bypass 12).
    /// </summary>
    [Serializable]
    [ProductDefinitionNode(140, "GarlaRa4", "Crown", "GarlaRa4", "", "", "", "")]
    public class GarlaRa4 : CrownBeneluxMCH
    {
        public const uint AmpGlobalObjAddress = 0x211800;
        public const uint SignalGeneratorAddress = 0x1D0C00;
        public const uint InputEQObjAddress = 0x0B2400;
        public const uint ArraySizeCompObjAddress = 0x283400;
        public const ushort ModelSVID = 1;
        public const ushort GlobalThermalSVID = 10;
        public const ushort SigGenOnSVID = 0;
        public const ushort SigGenLevelSVID = 2;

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
            AddModelSV(global, ModelSVID, "Model", eSvValueTypes.SvtString, null, null, "GarlaRa4");
            AddModelSV(global, GlobalThermalSVID, "Global Thermal", eSvValueTypes.SvtFloat, 0f, 100f, 0f);
            CrownBaseObj sigGen = AddModelObject(NodeManager, 0x0C, SignalGeneratorAddress);
            AddModelSV(sigGen, SigGenOnSVID, "Signal Generator On", eSvValueTypes.SvtByte, (byte)0, (byte)1, (byte)0);
            AddModelSV(sigGen, SigGenLevelSVID, "Signal Generator Level", eSvValueTypes.SvtFloat, -100f, 0f, -100f);
            for (byte ch = 1; ch <= 4; ch++)
            {
                NodeManager.ChannelTable.Add(new Channel("Ch " + ch, ch, eChannelType.Output));
                CrownBaseObj eq = AddModelObject(NodeManager, 0x24, InputEQObjAddress + ch);
                AddFilters(eq, 16, "");
                AddModelSV(eq, 96, "Bypass Filters 1-8", eSvValueTypes.SvtByte, (byte)0, (byte)1, (byte)0);
                AddModelSV(eq, 97, "Bypass Filters 9-16", eSvValueTypes.SvtByte, (byte)0, (byte)1, (byte)0);
                CrownBaseObj asc = AddModelObject(NodeManager, 0x34, ArraySizeCompObjAddress + ch);
                AddFilters(asc, 2, "ASC ");
                AddModelSV(asc, 12, "ASC Bypass", eSvValueTypes.SvtByte, (byte)0, (byte)1, (byte)0);
            }
            base.InitializeNodeManager(online);
        }

        /// <summary>
        /// The master panels of VR4MasterFormManager. The tree has no product form for class 140, so its general (amplifier information) panel stands as the product panel (object 0).
        /// </summary>
        public override FormProxy FormFactory(FormId formId, FormTypes formType)
        {
            FormId panelId = formId.obj == 0 ? new FormId(formId.node, formId.vd, (uint)ITHD4Panels.General) : formId;
            MasterControlPanel panel = VR4MasterFormManager.GetMasterFormProxy(panelId, new List<PanelNode> { new PanelNode(this) });
            return panel == null ? null : new FormProxy(panel, formId, new FormsAvailable(1), formType);
        }
    }
}
