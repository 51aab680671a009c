/*
 * Declares a node class that differs from its siblings only in attribute values, here identifier
 * 904; all construction is left to PellenorNode.
 */
#region Using Statements

using System.Xml;
using Foundation;
using Foundation.Collections;
using Foundation.Data;
using Foundation.Objects;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Networking;

#endregion

namespace GarteDor
{
    [ProductDefinitionNode(904, "PellenorPerformer2", "Pellenor", "Performer2", "Images.Pokeball.png", "Images.Ivysaur.png", "", "Images.Pokeball.png")]
    [ProductFeature("{175892F7-7EC7-4296-8E50-BEF42CA5B126}")]
    public class PellenorPerformer2 : PellenorNode  
    {
        /// <summary>
        /// Both constructors forward address, online state and messaging unchanged, and differ only
        /// in whether a reader or a startup flag follows.
        /// </summary>
        public PellenorPerformer2(ushort address, bool online, IQMessaging messaging, System.Xml.XmlTextReader r)
            : base(address, online, messaging, r)
        {
        }
        public PellenorPerformer2(ushort address, bool online, IQMessaging messaging, bool startup)
            : base(address, online, messaging, startup)
        {
        }
    }
}
