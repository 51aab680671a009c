using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

namespace PMShell
{
    /// <summary>
    /// One statement of the rule engine as the venue file holds it: a LogicStatementObject element
    /// whose content the engine defines. The statement keeps that content as read, so it is saved
    /// back unchanged.
    /// </summary>
    public class LogicStatement
    {
        private readonly List<XNode> _content = new List<XNode>();

        /// <summary>
        /// Writes the whole LogicStatementObject element, always with an end tag, since the reader
        /// reads a start tag and an end tag around the content.
        /// </summary>
        public void ToXML(XmlWriter writer, bool venueFile)
        {
            writer.WriteStartElement("LogicStatementObject");
            foreach (XNode node in _content)
                node.WriteTo(writer);
            writer.WriteFullEndElement();
        }

        /// <summary>
        /// Reads the content of a LogicStatementObject element whose start tag the caller has
        /// read, leaving the reader on its end tag.
        /// </summary>
        public void FromXML(XmlReader reader, bool venueFile)
        {
            _content.Clear();
            while (reader.NodeType != XmlNodeType.EndElement && !reader.EOF)
                _content.Add(XNode.ReadFrom(reader));
        }
    }
}
