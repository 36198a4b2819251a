/*
 * Turns an XFDF XmlDocument into the referenced PDF path and a flat list of field names and
 * values. ParseDocument reads the href of the f element, then passes the children of the fields
 * element to FlatParseFields. FlatParseFields first builds a nested XFDFField tree through
 * recursive ParseFieldAndChilds calls, then walks that tree in ConsolidateDuplicateFields,
 * emitting one entry per leaf under its dotted path. ParseDocument must run before Fields or
 * PDFFileName hold anything; without a fields element Fields stays null.
 */
using System;
using App.Pdf.PageMerging;
using System.Xml;
using System.Collections;
using GARSALIX.Components.EvmeLix.Forms;
using PdfUtilities;

namespace FormFieldBindings
{
    internal class XfdfParser
    {
        private XmlDocument document;

        private XFDFFieldCollection fields;
        private ArrayList annotations;
        private string pdfFileName;

        internal XfdfParser(XmlDocument document)
        {
            this.document = document;
        }

        internal XFDFFieldCollection Fields
        {
            get { return fields;}
        }

        internal ArrayList Annotations
        {
            get { return annotations; }
        }

        internal string PDFFileName
        {
            get { return pdfFileName; }
        }

        internal void ParseDocument()
        {      
            // Read the PDF file reference
            XmlNamespaceManager nsManager = new XmlNamespaceManager(document.NameTable);
            // The xfdf prefix is bound so that the XPath in ParseFieldAndChilds matches only
            // nested field elements in the XFDF namespace.
            nsManager.AddNamespace("xfdf", "http://ns.adobe.com/xfdf/"); 

            XmlElement xRoot = document.DocumentElement;
            XmlNode xnF = FilterHelpers.SelectNode(xRoot, "f");

            if (xnF != null && xnF.Attributes["href"] != null)
            {
                // The href is trimmed. An f element without href leaves PDFFileName null.
                pdfFileName = xnF.Attributes["href"].Value.Trim();
            }

            // Read fields info
            XmlNode xnFields = FilterHelpers.SelectNode(xRoot, "fields");
            if (xnFields != null)
            {
                fields = FlatParseFields(xnFields.ChildNodes, nsManager);
            }
        }

        private XFDFFieldCollection FlatParseFields(XmlNodeList fieldList, XmlNamespaceManager nsManager)
        {
            XFDFFieldCollection decryptFields = ParseFieldAndChilds(fieldList, nsManager);
            // The nested tree is only an intermediate step; callers see just the flattened result.
            decryptFields = ConsolidateDuplicateFields(decryptFields);

            return decryptFields;
        }

        private XFDFFieldCollection ParseFieldAndChilds(XmlNodeList fieldList, XmlNamespaceManager nsManager)
        {
            XFDFFieldCollection fieldStack1 = new XFDFFieldCollection(null);

            for (int i = 0; i < fieldList.Count; ++i)
            {
                // strVal stays empty here, so a field gets a value only from its own value
                // element.
                string strName = "", strVal = "";

                XmlNode node = fieldList[i];
                if (node.NodeType == XmlNodeType.Element)
                {
                    if (node.Attributes["name"] != null)
                    {
                        strName = node.Attributes["name"].Value.Trim();
                    }

                    // Elements with no name or a blank name are skipped together with everything
                    // below them. At the top level any element with a name attribute counts,
                    // whatever its tag; deeper levels take only xfdf:field children.
                    if (strName.Length > 0)
                    {
                        XFDFField fld = new XFDFField(strName, strVal);
                        fieldStack1.Add(fld);

                        XmlNodeList childs = node.SelectNodes("xfdf:field", nsManager);
                        if (childs.Count > 0)
                        {
                            // A field with child fields keeps an empty value, and its own value
                            // element, if any, is not read.
                            fld.SetFieldCollection(ParseFieldAndChilds(childs, nsManager));
                        }
                        else
                        {
                            XmlNode valNode = FilterHelpers.SelectNode(node, "value");
                            if (valNode != null)
                            {
                                fld.Value = valNode.InnerText;
                            }
                        }
                    }
                }
            }
            return fieldStack1;
        }

        private XFDFFieldCollection ConsolidateDuplicateFields(XFDFFieldCollection stack)
        {
            XFDFFieldCollection newStack = new XFDFFieldCollection(null);

            for (int i = 0; i < stack.Count; ++i)
            {
                // Each top-level entry begins its path with its own name.
                ConsolidateFldsInStack(newStack, stack[i].Name, stack[i]);
            }

            return newStack;
        }

        private void ConsolidateFldsInStack(XFDFFieldCollection stack, 
            string fullName, XFDFField field)
        {
            // The leaf nodes cary the values, so we only need to process leaf nodes
            if (field.GetFieldCollection() != null && field.GetFieldCollection().Count > 0) // Not leaf node                
            {
                for (int n = 0; n < field.GetFieldCollection().Count; n++)
                {
                    // Example: a tree a{b=1, c=""} yields "a.b"=1 and "a.c"="". Leaves that share
                    // a path are each added; none are merged.
                    ConsolidateFldsInStack(stack, fullName + "." + field.GetFieldCollection()[n].Name, field.GetFieldCollection()[n]);
                }
            }
            else // Leaf node
            {
                // A field with a null or empty child collection counts as a leaf and is added
                // under its full dotted path.
                XFDFField oField = new XFDFField(fullName, field.Value);
                stack.Add(oField);
            }
        }
    }
}
