/*
 * Converts an XmlNode to an XElement by writing it into a new XDocument. The writer is disposed,
 * which flushes it, before Root is read.
 */
using System.Xml;
using System.Xml.Linq;

namespace Selmevik.Billing.Core.Sdk.Utils.Extensions
{
    public static class XmlExtensions
    {
        public static XElement GetXElement(this XmlNode node)
        {
            XDocument xDoc = new XDocument();
            using (XmlWriter xmlWriter = xDoc.CreateWriter())
            {
                node.WriteTo(xmlWriter);
            }
            return xDoc.Root;
        }
    }
}
