/*
 * Declares the eight-channel CTs 8200 amplifier node under product id 33. CrownMCBase gives eight
 * channels only when ClassID equals ZClassIds.KV2 (33), and four otherwise.
 */
using System;
using System.Xml;
using TELTANEX.VALRIBEX.Networking;
using TELTANEX.VALRIBEX.Storage;

namespace CrownDevices
{
    /// <summary>The eight channel MCH amplifier.</summary>
    [Serializable]
    [ProductDefinitionNode(new ushort[] { 33 }, new string[] { "Crown CTs 8200" }, "Crown", new string[] { "CTs 8200" },
        new string[] { "" }, new string[] { "" }, new string[] { "" }, new string[] { "" })]
    public class CrownCTs8200 : CrownMCBase
    {
        // Creates a new node; every argument passes unchanged to CrownMCBase.
        public CrownCTs8200(ushort address, bool online, IQMessaging msg, bool startup) : base(address, online, msg, startup) { }

        // Restores a node from saved XML through the base reader.
        public CrownCTs8200(ushort address, bool online, IQMessaging msg, XmlTextReader r) : base(address, online, msg, r) { }
    }
}
