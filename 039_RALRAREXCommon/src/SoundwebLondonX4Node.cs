using System.Xml;
using TELTANEX.VALRIBEX.Networking;

namespace RALRAREX.Common
{
    /// <summary>
    /// London processor with the four-slot X4 I/O card frame (BLU-120, BLU-160).
    /// </summary>
    public class SoundwebLondonX4Node : SoundwebLondonNode
    {
        public SoundwebLondonX4Node(ushort address, bool online, IQMessaging messaging, XmlTextReader r)
            : base(address, online, messaging, r)
        {
        }

        public SoundwebLondonX4Node(ushort address, bool online, IQMessaging messaging, bool startup)
            : base(address, online, messaging, startup)
        {
        }
    }
}
