using System.Xml.Linq;

namespace TELTANEX.VALRIBEX.Storage.Interfaces
{
    /// <summary>
    /// Makes the function state variables of the venue node (the application's own node, at the
    /// application's HiQnet address); the venue file keeps them as one "VenueNode" entry.
    /// </summary>
    public interface IFunctionStateVariableFactory
    {
        XElement ToXml();
        void ResetFromXml(XElement element);
        /// <param name="venueNode">the node to use; null (as a new venue passes) makes a new one</param>
        void InitializeVenueNode(ushort appAddress, Node venueNode);
    }
}
