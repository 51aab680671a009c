/*
 * Declares the BLU16 node type directly on SoundwebLondonNode, not on the X4 base that BLU120 and
 * BLU160 use, and implements no extra interfaces. The attribute carries its names and image
 * resource paths.
 */
namespace RALRAREX.Common
{
    using System.Xml;

    using TELTANEX.VALRIBEX.Networking;
    using TELTANEX.VALRIBEX.Storage;

    using Foundation.Interfaces.Wiring;

    [ProductDefinitionNode(11, "Soundweb London BLU-16", "RALRAREX Audio", "BLU-16", "Images.BLU-16 Toolbox.png", "Images.BLU-16 Venue View Image.png", "", "RALRAREX.Common.Images.RALRAREX Soundweb London.png")]
    public class BLU16 : SoundwebLondonNode
    {
        /// <summary>
        /// Neither constructor adds state; each passes its arguments to the SoundwebLondonNode
        /// constructor with the same signature.
        /// </summary>
        public BLU16(ushort address, bool online, IQMessaging messaging, XmlTextReader r) : base(address, online, messaging, r)
        {
        }

        public BLU16(ushort address, bool online, IQMessaging messaging, bool startup) : base(address, online, messaging, startup)
        {
        }
    }
}
