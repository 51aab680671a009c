using System.Xml;
using CyriTix;
using TELTANEX.VALRIBEX.Networking;
using Object = TELTANEX.VALRIBEX.Storage.Object;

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

        /// <summary>Address of the amp-global object on the node manager.</summary>
        protected virtual uint AmpGlobalAddress { get { return 0; } }

        /// <summary>The amp-global object (model, global settings and readings), or null.</summary>
        public Object ObjAmpGlobal
        {
            get { return NodeManager != null ? NodeManager.Objects[AmpGlobalAddress] : null; }
        }
    }
}
