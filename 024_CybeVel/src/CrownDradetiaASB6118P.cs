using System;
using System.Xml;
using TELTANEX.VALRIBEX.Networking;
using TELTANEX.VALRIBEX.Storage;

namespace CybeVel
{
    /// <summary>
    /// Registers the ASB6118P subwoofer under the DRADETIA brand; behaviour comes from CrownDradetiaSRX1S,
    /// since this class adds no members. The product ID 227 is shared with the other three models
    /// here.
    /// </summary>
    [Serializable]
    [ProductDefinitionNode(new ushort[] { 227 },
        new string[] { "DRADETIA ASB6118P" },
        "DRADETIA",
        new string[] { "ASB6118P" },
        new string[] { "CybeVel.images.PPAToolbox.png" }, //toolbox
        new string[] { "CybeVel.images.DRADETIA ASB6118P.png" }, //product
        new string[] { "" },//addin (optional)
        new string[] { "CybeVel.images.PPAIcon.png" })]
    [CertificationNode(0x00, 0x00)]
    public class CrownDradetiaASB6118P : CrownDradetiaSRX1S
    {
        #region Constructors

        // Creating a new device passes straight to the base, so startup handling matches the SRX1S
        // model.
        public CrownDradetiaASB6118P(ushort address, bool online, IQMessaging msg, bool startup) : 
            base(address, online, msg, startup)
        { }

        // Loading from a saved configuration reads with the SRX1S format unchanged.
        public CrownDradetiaASB6118P(ushort address, bool online, IQMessaging msg, XmlTextReader r) : 
            base(address, online, msg, r)
        { }

        #endregion Constructors
    }
}
