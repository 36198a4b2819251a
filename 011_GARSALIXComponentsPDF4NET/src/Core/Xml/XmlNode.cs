/*
 * Models one node of the tree built by XmlDocument: either an element with a name, attributes and
 * children, or a text node holding a content string. Elements read and write their text through
 * Content, which uses their first text child, and expose inline style through Style, parsed on
 * demand from an attribute. SelectNodes walks down the tree one level per path segment by exact
 * name, and the SelectSingleNode overloads narrow its results. Save writes the node and its
 * subtree through an XmlWriter, taking a prefixed element's namespace from the declaration found
 * by UpdateNamespace on the node itself or else from the nearest ancestor that declares the
 * prefix.
 */
using System;
using System.Xml;
using System.Collections.Generic;

namespace GARSALIX.Components.PDF4NET.Core.Xml
{
    /// <summary>
    /// Current class represents xml tree node model.
    /// </summary>
    internal class XmlNode
    {
        /// <summary>
        /// XmlDocument where the current node is located.
        /// </summary>
        private XmlDocument document;

        /// <summary>
        /// Node FQN - Fully Qualified Name i.e. {namespace}:{localname}
        /// </summary>
        private XmlName name;

        /// <summary>
        /// Gets node type.
        /// </summary>
        private XmlNodeType type;

        /// <summary>
        /// Content string.
        /// </summary>
        private string content;

        /// <summary>
        /// Xml namespace.
        /// </summary>
        private XmlName xmlNamespace;

        /// <summary>
        /// Attributes collection.
        /// </summary>
        private Dictionary<XmlName, string> attributes;

        /// <summary>
        /// Node cascade style sheet information.
        /// </summary>
        private Dictionary<string, string> style;

        /// <summary>
        /// Parent node.
        /// </summary>
        private XmlNode parentNode;

        /// <summary>
        /// Child nodes collection.
        /// </summary>
        private List<XmlNode> childNodes;

        /// <summary>
        /// Creates new instance of XmlNode class with the specific name.
        /// </summary>
        /// <param name="name">Node name i.e. {prefix:}localname</param>
        internal XmlNode(XmlName name)
        {
            // The Name setter rejects null, so every node has a name, text nodes included.
            this.Name = name;

            this.childNodes = new List<XmlNode>();
            // Nodes start as elements; code that makes text nodes changes Type after construction.
            this.type = XmlNodeType.Element;
        }

        /// <summary>
        /// Gets or sets the xml document where node is located.
        /// </summary>
        internal XmlDocument Document
        {
            get { return this.document; }
            set { this.document = value; }
        }

        /// <summary>
        /// Gets or sets the xml node name.
        /// </summary>
        internal XmlName Name
        {
            get
            {
                return this.name;
            }

            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(Win.TreeNodeStack.SortEmulator(536));
                }

