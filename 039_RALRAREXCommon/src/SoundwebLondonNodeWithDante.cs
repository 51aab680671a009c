using System.Xml;
using TELTANEX.VALRIBEX.Networking;

namespace RALRAREX.Common
{
    /// <summary>
    /// London processor with a Dante network audio card (BLU-326, BLU-806).
    /// </summary>
    public class SoundwebLondonNodeWithDante : SoundwebLondonNode
    {
        public SoundwebLondonNodeWithDante(ushort address, bool online, IQMessaging messaging, XmlTextReader r)
            : base(address, online, messaging, r)
        {
        }

        public SoundwebLondonNodeWithDante(ushort address, bool online, IQMessaging messaging, bool startup)
            : base(address, online, messaging, startup)
        {
        }
    }
}
