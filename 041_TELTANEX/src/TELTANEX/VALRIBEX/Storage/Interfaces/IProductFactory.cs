using System.Xml;
using Foundation.Interfaces;

namespace TELTANEX.VALRIBEX.Storage.Interfaces
{
    /// <summary>
    /// Creates a product's device from its venue file element (the reader on the device element,
    /// whose Address attribute gives its address).
    /// </summary>
    public interface IProductFactory
    {
        IVenueDevice CreateProduct(string name, string productName, XmlReader reader, bool startup);
    }
}
