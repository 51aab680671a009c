using System.Xml.Linq;

namespace PMShell
{
    /// <summary>
    /// What the preset configuration gives the venue file for its Presets entry: the presets as an
    /// element to save, and a reset of them from a saved element.
    /// </summary>
    public interface IVenueXMLWriter
    {
        XElement GenerateXML(bool forExport);

        void ResetFromXElement(XElement element);
    }
}
