/*
 * Reads an XFDF XML document. ReadFields must run before Fields and PDFFileName return anything;
 * until then they are null. It takes the PDF file name from the href of the f element, then reads
 * the fields element into a name tree. FlattenFields then turns that tree into a flat list of leaf
 * fields with dotted full names.
 */
using System;
using System.Xml;
using GARSALIX.Components.EvmeLix.Forms;

namespace evmelix_symbol07
{
    internal class XFDFReader
    {
        private XmlDocument document;
        private XFDFFieldCollection fields;
        private System.Collections.ArrayList annotations;
        private string pdfFileName;

        internal XFDFReader(XmlDocument xfdfDocument)
        {
            document = xfdfDocument;
        }

        /// <summary>
        /// Fields.
        /// </summary>
        internal XFDFFieldCollection Fields
        {
            get { return fields; }
        }

        /// <summary>
        /// Annotations.
        /// </summary>
        internal System.Collections.ArrayList Annotations
        {
            get { return annotations; }
        }

        /// <summary>
        /// PDF File name.
        /// </summary>
        internal string PDFFileName
        {
            get { return pdfFileName; }
        }

        /// <summary>
        /// Reads the fields.
        /// </summary>
        internal void ReadFields()
        {
            // Elements are matched only in the XFDF namespace. A document without that namespace
            // finds nothing and leaves both results null.
            XmlNamespaceManager namespaceManager = new XmlNamespaceManager(document.NameTable);
            namespaceManager.AddNamespace("xfdf", "http://ns.adobe.com/xfdf/");

            XmlElement root = document.DocumentElement;
            XmlNode fileNode = root.SelectSingleNode("xfdf:f", namespaceManager);
            // Without an href attribute, PDFFileName stays null.
            if (fileNode != null && fileNode.Attributes["href"] != null)
            {
                pdfFileName = fileNode.Attributes["href"].Value.Trim();
            }

            XmlNode fieldsNode = root.SelectSingleNode("xfdf:fields", namespaceManager);
            if (fieldsNode != null)
            {
                fields = ParseFields(fieldsNode.ChildNodes, namespaceManager);
            }
        }

        private XFDFFieldCollection ParseFields(XmlNodeList nodes, XmlNamespaceManager namespaceManager)
        {
            XFDFFieldCollection result = ReadFieldTree(nodes, namespaceManager);
            result = FlattenFields(result);
            return result;
        }

        /// <summary>
        /// Elements with no name attribute, or only whitespace in it, are skipped along with all
        /// their children. At the top level any element qualifies; below it, only field elements
        /// do.
        /// </summary>
        private XFDFFieldCollection ReadFieldTree(XmlNodeList nodes, XmlNamespaceManager namespaceManager)
        {
            XFDFFieldCollection result = new XFDFFieldCollection(null);

            for (int i = 0; i < nodes.Count; i++)
            {
                string name = "";
                string value = "";

                XmlNode node = nodes[i];
                if (node.NodeType == XmlNodeType.Element)
                {
                    if (node.Attributes["name"] != null)
                    {
                        name = node.Attributes["name"].Value.Trim();
                    }

                    if (name.Length > 0)
                    {
                        XFDFField field = new XFDFField(name, value);
                        result.Add(field);

                        XmlNodeList childNodes = node.SelectNodes("xfdf:field", namespaceManager);
                        // A field that has child fields gets no value of its own; any value
                        // element beside the children is ignored.
                        if (childNodes.Count > 0)
                        {
                            field.ChildFields = ReadFieldTree(childNodes, namespaceManager);
                        }
                        else
                        {
                            XmlNode valueNode = node.SelectSingleNode("xfdf:value", namespaceManager);
                            if (valueNode != null)
                            {
                                // Only the first value element is read, and InnerText joins all
                                // text inside it.
                                field.Value = valueNode.InnerText;
                            }
                        }
                    }
                }
            }

            return result;
        }

        private XFDFFieldCollection FlattenFields(XFDFFieldCollection treeFields)
        {
            XFDFFieldCollection result = new XFDFFieldCollection(null);

            for (int i = 0; i < treeFields.Count; i++)
            {
                FlattenField(result, treeFields[i].Name, treeFields[i]);
            }

            return result;
        }

        /// <summary>
        /// Emits one entry per leaf with its dotted path, depth-first. For example, a field "a"
        /// containing field "b" with value 1 gives "a.b" = "1".
        /// </summary>
        private void FlattenField(XFDFFieldCollection result, string fullName, XFDFField field)
        {
            if (field.ChildFields != null && field.ChildFields.Count > 0)
            {
                for (int i = 0; i < field.ChildFields.Count; i++)
                {
                    FlattenField(result, fullName + "." + field.ChildFields[i].Name, field.ChildFields[i]);
                }
            }
            else
            {
                // A new field object is created, so the tree objects are not reused in the result.
                XFDFField flatField = new XFDFField(fullName, field.Value);
                result.Add(flatField);
            }
        }
    }
}
