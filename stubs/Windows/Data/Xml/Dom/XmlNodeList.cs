// Windows Runtime stand-in.
using System.Collections.Generic;

namespace Windows.Data.Xml.Dom
{
    /// <summary>
    /// Mutable here, unlike Windows' read-only list.
    /// </summary>
    public class XmlNodeList : List<IXmlNode>
    {
        public uint Length => (uint)Count;
    }
}
