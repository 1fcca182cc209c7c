// Stand-in for the Windows Runtime's XML DOM (not served here), done with System.Xml.
using System.Xml;

namespace Windows.Data.Xml.Dom
{
    public class XmlNamedNodeMap
    {
        private readonly XmlAttributeCollection attributes;

        internal XmlNamedNodeMap(XmlAttributeCollection attributes)
        {
            this.attributes = attributes;
        }

        public IXmlNode GetNamedItem(string name)
        {
            var attribute = attributes?[name];
            return attribute == null ? null : new XmlNode(attribute);
        }
    }
}
