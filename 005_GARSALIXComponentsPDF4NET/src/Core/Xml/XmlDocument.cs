/*
 * Reads an XML stream into a small tree of XmlNode objects and writes such a tree back out. Load
 * walks an XmlReader once and keeps a stack whose top is the element that receives each new child.
 * It shares one XmlName instance per distinct name through an XmlNameCache, which exists only
 * while the load runs. A non-empty style element produces no node, and CDATA read inside one is
 * split into a selector-to-properties map kept in Css. Save passes the declaration text with the
 * stream to AspectType.CloneServer, then lets each node write itself recursively through an
 * XmlWriter.
 */
namespace GARSALIX.Components.PDF4NET.Core.Xml
{
    using System.IO;
    using System.Xml;
    using System.Text;
    using System.Collections.Generic;
    using GARSALIX.Components.PDF4NET.NetStandard;
    using System;
    using System.Linq;

    internal class XmlDocument
    {
        #region XmlDocument fields...

        /// <summary>
        /// Top element of the tree, set by LoadRootNode at the start of each Load or assigned
        /// through Root.
        /// </summary>
        XmlNode root;
        /// <summary>
        /// Maps selector text to property/value pairs, and stays null until a CDATA section is met
        /// inside a style element.
        /// </summary>
        Dictionary<string, Dictionary<string, string>> css;
        /// <summary>
        /// True between the start and end of a non-empty style element, so that only CDATA found
        /// there is parsed as CSS.
        /// </summary>
        bool inStyle;
        /// <summary>
        /// Non-null only while Load runs, because it is cleared and dropped at the end.
        /// </summary>
        XmlNameCache nameCache;
        #endregion

        #region XmlDocument begin...

        internal XmlDocument()
        {

        }
        #endregion

        #region XmlDocument properties...

        internal XmlNode Root
        {
            get
            {
                return this.root;
            }
            set
            {
                this.root = value;
            }
        }
        internal Dictionary<string, Dictionary<string, string>> Css
        {
            get
            {
                return this.css;
            }
            set
            {
                this.css = value;
            }
        }

        #endregion
        
        #region XmlDocument methods...

