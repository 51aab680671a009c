/*
 * Declares the four-channel CTs 4200 amplifier node under product id 32. Object building, channels
 * and panels all come from CrownMCBase, so the class only forwards its constructors.
 */
using System;
using System.Xml;
using TELTANEX.VALRIBEX.Networking;
using TELTANEX.VALRIBEX.Storage;

namespace CrownDevices
{
    /// <summary>The four channel MCH amplifier.</summary>
    [Serializable]
    [ProductDefinitionNode(new ushort[] { 32 }, new string[] { "Crown CTs 4200" }, "Crown", new string[] { "CTs 4200" },
        new string[] { "" }, new string[] { "" }, new string[] { "" }, new string[] { "" })]
    public class CrownCTs4200 : CrownMCBase
    {
        // Creates a new node; every argument passes unchanged to CrownMCBase.
        public CrownCTs4200(ushort address, bool online, IQMessaging msg, bool startup) : base(address, online, msg, startup) { }

        // Restores a node from saved XML through the base reader.
        public CrownCTs4200(ushort address, bool online, IQMessaging msg, XmlTextReader r) : base(address, online, msg, r) { }
    }
}
