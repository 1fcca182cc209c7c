// Stand-in for the Windows Runtime's XML DOM (not served here), done with System.Xml.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Windows.Data.Xml.Dom
{
    public class XmlNodeList : IReadOnlyList<IXmlNode>
    {
        private readonly List<IXmlNode> nodes;

        internal XmlNodeList(System.Xml.XmlNodeList nodes)
        {
            this.nodes = nodes.Cast<System.Xml.XmlNode>().Select(n => (IXmlNode)new XmlNode(n)).ToList();
        }

        public uint Length => (uint)nodes.Count;

        public int Count => nodes.Count;

        public IXmlNode this[int index] => nodes[index];

        public IEnumerator<IXmlNode> GetEnumerator() => nodes.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => nodes.GetEnumerator();
    }
}
