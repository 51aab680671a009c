/*
 * Defines the node type for CTs Series amplifiers with the PIP-Lite card, product id 25, built on
 * CrownBase. Creating its virtual device sets class id 25 and opens the embedded IPL200 oif
 * resource before the base factory runs. Node manager setup raises the minimum of four load
 * impedance state variables to 120 before base initialization, and the file product name has
 * PIP-Lite rewritten as PIP Lite.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Reflection;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Networking;
using System.Windows.Forms;
using Foundation;
using Utilities;
using CrownExamInfo;
using CrownDRADETIACommon;
using TeltaNexControlLibrary;
using CrownLib;


namespace BriteRa
{
    [ProductDefinitionNode( 25, "BriteRa Lite", "Crown", "CTs Series + PIP-Lite",
        "images.CTsSeriesToolbox.png", "images.CTsSeriesVenue.png",
        "", "BriteRa.images.CTsSeriesIcon.png" )]
    [CertificationNode( 0, 0x00 )]
    [SupportsSVSetPercent]
    [Serializable]
    [XmlInclude( typeof( CrownSV ) )]
    public class PIPLite : CrownBase
    {
        #region Construction

        /// <summary>
        /// Both constructors pass their arguments straight to CrownBase; this one takes a startup
        /// flag, the other an XML reader.
        /// </summary>
        public PIPLite( ushort address, bool online, IQMessaging msg, bool startup)
				: base( address, online, msg, startup)
        {
        }

        public PIPLite( ushort address, bool online, IQMessaging msg, XmlTextReader r )
            : base( address, online, msg, r )
        {
        }
        #endregion

        #region Virtual Devices
        /// <summary>
        /// The class id and oif fields are assigned before the base call, so the base factory
        /// already sees them; GetManifestResourceStream gives null if the name matches no embedded
        /// resource.
        /// </summary>
        public override VirtualDevice VirtualDeviceFactory( byte index )
        {
            classId = 25;
            oifName = "BriteRa.oif.IPL200.oif";
            oifStream = Assembly.GetExecutingAssembly().GetManifestResourceStream( oifName );
            return base.VirtualDeviceFactory( index );
        }
        #endregion

        #region Initialize Node Manager
        public override void InitializeNodeManager( bool online )
        {
            //Min Load Impeadance 
            //NodeManager[1021] <IPL200OutputChannel1.LoadImpedance>
            NodeManager.StateVariables[ 1021 ].Min = 120;
            //NodeManager[1020] <IPL200OutputChannel2.LoadImpedance>
            NodeManager.StateVariables[ 1020 ].Min = 120;
            //NodeManager[1031] <IPL200OutputChannel1.CV52_LoadImpedance>
            NodeManager.StateVariables[ 1031 ].Min = 120;
            //NodeManager[1030] <IPL200OutputChannel2.CV52_LoadImpedance>	
            NodeManager.StateVariables[ 1030 ].Min = 120;       
            // The four minimum limits are set first, so they are in place before base
            // initialization runs.
            base.InitializeNodeManager( online );
        }
        #endregion

        #region File Version
        public override string GetFileProductName()
        {
            string name = base.GetFileProductName();
            // Replace is case sensitive: "CTs Series + PIP-Lite" would become "CTs Series + PIP
            // Lite", and a name without that exact text comes back unchanged.
            return name.Replace("PIP-Lite", "PIP Lite");
        }
        #endregion
    }
}
