/*
 * Keeps a PDF's XMP metadata as UTF-8 XML inside a PDFCosStream, exposing the raw text through
 * Metadata and rebuilding it from document information in UpdateWithMetaInfo. The update parses
 * any existing stream content, wraps it under an x:xmpmeta root and an rdf:RDF node if needed,
 * then finds or creates one rdf:Description per schema and overwrites the properties it manages.
 * PDF/UA and PDF/A identification are added only when their flags are set, and the PDF/A part and
 * conformance fields supply their values. The whole tree is then serialized back into the same
 * stream, replacing what was there. Each helper finds a node before creating one, so repeated
 * updates rewrite the same nodes instead of adding duplicates.
 */
using System;
using System.Collections.Generic;
using System.Text;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Xml;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET
{
    /// <summary>
    /// Represents XMP document metadata.
    /// </summary>
    public class PDFXmpMetadata
    {
        /// <summary>
        /// The one stream that both Metadata and UpdateWithMetaInfo read from and write to through
        /// its InternalStream; CosObject hands out this same instance.
        /// </summary>
        private PDFCosStream cosStream;
        /// <summary>
        /// When true, UpdateWithMetaInfo adds or refreshes the PDF/A identification block, using
        /// pdfaPart and pdfaConformance as its values.
        /// </summary>
        private bool pdfaCompliance = false;
        /// <summary>
        /// Only the public constructor sets a default ("1"); the internal constructor leaves it
        /// null, and string.Format then renders a null argument as empty text in the part element.
        /// </summary>
        private string pdfaPart;
        /// <summary>
        /// Defaults to "B" in the public constructor only; it is written into the conformance
        /// element, either through PDFA_SCHEMA or in UpdatePdfaIdSchema.
        /// </summary>
        private string pdfaConformance;
        /// <summary>
        /// When true, UpdateWithMetaInfo finds or creates the PDF/UA Description and sets its part
        /// to "1".
        /// </summary>
        private bool pdfuaCompliance = false;
        private string extensionName;
        private string extensionVersion;
        private string extensionLevel;

        #region PDF/A Identification Schema

        /// <summary>
        /// Raw XML inserted verbatim as an XmlRawNode, so it must stay well-formed on its own. It
        /// holds two Descriptions: an extension-schema block that declares the Trapped, InstanceID,
        /// part, amd and conformance properties, and a pdfaid block whose {0} and {1} are filled by
        /// string.Format. For example, part "1" and conformance "B" yield
        /// &lt;pdfaid:part&gt;1&lt;/pdfaid:part&gt; and
        /// &lt;pdfaid:conformance&gt;B&lt;/pdfaid:conformance&gt;. Any literal brace added to this
        /// text would have to be doubled for string.Format.
        /// </summary>
        private const string PDFA_SCHEMA = "<rdf:Description rdf:about=\"\"\r\n    xmlns:pdfaExtension=\"http://www.aiim.org/pdfa/ns/extension/\"    xmlns:pdfaSchema=\"http://www.aiim.org/pdfa/ns/schema#\"    xmlns:pdfaProperty=\"http://www.aiim.org/pdfa/ns/property#\">\r\n<pdfaExtension:schemas>\r\n   <rdf:Bag>\r\n      <rdf:li rdf:parseType=\"Resource\">\r\n         <pdfaSchema:namespaceURI>http://ns.adobe.com/pdf/1.3/</pdfaSchema:namespaceURI>\r\n         <pdfaSchema:prefix>pdf</pdfaSchema:prefix>\r\n         <pdfaSchema:schema>Adobe PDF Schema</pdfaSchema:schema>\r\n         <pdfaSchema:property>\r\n            <rdf:Seq>\r\n               <rdf:li rdf:parseType=\"Resource\">\r\n                  <pdfaProperty:category>internal</pdfaProperty:category>\r\n                  <pdfaProperty:description>A name object indicating whether the document has been modified to include trapping information</pdfaProperty:description>\r\n                  <pdfaProperty:name>Trapped</pdfaProperty:name>\r\n                  <pdfaProperty:valueType>Text</pdfaProperty:valueType>\r\n               </rdf:li>\r\n            </rdf:Seq>\r\n         </pdfaSchema:property>\r\n      </rdf:li>\r\n      <rdf:li rdf:parseType=\"Resource\">\r\n         <pdfaSchema:namespaceURI>http://ns.adobe.com/xap/1.0/mm/</pdfaSchema:namespaceURI>\r\n         <pdfaSchema:prefix>xmpMM</pdfaSchema:prefix>\r\n         <pdfaSchema:schema>XMP Media Management Schema</pdfaSchema:schema>\r\n         <pdfaSchema:property>\r\n            <rdf:Seq>\r\n               <rdf:li rdf:parseType=\"Resource\">\r\n                  <pdfaProperty:category>internal</pdfaProperty:category>\r\n                  <pdfaProperty:description>UUID based identifier for specific incarnation of a document</pdfaProperty:description>\r\n                  <pdfaProperty:name>InstanceID</pdfaProperty:name>\r\n                  <pdfaProperty:valueType>URI</pdfaProperty:valueType>\r\n               </rdf:li>\r\n            </rdf:Seq>\r\n         </pdfaSchema:property>\r\n      </rdf:li>\r\n      <rdf:li rdf:parseType=\"Resource\">\r\n         <pdfaSchema:namespaceURI>http://www.aiim.org/pdfa/ns/id/</pdfaSchema:namespaceURI>\r\n         <pdfaSchema:prefix>pdfaid</pdfaSchema:prefix>\r\n         <pdfaSchema:schema>PDF/A ID Schema</pdfaSchema:schema>\r\n         <pdfaSchema:property>\r\n            <rdf:Seq>\r\n               <rdf:li rdf:parseType=\"Resource\">\r\n                  <pdfaProperty:category>internal</pdfaProperty:category>\r\n                  <pdfaProperty:description>Part of PDF/A standard</pdfaProperty:description>\r\n                  <pdfaProperty:name>part</pdfaProperty:name>\r\n                  <pdfaProperty:valueType>Integer</pdfaProperty:valueType>\r\n               </rdf:li>\r\n               <rdf:li rdf:parseType=\"Resource\">\r\n                  <pdfaProperty:category>internal</pdfaProperty:category>\r\n                  <pdfaProperty:description>Amendment of PDF/A standard</pdfaProperty:description>\r\n                  <pdfaProperty:name>amd</pdfaProperty:name>\r\n                  <pdfaProperty:valueType>Text</pdfaProperty:valueType>\r\n               </rdf:li>\r\n               <rdf:li rdf:parseType=\"Resource\">\r\n                  <pdfaProperty:category>internal</pdfaProperty:category>\r\n                  <pdfaProperty:description>Conformance level of PDF/A standard</pdfaProperty:description>\r\n                  <pdfaProperty:name>conformance</pdfaProperty:name>\r\n                  <pdfaProperty:valueType>Text</pdfaProperty:valueType>\r\n               </rdf:li>\r\n            </rdf:Seq>\r\n         </pdfaSchema:property>\r\n      </rdf:li>\r\n   </rdf:Bag>\r\n</pdfaExtension:schemas>\r\n</rdf:Description>\r\n<rdf:Description rdf:about=\"\" xmlns:pdfaid=\"http://www.aiim.org/pdfa/ns/id/\">\r\n    <pdfaid:part>{0}</pdfaid:part>\r\n    <pdfaid:conformance>{1}</pdfaid:conformance>\r\n</rdf:Description>\r\n";

        #endregion

        #region PDF/UA Identification Schema

        /// <summary>
        /// A single Description with one {0} placeholder for the PDF/UA part number, meant to be
        /// filled by string.Format.
        /// </summary>
        private const string PDFUA_SCHEMA = "<rdf:Description rdf:about=\"\" xmlns:pdfuaid=\"http://www.aiim.org/pdfua/ns/id/\">\r\n    <pdfuaid:part>{0}</pdfuaid:part>\r\n</rdf:Description>\r\n";

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFXmpMetadata"/> class.
        /// </summary>
        public PDFXmpMetadata()
        {
            // Starts a new, empty metadata stream marked Type Metadata and Subtype XML, backed by
            // an in-memory block stream that the Metadata setter and UpdateWithMetaInfo write
            // into.
            this.cosStream = new PDFCosStream();
            this.cosStream[PDFNames.Type] = PDFNames.Metadata;
            this.cosStream[PDFNames.Subtype] = PDFNames.XML;
            this.cosStream.InternalStream = new PDFBlockStream();
            this.pdfaPart = "1";
            this.pdfaConformance = "B";
        }

        /// <summary>
        /// Wraps an existing stream and keeps its entries and content as they are; the PDF/A part
        /// and conformance stay null until they are set.
        /// </summary>
        internal PDFXmpMetadata(PDFCosStream cosStream)
        {
            this.cosStream = cosStream;
        }

        /// <summary>
        /// Returns the live stream rather than a copy, so whoever holds it sees every later rewrite
        /// made by Metadata or UpdateWithMetaInfo.
        /// </summary>
        internal PDFCosStream CosObject
        {
            get
            {
                return this.cosStream;
            }
        }

        internal bool PdfaCompliance
        {
            get { return this.pdfaCompliance; }
            set { this.pdfaCompliance = value; }
        }

        internal string PdfaPart
        {
            get { return this.pdfaPart; }
            set { this.pdfaPart = value; }
        }

        internal string PdfaConformance
        {
            get { return this.pdfaConformance; }
            set { this.pdfaConformance = value; }
        }

        internal bool PdfuaCompliance
        {
            get { return this.pdfuaCompliance; }
            set { this.pdfuaCompliance = value; }
        }

        internal string ExtensionName
        {
            get { return this.extensionName; }
            set { this.extensionName = value; }
        }

        internal string ExtensionVersion
        {
            get { return this.extensionVersion; }
            set { this.extensionVersion = value; }
        }

        internal string ExtensionLevel
        {
            get { return this.extensionLevel; }
            set { this.extensionLevel = value; }
        }

        /// <summary>
        /// Gets or sets the XMP metadata stream.
        /// </summary>
        /// <value>The metadat string.</value>
        public string Metadata
        {
            get
            {
                // Reads the decoded (unfiltered) bytes, so this requires DecodedStream to be a
                // PDFBlockStream; the bytes are then read as UTF-8.
                byte[] bytes = (this.cosStream.DecodedStream as PDFBlockStream).ToArray();
                return Encoding.UTF8.GetString(bytes, 0, bytes.Length);
            }
            set
            {
                // A null value is treated as empty text, which leaves a zero-length metadata
                // stream.
                if (value == null) value = "";
                byte[] data = Encoding.UTF8.GetBytes(value);

                // The new bytes are written unfiltered, so any Filter entry left over from a
                // loaded stream is removed; otherwise readers would try to decode plain UTF-8 as
                // if it were compressed.
                this.cosStream[PDFNames.Filter] = null;
                // Truncating before the write keeps a shorter new value from leaving the tail of
                // the old content behind.
                this.cosStream.InternalStream.SetLength(0);
                this.cosStream.InternalStream.Write(data, 0, data.Length);
            }
        }

        /// <summary>
        /// Merges the document information into the XMP tree and rewrites the stream. The steps run
        /// in a fixed order: find or build the root and rdf:RDF, then the Dublin Core, PDF and
        /// basic Descriptions, then the optional PDF/UA and PDF/A blocks, and finally
        /// serialization.
        /// </summary>
        internal void UpdateWithMetaInfo(PDFDocumentInformation info)
        {
            XmlDocument xmpMD = new XmlDocument();
            XmlDocument rdfDoc = new XmlDocument();
            // A bare catch swallows every exception from parsing, tree edits or writing, so the
            // caller gets no signal that the update failed.
            try
            {
                XmlNameCache nameCache = new XmlNameCache();

                // An empty stream is not parsed; both documents then start without a root, and a
                // fresh tree is built below.
                if (this.cosStream.InternalStream.Length > 0)
                {
                    rdfDoc.Load(this.cosStream.DecodedStream);
                    if (rdfDoc.Root != null)
                    {
                        // A parsed root named xmpmeta is used directly. Any other root, such as a
                        // bare rdf:RDF, stays in rdfDoc and is wrapped under a new x:xmpmeta root
                        // further down.
                        if (rdfDoc.Root.Name.LocalName == "xmpmeta")
                        {
                            xmpMD = rdfDoc;
                            rdfDoc = null;
                        }
                    }
                }

                // The root is still null when the stream was empty or its root was not xmpmeta; in
                // that case a new x:xmpmeta with the adobe:ns:meta/ namespace is created.
                if (xmpMD.Root == null)
                {
                    xmpMD.Root = new XmlNode(nameCache.GetName("x:xmpmeta"));
                    xmpMD.Root.Attributes = new Dictionary<XmlName, string>();
                    xmpMD.Root.Attributes[nameCache.GetName("xmlns:x")] = "adobe:ns:meta/";
                    xmpMD.Root.XmlNamespace = nameCache.GetName("xmlns:x");
                    if (rdfDoc != null)
                    {
                        if (rdfDoc.Root != null)
                        {
                            // The parsed root is moved under the new xmpmeta root, and ParentNode
                            // is set by hand because adding a child here does not link it back.
                            xmpMD.Root.ChildNodes.Add(rdfDoc.Root);
                            rdfDoc.Root.ParentNode = xmpMD.Root;
                            rdfDoc = null;
                        }
                    }
                }

                // Only a direct rdf:RDF child of the root is looked up; if none exists, one is
                // created with its namespace declaration and appended.
                XmlNode rdfNode = xmpMD.Root.SelectSingleNode("rdf:RDF");
                if (rdfNode == null)
                {
                    rdfNode = new XmlNode(nameCache.GetName("rdf:RDF"));
                    rdfNode.Attributes = new Dictionary<XmlName, string>();
                    rdfNode.Attributes[nameCache.GetName("xmlns:rdf")] = "http://www.w3.org/1999/02/22-rdf-syntax-ns#";
                    rdfNode.XmlNamespace = nameCache.GetName("xmlns:rdf");
                    xmpMD.Root.ChildNodes.Add(rdfNode);
                    rdfNode.ParentNode = xmpMD.Root;
                }

                // The Dublin Core Description is looked up by its xmlns:dc namespace attribute, so
                // one written by another tool is reused as long as it declares that attribute.
                XmlNode dcNode = rdfNode.SelectSingleNode("rdf:Description", "xmlns:dc", (string)null);
                if (dcNode == null)
                {
                    dcNode = new XmlNode(nameCache.GetName("rdf:Description"));
                    dcNode.Attributes = new Dictionary<XmlName, string>();
                    dcNode.Attributes[nameCache.GetName("rdf:about")] = "";
                    dcNode.Attributes[nameCache.GetName("xmlns:dc")] = "http://purl.org/dc/elements/1.1/";
                    rdfNode.ChildNodes.Add(dcNode);
                    dcNode.ParentNode = rdfNode;

                    // dc:format is added only when the Description is newly created; an existing
                    // Description keeps whatever format it already has.
                    XmlNode formatNode = new XmlNode(nameCache.GetName("dc:format"));
                    formatNode.Content = "application/pdf";
                    dcNode.ChildNodes.Add(formatNode);
                    formatNode.ParentNode = dcNode;
                }

                EnsureDublinCoreSchema(dcNode, nameCache, info);

                XmlNode pdfNode = rdfNode.SelectSingleNode("rdf:Description", "xmlns:pdf", (string)null);
                if (pdfNode == null)
                {
                    pdfNode = new XmlNode(nameCache.GetName("rdf:Description"));
                    pdfNode.Attributes = new Dictionary<XmlName, string>();
                    pdfNode.Attributes[nameCache.GetName("rdf:about")] = "";
                    pdfNode.Attributes[nameCache.GetName("xmlns:pdf")] = "http://ns.adobe.com/pdf/1.3/";
                    rdfNode.ChildNodes.Add(pdfNode);
                    pdfNode.ParentNode = rdfNode;
                }

                EnsurePdfSchema(pdfNode, nameCache, info);

                // The lookup and the creation use the same attribute key, so a node created on one
                // call is found again on the next call instead of being duplicated.
                XmlNode xmpNode = rdfNode.SelectSingleNode("rdf:Description", TreeNodeStack.SortEmulator(2310), (string)null);
                if (xmpNode == null)
                {
                    xmpNode = new XmlNode(nameCache.GetName("rdf:Description"));
                    xmpNode.Attributes = new Dictionary<XmlName, string>();
                    xmpNode.Attributes[nameCache.GetName("rdf:about")] = "";
                    xmpNode.Attributes[nameCache.GetName(TreeNodeStack.SortEmulator(2310))] = TreeNodeStack.SortEmulator(2329);
                    rdfNode.ChildNodes.Add(xmpNode);
                    xmpNode.ParentNode = rdfNode;
                }

                UpdateBasicSchema(xmpNode, nameCache, info);

                if (this.pdfuaCompliance)
                {
                    // The PDF/UA Description is matched and created with the same attribute key,
                    // in the same way as the basic schema node above.
                    XmlNode pdfuaidNode = rdfNode.SelectSingleNode("rdf:Description", TreeNodeStack.SortEmulator(2386), (string)null);
                    if (pdfuaidNode == null)
                    {
                        pdfuaidNode = new XmlNode(nameCache.GetName("rdf:Description"));
                        pdfuaidNode.Attributes = new Dictionary<XmlName, string>();
                        pdfuaidNode.Attributes[nameCache.GetName("rdf:about")] = "";
                        pdfuaidNode.Attributes[nameCache.GetName(TreeNodeStack.SortEmulator(2386))] = TreeNodeStack.SortEmulator(2413);
                        rdfNode.ChildNodes.Add(pdfuaidNode);
                        pdfuaidNode.ParentNode = rdfNode;
                    }
                    UpdatePdfuaIdSchema(pdfuaidNode, nameCache);
                }

                if (this.pdfaCompliance)
                {
                    // When a matching PDF/A Description already exists, it is updated in place. A
                    // different Description found by the second key is removed first, but the two
                    // are checked so that a node is never removed when it is the same one that is
                    // about to be updated.
                    XmlNode pdfaidNode = rdfNode.SelectSingleNode("rdf:Description", TreeNodeStack.SortEmulator(2478), (string)null);
                    if (pdfaidNode != null)
                    {
                        XmlNode descriptionNode = rdfNode.SelectSingleNode("rdf:Description", TreeNodeStack.SortEmulator(2517), (string)null);
                        if (descriptionNode != null)
                        {
                            if (descriptionNode != pdfaidNode)
                            {
                                bool removed = rdfNode.ChildNodes.Remove(descriptionNode);
                            }
                        }
                        UpdatePdfaIdSchema(pdfaidNode, nameCache);
                    }
                    else
                    {
                        // With no existing PDF/A Description, the whole prebuilt fragment is
                        // appended as raw text, with the current part and conformance formatted
                        // into it.
                        pdfaidNode = new XmlRawNode(string.Format(PDFA_SCHEMA, this.pdfaPart, this.pdfaConformance));
                        rdfNode.ChildNodes.Add(pdfaidNode);
                        pdfaidNode.ParentNode = rdfNode;
                    }
                }

                // The stream is cleared and the complete tree is written again, so edits never
                // build up on top of old bytes.
                this.cosStream.InternalStream.SetLength(0);
                // ToolboxService.SortEmulator is called on the emptied stream once before the XML
                // and once after it; the XML writer appends between the two calls, so this order
                // must be kept.
                ToolboxService.SortEmulator(this.cosStream.InternalStream, TreeNodeStack.SortEmulator(9978));
                System.Xml.XmlWriterSettings settings = new System.Xml.XmlWriterSettings();
                settings.Encoding = Encoding.UTF8;
                settings.Indent = true;
                // CheckCharacters is off so that characters not allowed in XML, for example in a
                // title, do not make the writer throw. The XML declaration is left out because the
                // serialized tree goes straight after the content written by the first call.
                settings.CheckCharacters = false;
                settings.OmitXmlDeclaration = true;
                System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(this.cosStream.InternalStream, settings);
                xmpMD.Root.Save(writer);
                // The flush pushes the buffered XML into the stream before the closing call;
                // without it, the closing content could land ahead of the end of the XML.
                writer.Flush();
                ToolboxService.SortEmulator(this.cosStream.InternalStream, TreeNodeStack.SortEmulator(10083));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Rebuilds the title, description and creator properties on every call and the subject
        /// list only when keywords exist. For title, description and creator the property node is
        /// reused, but its children are cleared and replaced with a fresh container, so earlier
        /// language alternatives or extra creators are dropped.
        /// </summary>
        private void EnsureDublinCoreSchema(XmlNode descrNode, XmlNameCache nameCache, PDFDocumentInformation info)
        {
            //title
            XmlNode titleParNode = descrNode.SelectSingleNode("dc:title");
            if (titleParNode == null)
            {
                titleParNode = new XmlNode(nameCache.GetName("dc:title"));
                descrNode.ChildNodes.Add(titleParNode);
                titleParNode.ParentNode = descrNode;
            }

            // Clearing first means only the x-default alternative produced here survives; any
            // other xml:lang entries from a loaded file are discarded.
            titleParNode.ChildNodes.Clear();
            XmlNode containerNode = new XmlNode(nameCache.GetName("rdf:Alt"));
            titleParNode.ChildNodes.Add(containerNode);
            containerNode.ParentNode = titleParNode;

            XmlNode itemNode = new XmlNode(nameCache.GetName("rdf:li"));
            containerNode.ChildNodes.Add(itemNode);
            itemNode.ParentNode = containerNode;
            itemNode.Attributes = new Dictionary<XmlName, string>();
            itemNode.Attributes[nameCache.GetName("xml:lang")] = "x-default";

            itemNode.Content = info.Title;

            //description
            XmlNode descrParNode = descrNode.SelectSingleNode("dc:description");
            if (descrParNode == null)
            {
                descrParNode = new XmlNode(nameCache.GetName("dc:description"));
                descrNode.ChildNodes.Add(descrParNode);
                descrParNode.ParentNode = descrNode;
            }

            descrParNode.ChildNodes.Clear();
            containerNode = new XmlNode(nameCache.GetName("rdf:Alt"));
            descrParNode.ChildNodes.Add(containerNode);
            containerNode.ParentNode = descrParNode;

            itemNode = new XmlNode(nameCache.GetName("rdf:li"));
            containerNode.ChildNodes.Add(itemNode);
            itemNode.ParentNode = containerNode;
            itemNode.Attributes = new Dictionary<XmlName, string>();
            itemNode.Attributes[nameCache.GetName("xml:lang")] = "x-default";

            // dc:description takes its single x-default value from the Subject field, not from a
            // separate description field.
            itemNode.Content = info.Subject;

            //keywords
            if (info.Keywords.Length > 0)
            {
                // When Keywords is empty, any existing dc:subject is left exactly as loaded rather
                // than being cleared.
                XmlNode subjectParNode = descrNode.SelectSingleNode("dc:subject");
                if (subjectParNode == null)
                {
                    subjectParNode = new XmlNode(nameCache.GetName("dc:subject"));
                    descrNode.ChildNodes.Add(subjectParNode);
                    subjectParNode.ParentNode = descrNode;
                }

                subjectParNode.ChildNodes.Clear();
                XmlNode bagNode = new XmlNode(nameCache.GetName("rdf:Bag"));
                subjectParNode.ChildNodes.Add(bagNode);
                bagNode.ParentNode = subjectParNode;
                
                // Commas and semicolons both separate keywords, and each piece is trimmed. For
                // example, "pdf, xmp;meta" becomes three items: "pdf", "xmp" and "meta".
                // Consecutive separators such as "a,,b" produce an empty item between "a" and "b".
                string[] keywords = info.Keywords.Split(new char[] { ',', ';' });
                for(int i = 0; i<keywords.Length; i++)
                {
                    itemNode = new XmlNode(nameCache.GetName("rdf:li"));
                    bagNode.ChildNodes.Add(itemNode);
                    itemNode.ParentNode = bagNode;
                    itemNode.Content = keywords[i].Trim();
                }
            }

            //author
            XmlNode authorParNode = descrNode.SelectSingleNode("dc:creator");
            if (authorParNode == null)
            {
                authorParNode = new XmlNode(nameCache.GetName("dc:creator"));
                descrNode.ChildNodes.Add(authorParNode);
                authorParNode.ParentNode = descrNode;
            }

            authorParNode.ChildNodes.Clear();
            // The author always becomes a single rdf:Seq item, so a string holding several names
            // stays one entry.
            containerNode = new XmlNode(nameCache.GetName("rdf:Seq"));
            authorParNode.ChildNodes.Add(containerNode);
            containerNode.ParentNode = authorParNode;

            itemNode = new XmlNode(nameCache.GetName("rdf:li"));
            containerNode.ChildNodes.Add(itemNode);
            itemNode.ParentNode = containerNode;
            itemNode.Content = info.Author;
        }

        /// <summary>
        /// Sets xmp:CreatorTool from Creator and both dates from the document information, reusing
        /// existing child nodes and only overwriting their content. The dates are turned into text
        /// by StubOptions.SaveConfig before being stored.
        /// </summary>
        private void UpdateBasicSchema(XmlNode descrNode, XmlNameCache nameCache, PDFDocumentInformation info)
        {
            XmlNode creatorToolNode = descrNode.SelectSingleNode("xmp:CreatorTool");
            if (creatorToolNode == null)
            {
                creatorToolNode = new XmlNode(nameCache.GetName("xmp:CreatorTool"));
                descrNode.ChildNodes.Add(creatorToolNode);
                creatorToolNode.ParentNode = descrNode;
            }
            creatorToolNode.Content = info.Creator;

            XmlNode createDateNode = descrNode.SelectSingleNode("xmp:CreateDate");
            if (createDateNode == null)
            {
                createDateNode = new XmlNode(nameCache.GetName("xmp:CreateDate"));
                descrNode.ChildNodes.Add(createDateNode);
                createDateNode.ParentNode = descrNode;
            }
            createDateNode.Content = StubOptions.SaveConfig(info.CreationDate);

            XmlNode modifyDateNode = descrNode.SelectSingleNode("xmp:ModifyDate");
            if (modifyDateNode == null)
            {
                modifyDateNode = new XmlNode(nameCache.GetName("xmp:ModifyDate"));
                descrNode.ChildNodes.Add(modifyDateNode);
                modifyDateNode.ParentNode = descrNode;
            }
            modifyDateNode.Content = StubOptions.SaveConfig(info.ModifyDate);
        }

        /// <summary>
        /// Stores the keywords as one unsplit string in pdf:Keywords, unlike dc:subject, and writes
        /// it even when empty. pdf:Producer is set from Producer in the same find-or-create way.
        /// </summary>
        private void EnsurePdfSchema(XmlNode descrNode, XmlNameCache nameCache, PDFDocumentInformation info)
        {
                XmlNode keywordsNode = descrNode.SelectSingleNode("pdf:Keywords");
            if (keywordsNode == null)
            {
                keywordsNode = new XmlNode(nameCache.GetName("pdf:Keywords"));
                descrNode.ChildNodes.Add(keywordsNode);
                keywordsNode.ParentNode = descrNode;
            }
                keywordsNode.Content = info.Keywords;

            XmlNode producerNode = descrNode.SelectSingleNode("pdf:Producer");
            if (producerNode == null)
            {
                producerNode = new XmlNode(nameCache.GetName("pdf:Producer"));
                descrNode.ChildNodes.Add(producerNode);
                producerNode.ParentNode = descrNode;
            }
            producerNode.Content = info.Producer;
        }

        /// <summary>
        /// Sets three namespace declarations on the existing PDF/A Description, then writes
        /// pdfaPart and pdfaConformance into their child elements, creating those elements when
        /// they are missing.
        /// </summary>
        private void UpdatePdfaIdSchema(XmlNode descrNode, XmlNameCache nameCache)
        {
            SetAttribute(descrNode, TreeNodeStack.SortEmulator(10487), TreeNodeStack.SortEmulator(10500), nameCache);
            SetAttribute(descrNode, TreeNodeStack.SortEmulator(10563), TreeNodeStack.SortEmulator(10584), nameCache);
            SetAttribute(descrNode, TreeNodeStack.SortEmulator(10655), TreeNodeStack.SortEmulator(10680), nameCache);

            XmlNode partNode = RetrieveNode(descrNode, "pdfaid:part", nameCache);
            partNode.Content = this.pdfaPart;

            XmlNode conformanceNode = RetrieveNode(descrNode, "pdfaid:conformance", nameCache);
            conformanceNode.Content = this.pdfaConformance;

            // The returned node is not used; the call only makes sure this child element exists,
            // creating it empty if absent, without touching any content already there.
            RetrieveNode(descrNode, TreeNodeStack.SortEmulator(10815), nameCache);
        }

        /// <summary>
        /// The part is always written as "1" here, whatever any field holds, after the namespace
        /// attribute is added or refreshed.
        /// </summary>
        private void UpdatePdfuaIdSchema(XmlNode descrNode, XmlNameCache nameCache)
        {
            SetAttribute(descrNode, TreeNodeStack.SortEmulator(10447), TreeNodeStack.SortEmulator(2413), nameCache);
            
            XmlNode partNode = RetrieveNode(descrNode, "pdfuaid:part", nameCache);
            partNode.Content = "1";
        }

        /// <summary>
        /// Prefixes the given name with "xmlns:", so callers pass only the prefix. node.Attributes
        /// must already be a dictionary. The result is the same whether the attribute exists or
        /// not: the attribute ends up holding the given value, and an equal value is left
        /// untouched.
        /// </summary>
        private void SetAttribute(XmlNode node, string attribute, string value, XmlNameCache nameCache)
        {
            XmlName name = nameCache.GetName("xmlns:" + attribute);
            if(node.Attributes.ContainsKey(name))
            {
                if (node.Attributes[name] != value)
                {
                    node.Attributes[name] = value;
                }
            }
            else
            {
                node.Attributes[name] = value;
            }
        }

        /// <summary>
        /// Uses the same string both as the lookup path and as the name of the new element, so it
        /// must be a single qualified element name such as "pdfaid:part". A missing child is
        /// appended after the existing children and linked back through ParentNode.
        /// </summary>
        private XmlNode RetrieveNode(XmlNode parentNode, string xpath, XmlNameCache nameCache)
        {
            XmlNode resultNode = parentNode.SelectSingleNode(xpath);
            if (resultNode == null)
            {
                resultNode = new XmlNode(nameCache.GetName(xpath));
                parentNode.ChildNodes.Add(resultNode);
                resultNode.ParentNode = parentNode;
            }
            return resultNode;
        }

        /// <summary>
        /// Find-or-create followed by an unconditional content overwrite; the existing position of
        /// the node is kept, and only new nodes go at the end.
        /// </summary>
        private XmlNode CreateNode(XmlNode parentNode, string xpath, string value, XmlNameCache nameCache)
        {
            XmlNode resultNode = this.RetrieveNode(parentNode, xpath, nameCache);
            resultNode.Content = value;
            return resultNode;
        }

        /// <summary>
        /// Finds or creates the rdf:Bag under the given schemas node, then lets each schema helper
        /// find or append its own rdf:li entry in that Bag's child list.
        /// </summary>
        private void UpdateExtensionSchemas(XmlNode schemasNode, XmlNameCache nameCache)
        {
            XmlNode bagNode = RetrieveNode(schemasNode, "rdf:Bag", nameCache);
            UpdatePdfSchemaDescription(bagNode.ChildNodes, nameCache);
            UpdateMediaManagementSchemaDescription(bagNode.ChildNodes, nameCache);
            UpdatePdfaIdSchemaDescription(bagNode.ChildNodes, nameCache);
        }

        /// <summary>
        /// Picks the Bag item whose URI child matches this namespace, or appends a new item. It
        /// then rewrites the URI, prefix and schema-name children and ensures a property Seq that
        /// holds one property description.
        /// </summary>
        private void UpdatePdfSchemaDescription(List<XmlNode> schemaItems, XmlNameCache nameCache)
        {
            XmlNode schemaNode = FindItemNode(schemaItems, TreeNodeStack.SortEmulator(10871), "http://ns.adobe.com/pdf/1.3/", nameCache);
            // Writing the matched key back with the same value changes nothing on a found item. On
            // a newly created item, it is what lets later FindItemNode calls match this item.
            CreateNode(schemaNode, TreeNodeStack.SortEmulator(10871), "http://ns.adobe.com/pdf/1.3/", nameCache);
            CreateNode(schemaNode, TreeNodeStack.SortEmulator(10918), TreeNodeStack.SortEmulator(10953), nameCache);
            CreateNode(schemaNode, TreeNodeStack.SortEmulator(10960), TreeNodeStack.SortEmulator(10995), nameCache);
            XmlNode propertyNode = RetrieveNode(schemaNode, TreeNodeStack.SortEmulator(11028), nameCache);
            XmlNode seqNode = RetrieveNode(propertyNode, "rdf:Seq", nameCache);
            UpdatePropertyDescription(seqNode.ChildNodes, TreeNodeStack.SortEmulator(11067), TreeNodeStack.SortEmulator(11082),
                                      TreeNodeStack.SortEmulator(11099), TreeNodeStack.SortEmulator(11291), nameCache);
        }

        /// <summary>
        /// Same find-then-rewrite pattern as the PDF schema description, keyed by a different
        /// namespace URI and describing a single property.
        /// </summary>
        private void UpdateMediaManagementSchemaDescription(List<XmlNode> schemaItems, XmlNameCache nameCache)
        {
            XmlNode schemaNode = FindItemNode(schemaItems, TreeNodeStack.SortEmulator(10871), TreeNodeStack.SortEmulator(11300), nameCache);
            CreateNode(schemaNode, TreeNodeStack.SortEmulator(10871), TreeNodeStack.SortEmulator(11300), nameCache);
            CreateNode(schemaNode, TreeNodeStack.SortEmulator(10918), TreeNodeStack.SortEmulator(11363), nameCache);
            CreateNode(schemaNode, TreeNodeStack.SortEmulator(10960), TreeNodeStack.SortEmulator(11374), nameCache);
            XmlNode propertyNode = RetrieveNode(schemaNode, TreeNodeStack.SortEmulator(11028), nameCache);
            XmlNode seqNode = RetrieveNode(propertyNode, "rdf:Seq", nameCache);
            UpdatePropertyDescription(seqNode.ChildNodes, TreeNodeStack.SortEmulator(11429), TreeNodeStack.SortEmulator(11082),
                                      TreeNodeStack.SortEmulator(11450), TreeNodeStack.SortEmulator(11571), nameCache);
        }

        /// <summary>
        /// Same pattern as the other schema descriptions, but the Seq gets three property
        /// descriptions. Each is matched by its name, so running this again updates those three
        /// entries instead of adding more.
        /// </summary>
        private void UpdatePdfaIdSchemaDescription(List<XmlNode> schemaItems, XmlNameCache nameCache)
        {
            XmlNode schemaNode = FindItemNode(schemaItems, TreeNodeStack.SortEmulator(10871), TreeNodeStack.SortEmulator(10500), nameCache);
            CreateNode(schemaNode, TreeNodeStack.SortEmulator(10871), TreeNodeStack.SortEmulator(10500), nameCache);
            CreateNode(schemaNode, TreeNodeStack.SortEmulator(10918), TreeNodeStack.SortEmulator(10487), nameCache);
            CreateNode(schemaNode, TreeNodeStack.SortEmulator(10960), TreeNodeStack.SortEmulator(11578), nameCache);
            XmlNode propertyNode = RetrieveNode(schemaNode, TreeNodeStack.SortEmulator(11028), nameCache);
            XmlNode seqNode = RetrieveNode(propertyNode, "rdf:Seq", nameCache);
            UpdatePropertyDescription(seqNode.ChildNodes, TreeNodeStack.SortEmulator(11609), TreeNodeStack.SortEmulator(11082),
                                      TreeNodeStack.SortEmulator(11618), TreeNodeStack.SortEmulator(11663), nameCache);
            UpdatePropertyDescription(seqNode.ChildNodes, TreeNodeStack.SortEmulator(11678), TreeNodeStack.SortEmulator(11082),
                                      TreeNodeStack.SortEmulator(11685), TreeNodeStack.SortEmulator(11291), nameCache);
            UpdatePropertyDescription(seqNode.ChildNodes, TreeNodeStack.SortEmulator(11740), TreeNodeStack.SortEmulator(11082),
                                      TreeNodeStack.SortEmulator(11763), TreeNodeStack.SortEmulator(11291), nameCache);
        }

        /// <summary>
        /// Matches a property item by its name child, then sets category, description, name and
        /// value type in that order. On a new item this order becomes the element order; an
        /// existing item keeps its element positions and only has its content replaced.
        /// </summary>
        private void UpdatePropertyDescription(List<XmlNode> propertyItems, string name, string category, string description,
                                               string valueType, XmlNameCache nameCache)
        {
            XmlNode propertyNode = FindItemNode(propertyItems, TreeNodeStack.SortEmulator(11834), name, nameCache);
            CreateNode(propertyNode, TreeNodeStack.SortEmulator(11869), category, nameCache);
            CreateNode(propertyNode, TreeNodeStack.SortEmulator(11912), description, nameCache);
            CreateNode(propertyNode, TreeNodeStack.SortEmulator(11834), name, nameCache);
            CreateNode(propertyNode, TreeNodeStack.SortEmulator(11961), valueType, nameCache);
        }

        /// <summary>
        /// Scans the items in order and returns the first one whose given child has content exactly
        /// equal to the value, using an ordinal comparison. Later duplicates are never touched.
        /// When nothing matches, a new item is appended and returned, so the result is never null.
        /// </summary>
        private XmlNode FindItemNode(List<XmlNode> items, string childName, string value, XmlNameCache nameCache)
        {
            XmlNode itemNode = null;
            for (int i = 0; i < items.Count; i++)
            {
                XmlNode valueNode = items[i].SelectSingleNode(childName);
                if (valueNode != null)
                {
                    if (valueNode.Content == value)
                    {
                        itemNode = items[i];
                        break;
                    }
                }
            }
            if (itemNode == null)
            {
                itemNode = CreateItemNode(items, nameCache);
            }
            return itemNode;
        }

        /// <summary>
        /// Builds an rdf:li with one attribute and appends it to the list passed in, which callers
        /// supply as a parent's ChildNodes, so the new item becomes a child of that parent.
        /// </summary>
        private XmlNode CreateItemNode(List<XmlNode> items, XmlNameCache nameCache)
        {
            XmlNode itemNode = new XmlNode(nameCache.GetName("rdf:li"));
            itemNode.Attributes[nameCache.GetName(TreeNodeStack.SortEmulator(12006))] = TreeNodeStack.SortEmulator(12033);
            items.Add(itemNode);
            return itemNode;
        }
    }
}
