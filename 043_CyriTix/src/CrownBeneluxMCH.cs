using System.Xml;
using CrownBenelux;
using TELTANEX.VALRIBEX.Networking;

namespace CyriTix
{
    /// <summary>A multi-channel Benelux amplifier node (the I-Tech 4 family).</summary>
    public class CrownBeneluxMCH : CrownBeneluxBase
    {
        /// <summary>
        /// The master panels of an I-Tech 4 amplifier, by the form id LaunchForm puts in the low
        /// byte of the panel's object address.
        /// </summary>
        public enum ITHD4Panels : byte
        {
            SignalGenerator = 1,
            General = 2,
        }

        public CrownBeneluxMCH(ushort address, bool online, IQMessaging msg, bool startup)
            : base(address, online, msg, startup)
        {
        }

        public CrownBeneluxMCH(ushort address, bool online, IQMessaging msg, XmlTextReader r)
            : base(address, online, msg, r)
        {
        }
    }
}
