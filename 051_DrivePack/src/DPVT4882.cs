/*
 * Declares the VT4882 device classes in AN and CN forms on DrivePackBase. Like the other models,
 * each fills in its selection rectangle, two VLF outputs, class id and OIF stream in
 * VirtualDeviceFactory before calling the base factory. Each also pins ProductIndex to 0 and
 * overrides IsValidClassName so that an older class name is accepted alongside the current one.
 */
using System;
using System.Xml;
using TELTANEX.VALRIBEX.Networking;
using TELTANEX.VALRIBEX.Storage;
using CrownDRADETIACommon;
using System.Drawing;
using System.Reflection;
using System.ComponentModel;

namespace DrivePack
{
    /// <summary>
    /// Single-part attribute for VT4882DP-AN, with its class id from the DRADETIA_ID enum.
    /// </summary>
    [Serializable]
    [CertificationNode(0x00, 0x00)]
    [SupportsSVSetPercent]
    [ProductDefinitionNode(
    /* 36 */    (ushort)DRADETIAClassLibrary.DRADETIA_ID.SPKR_VT4882DPAN,
                "DRADETIA VT4882AN",
                "DRADETIA",
                "VT4882DP-AN",
                "images.VT4882Toolbox.png",
                "images.VT4882Venue.png",
                "",
                "DrivePack.images.DRADETIA VerTec DP Series.png"
    )]
    public class VT4882AN : DrivePackBase
    {
        #region Constructors

        public VT4882AN(ushort address, bool online, IQMessaging msg, bool startup)
            : base(address, online, msg, startup)
        {
        }

        public VT4882AN(ushort address, bool online, IQMessaging msg, XmlTextReader r)
            : base(address, online, msg, r)
        {
        }
        #endregion //constructors

        #region Vitual device
        public override VirtualDevice VirtualDeviceFactory(byte index)
        {
            // x 18 up to 179 exclusive (18 + 161), 63 rows; the VT4888 classes use the same
            // rectangle.
            this.selectionRect = new Rectangle(18, 0, 161, 63);
            this.numOutputChannels = 2;
            this.output2ShortLabel = "L";
            this.output1LongLabel = "VLF1";
            this.output2LongLabel = "VLF2";

            // Same enum member as in the attribute.
            this.classId = (ushort)DRADETIAClassLibrary.DRADETIA_ID.SPKR_VT4882DPAN;
            this.oifName = OIFNameAN;
            this.oifStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(oifName);

            return base.VirtualDeviceFactory(index);
        }

        /// <summary>
        /// BrowsableAttribute(false) hides this property from property grids. The getter always
        /// reports 0, and the setter forwards only a value of 0 to the base. Any other value, say
        /// 1, is dropped without error.
        /// </summary>
        [BrowsableAttribute(false)]
        public override byte ProductIndex
        {
            get { return 0; }
            set { if (value == 0) base.ProductIndex = (byte)0; }
        }

        /// <summary>
        /// Accepts the current name or the older "Crown/DRADETIA DrivePack". The comparison is
        /// exact and case-sensitive, so "dradetia vt4882an" and null both give false.
        /// </summary>
        protected override bool IsValidClassName(string name)
        {
            return name == "DRADETIA VT4882AN" ||
                   name == "Crown/DRADETIA DrivePack";
        }
        #endregion
    }


    [Serializable]
    [CertificationNode(0x00, 0x00)]
    [SupportsSVSetPercent]
    [ProductDefinitionNode(
    /* 37 */    (ushort)DRADETIAClassLibrary.DRADETIA_ID.SPKR_VT4882DPCN,
                "DRADETIA VT4882CN",
                "DRADETIA",
                "VT4882DP-CN",
                "images.VT4882Toolbox.png",
                "images.VT4882Venue.png",
                "",
                "DrivePack.images.DRADETIA VerTec DP Series.png"
    )]
    public class VT4882CN : DrivePackBase
    {
        #region Constructors

        public VT4882CN(ushort address, bool online, IQMessaging msg, bool startup)
            : base(address, online, msg, startup)
        {
        }

        public VT4882CN(ushort address, bool online, IQMessaging msg, XmlTextReader r)
            : base(address, online, msg, r)
        {
        }
        #endregion //constructors

        #region Vitual device
        public override VirtualDevice VirtualDeviceFactory(byte index)
        {
            this.selectionRect = new Rectangle(18, 0, 161, 63);
            // CN form; only this flag, OIFNameCN and SPKR_VT4882DPCN differ from VT4882AN.
            this.isCobraNet = true;

            this.numOutputChannels = 2;
            this.output2ShortLabel = "L";
            this.output1LongLabel = "VLF1";
            this.output2LongLabel = "VLF2";

            this.classId = (ushort)DRADETIAClassLibrary.DRADETIA_ID.SPKR_VT4882DPCN;
            this.oifName = OIFNameCN;
            this.oifStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(oifName);

            return base.VirtualDeviceFactory(index);
        }

        [BrowsableAttribute(false)]
        public override byte ProductIndex
        {
            get { return 0; }
            set { if (value == 0) base.ProductIndex = (byte)0; }
        }
        /// <summary>
        /// CN counterpart that accepts "DRADETIA VT4882CN" or the older "Crown/DRADETIA DrivePack
        /// CN", with the same exact comparison.
        /// </summary>
        protected override bool IsValidClassName(string name)
        {
            return name == "DRADETIA VT4882CN" ||
                   name == "Crown/DRADETIA DrivePack CN";
        }
        #endregion
    }
}
