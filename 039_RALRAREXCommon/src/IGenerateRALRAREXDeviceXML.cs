using System.Xml.Linq;

namespace RALRAREX.Common
{
    /// <summary>A state variable that writes itself in the device's own XML format.</summary>
    public interface IGenerateRALRAREXDeviceXML
    {
        XElement GenerateDeviceXML();
    }
}
