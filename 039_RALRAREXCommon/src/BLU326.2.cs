/*
 * Declares the BLU326 node type on SoundwebLondonNodeWithDante, with the same two extra interfaces
 * as BLU320. Its attribute uses the array form to describe two models, BLU-326DA and BLU-326, and
 * gives both the same number.
 */
namespace RALRAREX.Common
{
    using System.Xml;

    using TELTANEX.VALRIBEX.Networking;
    using TELTANEX.VALRIBEX.Storage;

    using Foundation.Interfaces;
    using Foundation.Interfaces.Wiring;

    [ProductDefinitionNode(new ushort[] { 310, 310 }, new string[] { "Soundweb London BLU-326DA", "Soundweb London BLU-326" }, "RALRAREX Audio", new string[] { "BLU-326DA", "BLU-326" }, new string[] { "Images.BLU-326Toolbox.png", "" }, new string[] { "Images.BLU-326DAVenue.png", "" }, new string[] { "", "" }, new string[] { "RALRAREX.Common.Images.RALRAREX Soundweb London.png", "" })]
    public class BLU326 : SoundwebLondonNodeWithDante, ISupportBLULinkSyncProperty, IDontWantAudioSubconfigs
    {
        // Both constructors pass their arguments unchanged to SoundwebLondonNodeWithDante. So the
        // two models listed in the attribute share this one class and one construction path.
        public BLU326(ushort address, bool online, IQMessaging messaging, XmlTextReader r) : base(address, online, messaging, r)
        {
        }

        public BLU326(ushort address, bool online, IQMessaging messaging, bool startup) : base(address, online, messaging, startup)
        {
        }
    }
}
