/*
 * Writes a PEQ_Params' six state-variable items to an "EqParameters" XML element and reads them
 * back. ToXml writes one named child per item, each wrapping that item's own XML; FromXml finds
 * the same child names and rebuilds each item from it, so the two methods must keep the same names
 * for a round trip.
 */
using System.Xml;
using System.Xml.Linq;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Graphs;
using LACUtilities;

namespace PMComponents.ViewModels
{
    public static class XmlExtensions
    {
        public static void ToXml(this PEQ_Params p, XmlTextWriter writer)
        {
            writer.WriteStartElement("EqParameters");
            writer.WriteStartElement("Active");
            p._ActiveSVI.ToXml(writer);
            writer.WriteEndElement();
            writer.WriteStartElement("FilterType");
            p._FilterTypeSVI.ToXml(writer);
            writer.WriteEndElement();
            writer.WriteStartElement("Frequency");
            p._FrequencySVI.ToXml(writer);
            writer.WriteEndElement();
            writer.WriteStartElement("Gain");
            p._GainSVI.ToXml(writer);
            writer.WriteEndElement();
            writer.WriteStartElement("Q");
            p._QSVI.ToXml(writer);
            writer.WriteEndElement();
            writer.WriteStartElement("Slope");
            p._SlopeSVI.ToXml(writer);
            writer.WriteEndElement();
            // Closes "EqParameters", so a reader must pass this element itself as root to FromXml,
            // because Element() searches only direct children.
            writer.WriteEndElement();
        }

        public static void FromXml(this PEQ_Params p, XElement root)
        {
            XElement element = root.Element("Active");
            // Without "Active" nothing is read and p keeps all its current items.
            if (element == null)
            {
                return;
            }
            // Each child wraps the "SVI" element StateVariableItem.ToXml writes inside it.
            p._ActiveSVI = StateVariableItem.FromXml(element.Element("SVI"));
            element = root.Element("FilterType");
            // The remaining five children are optional; a missing one leaves that item as it was.
            if (element != null)
            {
                p._FilterTypeSVI = StateVariableItem.FromXml(element.Element("SVI"));
            }
            element = root.Element("Frequency");
            if (element != null)
            {
                p._FrequencySVI = StateVariableItem.FromXml(element.Element("SVI"));
            }
            element = root.Element("Gain");
            if (element != null)
            {
                p._GainSVI = StateVariableItem.FromXml(element.Element("SVI"));
            }
            element = root.Element("Q");
            if (element != null)
            {
                p._QSVI = StateVariableItem.FromXml(element.Element("SVI"));
            }
            element = root.Element("Slope");
            if (element != null)
            {
                p._SlopeSVI = StateVariableItem.FromXml(element.Element("SVI"));
            }
        }
    }
}
