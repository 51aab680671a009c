/*
 * Declares the BLU120 node type, with its names and image resource paths in the attribute. All
 * behaviour comes from SoundwebLondonX4Node, plus the IDontWantAudioSubconfigs interface.
 */
namespace RALRAREX.Common
{
    using System.Xml;

    using TELTANEX.VALRIBEX.Networking;
    using TELTANEX.VALRIBEX.Storage;

    using Foundation.Interfaces.Wiring;

    [ProductDefinitionNode(127, "Soundweb London BLU-120", "RALRAREX Audio", "BLU-120", "Images.BLU-120Toolbox.png", "Images.BLU-120Venue.png", "", "RALRAREX.Common.Images.RALRAREX Soundweb London.png")]
    public class BLU120 : SoundwebLondonX4Node, IDontWantAudioSubconfigs
    {
        /// <summary>
        /// Neither constructor adds state: the reader or the startup flag goes unchanged to the
        /// matching SoundwebLondonX4Node constructor.
        /// </summary>
        public BLU120(ushort address, bool online, IQMessaging messaging, XmlTextReader r) : base(address, online, messaging, r)
        {
        }

        public BLU120(ushort address, bool online, IQMessaging messaging, bool startup) : base(address, online, messaging, startup)
        {
        }
    }
}
