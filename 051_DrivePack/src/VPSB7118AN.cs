/*
 * Declares VPSB7118AN, a single-output DrivePackBase device. Its VirtualDeviceFactory sets the
 * selection rectangle, the VLF label, its DRADETIA_ID class id and the AN OIF stream before
 * calling the base factory; no CN class is declared alongside it.
 */
using System;
using System.Xml;
using TELTANEX.VALRIBEX.Networking;
using TELTANEX.VALRIBEX.Storage;
using CrownDRADETIACommon;
using System.Drawing;
using System.Reflection;

namespace DrivePack
{
    [Serializable]
    [CertificationNode(0x00, 0x00)]
    [SupportsSVSetPercent]
    [ProductDefinitionNode(
    /* 44 */    (ushort)DRADETIAClassLibrary.DRADETIA_ID.MULTI_SPEAKER_SUB_7118_AN,
                "DRADETIA VPSB7118AN",
                "DRADETIA",
                "VPSB7118DPAN",
                "images.VPSB7118Toolbox.png",
                "images.VPSB7118Venue.png",
                "",
                "DrivePack.images.DRADETIA VP Series.png"
    )]
    public class VPSB7118AN : DrivePackBase
    {
        #region Constructors

        public VPSB7118AN(ushort address, bool online, IQMessaging msg, bool startup)
            : base(address, online, msg, startup)
        {
        }

        public VPSB7118AN(ushort address, bool online, IQMessaging msg, XmlTextReader r)
            : base(address, online, msg, r)
        {
        }
        #endregion //constructors

        #region Vitual device
        public override VirtualDevice VirtualDeviceFactory(byte index)
        {
            // x 30 up to 129 exclusive (30 + 99), 72 rows high.
            this.selectionRect = new Rectangle(30, 0, 99, 72);

            this.numOutputChannels = 1;

            this.output1LongLabel = "VLF";

            // Same enum member as in the attribute.
            this.classId = (ushort)DRADETIAClassLibrary.DRADETIA_ID.MULTI_SPEAKER_SUB_7118_AN;
            this.oifName = OIFNameAN;
            // oifName is set on the line before because GetManifestResourceStream looks that name
            // up and yields null for an unknown one.
            this.oifStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(oifName);

            return base.VirtualDeviceFactory(index);
        }
        #endregion
    }


}