        /// <summary>
        /// OmitXmlDeclaration is set because the declaration string is already handed to
        /// AspectType.CloneServer before the writer is created. Without it, the XmlWriter would
        /// emit a declaration of its own. The writer is never disposed, so Flush is what pushes its
        /// buffered output into the stream. A null root throws NullReferenceException.
        /// </summary>
        internal void Save(Stream stream)
        {
            AspectType.CloneServer(stream, "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n");
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Encoding = Encoding.UTF8;
            settings.OmitXmlDeclaration = true;
            XmlWriter xmlWriter = XmlWriter.Create(stream, settings);
            this.root.Save(xmlWriter);
            xmlWriter.Flush();
        }
        internal void Load(Stream stream)
        {
            this.nameCache = new XmlNameCache();
            Stack<XmlNode> stack = new Stack<XmlNode>();
            XmlReaderSettings settings = new XmlReaderSettings();
            // Ignore skips a DOCTYPE instead of throwing, which the default Prohibit setting would
            // do.
            settings.DtdProcessing = DtdProcessing.Ignore;
            XmlReader xmlReader = XmlReader.Create(stream, settings);
            // The root must exist before the loop, since it is the first stack entry and every
            // later node hangs below it.
            this.LoadRootNode(xmlReader);
            stack.Push(this.root);
            XmlNode currentNode = null;
            while (xmlReader.Read())
            {
                // The element on top of the stack becomes the parent of whatever this reader node
                // produces.
                currentNode = stack.Peek();
                if (xmlReader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    XmlName xmlName = this.nameCache.GetName(xmlReader.Name);
                    // A non-empty style element gets no node of its own, so any elements or text
                    // inside it are attached to the element that encloses it. An empty style
                    // element falls through and becomes an ordinary node.
                    if (xmlName.Value == "style" && !xmlReader.IsEmptyElement)
                    {
                        this.inStyle = true;
                    }
                    else
                    {
                        XmlNode elementNode = new XmlNode(xmlName);
                        elementNode.Document = this;
                        elementNode.ParentNode = currentNode;
                        elementNode.ChildNodes = new List<XmlNode>();
                        if (xmlReader.HasAttributes)
                        {
                            this.LoadNodeAttributes(xmlReader, elementNode);
                        }
                        // Runs after the attributes are loaded, because it looks for the matching
                        // xmlns declaration among them.
                        elementNode.UpdateNamespace();
                        currentNode.ChildNodes.Add(elementNode);
                        // Empty elements are not pushed because XmlReader reports no EndElement
                        // for them, and pushing one would misalign every later pop.
                        if (!xmlReader.IsEmptyElement)
                        {
                            stack.Push(elementNode);
                        }
                    }
                }
                else if (xmlReader.NodeType == System.Xml.XmlNodeType.Text)
                {
                    // Every text node is named text. Whitespace-only runs arrive as Whitespace
                    // rather than Text, so they fall to the last branch and are dropped. Text
                    // values are trimmed, so surrounding spaces are lost.
                    XmlNode textNode = new XmlNode(this.nameCache.GetName("text"));
                    textNode.Type = XmlNodeType.Text;
                    textNode.Document = this;
                    textNode.ParentNode = currentNode;
                    textNode.Content = xmlReader.Value.Trim();
                    currentNode.ChildNodes.Add(textNode);
                }
                else
                {
                    if (xmlReader.NodeType == System.Xml.XmlNodeType.EndElement)
                    {
                        // A style start pushed nothing, so its end only clears the flag and must
                        // not pop.
                        if (xmlReader.Name == "style")
                        {
                            this.inStyle = false;
                            continue;
                        }
                        stack.Pop();
                        // An empty stack means the root's own end tag was read, so reading stops
                        // and anything after the root is ignored.
                        if (stack.Count == 0)
                        {
                            break;
                        }
                        continue;
                    }
                    else if (xmlReader.NodeType == System.Xml.XmlNodeType.CDATA && this.inStyle)
                    {
                        if (this.css == null)
                        {
                            this.css = new Dictionary<string, Dictionary<string, string>>();
                        }
                        // Splitting on both braces alternates selector and body: 'a{x:1;y:2}
                        // b{z:3}' gives 'a', 'x:1;y:2', ' b', 'z:3' and ''. The loop takes pairs
                        // at i and i+1, so with five pieces it handles i=0 and i=2 and stops at
                        // i=4, skipping the piece after the last brace.
                        string[] cssParts = xmlReader.Value.Split(new char[]
						{
							'{',
							'}'
						});
                        for (int i = 0; i < cssParts.Length - 1; i += 2)
                        {
                            Dictionary<string, string> dictionary = new Dictionary<string, string>();
                            string[] declarations = cssParts[i + 1].Split(new char[]
							{
								';'
							});
                            string name = string.Empty;
                            for (int j = 0; j < declarations.Length; j++)
                            {
                                // Splits at the first colon only, so a value containing colons is
                                // kept whole. Pieces with no colon or an empty name, such as the
                                // empty text after a final semicolon, are skipped.
                                string[] pair = declarations[j].Split(new char[]
								{
									':'
								}, 2);
                                name = pair[0].Trim();
                                if (name != string.Empty && pair.Length > 1)
                                {
                                    dictionary[name] = pair[1].Trim();
                                }
                            }
                            // A selector seen again, here or in a later CDATA section, replaces
                            // its earlier map instead of merging with it.
                            this.css[cssParts[i].Trim()] = dictionary;
                        }
                    }
                }
            }
            // Nodes keep the XmlName instances they received; clearing only drops the lookup
            // table.
            this.nameCache.Clear();
            this.nameCache = null;
        }

