/*
 * Reads FDF form data stored as XML into a flat list of named field values. FdfXmlData.Load parses
 * the stream and hands the document to FdfXmlTreeBuilder. The builder takes the href of the root's
 * f element as the file reference and turns the fields element into a tree of FdfXmlNode. That
 * tree is first expanded to mirror the nested field elements, then collapsed so that each leaf
 * becomes one node whose name joins its ancestors' names with dots. Consumers such as
 * PDFTextBoxField.ChangeMemory then read a leaf's Value, or its Values when the field held several
 * value elements.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GARSALIX.Components.PDF4NET.Core.Xml;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
        /// <summary>
        /// A generic way of navigating FDF trees.
        /// </summary>
        internal class FdfXmlNode
        {
            private string name;
            /// <summary>
            /// When a field has two or more value elements, the builder fills values and leaves
            /// value as the empty string; with exactly one, it fills value and leaves values null.
            /// </summary>
            private string value;
            private string[] values;
            /// <summary>
            /// Only the expand pass sets children; nodes in the collapsed tree never have any.
            /// </summary>
            private FdfXmlTreeLevel children;

            internal FdfXmlNode(string name, string value, string[] values)
            {
                this.name = name;
                this.value = value;
                this.values = values;
            }

            internal string Name
            {
                get
                {
                    return this.name;
                }
                set
                {
                    this.name = value;
                }
            }

            internal string Value
            {
                get
                {
                    return this.value;
                }
                set
                {
                    this.value = value;
                }
            }

            /// <summary>
            /// ResolveDisk and ClearEditor are read-only aliases of Value and Values.
            /// </summary>
            internal string ResolveDisk { get { return Value; } }
            internal string[] ClearEditor { get { return Values; } }
            internal string[] Values
            {
                get
                {
                    return this.values;
                }
                set
                {
                    this.values = value;
                }
            }

            internal FdfXmlTreeLevel Children
            {
                get
                {
                    return this.children;
                }
                set
                {
                    this.children = value;
                }
            }
        }

        /// <summary>
        /// A level in the FDF tree.
        /// </summary>
        internal sealed class FdfXmlTreeLevel : List<FdfXmlNode>
        {
                /// <summary>
                /// owner is not stored, so the level is a plain list of nodes.
                /// </summary>
                internal FdfXmlTreeLevel(FdfXmlData owner)
              {

              }
        }

        /// <summary>
        /// Facility for handling a FDF xml data present in a file or a stream.
        /// </summary>
        internal class FdfXmlData
        {
            private string root;
            private string fileReference;
            private FdfXmlTreeLevel tree;
            private bool treeCleared = true;

            internal FdfXmlData()
            {
              this.root = "";
            }

            /// <summary>
            /// Loads at once, and unlike OpenFDF this constructor never disposes the stream, so the
            /// caller keeps ownership of it.
            /// </summary>
            internal FdfXmlData(Stream stream)
            {
              this.root = "";
              Load(stream);
            }

            /// <summary>
            /// Gets or sets the root of the FDF xml tree.
            /// </summary>
            internal string Root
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

            /// <summary>
            /// Gets the file reference of the FDF xml data.
            /// </summary>
            internal string FileReference
            {
              get
              {
                return this.fileReference;
              }
            }

            /// <summary>
            /// Gets the complete FDF tree.
            /// </summary>
            internal FdfXmlTreeLevel Tree
            {
              get
              {
                return this.tree;
              }
            }

            /// <summary>
            /// Opens a FDF xml file.
            /// </summary>
            /// <param name="fileName">Name and path of the file.</param>
            /// <returns>A new instance of <see cref="FdfXmlData"/> class.</returns>
            internal static FdfXmlData ImportFDF(string fileName)
            {
              // The file is opened read-only with read sharing, and OpenFDF disposes the stream
              // once loading ends.
              FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
              return OpenFDF(fileName, fs);
            }

            /// <summary>
            /// Opens a FDF xml stream.
            /// </summary>
            /// <param name="stream">FDf stream.</param>
            /// <returns>A new instance of <see cref="FdfXmlData"/> class.</returns>
            internal static FdfXmlData OpenFDF(Stream stream)
            {
              // Passes an empty file name, which is not null, so the caller's stream is also
              // disposed after loading.
              return OpenFDF("", stream);
            }

            internal static FdfXmlData OpenFDF(string fileName, Stream stream)
            {
                FdfXmlData fdf = new FdfXmlData();
                try
                {
                  fdf.Load(stream);
                }
                catch
                {
                  throw;
                }
                finally
                {
                  // Runs whether or not Load throws, so a parse failure still closes the stream
                  // before the exception propagates; only a null fileName leaves the stream open.
                  if (fileName != null)
                    stream.Dispose();
                }

                return fdf;
            }

            /// <summary>
            /// Clears the FDF tree.
            /// </summary>        
            public void ClearTree()
            {
              ClearTree(true);
            }

            protected void ClearTree(bool clearAlways)
            {
              if (!this.treeCleared)
              {
                if (this.root != ""){
                  this.treeCleared = true;
                }
              }
            }

            /// <summary>
            /// Replaces tree and fileReference from the new document. If the document has no fields
            /// element, Tree ends up null, and with no f element or no href, FileReference is null.
            /// </summary>
            protected void Load(Stream stream)
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(stream);

                FdfXmlTreeBuilder treeBuilder = new FdfXmlTreeBuilder(xmlDoc);
                treeBuilder.BuildTree();
                this.tree = treeBuilder.Tree;
                this.fileReference = treeBuilder.FileReference;
            }
    }

        internal class FdfXmlTreeBuilder
        {
              private XmlDocument doc;
              private FdfXmlTreeLevel tree = null;
            private string fileReference = null;
            
              internal FdfXmlTreeBuilder(XmlDocument doc){
                  this.doc = doc;
              }

              internal FdfXmlTreeLevel Tree
              {
                get
                {
                    return this.tree;
                }
              }

              internal string FileReference
              {
                get
                {
                  return this.fileReference;
                }
              }

            /// <summary>
            /// Builds the FDF tree.
            /// </summary>
            internal void BuildTree()
            {
                // Looks under the root for an f element, whose trimmed href becomes the file
                // reference, and for a fields element, whose child nodes become the top level.
                XmlNode foundationNode = doc.Root;

                // find f
                XmlNode fNode = foundationNode.SelectSingleNode(new string[] { "f" });
                XmlName hrefAttr = new XmlName("href");

                if (fNode != null)
                {
                    if (fNode.Attributes[hrefAttr] != null)
                        this.fileReference = fNode.Attributes[hrefAttr].Trim();
                }

                // find fields
                XmlNode fieldsNode = foundationNode.SelectSingleNode(new string[] { "fields" });

                if (fieldsNode != null)
                {                    
                    this.tree = BuildFDFTreeLevel(fieldsNode.ChildNodes);
                }
            }

            /// <summary>
            /// Works in two passes: the expand pass copies the XML nesting, then the collapse pass
            /// flattens it, so the returned level holds only leaves with dotted full names.
            /// </summary>
            private FdfXmlTreeLevel BuildFDFTreeLevel(List<XmlNode> mis)
            {
                FdfXmlTreeLevel tree = ExpandFDFTreeLevel(mis);
                tree = CollapseFDFLevel(tree);

                return tree;
            }

            private FdfXmlTreeLevel ExpandFDFTreeLevel(List<XmlNode> mis)
            {
                FdfXmlTreeLevel result = new FdfXmlTreeLevel(null);
                XmlName name = new XmlName("name");

                for (int i = 0; i < mis.Count; i++)
                {
                    string nodeName = "";
                    string nodeValue = "";                    
                    XmlNode nodeField = mis[i];
                    if (nodeField.Attributes[name] != null)
                        nodeName = nodeField.Attributes[name].Trim();

                    // Elements with no name attribute, or whose name is blank after trimming, are
                    // skipped together with everything nested in them.
                    if (nodeName.Length > 0)
                    {
                        FdfXmlNode node = new FdfXmlNode(nodeName, nodeValue, null);
                        result.Add(node);

                        List<XmlNode> fieldNodes = nodeField.SelectNodes(new string[] { "field" });

                        // A field with nested field elements is treated as a parent, so its own
                        // value elements are not read.
                        if (fieldNodes.Count > 0)
                        {
                            node.Children = ExpandFDFTreeLevel(fieldNodes);
                        }
                        else
                        {
                            List<XmlNode> valueNodes = nodeField.SelectNodes(new string[] { "value" });

                            // With no value element, the node keeps Value as the empty string and
                            // Values as null.
                            if (valueNodes.Count > 0)
                            {
                                // Example: two value elements with texts x and y give Values {x,
                                // y} and Value empty, while a single one gives Value x and Values
                                // null.
                                if (valueNodes.Count > 1)
                                {
                                    string[] nodeValues = new string[valueNodes.Count];
                                    for (int j = 0; j < valueNodes.Count; j++)
                                    {
                                        nodeValues[j] = valueNodes[j].Content;
                                    }
                                    node.Values = nodeValues;
                                }
                                else
                                    node.Value = valueNodes[0].Content;
                            }
                        }
                    }
                }
                return result;
            }

            /// <summary>
            /// Each top-level node starts the dotted name with its own name, and AddLeafNodes
            /// appends one segment for each level below it.
            /// </summary>
            private FdfXmlTreeLevel CollapseFDFLevel(FdfXmlTreeLevel parent)
            {
                FdfXmlTreeLevel result = new FdfXmlTreeLevel(null);

                for (int i = 0; i < parent.Count; i++)
                {                    
                    AddLeafNodes(result, parent[i].Name, parent[i]);
                }

                return result;
            }


            /// <summary>
            /// Recurses until a node has no children or an empty child level, then adds a new node
            /// carrying the accumulated name and the leaf's Value and Values. Example: field a
            /// holding field b with value 1 and field c with value 2 yields the leaves a.b = 1 and
            /// a.c = 2.
            /// </summary>
            private void AddLeafNodes(FdfXmlTreeLevel parent, string name, FdfXmlNode parentNode)
            {
                if (parentNode.Children != null)
                {
                    // An empty child level arises when every nested field element was unnamed.
                    // Such a node becomes a leaf with an empty Value, because its value elements
                    // were never read.
                    if (parentNode.Children.Count > 0)
                    {
                        for (int i = 0; i < parentNode.Children.Count; i++)
                            AddLeafNodes(parent, name + "." + parentNode.Children[i].Name, parentNode.Children[i]);

                        return;
                    }
                }

                // A new node is built so that the collapsed leaf carries the full name and no
                // Children.
                FdfXmlNode node = new FdfXmlNode(name, parentNode.Value, parentNode.Values);
                parent.Add(node);
            }
        }
}
