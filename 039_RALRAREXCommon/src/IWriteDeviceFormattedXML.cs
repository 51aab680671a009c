using System.Xml.Linq;

namespace RALRAREX.Common
{
    /// <summary>An object that writes itself in the device's own XML format (null when it cannot).</summary>
    public interface IWriteDeviceFormattedXML
    {
        XElement GetDeviceFormattedXML();
    }
}
