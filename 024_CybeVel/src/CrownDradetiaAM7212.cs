using System;
using System.Xml;
using TELTANEX.VALRIBEX.Networking;
using TELTANEX.VALRIBEX.Storage;

namespace CybeVel
{
    /// <summary>
    /// Registers the AM7212 model under the DRADETIA brand; all control and storage behaviour comes from
    /// CrownDradetiaSRX2F, since this class adds no members. The product ID 227 is shared with the other
    /// three models here.
    /// </summary>
    [Serializable]
    [ProductDefinitionNode(new ushort[] { 227 },
        new string[] { "DRADETIA AM7212/95P" },
        "DRADETIA",
        new string[] { "AM7212" },
        new string[] { "CybeVel.images.PPAToolbox.png" }, //toolbox
        new string[] { "CybeVel.images.DRADETIA AM7212.png" }, //product
        new string[] { "" },//addin (optional)
        new string[] { "CybeVel.images.PPAIcon.png" })]
    [CertificationNode(0x00, 0x00)]
    public class CrownDradetiaAM7212 : CrownDradetiaSRX2F
    {
        #region Constructors

        // Creating a new device passes straight to the base, so startup handling matches the SRX2F
        // model.
        public CrownDradetiaAM7212(ushort address, bool online, IQMessaging msg, bool startup) : 
            base(address, online, msg, startup)
        { }

        // Loading from a saved configuration reads with the SRX2F format unchanged.
        public CrownDradetiaAM7212(ushort address, bool online, IQMessaging msg, XmlTextReader r) : 
            base(address, online, msg, r)
        { }

        #endregion Constructors
    }
}
