using System.Xml;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Core.Xml
{
    /// <summary>
    /// Represents xml raw node.
    /// </summary>
    internal class XmlRawNode : XmlNode
    {
        /// <summary>
        /// Creates new instance of XmlRawNode class with the specific content.
        /// </summary>
        /// <param name="content">Raw content.</param>
        internal XmlRawNode(string content)
            : base(new XmlName(Win.TreeNodeStack.SortEmulator(443663)))
        {
            // The content goes through the Content setter. Since this node is an element, the text
            // is stored in a text child.
            this.Content = content;
        }

        /// <summary>
        /// Saves xml node instance to external stream.
        /// </summary>
        /// <param name="xtw">Stream for output.</param>
        internal override void Save(XmlWriter xtw)
        {
            // Content is written unescaped, so it must already be well-formed XML.
            xtw.WriteRaw(this.Content);
        }
    }
}
