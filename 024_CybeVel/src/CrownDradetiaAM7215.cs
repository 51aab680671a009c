using System;
using System.Xml;
using TELTANEX.VALRIBEX.Networking;
using TELTANEX.VALRIBEX.Storage;

namespace CybeVel
{
    /// <summary>
    /// Registers the AM7215 model under the DRADETIA brand; all control and storage behaviour comes from
    /// CrownDradetiaSRX2F, since this class adds no members. The product ID 227 is shared with the other
    /// three models here.
    /// </summary>
    [Serializable]
    [ProductDefinitionNode(new ushort[] { 227 },
        new string[] { "DRADETIA AM7215/95P" },
        "DRADETIA",
        new string[] { "AM7215" },
        new string[] { "CybeVel.images.PPAToolbox.png" }, //toolbox
        new string[] { "CybeVel.images.DRADETIA AM7215.png" }, //product
        new string[] { "" },//addin (optional)
        new string[] { "CybeVel.images.PPAIcon.png" })]
    [CertificationNode(0x00, 0x00)]
    public class CrownDradetiaAM7215 : CrownDradetiaSRX2F
    {
        #region Constructors

        // Creating a new device passes straight to the base, so startup handling matches the SRX2F
        // model.
        public CrownDradetiaAM7215(ushort address, bool online, IQMessaging msg, bool startup) : 
            base(address, online, msg, startup)
        { }

        // Loading from a saved configuration reads with the SRX2F format unchanged.
        public CrownDradetiaAM7215(ushort address, bool online, IQMessaging msg, XmlTextReader r) : 
            base(address, online, msg, r)
        { }

        #endregion Constructors
    }
}
