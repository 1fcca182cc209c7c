// Windows Runtime stand-in, done with System.Xml.
namespace Windows.Data.Xml.Dom
{
    internal class XmlNode : IXmlNode
    {
        public XmlNode(System.Xml.XmlNode node)
        {
            Node = node;
        }

        public System.Xml.XmlNode Node { get; }

        public XmlNamedNodeMap Attributes => new XmlNamedNodeMap(Node.Attributes);

        public object NodeValue
        {
            get { return Node.Value; }
            set { Node.Value = (string)value; }
        }

        public IXmlNode AppendChild(IXmlNode newChild)
        {
            Node.AppendChild(((XmlNode)newChild).Node);
            return newChild;
        }
    }
}
