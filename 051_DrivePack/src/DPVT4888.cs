/*
 * VT4888Base adds to DrivePackBase the handling shared by the VT4888 AN and CN classes. Its
 * factory opens the OIF stream from oifName, so the subclasses assign oifName and their other
 * fields before calling up. ToXml rewrites the stored class id and name before saving a unit whose
 * ClassName still starts with "Crown/DRADETIA". SystemViewImage and ProductName give VT4888
 * imagery and a derived name when the speaker type begins with VT4882DP. ProductIndex is pinned at
 * 0.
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
    /// Base class for VT4888AN and VT4888CN; they reach DrivePackBase only through it.
    /// </summary>
    public class VT4888Base : DrivePackBase
    {
        #region Constructors

        public VT4888Base(ushort address, bool online, IQMessaging msg, bool startup)
            : base(address, online, msg, startup)
        {
        }
        public VT4888Base(ushort address, bool online, IQMessaging msg, XmlTextReader r)
            : base(address, online, msg, r)
        {
        }
        #endregion //constructors

        #region Vitual device

        /// <summary>
        /// Opens the resource named by oifName, so a subclass has to assign oifName before calling
        /// this; both VT4888 classes do.
        /// </summary>
        public override VirtualDevice VirtualDeviceFactory(byte index)
        {
            this.oifStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(oifName);
            return base.VirtualDeviceFactory(index);
        }

        #endregion

        #region XML

        /// <summary>
        /// The rewrite below happens before base.ToXml, so the changed ClassID and DPClassName are
        /// in place when the base writes.
        /// </summary>
        public override void ToXml(System.Xml.XmlTextWriter w)
        {
            String type = this.SpeakerType;

            // Only units whose ClassName starts with "Crown/DRADETIA" are rewritten. The length
            // test keeps Substring(0, 8) from throwing on types shorter than eight characters.
            if ( type.Length >= 8 && this.ClassName.StartsWith("Crown/DRADETIA") ) {
                if ( type.Substring(0, 8) == "VT4888DP" )
                {
                    // For example, a "VT4888DP-AN" speaker type is saved as class 34 and "DRADETIA
                    // VT4888AN".
                    this.NodeManager.ClassID = 34;
                    (this.NodeManager as CrownDRADETIACommon.CrownNodeManager).DPClassName = "DRADETIA VT4888AN";
                }
                else if (type.Substring(0, 8) == "VT4882DP")
                {
                    // A "VT4882DP..." type is saved as class 36 and "DRADETIA VT4882AN"; types
                    // matching neither prefix are written unchanged.
                    this.NodeManager.ClassID = 36;
                    (this.NodeManager as CrownDRADETIACommon.CrownNodeManager).DPClassName = "DRADETIA VT4882AN";
                }
            }
            base.ToXml(w);
        }
        #endregion

        /// <summary>
        /// Cache for the VT4888 venue image, filled on first request by SystemViewImage.
        /// </summary>
        private Image vt4888Image;

        #region Properties
        [Browsable(false)]
        public override System.Drawing.Image SystemViewImage
        {
			get
            {
				// For VT4882DP types the VT4888 venue image replaces the base image. The name is
				// resolved relative to the runtime type's namespace, giving
				// "DrivePack.images.VT4888Venue.png". If the resource is missing, the getter
				// returns null and tries again on the next call.
				var type = this.SpeakerType;
				if (type.Length >= 8 && type.Substring(0, 8) == "VT4882DP")
                {
                    if (vt4888Image == null)
                    {
						var stream = this.GetType().Assembly.GetManifestResourceStream(this.GetType(), "images.VT4888Venue.png");
                        if (stream != null)
                            vt4888Image = Image.FromStream(stream);
                    }

					return vt4888Image;
                }
				return base.SystemViewImage;
			}
        }

        [Browsable(false)]
        public override string ProductName
        {
			get
            {
				// Builds the name from the first eight characters and IsCobraNet. For example,
				// type "VT4882DP-AN" on a unit with IsCobraNet true gives "VT4882DP-CN". Other
				// types use the base name.
				var type = this.SpeakerType;
				if (type.Length >= 8 && type.Substring(0, 8) == "VT4882DP")
                {
                    if (!this.IsCobraNet)
                        return SpeakerType.Substring(0, 8) + "-AN";
                    else
                        return SpeakerType.Substring(0, 8) + "-CN"; 
                }
                return base.ProductName;
			}
        }


        /// <summary>
        /// Hidden from property grids; the getter always returns 0, and the setter passes on only
        /// 0, ignoring other values.
        /// </summary>
        [BrowsableAttribute(false)]
        public override byte ProductIndex
        {
            get { return 0; }
            set { if (value == 0) base.ProductIndex = (byte)0; }
        }

        #endregion
    }

    /// <summary>
    /// Two class ids are listed: 34 for the current name and 27 for the older "Crown/DRADETIA
    /// DrivePack", in matching order, so both map to this class.
    /// </summary>
    [Serializable]
    [CertificationNode(0x00, 0x00)]
    [SupportsSVSetPercent]
    [ProductDefinitionNode(
                new ushort[] {
    /* 34 */        (ushort)DRADETIAClassLibrary.DRADETIA_ID.SPKR_VT4888DPAN,
                    27,
                },
                new String[] {
            "DRADETIA VT4888AN",
            "Crown/DRADETIA DrivePack",
                },
            "DRADETIA",
            new string[] { "VT4888DP-AN" },
            new string[] { "images.VT4888Toolbox.png" },
            new string[] { "images.VT4888Venue.png" },
            new String[] { "" },
                new String[] {
                "DrivePack.images.DRADETIA VerTec DP Series.png",
                "DrivePack.images.DRADETIA VerTec DP Series.png" }
    )]

    public class VT4888AN : VT4888Base
    {
        #region Constructors

        // Constructors pass through VT4888Base to DrivePackBase unchanged.
        public VT4888AN(ushort address, bool online, IQMessaging msg, bool startup)
            : base(address, online, msg, startup)
        {
        }

        public VT4888AN(ushort address, bool online, IQMessaging msg, XmlTextReader r)
            : base(address, online, msg, r)
        {
        }
        #endregion //constructors

        #region Vitual device

        // Assigns oifName here but leaves the stream lookup to VT4888Base, which reads oifName.
        // Setting oifName after the base call would leave the lookup with whatever oifName held
        // before.
        public override VirtualDevice VirtualDeviceFactory(byte index)
        {
            this.selectionRect = new Rectangle(18, 0, 161, 63);
            // Three outputs; no output labels are assigned.
            this.numOutputChannels = 3;

            this.oifName = OIFNameAN;

            // Same enum member as the first id in the attribute; the second id, 27, appears only
            // in the attribute.
            this.classId = (ushort)DRADETIAClassLibrary.DRADETIA_ID.SPKR_VT4888DPAN;
            return base.VirtualDeviceFactory(index);
        }

        #endregion
    }

    /// <summary>
    /// Listed under class 35 and the older id 28, named "Crown/DRADETIA DrivePack CN".
    /// </summary>
    [Serializable]
    [CertificationNode(0x00, 0x00)]
    [SupportsSVSetPercent]
    [ProductDefinitionNode(
                new ushort[] {
    /* 35 */        (ushort)DRADETIAClassLibrary.DRADETIA_ID.SPKR_VT4888DPCN,
                    28,
                },
                new String[] {
            "DRADETIA VT4888CN",
            "Crown/DRADETIA DrivePack CN",
                },
            "DRADETIA",
            new string[] { "VT4888DP-CN" },
            new string[] { "images.VT4888Toolbox.png" },
            new string[] { "images.VT4888Venue.png" },
            new String[] { "" },
                new String[] {
                "DrivePack.images.DRADETIA VerTec DP Series.png",
                "DrivePack.images.DRADETIA VerTec DP Series.png" }
    )]
    public class VT4888CN : VT4888Base
    {
        #region Constructors

        public VT4888CN(ushort address, bool online, IQMessaging msg, bool startup)
            : base(address, online, msg, startup)
        {
        }

        public VT4888CN(ushort address, bool online, IQMessaging msg, XmlTextReader r)
            : base(address, online, msg, r)
        {
        }
        #endregion //constructors

        #region Vitual device

        public override VirtualDevice VirtualDeviceFactory(byte index)
        {
            this.selectionRect = new Rectangle(18, 0, 161, 63);
            // CN form: isCobraNet and OIFNameCN are set before VT4888Base opens the stream.
            this.isCobraNet = true;
            this.numOutputChannels = 3;

            this.oifName = OIFNameCN;

            // Same enum member as the first id in the attribute; the second id, 28, appears only
            // in the attribute.
            this.classId = (ushort)DRADETIAClassLibrary.DRADETIA_ID.SPKR_VT4888DPCN;
            return base.VirtualDeviceFactory(index);
        }
        #endregion
    }
}
