/*
 * Declares the BLU320 node type on SoundwebLondonNodeWithCobranet and adds the
 * ISupportBLULinkSyncProperty and IDontWantAudioSubconfigs interfaces. Its attribute carries its
 * names and image resource paths, in the same single-entry form as the other BLU types.
 */
namespace RALRAREX.Common
{
    using System.Xml;

    using TELTANEX.VALRIBEX.Networking;
    using TELTANEX.VALRIBEX.Storage;

    using Foundation.Interfaces;
    using Foundation.Interfaces.Wiring;

    [ProductDefinitionNode(125, "Soundweb London BLU-320", "RALRAREX Audio", "BLU-320", "Images.BLU-320Toolbox.png", "Images.BLU-320Venue.png", "", "RALRAREX.Common.Images.RALRAREX Soundweb London.png")]
    public class BLU320 : SoundwebLondonNodeWithCobranet, ISupportBLULinkSyncProperty, IDontWantAudioSubconfigs
    {
        /// <summary>
        /// Neither constructor adds anything: the XmlTextReader version and the startup-flag
        /// version each hand off to the base constructor of the same shape.
        /// </summary>
        public BLU320(ushort address, bool online, IQMessaging messaging, XmlTextReader r) : base(address, online, messaging, r)
        {
        }

        public BLU320(ushort address, bool online, IQMessaging messaging, bool startup) : base(address, online, messaging, startup)
        {
        }
    }
}
