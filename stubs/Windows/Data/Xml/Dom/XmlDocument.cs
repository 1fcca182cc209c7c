// Windows Runtime stand-in.
using System.Linq;

namespace Windows.Data.Xml.Dom
{
    /// <summary>
    /// Only four of Windows' XmlDocument members, built on System.Xml.
    /// </summary>
    public class XmlDocument
    {
        private readonly System.Xml.XmlDocument document = new System.Xml.XmlDocument();

        public void LoadXml(string xml) => document.LoadXml(xml);

        public string GetXml() => document.OuterXml;

        public XmlNodeList GetElementsByTagName(string tagName)
        {
            var nodes = new XmlNodeList();
            nodes.AddRange(document.GetElementsByTagName(tagName).Cast<System.Xml.XmlNode>().Select(n => new XmlNode(n)));
            return nodes;
        }

        public IXmlNode CreateTextNode(string data) => new XmlNode(document.CreateTextNode(data));
    }
}
