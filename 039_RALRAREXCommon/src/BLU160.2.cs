/*
 * Declares the BLU160 node type on SoundwebLondonX4Node. Unlike BLU120, which has the same base,
 * it does not implement IDontWantAudioSubconfigs. The attribute carries its names and image
 * resource paths.
 */
namespace RALRAREX.Common
{
    using System.Xml;

    using TELTANEX.VALRIBEX.Networking;
    using TELTANEX.VALRIBEX.Storage;

    using Foundation.Interfaces.Wiring;

    [ProductDefinitionNode(126, "Soundweb London BLU-160", "RALRAREX Audio", "BLU-160", "Images.BLU-160Toolbox.png", "Images.BLU-160Venue.png", "", "RALRAREX.Common.Images.RALRAREX Soundweb London.png")]
    public class BLU160 : SoundwebLondonX4Node
    {
        /// <summary>
        /// Both constructors only pass their arguments on, so changes to how the node is loaded or
        /// created belong in the base class.
        /// </summary>
        public BLU160(ushort address, bool online, IQMessaging messaging, XmlTextReader r) : base(address, online, messaging, r)
        {
        }

        public BLU160(ushort address, bool online, IQMessaging messaging, bool startup) : base(address, online, messaging, startup)
        {
        }
    }
}
