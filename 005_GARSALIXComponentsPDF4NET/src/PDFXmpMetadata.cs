/*
 * Keeps a PDF metadata stream (Type Metadata, Subtype XML) and rebuilds its XMP packet from a
 * PDFDocumentInformation. The Metadata property reads or replaces the raw UTF-8 bytes directly.
 * InsertQueue parses whatever the stream holds, finds or creates the x:xmpmeta root, the rdf:RDF
 * node and one rdf:Description per schema, and hands each Description to an Update helper that
 * overwrites its properties. The PDF/A and PDF/UA flags and the part and conformance strings must
 * be set through the internal properties before InsertQueue runs, because it reads them to decide
 * which identification blocks to write. GetOrCreateChild, SetChildContent and EnsureNamespace
 * provide the find-or-append steps used for those blocks.
 */
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Xml;
using GARSALIX.Components.PDF4NET.NetStandard;
using System;
using System.Collections.Generic;
using System.IO;

namespace GARSALIX.Components.PDF4NET
{
    /// <summary>
    /// An instance either owns a newly built stream (public constructor) or wraps a stream taken
    /// from an existing document (internal constructor); both paths share the same rewrite in
    /// InsertQueue.
    /// </summary>
    public class PDFXmpMetadata
    {
        /// <summary>
        /// Holds the packet bytes in InternalStream; ConnectResource returns this same object, so
        /// every write here changes the stream the caller holds.
        /// </summary>
        private PDFCosStream metadataStream;
        /// <summary>
        /// When true, InsertQueue adds PDF/A identification and extension schemas; read and set
        /// through HideActivator.
        /// </summary>
        private bool pdfaCompliant;
        /// <summary>
        /// PDF/A part as text, "1" from the public constructor; it fills placeholder {0} of the
        /// template and pdfaid:part in UpdatePdfaExtension.
        /// </summary>
        private string pdfaPart;
        /// <summary>
        /// PDF/A conformance level as text, "B" from the public constructor; it fills placeholder
        /// {1} of the template and pdfaid:conformance.
        /// </summary>
        private string pdfaConformance;
        /// <summary>
        /// When true, InsertQueue adds a pdfuaid Description; read and set through UnregisterDisk.
        /// </summary>
        private bool pdfuaCompliant;
        /// <summary>
        /// Raw RDF appended when no pdfaExtension Description exists: one Description declares
        /// extension schemas for the pdf Trapped, xmpMM InstanceID and pdfaid part, amd and
        /// conformance properties, and a second carries pdfaid part and conformance through the
        /// string.Format placeholders {0} and {1}. Any other brace added here must be doubled, or
        /// string.Format throws.
        /// </summary>
        private const string PdfaExtensionSchemas = "<rdf:Description rdf:about=\"\"\r\n    xmlns:pdfaExtension=\"http://www.aiim.org/pdfa/ns/extension/\"    xmlns:pdfaSchema=\"http://www.aiim.org/pdfa/ns/schema#\"    xmlns:pdfaProperty=\"http://www.aiim.org/pdfa/ns/property#\">\r\n<pdfaExtension:schemas>\r\n   <rdf:Bag>\r\n      <rdf:li rdf:parseType=\"Resource\">\r\n         <pdfaSchema:namespaceURI>http://ns.adobe.com/pdf/1.3/</pdfaSchema:namespaceURI>\r\n         <pdfaSchema:prefix>pdf</pdfaSchema:prefix>\r\n         <pdfaSchema:schema>Adobe PDF Schema</pdfaSchema:schema>\r\n         <pdfaSchema:property>\r\n            <rdf:Seq>\r\n               <rdf:li rdf:parseType=\"Resource\">\r\n                  <pdfaProperty:category>internal</pdfaProperty:category>\r\n                  <pdfaProperty:description>A name object indicating whether the document has been modified to include trapping information</pdfaProperty:description>\r\n                  <pdfaProperty:name>Trapped</pdfaProperty:name>\r\n                  <pdfaProperty:valueType>Text</pdfaProperty:valueType>\r\n               </rdf:li>\r\n            </rdf:Seq>\r\n         </pdfaSchema:property>\r\n      </rdf:li>\r\n      <rdf:li rdf:parseType=\"Resource\">\r\n         <pdfaSchema:namespaceURI>http://ns.adobe.com/xap/1.0/mm/</pdfaSchema:namespaceURI>\r\n         <pdfaSchema:prefix>xmpMM</pdfaSchema:prefix>\r\n         <pdfaSchema:schema>XMP Media Management Schema</pdfaSchema:schema>\r\n         <pdfaSchema:property>\r\n            <rdf:Seq>\r\n               <rdf:li rdf:parseType=\"Resource\">\r\n                  <pdfaProperty:category>internal</pdfaProperty:category>\r\n                  <pdfaProperty:description>UUID based identifier for specific incarnation of a document</pdfaProperty:description>\r\n                  <pdfaProperty:name>InstanceID</pdfaProperty:name>\r\n                  <pdfaProperty:valueType>URI</pdfaProperty:valueType>\r\n               </rdf:li>\r\n            </rdf:Seq>\r\n         </pdfaSchema:property>\r\n      </rdf:li>\r\n      <rdf:li rdf:parseType=\"Resource\">\r\n         <pdfaSchema:namespaceURI>http://www.aiim.org/pdfa/ns/id/</pdfaSchema:namespaceURI>\r\n         <pdfaSchema:prefix>pdfaid</pdfaSchema:prefix>\r\n         <pdfaSchema:schema>PDF/A ID Schema</pdfaSchema:schema>\r\n         <pdfaSchema:property>\r\n            <rdf:Seq>\r\n               <rdf:li rdf:parseType=\"Resource\">\r\n                  <pdfaProperty:category>internal</pdfaProperty:category>\r\n                  <pdfaProperty:description>Part of PDF/A standard</pdfaProperty:description>\r\n                  <pdfaProperty:name>part</pdfaProperty:name>\r\n                  <pdfaProperty:valueType>Integer</pdfaProperty:valueType>\r\n               </rdf:li>\r\n               <rdf:li rdf:parseType=\"Resource\">\r\n                  <pdfaProperty:category>internal</pdfaProperty:category>\r\n                  <pdfaProperty:description>Amendment of PDF/A standard</pdfaProperty:description>\r\n                  <pdfaProperty:name>amd</pdfaProperty:name>\r\n                  <pdfaProperty:valueType>Text</pdfaProperty:valueType>\r\n               </rdf:li>\r\n               <rdf:li rdf:parseType=\"Resource\">\r\n                  <pdfaProperty:category>internal</pdfaProperty:category>\r\n                  <pdfaProperty:description>Conformance level of PDF/A standard</pdfaProperty:description>\r\n                  <pdfaProperty:name>conformance</pdfaProperty:name>\r\n                  <pdfaProperty:valueType>Text</pdfaProperty:valueType>\r\n               </rdf:li>\r\n            </rdf:Seq>\r\n         </pdfaSchema:property>\r\n      </rdf:li>\r\n   </rdf:Bag>\r\n</pdfaExtension:schemas>\r\n</rdf:Description>\r\n<rdf:Description rdf:about=\"\" xmlns:pdfaid=\"http://www.aiim.org/pdfa/ns/id/\">\r\n    <pdfaid:part>{0}</pdfaid:part>\r\n    <pdfaid:conformance>{1}</pdfaid:conformance>\r\n</rdf:Description>\r\n";
        /// <summary>
        /// These three strings are only stored and returned by CleanProject, FindTreeNode and
        /// IncreaseDirectory.
        /// </summary>
        private string firstExtraValue;
        private string secondExtraValue;
        private string thirdExtraValue;
        /// <summary>
        /// Builds an empty stream over a fresh PDFBlockStream and defaults the PDF/A identification
        /// to part 1, conformance B; both flags stay false until set.
        /// </summary>
        public PDFXmpMetadata()
        {
            metadataStream = new PDFCosStream();
            metadataStream[PDFNames.Type] = PDFNames.Metadata;
            metadataStream[PDFNames.Subtype] = PDFNames.XML;
            metadataStream.InternalStream = new PDFBlockStream();
            pdfaPart = "1";
            pdfaConformance = "B";
        }

