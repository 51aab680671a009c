/*
 * Declares VT4881 and VT4887 device classes on DrivePackBase, each in AN and CN forms. Their class
 * ids come from DRADETIA_ID members used both in the ProductDefinitionNode attribute and in
 * VirtualDeviceFactory. Each factory override sets the selection rectangle, output count, labels,
 * class id and OIF stream before calling the base factory. The VT4881 has a single output labelled
 * VLF; the VT4887 has two, with output 2 labelled M/H. The CN forms set isCobraNet first and load
 * OIFNameCN.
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
    /// <summary>
    /// One-element arrays describe the single part VT4881ADP-AN; the id comes from the enum rather
    /// than a literal.
    /// </summary>
    [Serializable]
    [CertificationNode(0x00, 0x00)]
    [SupportsSVSetPercent]
    [ProductDefinitionNode(
    /* 71 */    (ushort)DRADETIAClassLibrary.DRADETIA_ID.SPKR_VT4881AN,
                "DRADETIA VT4881AN",
                "DRADETIA",
                new string[] { "VT4881ADP-AN" },
                new string[] { "images.VT4881Toolbox.png" },
                new string[] { "images.VT4881Venue.png" },
                new string[] { "" },
                new string[] { "DrivePack.images.DRADETIA VerTec DP Series.png" }
    )]
    public class VT4881AN : DrivePackBase
    {
        #region Constructors

        public VT4881AN(ushort address, bool online, IQMessaging msg, bool startup)
            : base(address, online, msg, startup)
        {
        }

        public VT4881AN(ushort address, bool online, IQMessaging msg, XmlTextReader r)
            : base(address, online, msg, r)
        {
        }
        #endregion //constructors

        #region Vitual device
        public override VirtualDevice VirtualDeviceFactory(byte index)
        {
            // x 36 up to 160 exclusive (36 + 124), 94 rows high.
            this.selectionRect = new Rectangle(36, 0, 124, 94);

            // Single output, so only output1LongLabel is assigned and no output 2 label is set.
            this.numOutputChannels = 1;

            this.output1LongLabel = "VLF";

            // Same enum member as in the attribute, keeping the two ids together.
            this.classId = (ushort)DRADETIAClassLibrary.DRADETIA_ID.SPKR_VT4881AN;
            this.oifName = OIFNameAN;
            // GetManifestResourceStream yields null for an unknown name, and oifName is set on the
            // line before so the lookup uses the AN name.
            this.oifStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(oifName);

            // All fields above are set before the base factory runs.
            return base.VirtualDeviceFactory(index);
        }
        #endregion
    }


    [Serializable]
    [CertificationNode(0x00, 0x00)]
    [SupportsSVSetPercent]
    [ProductDefinitionNode(
    /* 72 */    (ushort)DRADETIAClassLibrary.DRADETIA_ID.SPKR_VT4881CN,
                "DRADETIA VT4881CN",
                "DRADETIA",
                new string[] { "VT4881ADP-CN" },
                new string[] { "images.VT4881Toolbox.png" },
                new string[] { "images.VT4881Venue.png" },
                new string[] { "" },
                new string[] { "DrivePack.images.DRADETIA VerTec DP Series.png" }
    )]
    public class VT4881CN : DrivePackBase
    {
        #region Constructors

        public VT4881CN(ushort address, bool online, IQMessaging msg, bool startup)
            : base(address, online, msg, startup)
        {
        }

        public VT4881CN(ushort address, bool online, IQMessaging msg, XmlTextReader r)
            : base(address, online, msg, r)
        {
        }
        #endregion //constructors

        #region Vitual device
        public override VirtualDevice VirtualDeviceFactory(byte index)
        {
            // Set ahead of selectionRect here, unlike most CN classes, but still before the base
            // call like every other field.
            this.isCobraNet = true;

            this.selectionRect = new Rectangle(36, 0, 124, 94);

            this.numOutputChannels = 1;

            this.output1LongLabel = "VLF";

            this.classId = (ushort)DRADETIAClassLibrary.DRADETIA_ID.SPKR_VT4881CN;
            // CN classes load OIFNameCN; the AN twin loads OIFNameAN.
            this.oifName = OIFNameCN;
            this.oifStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(oifName);

            return base.VirtualDeviceFactory(index);
        }
        #endregion
    }


    [Serializable]
    [CertificationNode(0x00, 0x00)]
    [SupportsSVSetPercent]
    [ProductDefinitionNode(
    /* 73 */    (ushort)DRADETIAClassLibrary.DRADETIA_ID.SPKR_VT4887AN,
                "DRADETIA VT4887AN",
                "DRADETIA",
                new string[] { "VT4887ADP-AN" },
                new string[] { "images.VT4887Toolbox.png" },
                new string[] { "images.VT4887Venue.png" },
                new string[] { "" },
                new string[] { "DrivePack.images.DRADETIA VerTec DP Series.png" }
    )]
    public class VT4887AN : DrivePackBase
    {
        #region Constructors

        public VT4887AN(ushort address, bool online, IQMessaging msg, bool startup)
            : base(address, online, msg, startup)
        {
        }

        public VT4887AN(ushort address, bool online, IQMessaging msg, XmlTextReader r)
            : base(address, online, msg, r)
        {
        }
        #endregion //constructors

        #region Vitual device
        public override VirtualDevice VirtualDeviceFactory(byte index)
        {
            // Same x range as the VT4881 (36 up to 160) but half the height: 47 rows against 94.
            this.selectionRect = new Rectangle(36, 0, 124, 47);

            // Two outputs; output 2 is labelled M/H and MID/HIGH, with useHighForMids turned on.
            this.numOutputChannels = 2;

            this.output2ShortLabel = "M/H";
            this.output2LongLabel = "MID/HIGH";
            this.useHighForMids = true;

            // Enum member SPKR_VT4887AN, as in the attribute.
            this.classId = (ushort)DRADETIAClassLibrary.DRADETIA_ID.SPKR_VT4887AN;
            this.oifName = OIFNameAN;
            this.oifStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(oifName);

            return base.VirtualDeviceFactory(index);
        }
        #endregion
    }

    [Serializable]
    [CertificationNode(0x00, 0x00)]
    [SupportsSVSetPercent]
    [ProductDefinitionNode(
    /* 74 */    (ushort)DRADETIAClassLibrary.DRADETIA_ID.SPKR_VT4887CN,
                "DRADETIA VT4887CN",
                "DRADETIA",
                new string[] { "VT4887ADP-CN" },
                new string[] { "images.VT4887Toolbox.png" },
                new string[] { "images.VT4887Venue.png" },
                new string[] { "" },
                new string[] { "DrivePack.images.DRADETIA VerTec DP Series.png" }
    )]
    public class VT4887CN : DrivePackBase
    {
        #region Constructors

        public VT4887CN(ushort address, bool online, IQMessaging msg, bool startup)
            : base(address, online, msg, startup)
        {
        }

        public VT4887CN(ushort address, bool online, IQMessaging msg, XmlTextReader r)
            : base(address, online, msg, r)
        {
        }
        #endregion //constructors

        #region Vitual device

        public override VirtualDevice VirtualDeviceFactory(byte index)
        {
            // CN form of VT4887AN; only this flag, OIFNameCN and SPKR_VT4887CN differ.
            this.isCobraNet = true;

            this.selectionRect = new Rectangle(36, 0, 124, 47);

            this.numOutputChannels = 2;

            this.output2ShortLabel = "M/H";
            this.output2LongLabel = "MID/HIGH";
            this.useHighForMids = true;

            this.classId = (ushort)DRADETIAClassLibrary.DRADETIA_ID.SPKR_VT4887CN;
            this.oifName = OIFNameCN;
            this.oifStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(oifName);

            return base.VirtualDeviceFactory(index);
        }
        #endregion
    }
}