        /// <summary>
        /// MoveToContent skips the prolog; the finally block then reads forward to the first
        /// element and builds the root from it, attributes included. The finally block also runs
        /// when MoveToContent throws, before the exception propagates. When no element exists, the
        /// reader's name is empty and XmlName rejects it with ArgumentNullException. The root's
        /// ParentNode stays null.
        /// </summary>
        void LoadRootNode(XmlReader xmlReader)
        {
            System.Xml.XmlNodeType nodeType = System.Xml.XmlNodeType.None;
            try
            {
                nodeType = xmlReader.MoveToContent();
            }
            finally
            {
                while (nodeType != System.Xml.XmlNodeType.Element && xmlReader.Read())
                {
                    nodeType = xmlReader.NodeType;
                }
                XmlName xmlName = this.nameCache.GetName(xmlReader.Name);
                this.root = new XmlNode(xmlName);
                this.root.ChildNodes = new List<XmlNode>();
                if (xmlReader.HasAttributes)
                {
                    this.LoadNodeAttributes(xmlReader, this.root);
                }
            }
            this.root.UpdateNamespace();
            this.root.Document = this;
        }
        /// <summary>
        /// Replaces any existing attribute map with a fresh one keyed by cached names.
        /// </summary>
        void LoadNodeAttributes(XmlReader xmlReader, XmlNode node)
        {
            node.Attributes = new Dictionary<XmlName, string>();
            while (xmlReader.MoveToNextAttribute())
            {
                XmlName xmlName = this.nameCache.GetName(xmlReader.Name);
                node.Attributes[xmlName] = xmlReader.Value;
            }
            // Returns the reader to the element, because Load checks IsEmptyElement next and that
            // reads false while the reader sits on an attribute.
            xmlReader.MoveToElement();
        }

        #endregion
    }
    /// <summary>
    /// Wraps a qualified name that can never be null or empty. Equality and hash code use the name
    /// string alone, so separate instances with the same text find the same dictionary entry. This
    /// lets Style and the lookup methods probe attributes with freshly built names.
    /// </summary>
    internal class XmlName
    {
        #region XmlName fields...

        string value;

        #endregion

        #region XmlName begin...

        internal XmlName(string value)
        {
            this.Value = value;
        }

        #endregion

        #region XmlName properties...

        internal string Value
        {
            get
            {
                return this.value;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentNullException("Value");
                }
                this.value = value;
            }
        }
        /// <summary>
        /// Text before the first colon, or empty when there is none; 'xmlns:svg' yields 'xmlns',
        /// and LocalName then yields 'svg'.
        /// </summary>
        internal string Prefix
        {
            get
            {
                string result = string.Empty;
                int colonIndex = this.value.IndexOf(":");
                if (colonIndex != -1)
                {
                    result = this.value.Substring(0, colonIndex);
                }
                return result;
            }
        }

        /// <summary>
        /// The whole value when there is no colon.
        /// </summary>
        internal string LocalName
        {
            get
            {
                string result = this.value;
                int colonIndex = this.value.IndexOf(":");
                if (colonIndex != -1)
                {
                    result = this.value.Substring(colonIndex + 1);
                }
                return result;
            }
        }
        #endregion

        #region XmlName methods...

