using System.Collections.Generic;
using System.Xml;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// A venue-wide recall: a numbered, named set of device preset recalls.
    /// </summary>
    public class MasterVenueRecall
    {
        public MasterVenueRecall(ushort number, string name)
        {
            Number = number;
            Name = name;
        }

        public ushort Number { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// The venue recalls of the venue.
    /// </summary>
    public class MasterVenueRecallCollection : List<MasterVenueRecall>
    {
        public void ToXml(XmlWriter writer)
        {
            writer.WriteStartElement("MasterVenueRecalls");
            foreach (MasterVenueRecall recall in this)
            {
                writer.WriteStartElement("MasterVenueRecall");
                writer.WriteAttributeString("Number", recall.Number.ToString(System.Globalization.CultureInfo.InvariantCulture));
                writer.WriteAttributeString("Name", recall.Name ?? string.Empty);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Adds the recalls of the "MasterVenueRecalls" element the reader stands on.
        /// </summary>
        public void FromXml(XmlReader reader)
        {
            var root = System.Xml.Linq.XNode.ReadFrom(reader) as System.Xml.Linq.XElement;
            if (root == null)
                return;
            foreach (var e in root.Elements("MasterVenueRecall"))
                Add(new MasterVenueRecall((ushort)(uint)e.Attribute("Number"), (string)e.Attribute("Name") ?? string.Empty));
        }
    }
}
