/*
 * Builds a lightweight tree of XmlNode objects from a stream and writes it back out. Load reads
 * forward with XmlReader: LoadRootNode creates the root from the first element, then a stack of
 * open elements picks the parent of each later element or text node, and LoadNodeAttributes fills
 * each node's attribute dictionary. CDATA inside the element named by
 * TreeNodeStack.SortEmulator(443652) is parsed into the Css rule table instead of becoming nodes.
 * A per-load XmlNameCache lets equal names share one XmlName instance and is dropped when loading
 * ends. Save writes the TreeNodeStack.SortEmulator(443571) string and then the root's recursive
 * output.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Core.Xml
{
    /// <summary>
    /// Object model that represents XML document
    /// </summary>
    internal class XmlDocument
    {
        /// <summary>
        /// Root node of document content hierarchy.
        /// </summary>
        private XmlNode root;

        /// <summary>
        /// Document style-sheet.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> css;

        /// <summary>
        /// Boolean flag that indicates if parsing is in style reading state. 
        /// </summary>
        private bool inStyle;

        /// <summary>
        /// XML parse cache.
        /// </summary>
        private XmlNameCache nameCache;

        /// <summary>
        /// Creates an instance of XmlDocument.
        /// </summary>
        internal XmlDocument()
        {
        }

        /// <summary>
        /// Gets or sets root node of the document.
        /// </summary>
        internal XmlNode Root
        {
            get { return this.root; }
            set { this.root = value; }
        }

        /// <summary>
        /// Gets or sets the document associated cascade style sheet information.
        /// </summary>
        internal Dictionary<string, Dictionary<string, string>> Css
        {
            // Keys are selector texts trimmed from a style CDATA block, and each value maps
            // property names to property values; the table stays null until such a block is loaded
            // or a value is assigned.
            get { return this.css; }
            set { this.css = value; }
        }

        /// <summary>
        /// Saves the xml document into specific output stream.
        /// </summary>
        /// <param name="stream">The target output stream.</param>
        internal void Save(Stream stream)
        {
            // The string is written as raw bytes before the XmlWriter exists, so it comes ahead of
            // everything the writer emits, including any XML declaration.
            Win.ToolboxService.SortEmulator(stream, Win.TreeNodeStack.SortEmulator(443571));
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Encoding = Encoding.UTF8;
            XmlWriter xtw = XmlWriter.Create(stream, settings);
            // Root must already be set by Load or the Root setter; a null root makes this call
            // throw NullReferenceException.
            this.root.Save(xtw);
            // Flush pushes the writer's buffered output into the stream; the writer is not closed
            // here, so the stream stays with the caller.
            xtw.Flush();
        }

        /// <summary>
        /// Loads xml document from incoming stream.
        /// </summary>
        /// <param name="stream">The input stream.</param>
        internal void Load(Stream stream)
        {
            // A fresh cache for each load, so names are shared only within this document's tree;
            // LoadRootNode and LoadNodeAttributes rely on it already existing.
            this.nameCache = new XmlNameCache();
            Stack<XmlNode> nodeStack = new Stack<XmlNode>();
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.ProhibitDtd = false;
            // With a null resolver, external DTD files and entities are not fetched even though
            // DTDs are allowed in the input.
            settings.XmlResolver = null;
            XmlReader xr = XmlReader.Create(stream, settings);
            // LoadRootNode leaves the reader on the root element, so the first Read below moves to
            // the root's first piece of content.
            this.LoadRootNode(xr);
            // The top of the stack is always the parent for whatever is read next; the root sits
            // at the bottom.
            nodeStack.Push(this.root);
            XmlNode p = null;
            while (xr.Read())
            {
                p = nodeStack.Peek();
                if (xr.NodeType == System.Xml.XmlNodeType.Element)
                {
                    XmlName name = this.nameCache.GetName(xr.Name);
                    // An element with this name that has content is kept out of the tree and only
                    // switches on style mode, so its CDATA goes to Css; an empty one of that name
                    // falls through and becomes an ordinary node.
                    if (name.Value == Win.TreeNodeStack.SortEmulator(443652) && !xr.IsEmptyElement)
                    {
                        this.inStyle = true;
                        continue;
                    }
                    // The constructor already made a child list, and it is replaced here with a
                    // new empty one.
                    XmlNode xn = new XmlNode(name);
                    xn.Document = this;
                    xn.ParentNode = p;
                    xn.ChildNodes = new List<XmlNode>();
                    if (xr.HasAttributes)
                        this.LoadNodeAttributes(xr, xn);
                    // UpdateNamespace looks at the attributes, so it has to run after
                    // LoadNodeAttributes.
                    xn.UpdateNamespace();
                    p.ChildNodes.Add(xn);
                    // An empty element such as <a/> produces no EndElement, so pushing it would
                    // leave the stack with an entry that is never popped.
                    if (!xr.IsEmptyElement)
                        nodeStack.Push(xn);
                }
                else if (xr.NodeType == System.Xml.XmlNodeType.Text)
                {
                    // Text nodes share one cached name, and their content is trimmed, so "  x  "
                    // is stored as "x"; whitespace-only nodes come from the reader as Whitespace,
                    // not Text, and are not added.
                    XmlNode xn = new XmlNode(this.nameCache.GetName(Win.TreeNodeStack.SortEmulator(70356)));
                    xn.Type = XmlNodeType.Text;
                    xn.Document = this;
                    xn.ParentNode = p;
                    xn.Content = xr.Value.Trim();
                    p.ChildNodes.Add(xn);
                }
                else if (xr.NodeType == System.Xml.XmlNodeType.EndElement)
                {
                    // The style end tag leaves style mode without popping, which matches the start
                    // tag never pushing.
                    if (xr.Name == Win.TreeNodeStack.SortEmulator(443652))
                    {
                        this.inStyle = false;
                        continue;
                    }
                    XmlNode xn = nodeStack.Pop();
                    // Popping the root's end tag empties the stack and ends the loop, so anything
                    // after the root element is never read.
                    if (nodeStack.Count == 0)
                        break;
                }
                else if (xr.NodeType == System.Xml.XmlNodeType.CDATA && this.inStyle)
                {
                    if (this.css == null)
                        this.css = new Dictionary<string, Dictionary<string, string>>();
                    // Splitting on braces alternates selector and body: "p { a: 1; b: 2 } h1
                    // {c:3}" gives ["p ", " a: 1; b: 2 ", " h1 ", "c:3", ""], so pairs start at
                    // even indexes, and the Length - 1 bound skips a trailing piece that has no
                    // body.
                    string[] cssRules = xr.Value.Split('{', '}');
                    for (int i = 0; i < cssRules.Length - 1; i += 2)
                    {
                        Dictionary<string, string> values = new Dictionary<string, string>();
                        string[] css = cssRules[i + 1].Split(';');
                        string attribute = "";
                        for (int j = 0; j < css.Length; j++)
                        {
                            // Only the first colon splits, so a value that contains a colon stays
                            // whole; a declaration with no colon or with an empty name is dropped.
                            string[] attr = css[j].Split(new char[] { ':' }, 2);
                            attribute = attr[0].Trim();
                            if (attribute != "" && attr.Length > 1)
                                values[attribute] = attr[1].Trim();
                        }
                        // A repeated selector replaces the earlier rule set instead of merging
                        // with it.
                        this.css[cssRules[i].Trim()] = values;
                    }
                }
            }
            // Nodes still hold their XmlName instances; only the lookup table is cleared and
            // released.
            nameCache.Clear();
            nameCache = null;
        }

        /// <summary>
        /// Loads the document root node.
        /// </summary>
        /// <param name="xmlReader">The xml reader.</param>
        private void LoadRootNode(XmlReader xmlReader)
        {
            System.Xml.XmlNodeType nodeType = System.Xml.XmlNodeType.None;
            try
            {
                // MoveToContent skips the declaration, comments and whitespace and normally stops
                // on the first element.
                nodeType = xmlReader.MoveToContent();
            }
            finally
            {
                // This runs in a finally block, so it also runs when MoveToContent throws, and the
                // exception is raised again after it; if the stream ends before an element, the
                // reader's name is empty, and XmlName then throws ArgumentNullException.
                while (nodeType != System.Xml.XmlNodeType.Element)
                {
                    if (!xmlReader.Read())
                        break;
                    nodeType = xmlReader.NodeType;
                }
                XmlName name = this.nameCache.GetName(xmlReader.Name);
                this.root = new XmlNode(name);
                this.root.ChildNodes = new List<XmlNode>();
                if (xmlReader.HasAttributes)
                    this.LoadNodeAttributes(xmlReader, this.root);
            }
            // The root has no ParentNode; it only gets its namespace and its back-reference to
            // this document.
            this.root.UpdateNamespace();
            this.root.Document = this;
        }

        /// <summary>
        /// Loads xml element attributes.
        /// </summary>
        /// <param name="xmlReader">The xml reader.</param>
        /// <param name="node">The load target node.</param>
        private void LoadNodeAttributes(XmlReader xmlReader, XmlNode node)
        {
            // Keys are cached XmlName instances, which compare by value, so lookups later with a
            // new XmlName of the same text still find them.
            node.Attributes = new Dictionary<XmlName, string>();
            while (xmlReader.MoveToNextAttribute())
            {
                XmlName name = this.nameCache.GetName(xmlReader.Name);
                node.Attributes[name] = xmlReader.Value;
            }
            // Moves the reader back from the last attribute to the element, so the caller's
            // IsEmptyElement check and the next Read act on the element and not on an attribute.
            bool done = xmlReader.MoveToElement();
        }
    }
}
