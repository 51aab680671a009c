using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage.Interfaces;

namespace TELTANEX.VALRIBEX.Storage.BLULink
{
    /// <summary>
    /// Keeps the venue's BLU-link bus entries (the children of the file's "BLULinkBusInfo"
    /// element) so that a loaded venue writes them back unchanged.
    /// </summary>
    public class BLULinkBusManager : IBLULinkBusManager, IHaveDefaultState
    {
        private readonly List<XElement> _buses = new List<XElement>();

        public static BLULinkBusManager Instance { get; private set; }

        public static BLULinkBusManager CreateInstance(NodeCollectionManager nodeCollectionManager)
        {
            Instance = new BLULinkBusManager(nodeCollectionManager);
            return Instance;
        }

        private BLULinkBusManager(NodeCollectionManager nodeCollectionManager)
        {
            NodeCollectionManager = nodeCollectionManager;
        }

        public NodeCollectionManager NodeCollectionManager { get; private set; }

        public void ToXml(XmlWriter writer)
        {
            foreach (XElement bus in _buses)
                bus.WriteTo(writer);
        }

        /// <summary>
        /// Reads the element the reader stands on (the writer's "BLULinkBusInfo") and keeps its children.
        /// </summary>
        public void FromXml(XmlReader reader)
        {
            _buses.Clear();
            var info = XNode.ReadFrom(reader) as XElement;
            if (info != null)
                _buses.AddRange(info.Elements());
        }

        public void RevertToDefault()
        {
            _buses.Clear();
        }
    }
}
