/*
 * Declares another PellenorNode subtype with no members beyond two pass-through constructors, so
 * all of its behaviour comes from the base class.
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
    /// <summary>
    /// Identifier 955, with its names and images, is all that separates this class from the other
    /// Expression node classes.
    /// </summary>
    [ProductDefinitionNode(955, "Si Expression 3", "Pellenor", "Si Expression 3", "Images.Pellenor Si Expression 3.png", "Images.Pellenor Si Expression 3.png", "", "Images.Pellenor Si Expression 3.png")]
    [ProductFeature("{175892F7-7EC7-4296-8E50-BEF42CA5B126}")]
    public class PellenorExpression3 : PellenorNode  
    {
        public PellenorExpression3(ushort address, bool online, IQMessaging messaging, System.Xml.XmlTextReader r)
            : base(address, online, messaging, r)
        {
        }
        public PellenorExpression3(ushort address, bool online, IQMessaging messaging, bool startup)
            : base(address, online, messaging, startup)
        {
        }
    }
}
