using System;
using System.Collections.Generic;
using System.Xml;
using CrownBenelux;
using CyriTix;
using Foundation;
using TELTANEX.VALRIBEX.Networking;
using TELTANEX.VALRIBEX.Storage;
using Utilities;

namespace SelraVio
{
    /// <summary>
    /// The SelraVio amplifier node. Its device model file is not in the tree, so the objects and
    /// SVs the amplifier information window binds are built here from PIPBLUInstances and
    /// PIPBLUSVs: the amp-global object (model, mode, compressor and limiter ties) and the
    /// amp-info object (channel labels, date code, model, serial number, data LED). No class id
    /// for it is in the tree: 0xFF16 is a placeholder beside NodeTypes' others.
    /// </summary>
    [Serializable]
    [ProductDefinitionNode(0xFF16, "SelraVio", "Crown", "SelraVio", "", "", "", "")]
    public class SelraVio : CrownBeneluxBase
    {
        /// <summary>AmpGlobal Mode value of channels 1 and 2 bridged (0 stereo, 1 bridge, 2 parallel).</summary>
        const byte BridgeMode = 1;
        static readonly string[] TieStates = { "Unlocked", "Locked" };

        public SelraVio(UInt16 address, bool online, IQMessaging msg, bool startup)
            : base(address, online, msg, startup)
        {
        }

        public SelraVio(UInt16 address, bool online, IQMessaging msg, XmlTextReader r)
            : base(address, online, msg, r)
        {
        }

        public override void InitializeNodeManager(bool online)
        {
            NodeManager nm = NodeManager;
            CrownBaseObj global = AddModelObject(nm, (ushort)PIPBLUObjects.AmpGlobal, (uint)PIPBLUInstances.AmpGlobal);
            AddModelSV(global, PIPBLUSVs.AmpGlobal.Model, "Model", eSvValueTypes.SvtString, null, null, "SelraVio");
            AddModelSV(global, PIPBLUSVs.AmpGlobal.Mode, "Mode", eSvValueTypes.SvtByte, (byte)0, (byte)2, (byte)0);
            // The ties read "Unlocked"/"Locked", as the window's link buttons write them.
            AddModelSV(global, PIPBLUSVs.AmpGlobal.CompressorTie, "Compressor Tie", eSvValueTypes.SvtByte, (byte)0, (byte)1, (byte)0).UnitStrings = TieStates;
            AddModelSV(global, PIPBLUSVs.AmpGlobal.LimiterTie, "Limiter Tie", eSvValueTypes.SvtByte, (byte)0, (byte)1, (byte)0).UnitStrings = TieStates;

            CrownBaseObj info = AddModelObject(nm, (ushort)PIPBLUObjects.AmpInfo, (uint)PIPBLUInstances.AmpInfo);
            AddModelSV(info, PIPBLUSVs.AmpInfo.UserLabel1, "Channel 1 Label", eSvValueTypes.SvtString, null, null, "CH 1");
            AddModelSV(info, PIPBLUSVs.AmpInfo.UserLabel2, "Channel 2 Label", eSvValueTypes.SvtString, null, null, "CH 2");
            AddModelSV(info, PIPBLUSVs.AmpInfo.DateCode, "Date Code", eSvValueTypes.SvtString, null, null, "");
            AddModelSV(info, PIPBLUSVs.AmpInfo.Model, "Model", eSvValueTypes.SvtString, null, null, "SelraVio");
            AddModelSV(info, PIPBLUSVs.AmpInfo.SerialNumber, "Serial Number", eSvValueTypes.SvtString, null, null, "");
            AddModelSV(info, PIPBLUSVs.AmpInfo.DataLED, "Data", eSvValueTypes.SvtByte, (byte)0, (byte)1, (byte)0);
            base.InitializeNodeManager(online);
        }

        public override bool Bridge12
        {
            get
            {
                CrownBaseObj global = GetObject((byte)PIPBLUPanels.General, (byte)PIPBLUObjects.AmpGlobal, 0);
                return global != null && Convert.ToByte(global.StateVariables[PIPBLUSVs.AmpGlobal.Mode].Value) == BridgeMode;
            }
        }

        /// <summary>
        /// The amplifier information window (its object, or PipBluPanelsEx.AmpInfo). It is the
        /// only panel of the SelraVio in the tree, so it also stands as the product panel (object 0).
        /// </summary>
        public override FormProxy FormFactory(FormId formId, FormTypes formType)
        {
            if (formId.obj != 0 && formId.obj != (uint)PIPBLUInstances.AmpInfo && formId.obj != (uint)PipBluPanelsEx.AmpInfo)
                return null;
            PIPBluAmpInfo form = new PIPBluAmpInfo(this);
            return new FormProxy(form, formId, new FormsAvailable(1), formType);
        }
    }
}
