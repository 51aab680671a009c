using System;
using System.Xml;
using TELTANEX.VALRIBEX.Networking;
using TELTANEX.VALRIBEX.Storage;

namespace CybeVel
{
    /// <summary>
    /// Registers the ASB6125P subwoofer under the DRADETIA brand; behaviour comes from CrownDradetiaSRX2S,
    /// since this class adds no members. The product ID 227 is shared with the other three models
    /// here.
    /// </summary>
    [Serializable]
    [ProductDefinitionNode(new ushort[] { 227 },
        new string[] { "DRADETIA ASB6125P" },
        "DRADETIA",
        new string[] { "ASB6125P" },
        new string[] { "CybeVel.images.PPAToolbox.png" }, //toolbox
        new string[] { "CybeVel.images.DRADETIA ASB6125P.png" }, //product
        new string[] { "" },//addin (optional)
        new string[] { "CybeVel.images.PPAIcon.png" })]
    [CertificationNode(0x00, 0x00)]
    public class CrownDradetiaASB6125P : CrownDradetiaSRX2S
    {
        #region Constructors

        // Creating a new device passes straight to the base, so startup handling matches the SRX2S
        // model.
        public CrownDradetiaASB6125P(ushort address, bool online, IQMessaging msg, bool startup) : 
            base(address, online, msg, startup)
        { }

        // Loading from a saved configuration reads with the SRX2S format unchanged.
        public CrownDradetiaASB6125P(ushort address, bool online, IQMessaging msg, XmlTextReader r) : 
            base(address, online, msg, r)
        { }

        #endregion Constructors
    }
}