        public override int GetHashCode()
        {
            return this.value.GetHashCode();
        }
        /// <summary>
        /// The comparison is ordinal and case-sensitive, and any object that is not an XmlName,
        /// null included, compares unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool result = false;
            XmlName xmlName = obj as XmlName;
            if (xmlName != null)
            {
                result = this.value.Equals(xmlName.Value);
            }
            return result;
        }
        public override string ToString()
        {
            return this.value;
        }
        #endregion
    }
    /// <summary>
    /// Hands out one XmlName per distinct string, so repeated element and attribute names share an
    /// instance. A null name throws from the dictionary, and an empty name throws from the XmlName
    /// constructor.
    /// </summary>
    internal class XmlNameCache
    {
        #region XmlNameCache fields...

        Dictionary<string, XmlName> cache;
        #endregion

        #region XmlNameCache begin...

        internal XmlNameCache()
        {
            this.cache = new Dictionary<string, XmlName>();
        }
        #endregion

        #region XmlNameCache methods...

        internal XmlName GetName(string name)
        {
            XmlName xmlName = null;
            if (this.cache.ContainsKey(name))
            {
                xmlName = this.cache[name];
            }
            else
            {
                xmlName = new XmlName(name);
                this.cache[name] = xmlName;
            }
            return xmlName;
        }
        internal void Clear()
        {
            this.cache.Clear();
        }
        #endregion
    }
    /// <summary>
    /// One tree node, either an element or a text node as told by Type; elements keep attributes
    /// and children, while text nodes carry their string in content.
    /// </summary>
    internal class XmlNode
    {
        #region XmlNode fields...

        XmlDocument document;
        XmlName name;
        XmlNodeType type;
        string content;
        XmlName xmlNamespace;
        Dictionary<XmlName, string> attributes;
        Dictionary<string, string> style;
        XmlNode parentNode;
        List<XmlNode> childNodes;
        #endregion

        #region XmlNode begin...

        /// <summary>
        /// Nodes start as elements with an empty child list; Load then replaces the list, or sets
        /// Type to Text for text nodes.
        /// </summary>
        internal XmlNode(XmlName name)
        {
            this.Name = name;
            this.childNodes = new List<XmlNode>();
            this.type = XmlNodeType.Element;
        }
        #endregion

        #region XmlNode properties...

        internal XmlDocument Document
        {
            get
            {
                return this.document;
            }
            set
            {
                this.document = value;
            }
        }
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
                    throw new ArgumentNullException("Name");
                }
                this.name = value;
            }
        }
        internal XmlNodeType Type
        {
            get
            {
                return this.type;
            }
            set
            {
                this.type = value;
            }
        }
        /// <summary>
        /// For a text node this is its own string. For an element, the getter returns the first
        /// text child's content, or an empty string when there is none, and ignores later text
        /// children. The setter overwrites that first text child, or appends a new one after the
        /// existing children.
        /// </summary>
        internal string Content
        {
            get
            {
                if (this.type == XmlNodeType.Text)
                {
                    return this.content;
                }
                string result = string.Empty;
                XmlNode textNode = null;
                for (int i = 0; i < this.childNodes.Count; i++)
                {
                    if (this.childNodes[i].Type == XmlNodeType.Text)
                    {
                        textNode = this.childNodes[i];
                        result = textNode.Content;
                        break;
                    }
                }
                return result;
            }
            set
            {
                if (this.type == XmlNodeType.Text)
                {
                    this.content = value;
                    return;
                }
                XmlNode textNode = null;
                for (int i = 0; i < this.childNodes.Count; i++)
                {
                    if (this.childNodes[i].Type == XmlNodeType.Text)
                    {
                        textNode = this.childNodes[i];
                        break;
                    }
                }
                if (textNode == null)
                {
                    textNode = new XmlNode(new XmlName("text"));
                    textNode.Type = XmlNodeType.Text;
                    textNode.Document = this.document;
                    this.childNodes.Add(textNode);
                }
                textNode.Content = value;
            }
        }
        internal XmlName XmlNamespace
        {
            get
            {
                return this.xmlNamespace;
            }
            set
            {
                this.xmlNamespace = value;
            }
        }
        /// <summary>
        /// The getter creates an empty map on first use, so code that reads Attributes and then
        /// tests it for null always gets a map. UpdateNamespace and Save read the field directly
        /// and can still find null.
        /// </summary>
        internal Dictionary<XmlName, string> Attributes
        {
            get
            {
                if (this.attributes == null)
                {
                    this.attributes = new Dictionary<XmlName, string>();
                }
                return this.attributes;
            }
            set
            {
                this.attributes = value;
            }
        }
        /// <summary>
        /// Parsed once from the style attribute and then cached, so later changes to that attribute
        /// are not seen once a map exists. Returns null while the node has no attributes or no
        /// style attribute, and tries again on the next call. 'color: red; width:10px' becomes
        /// color to red and width to 10px.
        /// </summary>
        internal Dictionary<string, string> Style
        {
            get
            {
                if (this.style == null && this.attributes != null)
                {
                    string value = null;
                    if (this.attributes.TryGetValue(new XmlName("style"), out value))
                    {
                        this.style = new Dictionary<string, string>();
                        string[] declarations = value.Split(new char[]
						{
							';'
						});
                        string name = string.Empty;
                        for (int i = 0; i < declarations.Length; i++)
                        {
                            string[] pair = declarations[i].Split(new char[]
							{
								':'
							}, 2);
                            name = pair[0].Trim();
                            if (name != string.Empty && pair.Length > 1)
                            {
                                this.style[name] = pair[1].Trim();
                            }
                        }
                    }
                }
                return this.style;
            }
        }
        internal XmlNode ParentNode
        {
            get
            {
                return this.parentNode;
            }
            set
            {
                this.parentNode = value;
            }
        }
        internal List<XmlNode> ChildNodes
        {
            get
            {
                return this.childNodes;
            }
            set
            {
                this.childNodes = value;
            }
        }
        #endregion

        #region XmlNode methods...

        /// <summary>
        /// Looks among this node's own attributes for the xmlns declaration whose local name equals
        /// the element's prefix, such as xmlns:svg for svg:rect. It stores that attribute's key
        /// rather than its URI, and Save later reads the URI from the attributes with it.
        /// Unprefixed names have an empty prefix, which matches no ordinary declaration. When
        /// nothing matches, the previous value is left unchanged.
        /// </summary>
        internal void UpdateNamespace()
        {
            string prefix = this.name.Prefix;
            if (this.attributes != null)
            {
                foreach (KeyValuePair<XmlName, string> current in this.attributes)
                {
                    if (
                        current.Key.Prefix == "xmlns"
                        &&
                        current.Key.LocalName == prefix)
                    {
                        this.xmlNamespace = current.Key;
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Returns the first node reached by the name path, or null when none is reached.
        /// </summary>
        internal XmlNode SelectSingleNode(params string[] nodePath)
        {
            List<XmlNode> nodes = this.SelectNodes(nodePath);
            if (nodes.Count <= 0)
            {
                return null;
            }
            return nodes[0];
        }
        /// <summary>
        /// The path is split on '/'. With attributeName null, the first match is returned.
        /// Otherwise the result is the first match carrying that attribute, with any value when
        /// attributeValue is null or that exact value otherwise. For 'page/item', 'id', 'b' it
        /// returns the first item under a page child whose id is b.
        /// </summary>
        internal XmlNode SelectSingleNode(string path, string attributeName, string attributeValue)
        {
            XmlNode result = null;
            string[] nodePath = path.Split(new char[]
			{
				'/'
			});
            List<XmlNode> list = this.SelectNodes(nodePath);
            if (attributeName == null)
            {
                result = ((list.Count > 0) ? list[0] : null);
            }
            else
            {
                XmlName xmlName = new XmlName(attributeName);
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].Attributes != null)
                    {
                        if (list[i].Attributes.ContainsKey(xmlName))
                        {
                            if (attributeValue == null || list[i].Attributes[xmlName] == attributeValue)
                            {
                                result = list[i];
                                break;
                            }
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Steps down one level per path segment, collecting every child whose full name, prefix
        /// included, equals the segment, and returns only the nodes of the last level. A level with
        /// no matches ends the search with an empty list, and an empty path also yields an empty
        /// list rather than this node. For 'a', 'b' it gathers all a children, then all b children
        /// of those.
        /// </summary>
        internal List<XmlNode> SelectNodes(params string[] nodePath)
        {
            List<XmlNode> list = new List<XmlNode>();
            list.Add(this);
            List<XmlNode> list2 = new List<XmlNode>();
            for (int i = 0; i < nodePath.Length; i++)
            {
                for (int j = 0; j < list.Count; j++)
                {
                    for (int k = 0; k < list[j].ChildNodes.Count; k++)
                    {
                        if (list[j].ChildNodes[k].Name.Value == nodePath[i])
                        {
                            list2.Add(list[j].ChildNodes[k]);
                        }
                    }
                }
                if (list2.Count == 0)
                {
                    break;
                }
                // On the last step, list2 is kept as the result instead of becoming the next
                // level.
                if (i != nodePath.Length - 1)
                {
                    list = list2;
                    list2 = new List<XmlNode>();
                }
            }
            return list2;
        }
        /// <summary>
        /// Writes the start tag, attributes, own content, children and then the end tag, in that
        /// order. Attributes must come before any content because XmlWriter cannot add them
        /// afterwards. Text nodes skip both tags and write only their escaped content.
        /// </summary>
        internal virtual void Save(XmlWriter xtw)
        {
            if (this.type == XmlNodeType.Element)
            {
                int colonIndex = this.name.Value.IndexOf(':');
                if (colonIndex != -1)
                {
                    string prefix = this.name.Prefix;
                    string localName = this.name.LocalName;
                    // The URI comes from this node's own declaration, as found by UpdateNamespace.
                    // Otherwise ancestors are searched for xmlns:prefix, and an empty namespace is
                    // used when none declares it.
                    if (this.xmlNamespace != null)
                    {
                        string ns = this.attributes[this.xmlNamespace];
                        xtw.WriteStartElement(prefix, localName, ns);
                    }
                    else
                    {
                        string ns = string.Empty;
                        XmlName namespaceAttribute = new XmlName(("xmlns:" + prefix));
                        for (XmlNode ancestor = this.parentNode; ancestor != null; ancestor = ancestor.parentNode)
                        {
                            if (ancestor.Attributes != null)
                            {
                                if (ancestor.Attributes.ContainsKey(namespaceAttribute))
                                {
                                    ns = ancestor.Attributes[namespaceAttribute];
                                    break;
                                }
                            }
                        }
                        xtw.WriteStartElement(prefix, localName, ns);
                    }
                }
                else
                {
                    string defaultNs;
                    // An unprefixed element uses its own xmlns attribute, if present, as its
                    // default namespace.
                    if (this.attributes != null && this.attributes.TryGetValue(new XmlName("xmlns"), out defaultNs))
                    {
                        xtw.WriteStartElement(this.name.Value, defaultNs);
                    }
                    else
                    {
                        xtw.WriteStartElement(this.name.Value);
                    }
                }
                if (this.attributes != null)
                {
                    foreach (KeyValuePair<XmlName, string> current in this.attributes)
                    {
                        // The key comparison is by reference because XmlName does not overload !=.
                        // It works because xmlNamespace is one of this map's own keys. That
                        // declaration is skipped since WriteStartElement already received its URI.
                        if (this.xmlNamespace == null || current.Key != this.xmlNamespace)
                        {
                            colonIndex = current.Key.Value.IndexOf(':');
                            if (colonIndex != -1)
                            {
                                string prefix = current.Key.Value.Substring(0, colonIndex);
                                string localName = current.Key.Value.Substring(colonIndex + 1);
                                xtw.WriteAttributeString(prefix, localName, null, current.Value);
                            }
                            else
                            {
                                xtw.WriteAttributeString(current.Key.Value, current.Value);
                            }
                        }
                    }
                }
            }
            // Only text nodes store content in this field, because the Content setter routes an
            // element's text into a child.
            if (!string.IsNullOrEmpty(this.content))
            {
                xtw.WriteString(this.content);
            }
            for (int i = 0; i < this.childNodes.Count; i++)
            {
                this.childNodes[i].Save(xtw);
            }
            if (this.type == XmlNodeType.Element)
            {
                xtw.WriteEndElement();
            }
        }
        public override string ToString()
        {
            if (this.type == XmlNodeType.Element)
            {
                return this.name.Value;
            }
            return this.content;
        }
        #endregion
    }
    /// <summary>
    /// Writes its string unescaped. The constructor's Content assignment runs on an element-type
    /// node, so the string lands in a new text child. Save then fetches it back through the Content
    /// getter and writes it with WriteRaw, producing no tags and not visiting the children.
    /// </summary>
    internal class XmlRawNode : XmlNode
    {
        #region XmlRawNode begin...

        internal XmlRawNode(string content) : base(new XmlName("raw"))
        {
            this.Content = content;
        }
        #endregion

        #region XmlRawNode methods...

        internal override void Save(XmlWriter xtw)
        {
            xtw.WriteRaw(this.Content);
        }
        #endregion
    }
}
