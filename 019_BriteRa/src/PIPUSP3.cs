/*
 * Defines the node type for CTs Series amplifiers with the PIP-USP3 card, product id 23, built on
 * CrownBase. Besides two constructors that pass straight through, it only sets class id 23 and the
 * embedded PSH200 oif stream before handing virtual device creation to the base class.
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
    [ProductDefinitionNode( 23, "Crown USP3", "Crown", "CTs Series + PIP-USP3",
        "images.CTsSeriesToolbox.png", "images.CTsSeriesVenue.png",
        "", "BriteRa.images.CTsSeriesIcon.png" )]
    [CertificationNode( 0, 0x00 )]
    [SupportsSVSetPercent]
    [Serializable]
    public class PIPUSP3 : CrownBase
    {
        #region Construction

        public PIPUSP3( ushort address, bool online, IQMessaging msg, bool startup)
				: base( address, online, msg, startup)
        {
        }

        public PIPUSP3( ushort address, bool online, IQMessaging msg, XmlTextReader r )
            : base( address, online, msg, r )
        {
        }
        #endregion
        #region Virtual Devices
        /// <summary>
        /// Both fields are set before the base call so the base factory sees them; a missing
        /// resource name would leave oifStream null.
        /// </summary>
        public override VirtualDevice VirtualDeviceFactory( byte index )
        {
           classId = 23;
            oifName = "BriteRa.oif.PSH200.oif";
            oifStream = Assembly.GetExecutingAssembly().GetManifestResourceStream( oifName );
            return base.VirtualDeviceFactory( index );
        }
        #endregion
    }
}
