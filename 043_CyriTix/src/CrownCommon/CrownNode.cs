using System.Xml;
using CyriTix;
using TELTANEX.VALRIBEX.Networking;

namespace CrownCommon
{
    /// <summary>Base of the Crown device nodes of the CrownCommon families (the multi-channel amplifiers).</summary>
    public class CrownNode : CrownBaseNode
    {
        public CrownNode(ushort address, bool online, IQMessaging msg, bool startup)
            : base(address, online, msg, startup)
        {
        }

        public CrownNode(ushort address, bool online, IQMessaging msg, XmlTextReader r)
            : base(address, online, msg, r)
        {
        }
    }
}
