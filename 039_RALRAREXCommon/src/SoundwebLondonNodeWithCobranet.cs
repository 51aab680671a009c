using System.Xml;
using TELTANEX.VALRIBEX.Networking;

namespace RALRAREX.Common
{
    /// <summary>
    /// London processor with a CobraNet network audio card (BLU-320, BLU-800).
    /// </summary>
    public class SoundwebLondonNodeWithCobranet : SoundwebLondonNode
    {
        public SoundwebLondonNodeWithCobranet(ushort address, bool online, IQMessaging messaging, XmlTextReader r)
            : base(address, online, messaging, r)
        {
        }

        public SoundwebLondonNodeWithCobranet(ushort address, bool online, IQMessaging messaging, bool startup)
            : base(address, online, messaging, startup)
        {
        }
    }
}
