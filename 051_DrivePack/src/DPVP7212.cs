/*
 * Defines six speaker-model device classes on DrivePackBase, as AN and CN pairs for the VP7212,
 * VP7215 and VP7315. Each class carries a ProductDefinitionNode attribute with its class id,
 * display name, part numbers and image resource names. Each also overrides VirtualDeviceFactory to
 * fill in inherited per-model fields: selection rectangle, output count, output labels, class id
 * and OIF resource stream. It then hands off to the base factory. Within a pair, the CN class
 * differs only in setting isCobraNet, loading OIFNameCN and using its own class id.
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
    /// The two-element arrays are parallel. Entry 0 of each describes part VP7212/64DPAN and entry
    /// 1 describes VP7212/95DPAN. Both parts get the same toolbox, venue and series images, and an
    /// empty string fills the fourth slot for each.
    /// </summary>
    [Serializable]
    [CertificationNode(0x00, 0x00)]
    [SupportsSVSetPercent]
    [ProductDefinitionNode(
                38,
                "DRADETIA VP7212AN",
            "DRADETIA",
            new string[] { "VP7212/64DPAN", "VP7212/95DPAN" },
            new string[] { "images.VP7212Toolbox.png", "images.VP7212Toolbox.png" },
            new string[] { "images.VP7212Venue.png", "images.VP7212Venue.png" },
            new String[] { "", "" },
                new String[] {
            "DrivePack.images.DRADETIA VP Series.png",
            "DrivePack.images.DRADETIA VP Series.png" }
    )]

    public class VP7212AN : DrivePackBase
    {
        #region Constructors

        // Constructor for a device created with a startup flag; all setup is left to
        // DrivePackBase.
        public VP7212AN(ushort address, bool online, IQMessaging msg, bool startup)
            : base(address, online, msg, startup)
        {
        }

        // Constructor for a device restored from an XmlTextReader; the reader is handed to the
        // base without being read here.
        public VP7212AN(ushort address, bool online, IQMessaging msg, XmlTextReader r)
            : base(address, online, msg, r)
        {
        }
        #endregion //constructors

        #region Vitual device
        public override VirtualDevice VirtualDeviceFactory(byte index)
        {
            // Rectangle(x, y, width, height): the area starts at x 51 and ends before x 107 (51 +
            // 56), covering rows 0 to 102.
            this.selectionRect = new Rectangle(51, 0, 56, 103);

            // Two outputs; output 2 is labelled H and HIGH, and useHighForMids is turned on
            // alongside.
            this.numOutputChannels = 2;

            this.output2ShortLabel = "H";
            this.output2LongLabel = "HIGH";
            this.useHighForMids = true;

            // Matches the literal 38 in the attribute above, so a change to one needs the same
            // change to the other.
            this.classId = 38;
            this.oifName = OIFNameAN;
            // GetManifestResourceStream returns null when no embedded resource has the given name,
            // so oifName has to be assigned on the line before.
            this.oifStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(oifName);

            // Every field above is assigned before this call, so the base factory sees this
            // model's values whatever it does with them.
            return base.VirtualDeviceFactory(index);
        }
        #endregion
    }


    /// <summary>
    /// CN twin of VP7212AN, with the same two-part layout, DPCN part suffixes and class id 39.
    /// </summary>
    [Serializable]
    [CertificationNode(0x00, 0x00)]
    [SupportsSVSetPercent]
    [ProductDefinitionNode(
                39,
                "DRADETIA VP7212CN",
            "DRADETIA",
            new string[] { "VP7212/64DPCN", "VP7212/95DPCN" },
            new string[] { "images.VP7212Toolbox.png", "images.VP7212Toolbox.png" },
            new string[] { "images.VP7212Venue.png", "images.VP7212Venue.png" },
            new String[] { "", "" },
                new String[] {
                "DrivePack.images.DRADETIA VP Series.png",
                "DrivePack.images.DRADETIA VP Series.png" }
    )]
    public class VP7212CN : DrivePackBase
    {
        #region Constructors

        public VP7212CN(ushort address, bool online, IQMessaging msg, bool startup)
            : base(address, online, msg, startup)
        {
        }

        public VP7212CN(ushort address, bool online, IQMessaging msg, XmlTextReader r)
            : base(address, online, msg, r)
        {
        }
        #endregion //constructors

        #region Vitual device

        public override VirtualDevice VirtualDeviceFactory(byte index)
        {
            this.selectionRect = new Rectangle(51, 0, 56, 103);
            // Set only in the CN classes; the AN classes never assign isCobraNet.
            this.isCobraNet = true;

            this.numOutputChannels = 2;

            this.output2ShortLabel = "H";
            this.output2LongLabel = "HIGH";
            this.useHighForMids = true;

            this.classId = 39;
            // Pairs with isCobraNet: CN classes load OIFNameCN, AN classes OIFNameAN.
            this.oifName = OIFNameCN;
            this.oifStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(oifName);

            return base.VirtualDeviceFactory(index);
        }
        #endregion
    }


    /// <summary>
    /// Same two-part layout as VP7212AN, for the VP7215 parts and class id 40.
    /// </summary>
    [Serializable]
    [CertificationNode(0x00, 0x00)]
    [SupportsSVSetPercent]
    [ProductDefinitionNode(
                40,
                "DRADETIA VP7215AN",
            "DRADETIA",
            new string[] { "VP7215/64DPAN", "VP7215/95DPAN" },
            new string[] { "images.VP7215Toolbox.png", "images.VP7215Toolbox.png" },
            new string[] { "images.VP7215Venue.png", "images.VP7215Venue.png" },
            new String[] { "", "" },
                new String[] {
            "DrivePack.images.DRADETIA VP Series.png",
            "DrivePack.images.DRADETIA VP Series.png" }
    )]
    public class VP7215AN : DrivePackBase
    {
        #region Constructors

        public VP7215AN(ushort address, bool online, IQMessaging msg, bool startup)
            : base(address, online, msg, startup)
        {
        }

        public VP7215AN(ushort address, bool online, IQMessaging msg, XmlTextReader r)
            : base(address, online, msg, r)
        {
        }
        #endregion //constructors

        #region Vitual device

        public override VirtualDevice VirtualDeviceFactory(byte index)
        {
            // A larger area than the VP7212: x 47 up to 113 exclusive (47 + 66), 115 rows high.
            this.selectionRect = new Rectangle(47, 0, 66, 115);

            this.numOutputChannels = 2;

            this.output2ShortLabel = "H";
            this.output2LongLabel = "HIGH";
            this.useHighForMids = true;

            // Matches the literal 40 in the attribute above; keep the two in step.
            this.classId = 40;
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
                41,
                "DRADETIA VP7215CN",
            "DRADETIA",
            new string[] { "VP7215/64DPCN", "VP7215/95DPCN" },
            new string[] { "images.VP7215Toolbox.png", "images.VP7215Toolbox.png" },
            new string[] { "images.VP7215Venue.png", "images.VP7215Venue.png" },
            new String[] { "", "" },
                new String[] {
            "DrivePack.images.DRADETIA VP Series.png",
            "DrivePack.images.DRADETIA VP Series.png" }
    )]
    public class VP7215CN : DrivePackBase
    {
        #region Constructors

        public VP7215CN(ushort address, bool online, IQMessaging msg, bool startup)
            : base(address, online, msg, startup)
        {
        }

        public VP7215CN(ushort address, bool online, IQMessaging msg, XmlTextReader r)
            : base(address, online, msg, r)
        {
        }
        #endregion //constructors

        #region Vitual device

        public override VirtualDevice VirtualDeviceFactory(byte index)
        {
            this.selectionRect = new Rectangle(47, 0, 66, 115);
            // CN form: besides this flag, only the OIF name and class id 41 differ from VP7215AN.
            this.isCobraNet = true;

            this.numOutputChannels = 2;

            this.output2ShortLabel = "H";
            this.output2LongLabel = "HIGH";
            this.useHighForMids = true;

            this.classId = 41;
            this.oifName = OIFNameCN;
            this.oifStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(oifName);

            return base.VirtualDeviceFactory(index);
        }
        #endregion
    }


    /// <summary>
    /// Single-part form of the attribute, with plain strings instead of arrays. The class id comes
    /// from DRADETIA_ID rather than a literal.
    /// </summary>
    [Serializable]
    [CertificationNode(0x00, 0x00)]
    [SupportsSVSetPercent]
    [ProductDefinitionNode(
    /* 42 */    (ushort)DRADETIAClassLibrary.DRADETIA_ID.MULTI_SPEAKER_7315_AN,
                "DRADETIA VP7315AN",
                "DRADETIA",
                "VP7315/64DPAN",
                "images.VP7315Toolbox.png",
                "images.VP7315Venue.png",
                "",
                "DrivePack.images.DRADETIA VP Series.png"
    )]

    public class VP7315AN : DrivePackBase
    {
        #region Constructors

        public VP7315AN(ushort address, bool online, IQMessaging msg, bool startup)
            : base(address, online, msg, startup)
        {
        }

        public VP7315AN(ushort address, bool online, IQMessaging msg, XmlTextReader r)
            : base(address, online, msg, r)
        {
        }
        #endregion //constructors

        #region Vitual device
        public override VirtualDevice VirtualDeviceFactory(byte index)
        {
            // x 41 up to 118 exclusive (41 + 77), 136 rows high, the largest area among the
            // classes in this file.
            this.selectionRect = new Rectangle(41, 0, 77, 136);

            this.numOutputChannels = 2;

            // Output 2 is labelled M/H and MID/HIGH here, unlike the H/HIGH of the VP7212 and
            // VP7215 classes.
            this.output2ShortLabel = "M/H";
            this.output2LongLabel = "MID/HIGH";
            this.useHighForMids = true;

            // Same enum member as in the attribute, so this id and the attribute's cannot drift
            // apart as the repeated literals above can.
            this.classId = (ushort)DRADETIAClassLibrary.DRADETIA_ID.MULTI_SPEAKER_7315_AN;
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
    /* 43 */    (ushort)DRADETIAClassLibrary.DRADETIA_ID.MULTI_SPEAKER_7315_CN,
                "DRADETIA VP7315CN",
                "DRADETIA",
                "VP7315/64DPCN",
                "images.VP7315Toolbox.png",
                "images.VP7315Venue.png",
                "",
                "DrivePack.images.DRADETIA VP Series.png"
    )]
    public class VP7315CN : DrivePackBase
    {
        #region Constructors

        public VP7315CN(ushort address, bool online, IQMessaging msg, bool startup)
            : base(address, online, msg, startup)
        {
        }

        public VP7315CN(ushort address, bool online, IQMessaging msg, XmlTextReader r)
            : base(address, online, msg, r)
        {
        }
        #endregion //constructors

        #region Vitual device

        public override VirtualDevice VirtualDeviceFactory(byte index)
        {
            this.selectionRect = new Rectangle(41, 0, 77, 136);
            // CN form of VP7315AN; the rectangle, outputs and labels are identical.
            this.isCobraNet = true;

            this.numOutputChannels = 2;

            this.output2ShortLabel = "M/H";
            this.output2LongLabel = "MID/HIGH";
            this.useHighForMids = true;

            // Enum member MULTI_SPEAKER_7315_CN, matching the attribute of this class.
            this.classId = (ushort)DRADETIAClassLibrary.DRADETIA_ID.MULTI_SPEAKER_7315_CN;
            this.oifName = OIFNameCN;
            this.oifStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(oifName);

            return base.VirtualDeviceFactory(index);
        }
        #endregion
    }
}
