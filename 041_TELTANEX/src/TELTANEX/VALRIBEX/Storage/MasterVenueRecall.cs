/*
 * Keeps venue-wide recalls, each a number and a name, and saves them to and loads them from XML.
 * ToXml writes a "MasterVenueRecalls" element with one "MasterVenueRecall" child per item, holding
 * Number and Name attributes. FromXml reads that same shape back and appends the items without
 * clearing the list. The factories, link manager and events that the second constructor stores are
 * not used by either XML method.
 */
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
        public MasterVenueRecallCollection()
        {
        }

        /// <summary>A collection that keeps the factories and services its recalls are made with (044 binds it so).</summary>
        public MasterVenueRecallCollection(TELTANEX.VALRIBEX.Storage.Interfaces.IFunctionStateVariableFactory fsvFactory, Foundation.Interfaces.ISVFunctionFactory svFunctionFactory,
            Foundation.Interfaces.IControlLinkManager controlLinkManager, Caliburn.Micro.IEventAggregator events)
        {
            FunctionStateVariableFactory = fsvFactory;
            SVFunctionFactory = svFunctionFactory;
            ControlLinkManager = controlLinkManager;
            Events = events;
        }

        public TELTANEX.VALRIBEX.Storage.Interfaces.IFunctionStateVariableFactory FunctionStateVariableFactory { get; private set; }
        public Foundation.Interfaces.ISVFunctionFactory SVFunctionFactory { get; private set; }
        public Foundation.Interfaces.IControlLinkManager ControlLinkManager { get; private set; }
        public Caliburn.Micro.IEventAggregator Events { get; private set; }

        public void ToXml(XmlWriter writer)
        {
            writer.WriteStartElement("MasterVenueRecalls");
            foreach (MasterVenueRecall recall in this)
            {
                writer.WriteStartElement("MasterVenueRecall");
                // Invariant culture keeps the number's text the same on every locale, so the uint
                // cast in FromXml can parse it back.
                writer.WriteAttributeString("Number", recall.Number.ToString(System.Globalization.CultureInfo.InvariantCulture));
                // A null name is written as an empty attribute, so after loading that recall's
                // name is "" rather than null.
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
            // ReadFrom consumes the whole element and leaves the reader after it. The result is
            // null when the reader stands on a node that is not an element.
            var root = System.Xml.Linq.XNode.ReadFrom(reader) as System.Xml.Linq.XElement;
            if (root == null)
                return;
            // Items are appended in document order. A child without a Number attribute makes the
            // uint cast throw, and a missing Name becomes "".
            foreach (var e in root.Elements("MasterVenueRecall"))
                Add(new MasterVenueRecall((ushort)(uint)e.Attribute("Number"), (string)e.Attribute("Name") ?? string.Empty));
        }
    }
}
