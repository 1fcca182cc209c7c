// Windows Runtime stand-in.
using System.Xml;

namespace Windows.Data.Xml.Dom
{
    /// <summary>
    /// Only GetNamedItem of Windows' map is here.
    /// </summary>
    public class XmlNamedNodeMap
    {
        private readonly XmlAttributeCollection attributes;

        internal XmlNamedNodeMap(XmlAttributeCollection attributes)
        {
            this.attributes = attributes;
        }

        public IXmlNode GetNamedItem(string name) => attributes?[name] == null ? null : new XmlNode(attributes[name]);
    }
}
