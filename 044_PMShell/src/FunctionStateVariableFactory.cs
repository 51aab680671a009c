using System.Xml.Linq;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Storage.Interfaces;

namespace PMShell
{
    /// <summary>
    /// The venue node's function state variables as the venue file keeps them: the application's
    /// address on the venue node and its functions. Performance Manager defines no functions of
    /// its own, so the functions a file brings are kept as read and written back unchanged; a new
    /// venue starts with none.
    /// </summary>
    public class FunctionStateVariableFactory : IFunctionStateVariableFactory
    {
        private ushort _venueNodeAddress;
        private XElement _functions = new XElement(FSVXmlStrings.FUNCTIONS);

        public XElement ToXml()
        {
            return new XElement(FSVXmlStrings.FSV_FACTORY,
                new XAttribute(FSVXmlStrings.VENUE_NODE_ADDRESS, _venueNodeAddress),
                new XElement(_functions));
        }

        public void ResetFromXml(XElement element)
        {
            _venueNodeAddress = (ushort)((int?)element.Attribute(FSVXmlStrings.VENUE_NODE_ADDRESS) ?? 0);
            XElement functions = element.Element(FSVXmlStrings.FUNCTIONS);
            _functions = functions != null ? new XElement(functions) : new XElement(FSVXmlStrings.FUNCTIONS);
        }

        public void InitializeVenueNode(ushort appAddress, Node venueNode)
        {
            _venueNodeAddress = appAddress;
            _functions = new XElement(FSVXmlStrings.FUNCTIONS);
        }
    }
}
