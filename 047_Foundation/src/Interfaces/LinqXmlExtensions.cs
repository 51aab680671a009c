using System.Xml;

namespace Foundation.Interfaces
{
    public static class LinqXmlExtensions
    {
        /// <summary>Writes the item's XML element (ToXml()) to the writer.</summary>
        public static void ToXml(this ILinqXml item, XmlWriter writer)
        {
            item.ToXml().WriteTo(writer);
        }
    }
}
