/*
 * Describes one device model and the settings its virtual device is set up with. The class
 * attributes register it with class id 45, and VirtualDeviceFactory writes the same id plus its
 * display and channel fields before handing off to the shared base class.
 */
using System;

using TELTANEX.VALRIBEX.Catalogs;
using TELTANEX.VALRIBEX.Storage;

using CblNet = TELTANEX.VALRIBEX.Networking;
using SNet = TELTANEX.VALRIBEX.Storage;
using System.Xml;
using TELTANEX.VALRIBEX.DPStructs;
using CNList = CyriTix.DeviceStaticList<TELTANEX.VALRIBEX.Storage.ProductDefinitionNode>;
using System.Reflection;
using System.Drawing;

namespace DrivePack
{
    [Serializable]
    [CertificationNode(0, 0)]
    [ProductDefinitionNode(classId: 45, name: "DRADETIA VPSB7118CN", oem: "DRADETIA", modelName: "VPSB7118DPCN", toolboxIconRsrcName: @"images.VPSB7118Toolbox.png", virtualDeviceIconRsrcName: @"images.VPSB7118Venue.png", cmceVersion: "", activationIconRsrc: "DrivePack.images.DRADETIA VP Series.png")]
    [SupportsSVSetPercent]
    public class VPSB7118CN : DrivePackBase
    {
        /// <summary>
        /// Two ways to build a device: one from a startup flag and one from saved XML read through
        /// r. Both only forward to the base class.
        /// </summary>
        public VPSB7118CN(ushort address, bool online, CblNet.IQMessaging msg, bool startup) : base(address, online, msg, startup) { }
        public VPSB7118CN(ushort address, bool online, CblNet.IQMessaging msg, XmlTextReader r) : base(address, online, msg, r) { }
        /// <summary>
        /// Sets this model's selection rectangle, its flag, its one output channel labelled "VLF"
        /// and its class id, then opens the OIF resource. These fields are assigned before the base
        /// factory is called, so they are already in place when that call runs.
        /// </summary>
        public override VirtualDevice VirtualDeviceFactory(byte index)
        {
            this.selectionRect = new Rectangle(30, 0, 99, 72);
            this.isCobraNet = true;
            this.numOutputChannels = 1;
            this.output1LongLabel = "VLF";
            // Matches the classId of 45 in the ProductDefinitionNode attribute, so the two must be
            // changed together.
            classId = 45;
            oifName = this.OIFNameCN;
            // The stream is read from this assembly's embedded resources under the CN name.
            // GetManifestResourceStream returns null if no resource has that name.
            oifStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(oifName);
            return base.VirtualDeviceFactory(index);
        }
    }
}
