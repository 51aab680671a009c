/*
 * Declares four DrivePackBase device classes: the VT4880 and VT4889, each in AN and CN forms. Each
 * keeps its product metadata in a ProductDefinitionNode attribute with a literal class id (130 to
 * 133). In VirtualDeviceFactory, each sets the inherited selection rectangle, output count,
 * labels, class id and OIF resource stream, then defers to the base factory. The CN forms add
 * isCobraNet and load OIFNameCN. The VT4889 pair has three outputs and assigns no labels.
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
    /// Scalar form of the attribute, with one part number, VT4880ADP-AN, and literal class id 130.
    /// </summary>
    [Serializable]
    [CertificationNode(0x00, 0x00)]
    [SupportsSVSetPercent]
    [ProductDefinitionNode(
                130,
                "DRADETIA VT4880AN",
                "DRADETIA",
                "VT4880ADP-AN",
                "images.VT4880Toolbox.png",
                "images.VT4880Venue.png",
                "",
                "DrivePack.images.DRADETIA VerTec DP Series.png"
    )]
    public class VT4880AN : DrivePackBase
    {
        #region Constructors

        public VT4880AN(ushort address, bool online, IQMessaging msg, bool startup)
            : base(address, online, msg, startup)
        {
        }

        public VT4880AN(ushort address, bool online, IQMessaging msg, XmlTextReader r)
            : base(address, online, msg, r)
        {
        }
        #endregion //constructors

        #region Vitual device
        public override VirtualDevice VirtualDeviceFactory(byte index)
        {
            // Rectangle(0, 0, 196, 83) gives a wide, short area from x 0 to 195 over rows 0 to 82.
            // All four classes in this file use it.
            this.selectionRect = new Rectangle(0, 0, 196, 83);
            this.numOutputChannels = 2;
            // Two outputs with long names VLF1 and VLF2; only output 2 gets a short label, L.
            this.output2ShortLabel = "L";
            this.output1LongLabel = "VLF1";
            this.output2LongLabel = "VLF2";

            // Matches the literal 130 in the attribute; both must change together.
            this.classId = 130;
            this.oifName = OIFNameAN;
            // oifName is set on the line before because GetManifestResourceStream looks that name
            // up and yields null for an unknown one.
            this.oifStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(oifName);

            // Called last so every field above is in place when the base factory runs.
            return base.VirtualDeviceFactory(index);
        }
        #endregion
    }


    [Serializable]
    [CertificationNode(0x00, 0x00)]
    [SupportsSVSetPercent]
    [ProductDefinitionNode(
                131,
                "DRADETIA VT4880CN",
                "DRADETIA",
                "VT4880ADP-CN",
                "images.VT4880Toolbox.png",
                "images.VT4880Venue.png",
                "",
                "DrivePack.images.DRADETIA VerTec DP Series.png"
    )]
    public class VT4880CN : DrivePackBase
    {
        #region Constructors

        public VT4880CN(ushort address, bool online, IQMessaging msg, bool startup)
            : base(address, online, msg, startup)
        {
        }

        public VT4880CN(ushort address, bool online, IQMessaging msg, XmlTextReader r)
            : base(address, online, msg, r)
        {
        }
        #endregion //constructors

        #region Vitual device
        public override VirtualDevice VirtualDeviceFactory(byte index)
        {
            this.selectionRect = new Rectangle(0, 0, 196, 83);
            // CN form: isCobraNet is set and OIFNameCN replaces OIFNameAN; the rectangle, outputs
            // and labels match VT4880AN.
            this.isCobraNet = true;

            this.numOutputChannels = 2;
            this.output2ShortLabel = "L";
            this.output1LongLabel = "VLF1";
            this.output2LongLabel = "VLF2";

            // Matches the literal 131 in the attribute above.
            this.classId = 131;
            this.oifName = OIFNameCN;
            this.oifStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(oifName);

            return base.VirtualDeviceFactory(index);
        }
        #endregion
    }


    /// <summary>
    /// Array form of the attribute with one-element arrays, each holding the data for the single
    /// part VT4889ADP-AN.
    /// </summary>
    [Serializable]
    [CertificationNode(0x00, 0x00)]
    [SupportsSVSetPercent]
    [ProductDefinitionNode(
                132,
                "DRADETIA VT4889AN",
                "DRADETIA",
                new string[] { "VT4889ADP-AN" },
                new string[] { "images.VT4889Toolbox.png" },
                new string[] { "images.VT4889Venue.png" },
                new string[] { "" },
                new string[] { "DrivePack.images.DRADETIA VerTec DP Series.png" }
    )]
    public class VT4889AN : DrivePackBase
    {
        #region Constructors

        public VT4889AN(ushort address, bool online, IQMessaging msg, bool startup)
            : base(address, online, msg, startup)
        {
        }

        public VT4889AN(ushort address, bool online, IQMessaging msg, XmlTextReader r)
            : base(address, online, msg, r)
        {
        }
        #endregion //constructors

        #region Vitual device
        public override VirtualDevice VirtualDeviceFactory(byte index)
        {
            this.selectionRect = new Rectangle(0, 0, 196, 83);
            // Three outputs, and this class assigns no output labels at all.
            this.numOutputChannels = 3;
            // Matches the literal 132 in the attribute above.
            this.classId = 132;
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
                133,
                "DRADETIA VT4889CN",
                "DRADETIA",
                new string[] { "VT4889ADP-CN" },
                new string[] { "images.VT4889Toolbox.png" },
                new string[] { "images.VT4889Venue.png" },
                new string[] { "" },
                new string[] { "DrivePack.images.DRADETIA VerTec DP Series.png" }
    )]
    public class VT4889CN : DrivePackBase
    {
        #region Constructors

        public VT4889CN(ushort address, bool online, IQMessaging msg, bool startup)
            : base(address, online, msg, startup)
        {
        }

        public VT4889CN(ushort address, bool online, IQMessaging msg, XmlTextReader r)
            : base(address, online, msg, r)
        {
        }
        #endregion //constructors

        #region Vitual device
        public override VirtualDevice VirtualDeviceFactory(byte index)
        {
            this.selectionRect = new Rectangle(0, 0, 196, 83);
            // CN form of VT4889AN; apart from this flag, only OIFNameCN and class id 133 differ.
            this.isCobraNet = true;
            this.numOutputChannels = 3;
            this.classId = 133;
            this.oifName = OIFNameCN;
            this.oifStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(oifName);
            return base.VirtualDeviceFactory(index);
        }
        #endregion
    }
}
