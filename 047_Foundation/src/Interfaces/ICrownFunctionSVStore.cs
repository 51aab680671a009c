using System.Xml.Linq;

namespace Foundation.Interfaces
{
    /// <summary>
    /// Keeps the amplifier function state variables of the venue; saved with the venue file and
    /// reset from it when a venue is read.
    /// </summary>
    public interface ICrownFunctionSVStore
    {
        void ResetFromXml(XElement element);

        XElement ToXml();
    }
}
