using System.Xml;
using CyriTix;
using TELTANEX.VALRIBEX.Networking;

namespace CrownBenelux
{
    /// <summary>Base of the I-Tech HD amplifier nodes: a Benelux node with its amp-global object.</summary>
    public class CrownITechHD : CrownBeneluxBase, ITech
    {
        public CrownITechHD(ushort address, bool online, IQMessaging msg, bool startup)
            : base(address, online, msg, startup)
        {
        }

        public CrownITechHD(ushort address, bool online, IQMessaging msg, XmlTextReader r)
            : base(address, online, msg, r)
        {
        }
    }
}
