/*
 * Defines the CobraNet variant of the PIP-USP3 node, product id 24, built on CrownBase. Virtual
 * device creation sets isCobraNet, class id 24 and the embedded PSN200 oif stream before the base
 * factory runs. DisableCobraNet writes 0 to state variable 14345.
 */
using System;
using System.Xml;
using System.Reflection;
using System.Windows.Forms;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Networking;
using Foundation;
using Utilities;
using CrownExamInfo;
using CrownDRADETIACommon;
using TeltaNexControlLibrary;
using CrownLib;


namespace BriteRa
{
    [ProductDefinitionNode(24, "Crown USP3/CN", "Crown", "CTs Series + PIP-USP3/CN",
        "images.CTsSeriesToolbox.png", "images.CTsSeriesVenue.png",
        "", "BriteRa.images.CTsSeriesIcon.png")]
    [CertificationNode(0, 0x00)]
    [SupportsSVSetPercent]
    [Serializable]
    public class PIPUSP3CN : CrownBase
	{
        #region Construction

        /// <summary>
        /// Like the other node types, both constructors pass their arguments straight to CrownBase.
        /// </summary>
        public PIPUSP3CN(ushort address, bool online, IQMessaging msg, bool startup)
                : base(address, online, msg, startup)
        {
        }

        public PIPUSP3CN(ushort address, bool online, IQMessaging msg, XmlTextReader r)
            : base(address, online, msg, r)
        {
        }
        #endregion
        #region Virtual Devices
        public override VirtualDevice VirtualDeviceFactory(byte index)
        {
            // isCobraNet is set on every call, before the base factory runs, together with the
            // class id and oif stream.
            isCobraNet = true;
           classId = 24; 
            oifName = "BriteRa.oif.PSN200.oif";
            oifStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(oifName);
            return base.VirtualDeviceFactory(index);
        }
        #endregion

        #region Cobranet
        public override void DisableCobraNet()
        {           
            // The value is written through the node manager's state variable table, with null as
            // the first argument.
            NodeManager.StateVariables[14345].SetValue(null, 0);
        }
        #endregion
    }
}
