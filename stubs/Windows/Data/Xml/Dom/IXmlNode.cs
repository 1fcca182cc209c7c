// Windows Runtime stand-in.
namespace Windows.Data.Xml.Dom
{
    /// <summary>
    /// Three of Windows' many IXmlNode members.
    /// </summary>
    public interface IXmlNode
    {
        XmlNamedNodeMap Attributes { get; }

        object NodeValue { get; set; }

        IXmlNode AppendChild(IXmlNode newChild);
    }
}