        /// <summary>
        /// Wraps an existing stream and leaves its dictionary untouched; pdfaPart and
        /// pdfaConformance stay null here, so with PDF/A on and no existing extension block the
        /// template would get empty part and conformance values unless they are set first.
        /// </summary>
        internal PDFXmpMetadata(PDFCosStream metadataStream)
        {
            this.metadataStream = metadataStream;
        }
        /// <summary>
        /// Returns the wrapped stream itself, not a copy.
        /// </summary>
        internal PDFCosStream ConnectResource
        {
            get
            {
                return metadataStream;
            }
        }
        /// <summary>
        /// Flag that makes InsertQueue write PDF/A identification.
        /// </summary>
        internal bool HideActivator
        {
            get
            {
                return pdfaCompliant;
            }
            set
            {
                pdfaCompliant = value;
            }
        }
        /// <summary>
        /// Part value shared by the template and UpdatePdfaExtension.
        /// </summary>
        internal string ResolveContext
        {
            get
            {
                return pdfaPart;
            }
            set
            {
                pdfaPart = value;
            }
        }
        /// <summary>
        /// Conformance value shared by the template and UpdatePdfaExtension.
        /// </summary>
        internal string ChangeMemory
        {
            get
            {
                return pdfaConformance;
            }
            set
            {
                pdfaConformance = value;
            }
        }
        /// <summary>
        /// Flag that makes InsertQueue write the pdfuaid Description.
        /// </summary>
        internal bool UnregisterDisk
        {
            get
            {
                return pdfuaCompliant;
            }
            set
            {
                pdfuaCompliant = value;
            }
        }
        internal string CleanProject
        {
            get
            {
                return firstExtraValue;
            }
            set
            {
                firstExtraValue = value;
            }
        }
        internal string FindTreeNode
        {
            get
            {
                return secondExtraValue;
            }
            set
            {
                secondExtraValue = value;
            }
        }
        internal string IncreaseDirectory
        {
            get
            {
                return thirdExtraValue;
            }
            set
            {
                thirdExtraValue = value;
            }
        }
        /// <summary>
        /// Raw access to the packet text, bypassing InsertQueue; nothing here checks that the text
        /// is valid XMP.
        /// </summary>
        public string Metadata
        {
            get
            {
                // Reads the decoded content, so a compressed stream from a loaded document comes
                // back as plain bytes before the UTF-8 decode.
                var array = (metadataStream.DecodedStream as PDFBlockStream).ToArray();
                return System.Text.Encoding.UTF8.GetString(array, 0, array.Length);
            }
            set
            {
                // A null value is stored as an empty packet rather than rejected.
                if (value == null)
                {
                    value = "";
                }
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(value);
                // The Filter entry is removed because the new bytes are written unencoded; a
                // leftover filter would make readers try to decode plain text.
                metadataStream[PDFNames.Filter] = null;
                // Truncating first keeps a shorter new text from leaving a tail of the old packet
                // behind.
                metadataStream.InternalStream.SetLength(0L);
                metadataStream.InternalStream.Write(bytes, 0, bytes.Length);
            }
        }
        /// <summary>
        /// Merges the document information into the packet: parse, locate or build each schema
        /// block, update its properties, then truncate the stream and write header, XML and trailer
        /// in that order.
        /// </summary>
        internal void InsertQueue(PDFDocumentInformation documentInfo)
        {
            var document = new XmlDocument();
            var loadedDocument = new XmlDocument();
            // Everything below runs inside a catch-all, so parse or write errors return silently;
            // a failure after the stream is truncated leaves only what had been written before it.
            try
            {
                var xmlNameCache = new XmlNameCache();
                // An empty stream skips parsing and goes straight to building a new root.
                if (this.metadataStream.InternalStream.Length > 0L)
                {
                    loadedDocument.Load(this.metadataStream.DecodedStream);
                    if (loadedDocument.Root != null)
                    {
                        // Only a root whose local name is xmpmeta is reused as the packet; the
                        // prefix is not compared, so any prefix passes.
                        if (loadedDocument.Root.Name.LocalName == "xmpmeta")
                        {
                            document = loadedDocument;
                            loadedDocument = null;
                        }
                    }
                }
                // Reached for an empty stream or a root that is not xmpmeta; for example a stored
                // packet whose root is rdf:RDF becomes the child of a new x:xmpmeta, and the
                // rdf:RDF lookup below then finds it.
                if (document.Root == null)
                {
                    document.Root = new XmlNode(xmlNameCache.GetName("x:xmpmeta"))
                    {
                        Attributes = new Dictionary<XmlName, string>()
                    };
                    document.Root.Attributes[xmlNameCache.GetName("xmlns:x")] = "adobe:ns:meta/";
                    document.Root.XmlNamespace = xmlNameCache.GetName("xmlns:x");
                    if (loadedDocument != null)
                    {
                        if (loadedDocument.Root != null)
                        {
                            // The loaded root is moved under the new root, so its existing
                            // Descriptions are kept and updated rather than duplicated.
                            document.Root.ChildNodes.Add(loadedDocument.Root);
                            loadedDocument.Root.ParentNode = document.Root;
                            loadedDocument = null;
                        }
                    }
                }
                // rdf:RDF is searched only among the root's children; when absent, a new one
                // declaring the RDF namespace is appended.
                XmlNode node = document.Root.SelectSingleNode(new string[]
                {
                "rdf:RDF"
                });
                if (node == null)
                {
                    node = new XmlNode(xmlNameCache.GetName("rdf:RDF"))
                    {
                        Attributes = new Dictionary<XmlName, string>()
                    };
                    node.Attributes[xmlNameCache.GetName("xmlns:rdf")] = "http://www.w3.org/1999/02/22-rdf-syntax-ns#";
                    node.XmlNamespace = xmlNameCache.GetName("xmlns:rdf");
                    document.Root.ChildNodes.Add(node);
                    node.ParentNode = document.Root;
                }
                // The Description is looked up by element name together with the xmlns:dc
                // attribute name; dc:format application/pdf is added only when the block is
                // created here, never to an existing one.
                XmlNode dcDescription = node.SelectSingleNode("rdf:Description", "xmlns:dc", null);
                if (dcDescription == null)
                {
                    dcDescription = new XmlNode(xmlNameCache.GetName("rdf:Description"))
                    {
                        Attributes = new Dictionary<XmlName, string>()
                    };
                    dcDescription.Attributes[xmlNameCache.GetName("rdf:about")] = "";
                    dcDescription.Attributes[xmlNameCache.GetName("xmlns:dc")] = "http://purl.org/dc/elements/1.1/";
                    node.ChildNodes.Add(dcDescription);
                    dcDescription.ParentNode = node;
                    var formatNode = new XmlNode(xmlNameCache.GetName("dc:format"))
                    {
                        Content = "application/pdf"
                    };
                    dcDescription.ChildNodes.Add(formatNode);
                    formatNode.ParentNode = dcDescription;
                }
                UpdateDublinCore(dcDescription, xmlNameCache, documentInfo);
                // The pdf schema block is found or created the same way, keyed by the xmlns:pdf
                // attribute name.
                XmlNode pdfDescription = node.SelectSingleNode("rdf:Description", "xmlns:pdf", null);
                if (pdfDescription == null)
                {
                    pdfDescription = new XmlNode(xmlNameCache.GetName("rdf:Description"))
                    {
                        Attributes = new Dictionary<XmlName, string>()
                    };
                    pdfDescription.Attributes[xmlNameCache.GetName("rdf:about")] = "";
                    pdfDescription.Attributes[xmlNameCache.GetName("xmlns:pdf")] = "http://ns.adobe.com/pdf/1.3/";
                    node.ChildNodes.Add(pdfDescription);
                    pdfDescription.ParentNode = node;
                }
                UpdatePdfSchema(pdfDescription, xmlNameCache, documentInfo);
                // The XMP basic block is found or created the same way, keyed by the xmlns:xmp
                // attribute name.
                XmlNode xmpDescription = node.SelectSingleNode("rdf:Description", "xmlns:xmp", null);
                if (xmpDescription == null)
                {
                    xmpDescription = new XmlNode(xmlNameCache.GetName("rdf:Description"))
                    {
                        Attributes = new Dictionary<XmlName, string>()
                    };
                    xmpDescription.Attributes[xmlNameCache.GetName("rdf:about")] = "";
                    xmpDescription.Attributes[xmlNameCache.GetName("xmlns:xmp")] = "http://ns.adobe.com/xap/1.0/";
                    node.ChildNodes.Add(xmpDescription);
                    xmpDescription.ParentNode = node;
                }
                UpdateXmpBasic(xmpDescription, xmlNameCache, documentInfo);
                if (pdfuaCompliant)
                {
                    // The PDF/UA part is always 1, whatever the PDF/A part is.
                    XmlNode pdfuaDescription = node.SelectSingleNode("rdf:Description", "xmlns:pdfuaid", null);
                    if (pdfuaDescription == null)
                    {
                        pdfuaDescription = new XmlNode(xmlNameCache.GetName("rdf:Description"))
                        {
                            Attributes = new Dictionary<XmlName, string>()
                        };
                        pdfuaDescription.Attributes[xmlNameCache.GetName("rdf:about")] = "";
                        pdfuaDescription.Attributes[xmlNameCache.GetName("xmlns:pdfuaid")] = "http://www.aiim.org/pdfua/ns/id/";
                        node.ChildNodes.Add(pdfuaDescription);
                        pdfuaDescription.ParentNode = node;
                    }
                    UpdatePdfUaId(pdfuaDescription, xmlNameCache);
                }
                if (pdfaCompliant)
                {
                    // An existing extension block is updated in place; otherwise the formatted
                    // template is appended as raw text.
                    XmlNode extensionDescription = node.SelectSingleNode("rdf:Description", "xmlns:pdfaExtension", null);
                    if (extensionDescription != null)
                    {
                        XmlNode pdfaIdDescription = node.SelectSingleNode("rdf:Description", "xmlns:pdfaid", null);
                        // UpdatePdfaExtension writes part and conformance into the extension block
                        // itself, so a separate pdfaid block is removed to avoid two copies; the
                        // comparison keeps it when both lookups return the same node.
                        if (pdfaIdDescription != null && pdfaIdDescription != extensionDescription)
                        {
                            node.ChildNodes.Remove(pdfaIdDescription);
                        }
                        UpdatePdfaExtension(extensionDescription, xmlNameCache);
                    }
                    else
                    {
                        // Raw nodes are added without the checks above, so a second call after
                        // this one takes the update branch, because the lookup then finds the
                        // pdfaExtension block once the packet is parsed again.
                        extensionDescription = new XmlRawNode(string.Format(PdfaExtensionSchemas, pdfaPart, pdfaConformance));
                        node.ChildNodes.Add(extensionDescription);
                        extensionDescription.ParentNode = node;
                    }
                }
                // The rebuilt packet is plain UTF-8, so any filter from a loaded stream is dropped.
                this.metadataStream[PDFNames.Filter] = null;
                this.metadataStream.InternalStream.SetLength(0L);
                // The packet header goes in before the XML, which is why the writer below omits
                // its own declaration.
                AspectType.CloneServer(this.metadataStream.InternalStream, "<?xpacket begin=\"\" id=\"W5M0MpCehiHzreSzNTczkc9d\"?>\r\n");
                var xmlWriterSettings = new System.Xml.XmlWriterSettings();
                xmlWriterSettings.Encoding = System.Text.Encoding.UTF8;
                xmlWriterSettings.Indent = true;
                // Character checking is off, so text from the document information that is not
                // valid in XML is written without an exception.
                xmlWriterSettings.CheckCharacters = false;
                xmlWriterSettings.OmitXmlDeclaration = true;
                var xmlWriter = System.Xml.XmlWriter.Create(metadataStream.InternalStream, xmlWriterSettings);
                // Only the root element is saved, so anything the loaded file held outside it is
                // not written back.
                document.Root.Save(xmlWriter);
                // Flushing pushes the writer's buffered output into the stream before the trailer
                // is appended after it.
                xmlWriter.Flush();
                AspectType.CloneServer(this.metadataStream.InternalStream, "\r\n<?xpacket end=\"w\"?>");
            }
            catch
            {
            }
        }
        /// <summary>
        /// Rewrites the Dublin Core block: title and description each become a single x-default
        /// entry, keywords become a bag, author a one-item sequence.
        /// </summary>
        private void UpdateDublinCore(XmlNode description, XmlNameCache xmlNameCache, PDFDocumentInformation documentInfo)
        {
            var titleNode = description.SelectSingleNode("dc:title");
            if (titleNode == null)
            {
                titleNode = new XmlNode(xmlNameCache.GetName("dc:title"));
                description.ChildNodes.Add(titleNode);
                titleNode.ParentNode = description;
            }
            // Clearing the children drops any other language alternatives, so only the x-default
            // entry remains.
            titleNode.ChildNodes.Clear();
            XmlNode containerNode = new XmlNode(xmlNameCache.GetName("rdf:Alt"));
            titleNode.ChildNodes.Add(containerNode);
            containerNode.ParentNode = titleNode;
            var itemNode = new XmlNode(xmlNameCache.GetName("rdf:li"));
            containerNode.ChildNodes.Add(itemNode);
            itemNode.ParentNode = containerNode;
            itemNode.Attributes = new Dictionary<XmlName, string>();
            // x-default marks the language-neutral alternative in an rdf:Alt.
            itemNode.Attributes[xmlNameCache.GetName("xml:lang")] = "x-default";
            itemNode.Content = documentInfo.Title;
            XmlNode descriptionNode = description.SelectSingleNode("dc:description");
            if (descriptionNode == null)
            {
                descriptionNode = new XmlNode(xmlNameCache.GetName("dc:description"));
                description.ChildNodes.Add(descriptionNode);
                descriptionNode.ParentNode = description;
            }
            descriptionNode.ChildNodes.Clear();
            containerNode = new XmlNode(xmlNameCache.GetName("rdf:Alt"));
            descriptionNode.ChildNodes.Add(containerNode);
            containerNode.ParentNode = descriptionNode;
            itemNode = new XmlNode(xmlNameCache.GetName("rdf:li"));
            containerNode.ChildNodes.Add(itemNode);
            itemNode.ParentNode = containerNode;
            itemNode.Attributes = new Dictionary<XmlName, string>();
            itemNode.Attributes[xmlNameCache.GetName("xml:lang")] = "x-default";
            itemNode.Content = documentInfo.Subject;
            // With empty keywords an existing dc:subject is left exactly as it was, not cleared.
            if (documentInfo.Keywords.Length > 0)
            {
                XmlNode subjectNode = description.SelectSingleNode("dc:subject");
                if (subjectNode == null)
                {
                    subjectNode = new XmlNode(xmlNameCache.GetName("dc:subject"));
                    description.ChildNodes.Add(subjectNode);
                    subjectNode.ParentNode = description;
                }
                subjectNode.ChildNodes.Clear();
                XmlNode bagNode = new XmlNode(xmlNameCache.GetName("rdf:Bag"));
                subjectNode.ChildNodes.Add(bagNode);
                bagNode.ParentNode = subjectNode;
                // Commas and semicolons both separate keywords and each entry is trimmed, so "pdf;
                // xmp,tags" gives pdf, xmp and tags; "a,,b" gives an empty middle item because
                // empty entries are kept.
                string[] keywords = documentInfo.Keywords.Split(new char[]
                {
                ',',
                ';'
                });
                for (int i = 0; i < keywords.Length; i++)
                {
                    itemNode = new XmlNode(xmlNameCache.GetName("rdf:li"));
                    bagNode.ChildNodes.Add(itemNode);
                    itemNode.ParentNode = bagNode;
                    itemNode.Content = keywords[i].Trim();
                }
            }
            // Author is stored whole as a single sequence item; it is not split like the keywords.
            XmlNode creatorNode = description.SelectSingleNode("dc:creator");
            if (creatorNode == null)
            {
                creatorNode = new XmlNode(xmlNameCache.GetName("dc:creator"));
                description.ChildNodes.Add(creatorNode);
                creatorNode.ParentNode = description;
            }
            creatorNode.ChildNodes.Clear();
            containerNode = new XmlNode(xmlNameCache.GetName("rdf:Seq"));
            creatorNode.ChildNodes.Add(containerNode);
            containerNode.ParentNode = creatorNode;
            itemNode = new XmlNode(xmlNameCache.GetName("rdf:li"));
            containerNode.ChildNodes.Add(itemNode);
            itemNode.ParentNode = containerNode;
            itemNode.Content = documentInfo.Author;
        }
        /// <summary>
        /// Overwrites pdf:Keywords and pdf:Producer, creating either element when missing.
        /// </summary>
        private void UpdatePdfSchema(XmlNode description, XmlNameCache xmlNameCache, PDFDocumentInformation documentInfo)
        {
            XmlNode keywordsNode = description.SelectSingleNode("pdf:Keywords");
            if (keywordsNode == null)
            {
                keywordsNode = new XmlNode(xmlNameCache.GetName("pdf:Keywords"));
                description.ChildNodes.Add(keywordsNode);
                keywordsNode.ParentNode = description;
            }
            // Unlike dc:subject, the keyword string is stored unsplit here, even when empty.
            keywordsNode.Content = documentInfo.Keywords;
            XmlNode producerNode = description.SelectSingleNode("pdf:Producer");
            if (producerNode == null)
            {
                producerNode = new XmlNode(xmlNameCache.GetName("pdf:Producer"));
                description.ChildNodes.Add(producerNode);
                producerNode.ParentNode = description;
            }
            producerNode.Content = documentInfo.Producer;
        }
        /// <summary>
        /// Overwrites xmp:CreatorTool, xmp:CreateDate and xmp:ModifyDate, creating each when
        /// missing.
        /// </summary>
        private void UpdateXmpBasic(XmlNode description, XmlNameCache xmlNameCache, PDFDocumentInformation documentInfo)
        {
            XmlNode creatorToolNode = description.SelectSingleNode("xmp:CreatorTool");
            if (creatorToolNode == null)
            {
                creatorToolNode = new XmlNode(xmlNameCache.GetName("xmp:CreatorTool"));
                description.ChildNodes.Add(creatorToolNode);
                creatorToolNode.ParentNode = description;
            }
            creatorToolNode.Content = documentInfo.Creator;
            XmlNode createDateNode = description.SelectSingleNode("xmp:CreateDate");
            if (createDateNode == null)
            {
                createDateNode = new XmlNode(xmlNameCache.GetName("xmp:CreateDate"));
                description.ChildNodes.Add(createDateNode);
                createDateNode.ParentNode = description;
            }
            // Both dates pass through DomainFactory.OpenIcon and the result is stored as the
            // element text.
            createDateNode.Content = DomainFactory.OpenIcon(documentInfo.CreationDate);
            XmlNode modifyDateNode = description.SelectSingleNode("xmp:ModifyDate");
            if (modifyDateNode == null)
            {
                modifyDateNode = new XmlNode(xmlNameCache.GetName("xmp:ModifyDate"));
                description.ChildNodes.Add(modifyDateNode);
                modifyDateNode.ParentNode = description;
            }
            modifyDateNode.Content = DomainFactory.OpenIcon(documentInfo.ModifyDate);
        }
        /// <summary>
        /// Declares the pdfuaid namespace on the block and sets pdfuaid:part, creating the element
        /// when absent.
        /// </summary>
        private void UpdatePdfUaId(XmlNode description, XmlNameCache xmlNameCache)
        {
            EnsureNamespace(description, "pdfuaid", "http://www.aiim.org/pdfua/ns/id/", xmlNameCache);
            XmlNode partNode = SetChildContent(description, "pdfuaid:part", "1", xmlNameCache);
        }
        /// <summary>
        /// Makes sure the extension block declares the pdfaid, pdfaSchema and pdfaProperty
        /// prefixes, then writes the current part and conformance into it; an existing
        /// pdfaExtension:schemas element keeps its content, and one is added empty only when
        /// missing.
        /// </summary>
        private void UpdatePdfaExtension(XmlNode description, XmlNameCache xmlNameCache)
        {
            EnsureNamespace(description, "pdfaid", "http://www.aiim.org/pdfa/ns/id/", xmlNameCache);
            EnsureNamespace(description, "pdfaSchema", "http://www.aiim.org/pdfa/ns/schema#", xmlNameCache);
            EnsureNamespace(description, "pdfaProperty", "http://www.aiim.org/pdfa/ns/property#", xmlNameCache);
            XmlNode partNode = SetChildContent(description, "pdfaid:part", pdfaPart, xmlNameCache);
            XmlNode conformanceNode = SetChildContent(description, "pdfaid:conformance", pdfaConformance, xmlNameCache);
            XmlNode schemasNode = GetOrCreateChild(description, "pdfaExtension:schemas", xmlNameCache);
        }
        /// <summary>
        /// Sets the xmlns attribute when it is absent or holds another URI; when the URI already
        /// matches, nothing changes.
        /// </summary>
        private void EnsureNamespace(XmlNode node, string prefix, string namespaceUri, XmlNameCache xmlNameCache)
        {
            XmlName name = xmlNameCache.GetName("xmlns:" + prefix);
            if (node.Attributes.ContainsKey(name))
            {
                if (node.Attributes[name] != namespaceUri)
                {
                    node.Attributes[name] = namespaceUri;
                    return;
                }
            }
            else
            {
                node.Attributes[name] = namespaceUri;
            }
        }
        /// <summary>
        /// Returns the first child with the given name, or appends a new empty one at the end of
        /// the parent's children.
        /// </summary>
        private XmlNode GetOrCreateChild(XmlNode parent, string childName, XmlNameCache xmlNameCache)
        {
            XmlNode xmlNode = parent.SelectSingleNode(childName);
            if (xmlNode == null)
            {
                xmlNode = new XmlNode(xmlNameCache.GetName(childName));
                parent.ChildNodes.Add(xmlNode);
                xmlNode.ParentNode = parent;
            }
            return xmlNode;
        }
        /// <summary>
        /// Overwrites the text of the named child, creating it when absent, and returns the node.
        /// </summary>
        private XmlNode SetChildContent(XmlNode parent, string childName, string content, XmlNameCache xmlNameCache)
        {
            XmlNode xmlNode = GetOrCreateChild(parent, childName, xmlNameCache);
            xmlNode.Content = content;
            return xmlNode;
        }
    }
}
