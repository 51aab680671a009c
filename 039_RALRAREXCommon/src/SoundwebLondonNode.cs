using System.Xml;
using TELTANEX.VALRIBEX.Networking;
using TELTANEX.VALRIBEX.Storage;

namespace RALRAREX.Common
{
    /// <summary>
    /// Common base of the Soundweb London processors; each model is a product definition on it
    /// (or on its X4, CobraNet or Dante branch).
    /// </summary>
    public class SoundwebLondonNode : Node
    {
        public SoundwebLondonNode(ushort address, bool online, IQMessaging messaging, XmlTextReader r)
            : base(address, online, messaging, r)
        {
        }

        public SoundwebLondonNode(ushort address, bool online, IQMessaging messaging, bool startup)
            : base(address, online, messaging, startup)
        {
        }
    }
}