                this.name = value;
            }
        }

        /// <summary>
        /// Gets or sets node type.
        /// </summary>
        internal XmlNodeType Type
        {
            get { return this.type; }
            set { this.type = value; }
        }

        /// <summary>
        /// Gets or sets the xml node content.
        /// </summary>
        internal string Content
        {
            get
            {
                // A text node returns its own string; an element returns only its first text
                // child's content, so <a>x<b/>y</a> gives "x", and "" when there is no text child.
                if (this.type == XmlNodeType.Text)
                    return this.content;
                string text = "";
                for (int i = 0; i < this.childNodes.Count; i++)
                {
                    if (this.childNodes[i].Type == XmlNodeType.Text)
                    {
                        text = this.childNodes[i].Content;
                        break;
                    }
                }
                return text;
            }
            set
            {
                if (this.type == XmlNodeType.Text)
                {
                    this.content = value;
                }
                else
                {
                    // An element writes into its first text child, or creates one and appends it
                    // after the existing children, so later reads through the getter find it.
                    XmlNode tc = null;
                    for (int i = 0; i < this.childNodes.Count; i++)
                    {
                        if (this.childNodes[i].Type == XmlNodeType.Text)
                        {
                            tc = this.childNodes[i];
                            break;
                        }
                    }
                    if (tc == null)
                    {
                        // A new XmlName is made here because the name cache only exists while
                        // XmlDocument.Load runs.
                        tc = new XmlNode(new XmlName(Win.TreeNodeStack.SortEmulator(70356)));
                        tc.Type = XmlNodeType.Text;
                        tc.Document = this.document;
                        this.childNodes.Add(tc);
                    }
                    tc.Content = value;
                }
            }
        }

        /// <summary>
        /// Gets xml namespace of the node;
        /// </summary>
        internal XmlName XmlNamespace
        {
            get { return this.xmlNamespace; }
            set { this.xmlNamespace = value; }
        }

        /// <summary>
        /// Gets attributes collection.
        /// </summary>
        internal Dictionary<XmlName, string> Attributes
        {
            get
            {
                // The getter never returns null: it creates an empty dictionary on first access,
                // while Style and Save check the field itself so that a node without attributes
                // does not gain one.
                if (this.attributes == null)
                {
                    this.attributes = new Dictionary<XmlName, string>();
                }

                return this.attributes;
            }

            set { this.attributes = value; }
        }

        /// <summary>
        /// Gets style definitions collection.
        /// </summary>
        internal Dictionary<string, string> Style
        {
            get
            {
                // Parsed once, on the first read that finds the attribute named by
                // TreeNodeStack.SortEmulator(443652): "color: red; margin:0" gives {color: "red",
                // margin: "0"}. Later changes to that attribute do not update the cached result,
                // and null is returned while the attribute is missing.
                if (this.style == null && this.attributes != null)
                {
                    string v = null;
                    // A freshly made XmlName finds the stored key because XmlName equality and
                    // hashing use only the name text.
                    if (this.attributes.TryGetValue(new XmlName(Win.TreeNodeStack.SortEmulator(443652)), out v))
                    {
                        this.style = new Dictionary<string, string>();
                        string[] css = v.Split(';');
                        string attribute = "";
                        for (int j = 0; j < css.Length; j++)
                        {
                            // Only the first colon splits, so a value containing a colon stays
                            // whole; empty names and entries without a colon are skipped.
                            string[] attr = css[j].Split(new char[] { ':' }, 2);
                            attribute = attr[0].Trim();
                            if (attribute != "" && attr.Length > 1)
                                this.style[attribute] = attr[1].Trim();
                        }
                    }
                }

                return this.style;
            }
        }

        /// <summary>
        /// Gets or sets parent node.
        /// </summary>
        internal XmlNode ParentNode
        {
            get { return this.parentNode; }
            set { this.parentNode = value; }
        }

        /// <summary>
        /// Gets or sets the collection of child nodes.
        /// </summary>
        internal List<XmlNode> ChildNodes
        {
            get { return this.childNodes; }
            set { this.childNodes = value; }
        }

        /// <summary>
        /// Updates namespace based on the namespace declaration among the node attributes.
        /// </summary>
        internal void UpdateNamespace()
        {
            // Finds the attribute whose prefix is the TreeNodeStack.SortEmulator(96766) string and
            // whose local name equals this node's prefix, and keeps that attribute's key so Save
            // can read its value as the namespace; with no match, XmlNamespace keeps whatever
            // value it had.
            string ns = this.name.Prefix;
            if (this.attributes != null)
            {
                foreach (KeyValuePair<XmlName, string> item in this.attributes)
                {
                    if (item.Key.Prefix == Win.TreeNodeStack.SortEmulator(96766))
                    {
                        if (item.Key.LocalName == ns)
                        {
                            this.xmlNamespace = item.Key;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Searches xml path and returns first finding node.
        /// </summary>
        /// <param name="nodePath">The seaching xml path.</param>
        /// <returns>First finding node.</returns>
        internal XmlNode SelectSingleNode(params string[] nodePath)
        {
            // Returns the first match in document order, or null when the path matches nothing.
            List<XmlNode> list = this.SelectNodes(nodePath);
            if (list.Count > 0)
                return list[0];
            return null;
        }

        /// <summary>
        /// Searches xml path and returns first finding node.
        /// </summary>
        /// <param name="path">The seaching xml path.</param>
        /// <param name="attributeName">The specific attribute name.</param>
        /// <param name="attributeValue">The specific attribute value</param>
        /// <returns>First finding node.</returns>
        internal XmlNode SelectSingleNode(string path, string attributeName, string attributeValue)
        {
            XmlNode result = null;
            // The path is split on '/', so "a/b" becomes ["a", "b"]; a leading slash gives an
            // empty first segment, which never matches because names cannot be empty, so the
            // result is empty.
            string[] paths = path.Split('/');
            List<XmlNode> nodes = this.SelectNodes(paths);

            if (attributeName == null)
            {
                result = nodes.Count > 0 ? nodes[0] : null;
            }
            else
            {
                // A null attributeValue accepts any value of the attribute, so the first node that
                // has the attribute at all is returned.
                XmlName xnatr = new XmlName(attributeName);
                for (int i = 0; i < nodes.Count; i++)
                {
                    if (nodes[i].Attributes != null)
                    {
                        if (nodes[i].Attributes.ContainsKey(xnatr))
                        {
                            if (attributeValue != null)
                            {
                                if (nodes[i].Attributes[xnatr] != attributeValue)
                                {
                                    continue;
                                }
                            }
                            result = nodes[i];
                            break;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Searches xml path and returns its all finding nodes.
        /// </summary>
        /// <param name="nodePath">The seaching xml path.</param>
        /// <returns>All finding nodes.</returns>
        internal List<XmlNode> SelectNodes(params string[] nodePath)
        {
            // Each path segment collects the matching children of every node in the current level,
            // in document order, and those become the next level. From r in
            // <r><a><b/></a><a><b/><b/></a></r>, ["a", "b"] returns the three b nodes. An empty
            // path returns an empty list rather than this node.
            List<XmlNode> l = new List<XmlNode>();
            l.Add(this);
            List<XmlNode> results = new List<XmlNode>();

            for (int i = 0; i < nodePath.Length; i++)
            {
                for (int j = 0; j < l.Count; j++)
                {
                    for (int k = 0; k < l[j].ChildNodes.Count; k++)
                    {
                        if (l[j].ChildNodes[k].Name.Value == nodePath[i])
                        {
                            results.Add(l[j].ChildNodes[k]);
                        }
                    }
                }

                // A segment that matches nothing ends the search with an empty result.
                if (results.Count == 0)
                {
                    break;
                }

                // After the last segment the matches are kept as the result instead of becoming
                // the next level.
                if (i != nodePath.Length - 1)
                {
                    l = results;
                    results = new List<XmlNode>();
                }
            }

            return results;
        }

        /// <summary>
        /// Saves xml node instance to external stream.
        /// </summary>
        /// <param name="xtw">Stream for output.</param>
        internal virtual void Save(XmlWriter xtw)
        {
            // Non-element nodes, such as text nodes, write no tags, only their content and
            // children.
            if (this.type == XmlNodeType.Element)
            {
                int separator = this.name.Value.IndexOf(':');
                if (separator != -1)
                {
                    string prefix = this.name.Prefix;
                    string localName = this.name.LocalName;
                    if (this.xmlNamespace != null)
                    {
                        // The namespace value comes from this node's own declaring attribute,
                        // which the attribute loop below skips so it is not written twice.
                        string nsv = this.attributes[this.xmlNamespace];
                        xtw.WriteStartElement(prefix, localName, nsv);
                    }
                    else
                    {
                        string nsv = "";
                        // Without its own declaration, the nearest ancestor that holds an
                        // attribute named TreeNodeStack.SortEmulator(10858) plus the prefix
                        // supplies the namespace; if none does, an empty namespace string is
                        // passed.
                        XmlName xname = new XmlName(Win.TreeNodeStack.SortEmulator(10858) + prefix);
                        for (XmlNode xn = this.parentNode; xn != null; xn = xn.parentNode)
                        {
                            if (xn.Attributes != null)
                            {
                                if (xn.Attributes.ContainsKey(xname))
                                {
                                    nsv = xn.Attributes[xname];
                                    break;
                                }
                            }
                        }
                        xtw.WriteStartElement(prefix, localName, nsv);
                    }
                }
                else
                {
                    // Unprefixed names are written as they are; any default namespace on them
                    // comes from their ordinary attributes.
                    xtw.WriteStartElement(this.name.Value);
                }
                if (this.attributes != null)
                {
                    foreach (KeyValuePair<XmlName, string> item in this.attributes)
                    {
                        if (this.xmlNamespace != null)
                        {
                            // This is a reference comparison, since XmlName does not overload ==;
                            // it matches because XmlNamespace holds the very key object found in
                            // this dictionary by UpdateNamespace.
                            if(item.Key==this.xmlNamespace)
                                continue;
                        }
                        separator = item.Key.Value.IndexOf(':');
                        if (separator != -1)
                        {
                            string prefix = item.Key.Value.Substring(0, separator);
                            string lname = item.Key.Value.Substring(separator + 1);
                            // Passing a null namespace lets the writer resolve the prefix from the
                            // declarations in scope.
                            xtw.WriteAttributeString(prefix, lname, null, item.Value);
                        }
                        else
                        {
                            xtw.WriteAttributeString(item.Key.Value, item.Value);
                        }
                    }
                }

            }
            // WriteString escapes markup characters; for elements the text usually lives in a text
            // child, so this mainly writes text nodes' content.
            if (!string.IsNullOrEmpty(this.content))
            {
                xtw.WriteString(this.content);
            }

            for (int i = 0; i < this.childNodes.Count; i++)
            {
                // Children are written recursively in order, inside the element's start and end
                // tags.
                this.childNodes[i].Save(xtw);
            }

            if (this.type == XmlNodeType.Element)
            {
                xtw.WriteEndElement();
            }
        }

        /// <summary>
        /// Gets string presentation of node.
        /// </summary>
        /// <returns>String presentation of node.</returns>
        public override string ToString()
        {
            // Elements show their qualified name and text nodes show their content.
            if (this.type == XmlNodeType.Element)
                return this.name.Value;
            return this.content;
        }
    }
}
