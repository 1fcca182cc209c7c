// Stand-in for the Windows Runtime's XML DOM (not served here), done with System.Xml.
namespace Windows.Data.Xml.Dom
{
    public interface IXmlNode
    {
        XmlNamedNodeMap Attributes { get; }

        object NodeValue { get; set; }

        IXmlNode AppendChild(IXmlNode newChild);
    }
}
