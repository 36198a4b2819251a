/*
 * Reads a PDF from a seekable stream into COS objects. It finds the header and the last startxref,
 * then walks every cross-reference section into m_xrefEntries, covering classic tables and xref
 * streams and following Prev and XRefStm. Objects are then loaded on demand through ExitDisk,
 * which caches each object on its xref entry. When the xref data is unusable, AttachBitmap
 * rebuilds the table and a trailer by scanning the file for object headers. FreeClient or
 * AttachBitmap must run before the other methods, which read m_trailers[0] or m_xrefEntries, and
 * RebuildProcess must run before the catalog-based methods, which read m_document. The reader
 * position, the parser and the 1 MiB m_buffer are shared by every method, so each load seeks
 * before it parses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Security;
using GARSALIX.Components.PDF4NET.Core.Exceptions;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// One instance reads one stream, and every method moves the same reader position and writes
    /// the same buffer, so calls on one instance cannot run at the same time.
    /// </summary>
    class PaneScope
    {
        /// <summary>
        /// The default PaneInvoker value; the parsing loops compare a token against it wherever a
        /// number is expected (object number, subsection count, offset, generation).
        /// </summary>
        const PaneInvoker NumberToken = default(PaneInvoker);

        ResourceOptions m_reader;
        IconTree m_parser;
        /// <summary>
        /// Starts as a BuilderService while the Encrypt dictionary is being read, and is replaced
        /// by the standard handler in Change or ExtractContext; later object and stream loads pass
        /// it on.
        /// </summary>
        PDFSecurityHandler m_securityHandler;
        /// <summary>
        /// The three characters after %PDF- in the header, set by FormatControl.
        /// </summary>
        string m_version;
        /// <summary>
        /// The offset read after the last startxref keyword; a value of 0 or less makes FreeClient
        /// fail.
        /// </summary>
        long m_startxref;
        /// <summary>
        /// Set once, by the first cross-reference section DeleteQueue parses, so m_xrefOffsetType
        /// describes only that section.
        /// </summary>
        bool m_hybrid;
        /// <summary>
        /// False when the first section parsed is a classic xref table, true when it is an xref
        /// stream.
        /// </summary>
        bool m_xrefOffsetType;
        /// <summary>
        /// Trailers in the order they are added: ListWindow adds the section at startxref first, so
        /// index 0 is the main trailer, while AttachBitmap inserts at 0 so that the last trailer
        /// found in the file comes first.
        /// </summary>
        List<PDFCosStream> m_trailers;
        PageStack m_document;
        /// <summary>
        /// The catalog's OCProperties dictionary, set by HideMenuItem and exposed by SaveReference.
        /// </summary>
        PDFCosDictionary m_acroform;
        /// <summary>
        /// The catalog's AcroForm dictionary, set by ListAssistant and exposed by SelectLine.
        /// </summary>
        PDFCosDictionary m_resources;
        PDFCosDictionaryContainer m_Info;
        /// <summary>
        /// Indexed by object number. Each entry caches its loaded object in ReferencedObject, so
        /// ExitDisk parses an object only once; the array is grown by EnsureXrefCapacity and never
        /// shrunk.
        /// </summary>
        PDFXrefEntry[] m_xrefEntries;
        /// <summary>
        /// Page leaves collected by the page-tree walks: CollectPageKids may add kid entries that
        /// are still indirect references, while CleanVector adds loaded dictionaries.
        /// </summary>
        List<PDFCosObject> m_pages;
        /// <summary>
        /// The OriginalObjectNumber of each leaf in the order found, so SearchReference can map an
        /// object number back to a page index.
        /// </summary>
        List<long> m_origPages;
        /// <summary>
        /// Offsets already handed to ListWindow, so a Prev chain that points back to a section
        /// already seen ends instead of recursing forever.
        /// </summary>
        HashSet<long> m_visitedXrefOffsets = new HashSet<long>();
        /// <summary>
        /// The page count from the page-tree root's Count, set by ToggleMethod; UpdateResource,
        /// PublishAssistant and DetachActivity check page numbers against it.
        /// </summary>
        int m_pagesCount = 0;
        /// <summary>
        /// A 1 MiB scratch buffer shared by the tokenizer, header and trailer reads and object
        /// parsing. Nested loads reuse it, so its contents hold only until the next read.
        /// </summary>
        byte[] m_buffer = new byte[1048576];
        internal PaneScope(System.IO.Stream stream)
        {
            // The parser reads through m_reader, so any Seek on m_reader decides where the next
            // parse starts.
            m_reader = new ResourceOptions(stream);
            m_parser = new IconTree(m_reader);
            m_trailers = new List<PDFCosStream>();
            m_pages = new List<PDFCosObject>();
            m_origPages = new List<long>();
        }

        /// <summary>
		///  Sets up the security handler from the encryption dictionary of the trailer.
		/// </summary>
		internal void Change(string password)
		{
            // The main trailer supplies both the Encrypt entry and the ID array.
            if(m_trailers.Count == 0)
                throw new PDFInvalidDataException("The PDF document has no trailers.");
            PDFCosDictionary encrypt = null;
            // A BuilderService handler goes in first because the Encrypt dictionary has to be read
            // before the real key exists.
            m_securityHandler = new BuilderService();
            // Encrypt may be an indirect reference or a direct dictionary; both forms lead to the
            // same code below.
            PDFCosIndirectReference encryptRef = m_trailers[0][PDFNames.Encrypt] as PDFCosIndirectReference;
            if (encryptRef != null)
                encrypt = this.ExitDisk(encryptRef, m_securityHandler, true, string.Empty) as PDFCosDictionary;
            else
                encrypt = m_trailers[0][PDFNames.Encrypt] as PDFCosDictionary;
            // Without an Encrypt entry, the BuilderService handler stays in place and the parser's
            // handler is left unchanged.
            if (encrypt != null)
            {
                // References nested inside the Encrypt dictionary are resolved before the handler
                // is built from it.
                ResolveReferences(encrypt, false);
                byte[]  ID = null;
                PDFCosArray arrID = m_trailers[0][PDFNames.ID] as PDFCosArray;
                // Only the first element of the ID array is used; without an ID array, null is
                // passed to SelectLine.
                if(arrID != null)
                    ID = ((PDFCosString)arrID[0]).BinaryValue;
                m_securityHandler = PDFStandardSecurityHandler.SelectLine(encrypt, ID, password);
                // The parser gets the same handler through ConnectAssistant, so objects it parses
                // afterwards are read with the document's key.
                m_parser.ConnectAssistant = m_securityHandler;
            }
		}
        /// <summary>
        /// Tests whether a password is correct or not.
        /// (meant to work only for standard security handler)
        /// (returns true if password is correct for current document, 
        /// and false if it is not (exception thrown for other errors))
        /// </summary>
        internal bool ExtractContext(string password, int passwordType)       //1 for user password, 2 for owner password
        {
            // Starts true, so a trailer without an indirect Encrypt entry, or a passwordType other
            // than 1 or 2, reports the password as correct.
            bool passwordIsCorrect = true;

            // m_securityHandler is replaced as a side effect and keeps the handler built from this
            // password after the method returns.
            m_securityHandler = new BuilderService();
            PDFCosIndirectReference encryptRef = m_trailers[0][PDFNames.Encrypt] as PDFCosIndirectReference;
            if (encryptRef != null)
            {
                PDFCosDictionaryContainer encrypt = this.ExitDisk(encryptRef, m_securityHandler, true, string.Empty) as PDFCosDictionaryContainer;
                if (encrypt != null)
                {
                    ResolveReferences(encrypt, false);
                    // This path needs the trailer's ID array: its first element is cast straight
                    // to PDFCosString.
                    byte[] ID = ((PDFCosString)((PDFCosArray)m_trailers[0][PDFNames.ID])[0]).BinaryValue;
                    byte[] computedKey, computedValue
                    , userKey, ownerKey, extraKey;
                    // UpdateTextFile returns the handler together with the computed values;
                    // passwordType picks which handler check compares them, ToggleToolbox for 1
                    // and SaveReference for 2.
                    m_securityHandler = PDFStandardSecurityHandler.UpdateTextFile(encrypt, ID, password
                        , out computedKey, out computedValue, out userKey, out ownerKey, out extraKey);
                    switch (passwordType)
                    {
                        case 1:
                            passwordIsCorrect = ((PDFStandardSecurityHandler)m_securityHandler).ToggleToolbox(computedKey, computedValue);
                            break;
                        case 2:
                            passwordIsCorrect = ((PDFStandardSecurityHandler)m_securityHandler).SaveReference(computedKey, computedValue);
                            break;
                        default:
                            break;
                    }
                }
            }
            return passwordIsCorrect;
        }
        internal void RebuildProcess()
        {
            // Requires a parsed trailer, and Root must be an indirect reference; a direct catalog
            // dictionary is rejected.
            PDFCosIndirectReference rootRef = m_trailers[0][PDFNames.Root] as PDFCosIndirectReference;
            if (rootRef == null)
                throw new PDFInvalidDataException("The root reference is not defined.");
            PDFCosDictionaryContainer root = ExitDisk(rootRef, m_securityHandler, true, string.Empty) as PDFCosDictionaryContainer;
            if (root == null)
                throw new PDFInvalidDataException("The root reference is not valid.");

            // The catalog is wrapped in a PageStack that takes over the container's object number
            // as both its current and its original number.
            m_document = new PageStack(root);
            m_document.CopyOptions = root.CopyOptions;
            m_document.OriginalObjectNumber = root.CopyOptions;	
            // Storing the PageStack on the catalog's xref entry makes later ExitDisk calls for the
            // root return this object instead of parsing a new copy.
            m_xrefEntries[root.CopyOptions].ReferencedObject = m_document;
        }
        internal void HideMenuItem()
        {
            // Optional content properties may be direct or indirect. When indirect, the loaded
            // dictionary is kept in m_acroform but not written back into the catalog.
            m_acroform = m_document[PDFNames.OCProperties] as PDFCosDictionary;
            if (m_acroform == null)
            {
                PDFCosIndirectReference ocpropsRef = m_document[PDFNames.OCProperties] as PDFCosIndirectReference;
                if (ocpropsRef != null)
                    m_acroform = ExitDisk(ocpropsRef, m_securityHandler, true, string.Empty) as PDFCosDictionary;
            }

            if (m_acroform != null)
            {
                // The default configuration D, and its ON, OFF and Locked arrays, are each loaded
                // once when indirect and written back into their parent, so later readers see
                // direct objects; missing entries are left alone.
                PDFCosDictionary defaultConfig = m_acroform[PDFNames.D] as PDFCosDictionary;
                if (defaultConfig == null)
                {
                    PDFCosIndirectReference ocpropRef = m_acroform[PDFNames.D] as PDFCosIndirectReference;
                    if (ocpropRef != null)
                    {
                        defaultConfig = ExitDisk(ocpropRef, m_securityHandler, true, string.Empty) as PDFCosDictionary;
                        if (defaultConfig != null)
                            m_acroform[PDFNames.D] = defaultConfig;
                    }
                }
                if (defaultConfig != null)
                {
                    PDFCosArray ON = defaultConfig[PDFNames.ON] as PDFCosArray;
                    if (ON == null)
                    {
                        PDFCosIndirectReference onref = defaultConfig[PDFNames.ON] as PDFCosIndirectReference;
                        if (onref != null)
                        {
                            ON = ExitDisk(onref, m_securityHandler, true, string.Empty) as PDFCosArray;
                            if (ON != null)
                                defaultConfig[PDFNames.ON] = ON;
                        }
                    }
                    PDFCosArray OFF = defaultConfig[PDFNames.OFF] as PDFCosArray;
                    if (OFF == null)
                    {
                        PDFCosIndirectReference offref = defaultConfig[PDFNames.OFF] as PDFCosIndirectReference;
                        if (offref != null)
                        {
                            OFF = ExitDisk(offref, m_securityHandler, true, string.Empty) as PDFCosArray;
                            if (OFF != null)
                                defaultConfig[PDFNames.OFF] = OFF;
                        }
                    }
                    PDFCosArray Locked = defaultConfig[PDFNames.Locked] as PDFCosArray;
                    if (Locked == null)
                    {
                        PDFCosIndirectReference lockedref = defaultConfig[PDFNames.Locked] as PDFCosIndirectReference;
                        if (lockedref != null)
                        {
                            Locked = ExitDisk(lockedref, m_securityHandler, true, string.Empty) as PDFCosArray;
                            if (Locked != null)
                                defaultConfig[PDFNames.Locked] = Locked;
                        }
                    }
                }
            }

        }

        internal void ListAssistant()
        {
            // The AcroForm follows the same pattern: the form dictionary goes into m_resources,
            // then its DR resources and DR's Font dictionary are made direct.
            m_resources = m_document[PDFNames.AcroForm] as PDFCosDictionary;
            if (m_resources == null)
            {
                PDFCosIndirectReference acrofRef = m_document[PDFNames.AcroForm] as PDFCosIndirectReference;
                if (acrofRef != null)
                    m_resources = ExitDisk(acrofRef, m_securityHandler, true, string.Empty) as PDFCosDictionary;
            }

            if (m_resources != null)
            {
                PDFCosDictionary DR = m_resources[PDFNames.DR] as PDFCosDictionary;
                if (DR == null)
                {
                    PDFCosIndirectReference drref = m_resources[PDFNames.DR] as PDFCosIndirectReference;
                    if (drref != null)
                    {
                        DR = ExitDisk(drref, m_securityHandler, true, string.Empty) as PDFCosDictionary;
                        if (DR != null)
                            m_resources[PDFNames.DR] = DR;
                    }
                }
                if (DR != null)
                {
                    PDFCosDictionary font = DR[PDFNames.Font] as PDFCosDictionary;
                    if (font == null)
                    {

                        PDFCosIndirectReference fontref = DR[PDFNames.Font] as PDFCosIndirectReference;
                        if (fontref != null)
                        {
                            font = ExitDisk(fontref, m_securityHandler, true, string.Empty) as PDFCosDictionary;
                            if (font != null)
                                DR[PDFNames.Font] = font;
                        }
                    }
                    // The fonts under DR are resolved without the renumbering that
                    // ResolveReferences applies when its flag is true.
                    if (font != null)
                        ResolveReferences(font, false);
                }
            }
        }

        internal void SearchCommand()
        {
            // Info is read only when it is an indirect reference; a direct Info dictionary leaves
            // m_Info null.
            PDFCosIndirectReference infoRef = m_trailers[0][PDFNames.Info] as PDFCosIndirectReference;
            if (infoRef != null)
                m_Info = ExitDisk(infoRef, m_securityHandler, true, string.Empty) as PDFCosDictionaryContainer;
        }
        /// <summary>
        /// Rebuilds m_pages from scratch. CollectPageKids first makes intermediate kids direct, its
        /// page list is then discarded, and CleanVector walks the tree again, adding every leaf to
        /// m_pages and m_origPages. Pages must already be a dictionary in the catalog, which is how
        /// ToggleMethod stores it.
        /// </summary>
        internal void DeletePath()
        {
            PDFCosDictionary pages = m_document[PDFNames.Pages] as PDFCosDictionary;
            CollectPageKids(pages);
            m_pages.Clear();
            CleanVector(pages);
        }        
        /// <summary>
        /// Resolves the root of the page tree and reads the page count.
        /// </summary>
        internal PDFCosDictionary ToggleMethod()
        {
            // The catalog's Pages entry must still be an indirect reference, so a second call,
            // after the entry has been replaced by the loaded dictionary, throws.
            PDFCosIndirectReference reference = m_document[PDFNames.Pages] as PDFCosIndirectReference;
            if (reference == null)
            {
                throw new PDFInvalidDataException("Invalid page tree root reference in Catalog object.");
            }
            PDFCosDictionaryContainer stream = null;
            PDFCosObject obj = ExitDisk(reference, m_securityHandler, true, string.Empty);
            // Only a plain dictionary or a container (Cos) is accepted as the root of the page
            // tree.
            if (obj == null || (obj.Type != PDFCosObjectType.Dictionary && obj.Type != PDFCosObjectType.Cos))
            {
                throw new PDFInvalidDataException("Invalid page tree root reference in Catalog object.");
            }
            if (obj.Type == PDFCosObjectType.Dictionary)
            {
                // A plain dictionary is wrapped in a container carrying the reference's object
                // number, so page-tree code can read OriginalObjectNumber from it.
                stream = new PDFCosDictionaryContainer((PDFCosDictionary)obj);
                stream.CopyOptions = reference.ObjectNumber;
                stream.OriginalObjectNumber = reference.ObjectNumber;
            }
            else
            {
                stream = (PDFCosDictionaryContainer)obj;
            }
            // The loaded root replaces the reference in the catalog, which the later page-tree
            // walks rely on when they cast Pages to a dictionary.
            m_document[PDFNames.Pages] = stream;

            // An indirect Count is loaded and stored directly before it is read.
            if (stream[PDFNames.Count] != null)
                if (stream[PDFNames.Count].Type == PDFCosObjectType.IndirectReference)
                {
                    PDFCosObject obj2 = ExitDisk((PDFCosIndirectReference)stream[PDFNames.Count], m_securityHandler);

                    stream[PDFNames.Count] = obj2;
                }

            // A missing Count gives 0 pages, and then every page-number check rejects every page
            // number.
            m_pagesCount = stream.ExitDisk("Count", 0);

            return stream;
        }

        /// <summary>
        /// Makes intermediate page-tree nodes direct and collects leaf kids into m_pages. A node
        /// whose kids count differs from its Count is taken to have nested nodes, so each kid is
        /// loaded, stored in place and descended into. A node with exactly as many kids as its
        /// Count has its kids appended as they are, possibly still as references. Example: Count 5
        /// with two kids recurses; Count 3 with three kids appends all three.
        /// </summary>
        void CollectPageKids(PDFCosDictionary pages)
        {
            // A marker key on the node stops a tree that links back to an ancestor from recursing
            // forever; the marker is removed again before returning.
            if (pages["pdftron.Common.PDFTronPageTreeProcessed"] != null)
                return;
            pages["pdftron.Common.PDFTronPageTreeProcessed"] = PDFCosNull.ProcessConfig;
            PDFCosArray kids = pages[PDFNames.Kids] as PDFCosArray;
            if (kids == null)
            {
                PDFCosIndirectReference reference = pages[PDFNames.Kids] as PDFCosIndirectReference;
                if (reference != null)
                    kids = ExitDisk(reference, m_securityHandler, true, string.Empty) as PDFCosArray;
            }

            int count = pages.ExitDisk("Count", 0);

            if (kids != null)
            {
                if (kids.Length != count)
                {
                    for (int i = 0; i < kids.Length; i++)
                    {
                        PDFCosIndirectReference reference = kids[i] as PDFCosIndirectReference;
                        if (reference != null)
                        {
                            PDFCosObject obj = ExitDisk(reference, m_securityHandler, true, string.Empty);
                            if (obj != null)
                            {
                                kids[i] = obj;
                                CollectPageKids(obj as PDFCosDictionaryContainer);
                            }
                        }
                    }
                    kids.SaveReference = false;
                }
                else
                {
                    for (int i = 0; i < kids.Length; i++)
                    {
                        m_pages.Add(kids[i]);
                    }
                }
            }
            pages.ClearResource("pdftron.Common.PDFTronPageTreeProcessed");
            pages.SaveReference = false;
        }

        /// <summary>
        /// Resolves the page tree in place and collects its leaves. Each kid and the Parent entry
        /// are replaced by loaded dictionaries, and a node without Kids is a page, which goes into
        /// m_pages with its OriginalObjectNumber in m_origPages. A kid that does not load as a
        /// dictionary is removed, and Count is lowered in this node and every ancestor.
        /// </summary>
        internal void CleanVector(PDFCosDictionary pages)
        {
            if (pages["pdftron.Common.PDFTronPageTreeProcessed"] != null)
                return;
            pages["pdftron.Common.PDFTronPageTreeProcessed"] = PDFCosNull.ProcessConfig;
            PDFCosArray kids = pages[PDFNames.Kids] as PDFCosArray;
            if (kids == null)
            {
                PDFCosIndirectReference reference = pages[PDFNames.Kids] as PDFCosIndirectReference;
                if (reference != null)
                    kids = ExitDisk(reference, m_securityHandler, true, string.Empty) as PDFCosArray;
            }
            // Parent is made direct so that the Count fix-up below, and the Inherit methods'
            // second walk, can climb the tree through dictionaries.
            PDFCosIndirectReference parentRef = pages[PDFNames.Parent] as PDFCosIndirectReference;
            if (parentRef != null)
                pages[PDFNames.Parent] = ExitDisk(parentRef, m_securityHandler, true, string.Empty);

            if (kids != null)
            {
                for (int i = 0; i < kids.Length; i++)
                {
                    PDFCosDictionary dictionary = kids[i] as PDFCosDictionary;
                    if (dictionary == null)
                    {
                       PDFCosIndirectReference reference = kids[i] as PDFCosIndirectReference;
                        if (reference != null)
                            dictionary = ExitDisk(reference, m_securityHandler, true, string.Empty) as PDFCosDictionary;
                    }
                    if (dictionary != null)
                    {
                        kids[i] = dictionary;
                        CleanVector(dictionary as PDFCosDictionaryContainer);
                    }
                    else
                    {
                        // i is lowered so the element that moves into slot i after RemoveAt is not
                        // skipped.
                        kids.RemoveAt(i);
                        i--;
                        PDFCosDictionary dict = pages;
                        PDFCosDictionary parent = pages;
                        // Climbs from this node through Parent, lowering each non-zero Count by
                        // one. Example: a dropped kid under a node with Count 4, whose root has
                        // Count 10, leaves 3 and 9.
                        while (dict != null)
                        {
                            int tagValue = dict.ExitDisk(PDFNames.Count, 0);
                            if (0 != tagValue)
                            {
                                tagValue--;
                                dict[PDFNames.Count] = new PDFCosNumber(tagValue);
                            }
                            parent = dict[PDFNames.Parent] as PDFCosDictionary;
                            if (parent == null)
                            {
                                PDFCosIndirectReference reference = dict[PDFNames.Parent] as PDFCosIndirectReference;
                                if (reference != null)
                                    parent = ExitDisk(reference, m_securityHandler, true, string.Empty) as PDFCosDictionary;
                            }
                            dict = parent;
                        }

                    }
                }
                kids.SaveReference = false;
            }
            else
            {
                m_pages.Add(pages);
                // A leaf must be a container here, since its original object number is read
                // through a cast.
                m_origPages.Add(((PDFCosDictionaryContainer)pages).OriginalObjectNumber);
            }
            pages.ClearResource("pdftron.Common.PDFTronPageTreeProcessed");
            pages.SaveReference = false;
        }
        internal void IncreaseComponent()
        {
            PDFCosDictionary pages = m_document[PDFNames.Pages] as PDFCosDictionary;
            IncreaseComponent(pages);
        }
        /// <summary>
        /// Loads the top node's kids in place and hands each loaded kid to CleanVector, which adds
        /// the leaves to both m_pages and m_origPages; a top node without Kids is recorded only in
        /// m_origPages.
        /// </summary>
        void IncreaseComponent(PDFCosDictionary pages)
        {
            if (pages["pdftron.Common.PDFTronPageTreeProcessed"] != null)
                return;
            pages["pdftron.Common.PDFTronPageTreeProcessed"] = PDFCosNull.ProcessConfig;
            PDFCosArray kids = pages[PDFNames.Kids] as PDFCosArray;
            if (kids == null)
            {
                PDFCosIndirectReference reference = pages[PDFNames.Kids] as PDFCosIndirectReference;
                if (reference != null)
                    kids = ExitDisk(reference, m_securityHandler, true, string.Empty) as PDFCosArray;
            }

            if (kids != null)
            {
                for (int i = 0; i < kids.Length; i++)
                {

                    PDFCosDictionary dictionary = kids[i] as PDFCosDictionary;
                    if (dictionary == null)
                    {
                       PDFCosIndirectReference reference = kids[i] as PDFCosIndirectReference;
                        if (reference != null)
                            dictionary = ExitDisk(reference, m_securityHandler, true, string.Empty) as PDFCosDictionary;
                    }
                    if (dictionary != null)
                    {
                        kids[i] = dictionary;
                        CleanVector(dictionary as PDFCosDictionaryContainer);
                    }
                }
                kids.SaveReference = false;
            }
            else
            {
                m_origPages.Add(((PDFCosDictionaryContainer)pages).OriginalObjectNumber);
            }
            pages.ClearResource("pdftron.Common.PDFTronPageTreeProcessed");
            pages.SaveReference = false;
        }
        // Loads every object listed in the xref table that is not loaded yet; free entries get 'PDFCosNull' as referenced object.
        internal void OpenToolbar()
        {
            for (int i = 0; i < m_xrefEntries.Length; i++)
            {
                if (m_xrefEntries[i] != null)
                {
                    if (m_xrefEntries[i].ReferencedObject == null)
                    {
                        switch (m_xrefEntries[i].Type)
                        {
                            // 'n': parse the object at its file offset. A stream whose data was
                            // not read, because its Length is an indirect reference, gets its data
                            // read here.
                            case 'n':
                                {
                                    m_reader.Seek(m_xrefEntries[i].Offset, System.IO.SeekOrigin.Begin);
                                    m_xrefEntries[i].ReferencedObject = m_parser.ClonePackage(m_buffer, true, string.Empty);


                                    PDFCosStream stream = m_xrefEntries[i].ReferencedObject as PDFCosStream;
                                    // if stream and offset in streamData for streamData is set - load data.
                                    if (stream != null && stream.InsertEmulator > 0)
                                    {
                                        if (stream.InternalStream == null)
                                        {
                                            PDFCosIndirectReference pdfLengthReferece = stream[PDFNames.Length] as PDFCosIndirectReference;
                                            if (pdfLengthReferece != null)
                                            {
                                                PDFCosNumber pdfLength = ExitDisk(pdfLengthReferece, m_securityHandler, true, string.Empty) as PDFCosNumber;
                                                // When the Length reference does not resolve to a
                                                // number, width × height × 3 bytes is used; for
                                                // example, Width 100 and Height 50 give 15000, and
                                                // without Width or Height the length is 0.
                                                if (pdfLength == null)
                                                {
                                                    int width = stream.ExitDisk(PDFNames.Width, 0);
                                                    int height = stream.ExitDisk(PDFNames.Height, 0);
                                                    pdfLength = new PDFCosNumber(width * height * 3);
                                                }
                                                // The reader must be at the start of the stream data
                                                // before InsertPackage reads the given number of
                                                // bytes.
                                                m_reader.Seek(stream.InsertEmulator, System.IO.SeekOrigin.Begin);
                                                stream.InternalStream = m_parser.InsertPackage((int)pdfLength.Value, (int)stream.CopyOptions, (int)stream.ViewEditor, m_securityHandler, m_buffer);
                                            }
                                        }
                                    }
                                }break;

                            // 'o': the entry's Offset holds the number of the object stream that
                            // contains the object; loading that stream fills the entries of the
                            // objects inside it.
                            case 'o':
                                {
                                    PDFCosIndirectReference streamReference = new PDFCosIndirectReference((int)m_xrefEntries[i].Offset, 0);
                                    PDFCosStream objectStream = ExitDisk(streamReference, m_securityHandler, true, string.Empty) as PDFCosStream;
                                    if (objectStream != null)
                                    {
                                        LoadObjectStream(objectStream, i);
                                    }
                                }break;
                            case 'f':
                                {
                                    // Free entries get the shared null object, so they count as
                                    // loaded and are not revisited.
                                    m_xrefEntries[i].ReferencedObject = PDFCosNull.ProcessConfig;
                                }break;
                        }
                    }
                }
            }
        }
        // Loads all objects of the xref table; streams without a usable length get it from the object offsets.
        internal void ShowDialog()
        {
            // Streams whose data is still missing or empty after parsing, keyed by xref index,
            // kept for the length recovery that follows the first loop.
            Dictionary<int, PDFCosStream> streams = new Dictionary<int, PDFCosStream>();
            // Loads all xref references.
            for (int i = 0; i < m_xrefEntries.Length; i++)
            {
                if (m_xrefEntries[i] != null)
                {
                    if (m_xrefEntries[i].ReferencedObject == null)
                    {
                        switch (m_xrefEntries[i].Type)
                        {
                            case 'n':
                                m_reader.Seek(m_xrefEntries[i].Offset, System.IO.SeekOrigin.Begin);
                                m_xrefEntries[i].ReferencedObject = m_parser.ClonePackage(m_buffer, true, string.Empty);

                                PDFCosStream stream = m_xrefEntries[i].ReferencedObject as PDFCosStream;
                                if (stream == null)
                                    break;
                                // Only streams with a positive data start (InsertEmulator) and no
                                // non-empty data are queued.
                                if (stream.InsertEmulator <= 0)
                                    break;
                                if (stream.InternalStream != null)
                                {
                                    if (stream.InternalStream.Length != 0)
                                    {
                                        break;
                                    }
                                }
                                streams[i] = stream;
                                break;
                            case 'o':
                                PDFCosIndirectReference streamReference = new PDFCosIndirectReference((int)m_xrefEntries[i].Offset, 0);
                                PDFCosStream objectStream = ExitDisk(streamReference, m_securityHandler, true, string.Empty) as PDFCosStream;
                                if (objectStream == null)
                                    break;
                                // An object stream whose data is unread gets it here through its
                                // indirect Length, and is then dropped from the pending set
                                // because it no longer needs a computed length.
                                if(objectStream.InternalStream == null)
                                {
                                    PDFCosIndirectReference pdfLengthReferece = objectStream[PDFNames.Length] as PDFCosIndirectReference;
                                    if (pdfLengthReferece != null)
                                    {
                                        PDFCosNumber pdfLength = ExitDisk(pdfLengthReferece, m_securityHandler, true, string.Empty) as PDFCosNumber;
                                        if (pdfLength != null)
                                        {
                                            m_reader.Seek(objectStream.InsertEmulator, System.IO.SeekOrigin.Begin);
                                            objectStream.InternalStream = m_parser.InsertPackage((int)pdfLength.Value, (int)objectStream.CopyOptions, (int)objectStream.ViewEditor, m_securityHandler, m_buffer);
                                            streams.Remove((int)objectStream.OriginalObjectNumber);
                                        }
                                    }
                                }

                                // An object stream still without data is skipped, leaving the
                                // objects inside it unloaded.
                                if (objectStream.InternalStream == null)
                                    break;
                                LoadObjectStream(objectStream, i);
                               
                                break;
                            case 'f':
                                m_xrefEntries[i].ReferencedObject = PDFCosNull.ProcessConfig;
                                break;
                        }
                    }
                }
            }

            // Loads streams with unspecified length.
            if (streams.Count > 0)
            {
                // Each entry's Offset sorted ascending; these serve as the possible ends of stream
                // data.
                long[] offsets = GetSortedOffsets();

                foreach (KeyValuePair<int, PDFCosStream> kvp in streams)
                {
                    PDFCosStream stream = kvp.Value;
                    string typeStr = stream.AllocateVector("Type", string.Empty);
                    PDFCosNumber lengthNum = null;
                    PDFCosIndirectReference lengthRef = stream[PDFNames.Length] as PDFCosIndirectReference;
                    if (lengthRef != null)
                    {
                        lengthNum = ExitDisk(lengthRef, m_securityHandler, true, string.Empty) as PDFCosNumber;
                        // A Length reference that does not resolve becomes 0, which triggers the
                        // offset-based computation below; a direct Length that is not a number
                        // leaves lengthNum null, and the stream is left untouched.
                        if(lengthNum == null)
                            lengthNum = new PDFCosNumber(0);
                    }
                    else
                        lengthNum = stream[PDFNames.Length] as PDFCosNumber;


                    if (lengthNum != null)
                    {
                        // A zero length is calculated from the offset of the next object in the file.
                        bool lengthIsFound = false;
                        // The reader is placed at the data start before any length is known,
                        // because InsertPackage reads from the current position.
                        m_reader.Seek(stream.InsertEmulator, System.IO.SeekOrigin.Begin);
                        int length = (int)lengthNum.Value;

                        // With length 0, the data is taken to run up to the next larger offset in
                        // the table, or to the end of the file when no offset is larger.
                        if (length == 0)
                        {
                            long offset = m_xrefEntries[kvp.Key].Offset;
                            int offsetIndex = Array.IndexOf(offsets, offset);

                            if (offsetIndex != -1)
                            {
                                // Moves past every offset equal to this object's own and stops on
                                // the first larger one. Example: offsets [0, 0, 15, 120, 480], an
                                // entry at 120 and data starting at 140: the index moves from 3 to
                                // 4, so length = 480 − 140 = 340.
                                for (; offsetIndex < offsets.Length && offsets[offsetIndex] == offset; ++offsetIndex)
                                {
                                }

                                if (offsetIndex == offsets.Length)
                                    length = (int)(m_parser.UncheckAssembly.Length - stream.InsertEmulator);
                                else
                                    length = (int)(offsets[offsetIndex] - stream.InsertEmulator);
                                lengthIsFound = true;
                            }
                        }
                        // A computed length of zero or less leaves the stream with an empty
                        // PDFBlockStream.
                        if (length > 0)
                        {
                            stream.InternalStream = m_parser.InsertPackage(length, (int)stream.CopyOptions, (int)stream.ViewEditor, m_securityHandler, m_buffer);
                            // Only a length computed from offsets is trimmed, and XRef streams are
                            // not trimmed at all; the computed span also covers the endstream
                            // keyword and anything up to the next object.
                            if (typeStr != "XRef"  && lengthIsFound)
                            {
                                // stream length is determined by calculating the data offsets, 
                                // and the offsets may include 'trailing whitespace'
                                // we removes them
                                byte[] endStreamTag = new byte[] { (byte)'e', (byte)'n', (byte)'d', (byte)'s', (byte)'t', (byte)'r', (byte)'e', (byte)'a', (byte)'m' };

                                byte[] dst = new byte[endStreamTag.Length];
                                if (stream.InternalStream.Length > endStreamTag.Length)
                                {
                                    long cnt = stream.InternalStream.Length - endStreamTag.Length;
                                    // Scans back from the last position where the 9-byte tag fits.
                                    // When the tag starts at p, the data is cut to p bytes; for
                                    // example, a tag at 322 keeps bytes 0 to 321. Position 0 is
                                    // not checked, and with no match cnt reaches 0 and the data
                                    // keeps its full length.
                                    for (; cnt > 0; --cnt)
                                    {
                                        stream.InternalStream.Position = cnt;
                                        int count = stream.InternalStream.Read(dst, 0, dst.Length);
                                        if (IconFactory.FreePciture(endStreamTag, 0, dst, 0, endStreamTag.Length))
                                            break;
                                    }
                                    if (cnt > 0)
                                        stream.InternalStream.SetLength(cnt);
                                }
                            }
                        }
                        else
                            stream.InternalStream = new PDFBlockStream();
                    }
                }
            }
        }
        /// <summary>
        /// Every non-null entry contributes its Offset, whatever its type, and each empty slot
        /// contributes a 0 at the front after sorting.
        /// </summary>
        long[] GetSortedOffsets()
        {
            long[] offsets = new long[m_xrefEntries.Length];
            for (int i = 0; i < m_xrefEntries.Length; i++)
            {
                if (m_xrefEntries[i] != null)
                {
                    offsets[i] = m_xrefEntries[i].Offset;
                }
            }
            Array.Sort(offsets);
            return offsets;
        }
        /// <summary>
        /// Resolves one entry by key. It is looked up in the catalog first, then in the Names
        /// dictionary, which is made direct if needed. The loaded object is written back into
        /// whichever dictionary was searched last, and containers, dictionaries and arrays have
        /// their nested references resolved too.
        /// </summary>
        internal void Navigate(string key)
        {
            PDFCosDictionary dictionary = m_document;
            PDFCosObject obj2 = dictionary[key];
            if (obj2 == null)
            {
                PDFCosDictionary names = m_document[PDFNames.Names] as PDFCosDictionary;
                if (names == null)
                {
                    PDFCosIndirectReference namesReference = m_document[PDFNames.Names] as PDFCosIndirectReference;
                    if (namesReference != null)
                    {
                        names = ExitDisk(namesReference, m_securityHandler, true, string.Empty) as PDFCosDictionary;
                        if (names != null)
                            m_document[PDFNames.Names] = names;
                    }
                }
                if (names != null)
                {
                    dictionary = names;
                    obj2 = dictionary[key];
                }
            }
            if (obj2 != null && obj2.Type == PDFCosObjectType.IndirectReference)
            {
                obj2 = ExitDisk(obj2 as PDFCosIndirectReference, m_securityHandler, true, string.Empty);
            }
            if (obj2 != null)
            {
                dictionary[key] = obj2;
                if (obj2.Type == PDFCosObjectType.Cos || obj2.Type == PDFCosObjectType.Dictionary || obj2.Type == PDFCosObjectType.Array)
                {
                    ResolveReferences(obj2, false);
                }
            }
        }
        /// <summary>
        /// Runs CollectPageKids over the page tree first, which also appends to m_pages, then loads
        /// Outlines and resolves the whole outline with the renumbering flag set. Returns null when
        /// the catalog has no outline; a loaded outline is not stored back into the catalog.
        /// </summary>
        internal PDFCosDictionary NavigatePath()
        {
            CollectPageKids(m_document[PDFNames.Pages] as PDFCosDictionary);
            PDFCosDictionary outlines = m_document[PDFNames.Outlines] as PDFCosDictionary;
            if (outlines == null)
            {
                PDFCosIndirectReference outlineRef = m_document[PDFNames.Outlines] as PDFCosIndirectReference;
                if (outlineRef != null)
                    outlines = ExitDisk(outlineRef, m_securityHandler, true, string.Empty) as PDFCosDictionary;
            }
            if (outlines != null)
            {
                ResolveReferences(outlines, true);
            }
            return outlines;
        }
        /// <summary>
        /// Makes the catalog's Names dictionary direct, then loads the JavaScript name tree, writes
        /// it into Names and resolves it completely with the renumbering flag set; absent entries
        /// leave everything unchanged.
        /// </summary>
        internal void AllocateEmulator()
        {
            PDFCosDictionary names = m_document[PDFNames.Names] as PDFCosDictionary;
            if (names == null)
            {
                PDFCosIndirectReference namesReference = m_document[PDFNames.Names] as PDFCosIndirectReference;
                if (namesReference != null)
                {
                    names = ExitDisk(namesReference, m_securityHandler, true, string.Empty) as PDFCosDictionary;
                    if (names != null)
                        m_document[PDFNames.Names] = names;
                }
            }
            if (names != null)
            {
                PDFCosDictionary javaScript = names[PDFNames.JavaScript] as PDFCosDictionary;
                if (javaScript == null)
                {
                    PDFCosIndirectReference javaScriptRef = names[PDFNames.JavaScript] as PDFCosIndirectReference;
                    if (javaScriptRef != null)
                    {
                        javaScript = ExitDisk(javaScriptRef, m_securityHandler, true, string.Empty) as PDFCosDictionary;
                    }
                }
                if (javaScript != null)
                {
                    names[PDFNames.JavaScript] = javaScript;
                    ResolveReferences(javaScript, true);
                }
            }
        }
        /// <summary>
        /// Same steps as AllocateEmulator, applied to the EmbeddedFiles name tree.
        /// </summary>
        internal void CleanView()
        {
            PDFCosDictionary names = m_document[PDFNames.Names] as PDFCosDictionary;
            if (names == null)
            {
                PDFCosIndirectReference namesReference = m_document[PDFNames.Names] as PDFCosIndirectReference;
                if (namesReference != null)
                {
                    names = ExitDisk(namesReference, m_securityHandler, true, string.Empty) as PDFCosDictionary;
                    if (names != null)
                        m_document[PDFNames.Names] = names;
                }
            }
            if (names != null)
            {
                PDFCosDictionary embeddedFiles = names[PDFNames.EmbeddedFiles] as PDFCosDictionary;
                if (embeddedFiles == null)
                {
                    PDFCosIndirectReference embededFilesRef = names[PDFNames.EmbeddedFiles] as PDFCosIndirectReference;
                    if (embededFilesRef != null)
                        embeddedFiles = ExitDisk(embededFilesRef, m_securityHandler, true, string.Empty) as PDFCosDictionary;
                }
                if (embeddedFiles != null)
                {
                    names[PDFNames.EmbeddedFiles] = embeddedFiles;
                    ResolveReferences(embeddedFiles, true);
                }
            }
        }
        /// <summary>
        /// Same steps as AllocateEmulator, applied to the Dests name tree.
        /// </summary>
        internal void RemoveConfig()
        {
            PDFCosDictionary names = m_document[PDFNames.Names] as PDFCosDictionary;
            if (names == null)
            {
                PDFCosIndirectReference namesReference = m_document[PDFNames.Names] as PDFCosIndirectReference;
                if (namesReference != null)
                {
                    names = ExitDisk(namesReference, m_securityHandler, true, string.Empty) as PDFCosDictionary;
                    if (names != null)
                        m_document[PDFNames.Names] = names;
                }
            }
            if (names != null)
            {
                PDFCosDictionary dests = names[PDFNames.Dests] as PDFCosDictionary;
                if (dests == null)
                {
                    PDFCosIndirectReference destsRef = names[PDFNames.Dests] as PDFCosIndirectReference;
                    if (destsRef != null)
                        dests = ExitDisk(destsRef, m_securityHandler, true, string.Empty) as PDFCosDictionary;
                }
                if (dests != null)
                {
                    names[PDFNames.Dests] = dests;
                    ResolveReferences(dests, true);
                }
            }
        }
        // it returns referenced object
        internal PDFCosDictionary UpdateResource(int pageNumber, bool resolveAnnotations, bool resolveContentStreams)
        {
            // Page numbers are zero-based and must be below the Count that ToggleMethod read.
            if( (pageNumber < 0) || (pageNumber >= m_pagesCount) )
                throw new ArgumentOutOfRangeException("pageNumber");

            // The page is found by walking the tree with Count values, not taken from m_pages.
            PDFCosDictionary page = DetachActivity(pageNumber);
            foreach (string attributeName in page.Keys)
            {
                switch (attributeName)
                {
                    // Annots is resolved in place with its nested references. An indirect Annots
                    // value is left as it is, since ResolveReferences only descends into
                    // dictionaries and arrays.
                    case "Annots":
                        if (!resolveAnnotations)
                            continue;
                        ResolveReferences(page[PDFNames.Annots], false);
                        break;

                    case "Contents":
                        // Get all the content streams 
                        if (!resolveContentStreams)
                            continue;
                        // Only an indirect Contents is handled; a direct array stays as it is.
                        PDFCosObject content = page[PDFNames.Contents];
                        PDFCosObjectType cosType = content.Type;
                        if (cosType != PDFCosObjectType.IndirectReference)
                            continue;
                        PDFCosIndirectReference contentRef = content as PDFCosIndirectReference;
                        long objNum = contentRef.ObjectNumber;

                        content = ExitDisk(contentRef, m_securityHandler);

                        cosType = content.Type;
                        // A single content stream has its cached xref entry cleared so the next
                        // load parses it again, and Contents becomes a one-element array holding
                        // the original reference. Example: 7 0 R becomes [7 0 R].
                        if (cosType == PDFCosObjectType.Cos)
                        {
                            m_xrefEntries[objNum].ReferencedObject = null; // force reload.

                            PDFCosArray contentArray = new PDFCosArray();
                            contentArray.Add(contentRef);
                            page[PDFNames.Contents] = contentArray;
                        }
                        else if (cosType == PDFCosObjectType.Array)
                        {
                            // An indirect array of streams replaces the reference in Contents, and
                            // the cache for the array object is cleared.
                            m_xrefEntries[objNum].ReferencedObject = null; // force reload.
                            page[PDFNames.Contents] = content; // reload the array.
                        }
                        break;

                    case "Resources":
                        PDFCosObject resObj = page[PDFNames.Resources];

                        // An indirect Resources is loaded and stored. The six resource categories
                        // below are then made direct one level deep, and references inside them
                        // stay as they are.
                        cosType = resObj.Type;
                        if (cosType == PDFCosObjectType.IndirectReference)
                            resObj = ExitDisk(resObj as PDFCosIndirectReference, m_securityHandler);

                        if (resObj == null)
                            continue;

                        page[PDFNames.Resources] = resObj;
                        PDFCosDictionary resources = resObj as PDFCosDictionary;

                        PDFCosIndirectReference subReference = resources[PDFNames.Font] as PDFCosIndirectReference;
                        if (subReference != null)
                            resources[PDFNames.Font] = ExitDisk(subReference, m_securityHandler);

                        subReference = resources[PDFNames.XObject] as PDFCosIndirectReference;
                        if (subReference != null)
                            resources[PDFNames.XObject] = ExitDisk(subReference, m_securityHandler);

                        subReference = resources[PDFNames.ColorSpace] as PDFCosIndirectReference;
                        if (subReference != null)
                            resources[PDFNames.ColorSpace] = ExitDisk(subReference, m_securityHandler);

                        subReference = resources[PDFNames.Pattern] as PDFCosIndirectReference;
                        if (subReference != null)
                            resources[PDFNames.Pattern] = ExitDisk(subReference, m_securityHandler);

                        subReference = resources[PDFNames.Shading] as PDFCosIndirectReference;
                        if (subReference != null)
                            resources[PDFNames.Shading] = ExitDisk(subReference, m_securityHandler);

                        subReference = resources[PDFNames.Properties] as PDFCosIndirectReference;
                        if (subReference != null)
                            resources[PDFNames.Properties] = ExitDisk(subReference, m_securityHandler);

                        resources.SaveReference = false;
                        break;

                    // Other entries; Mediabox, Cropbox, Rotate, ... 
                    // nothing below - load them in case they are indirect references.
                    default:
                        // Other keys, such as MediaBox or Rotate, are loaded only when they are
                        // indirect; inherited values are not looked up here.
                        PDFCosObject obj = page[attributeName];
                        if (obj.Type == PDFCosObjectType.IndirectReference)
                        {
                            obj = ExitDisk(obj as PDFCosIndirectReference, m_securityHandler);
                            page[attributeName] =  obj;
                        }
                        break;
                }
            }
            page.SaveReference = false;
            return page;
        }

        /// <summary>
        /// Returns dictionaries for the given zero-based page numbers, each with Resources, the
        /// five page boxes and Rotate filled in from ancestors when missing.
        /// </summary>
        internal PDFCosDictionary[] CloneCondition(int[] pageNumbers, bool removeParentStreams, bool detectResources)
        {
            // Resolve xref table entries. Some page entries (like arrays?) or indirect references may be inherited
            // from parent nodes, so xref table needs to be modified and it will be private for the document
            PDFXrefEntry[] xrefTable = this.m_xrefEntries;
            
            // With removeParentStreams set and detectResources not set, each entry is replaced by
            // a new PDFXrefEntry built from it. Changes made to entries during this call, such as
            // cached loads, then go to the copies, and the original table is put back at the end.
            if (removeParentStreams)
            {
                if (!detectResources)
                {
                    PDFXrefEntry[] privateXrefTable = new PDFXrefEntry[m_xrefEntries.Length];
                    for (int i = 0; i < privateXrefTable.Length; ++i)
                    {
                        if (m_xrefEntries[i] != null)
                        {
                            privateXrefTable[i] = new PDFXrefEntry(m_xrefEntries[i]);
                        }
                    }
                    this.m_xrefEntries = privateXrefTable;
                }
            }
            PDFCosDictionary[] pageArray = new PDFCosDictionary[pageNumbers.Length];
            
            for (int i = 0; i < pageNumbers.Length; ++i)
            {
                
                
                // Get the entry if it has already been used to load a different, parent tree.
                PDFCosDictionary pageEntry = null;

                // m_pages may hold kid references left by CollectPageKids. Those fail the cast,
                // and the page is found through the tree instead.
                if (pageNumbers[i] < m_pages.Count)
                {
                    pageEntry = m_pages[pageNumbers[i]] as PDFCosDictionary;
                }

                if (pageEntry == null)
                {
                    pageEntry = DetachActivity(pageNumbers[i]);
                }

                // Resources are merged before any copy is made, so the merged Resources also end
                // up in the page dictionary that m_pages or the tree holds.
                InheritResources(pageEntry);
                
                if(removeParentStreams)
                {
                    // Copy the page dict, in case that page entry in m_pages does not get updated,
                    // the copies will be used, with indirect refs to resolved
                    long origMark = ((PDFCosDictionaryContainer)pageEntry).OriginalObjectNumber;
                    // The copy gets the source page's OriginalObjectNumber, so it still identifies
                    // the same page in m_origPages.
                    pageEntry = ActivatorFactory.JoinConnection(pageEntry);
                    ((PDFCosDictionaryContainer)pageEntry).OriginalObjectNumber = origMark;

                    // Every reference in the copy is resolved with the renumbering flag, except
                    // Page and CatalogDictPtr containers reached from dictionary entries, which
                    // stay references.
                    ResolveReferences(pageEntry, true);

                    // Annots gets a new array holding the same elements, so the copy does not
                    // share that array object with the dictionary it came from.
                    PDFCosArray pageEntryAnnots = pageEntry[PDFNames.Annots] as PDFCosArray;
                    if (pageEntryAnnots != null)
                    {
                        // Update indirect references
                        PDFCosArray newAnnots = new PDFCosArray();
                        for (int aIndex = 0; aIndex < pageEntryAnnots.Length; aIndex++)
                            newAnnots.Add(pageEntryAnnots[aIndex]);
                        pageEntry[PDFNames.Annots] = newAnnots;
                    }
                }
                InheritBoxAttribute(pageEntry, PDFNames.MediaBox);
                InheritBoxAttribute(pageEntry, PDFNames.CropBox);
                InheritBoxAttribute(pageEntry, PDFNames.TrimBox);
                InheritBoxAttribute(pageEntry, PDFNames.BleedBox);
                InheritBoxAttribute(pageEntry, PDFNames.ArtBox);
                InheritRotate(pageEntry);

                pageArray[i] = pageEntry;
            }

            // Reset the xref table.
            this.m_xrefEntries = xrefTable;

            return pageArray;

        }
        #region attributes

        /// <summary>
        /// Copies a box array from the nearest ancestor when the page lacks one. If Parent is a
        /// reference, the walk follows Parent references through objects already cached in the xref
        /// table and loads nothing, and only direct arrays count. If Parent is a direct dictionary,
        /// the walk follows dictionaries and loads an indirect box value through its xref entry.
        /// Example: a page with no MediaBox under a node holding [0 0 612 792] receives that array.
        /// </summary>
        void InheritBoxAttribute(PDFCosDictionary pageDictionary, PDFCosName attributeName)
        {
            if (pageDictionary[attributeName] == null)
            {
                PDFCosArray tmp = null;

                // Inheritable attribute.
                if (pageDictionary[PDFNames.Parent] != null)
                {
                    PDFCosIndirectReference parent = pageDictionary[PDFNames.Parent] as PDFCosIndirectReference;

                    // Get the parent object from the object streamData used to load this page. 
                    while (parent != null)
                    {
                        // XrefEntryAt returns null for object numbers outside the table, which
                        // ends the walk.
                        PDFXrefEntry xrefEntry = XrefEntryAt(parent.ObjectNumber);
                        if (xrefEntry == null)
                            break;
                        PDFCosDictionary parentDictionary = xrefEntry.ReferencedObject as PDFCosDictionary;
                        if (parentDictionary == null)
                            break;

                        tmp = parentDictionary[attributeName] as PDFCosArray;
                        if (tmp != null)
                            break;
                        parent = parentDictionary[PDFNames.Parent] as PDFCosIndirectReference;
                    }

                    PDFCosDictionary parentDict = pageDictionary[PDFNames.Parent] as PDFCosDictionary;
                    // Get the parent from the page in xref table.
                    while (parentDict != null)
                    {
                        // Takes MEDIABOX, ROTATE, CROPBOX
                        tmp = parentDict[attributeName] as PDFCosArray;

                        if (tmp == null)
                        {
                            PDFCosIndirectReference parent = parentDict[attributeName] as PDFCosIndirectReference;
                            if (parent != null)
                            {
                                PDFXrefEntry xrefEntry = XrefEntryAt(parent.ObjectNumber);
                                if (xrefEntry == null)
                                    break;
                                // An unloaded value is loaded once and cached on its entry, so
                                // later pages inheriting the same box reuse it.
                                if (xrefEntry.ReferencedObject == null)
                                    xrefEntry.ReferencedObject = ExitDisk(parent, m_securityHandler) as PDFCosArray;
                                tmp = xrefEntry.ReferencedObject as PDFCosArray;
                            }
                        }
                        if (tmp != null)
                            break;
                        parentDict = parentDict[PDFNames.Parent] as PDFCosDictionary;
                    }
                }

                if (tmp != null)
                    pageDictionary[attributeName] = tmp;
            }
        }

        /// <summary>
        /// Works like InheritBoxAttribute for Rotate, taking the first number found upwards.
        /// Example: a page without Rotate under a node with Rotate 90 receives 90; a page with its
        /// own Rotate is not changed.
        /// </summary>
        void InheritRotate(PDFCosDictionary pageDictionary)
        {
            if (pageDictionary[PDFNames.Rotate] == null)
            {
                PDFCosNumber rotate = null;

                if (pageDictionary[PDFNames.Parent] != null)
                {

                    PDFCosIndirectReference parent = pageDictionary[PDFNames.Parent] as PDFCosIndirectReference;

                    while (parent != null)
                    {
                        PDFXrefEntry xrefEntry = XrefEntryAt(parent.ObjectNumber);
                        if (xrefEntry == null)
                            break;
                        PDFCosDictionary parentDictionary = xrefEntry.ReferencedObject as PDFCosDictionary;
                        if (parentDictionary == null)
                            break;
                        
                        // there is no reason to call ReadCosObject because the parents are always loaded
                        // in object streamData.
                        rotate = parentDictionary[PDFNames.Rotate] as PDFCosNumber;
                        if (rotate != null)
                            break;
                        parent = parentDictionary[PDFNames.Parent] as PDFCosIndirectReference;
                    }

                    PDFCosDictionary parentDict = pageDictionary[PDFNames.Parent] as PDFCosDictionary;

                    while (parentDict != null)
                    {
                        rotate = parentDict[PDFNames.Rotate] as PDFCosNumber;

                        if (rotate == null)
                        {
                            PDFCosIndirectReference parent = parentDict[PDFNames.Rotate] as PDFCosIndirectReference;
                            if (parent != null)
                            {
                                PDFXrefEntry xrefEntry = XrefEntryAt(parent.ObjectNumber);
                                if (xrefEntry == null)
                                    break;
                                if (xrefEntry.ReferencedObject == null)
                                    xrefEntry.ReferencedObject = ExitDisk(parent, m_securityHandler);
                                rotate = xrefEntry.ReferencedObject as PDFCosNumber;
                            }
                        }
                        if (rotate != null)
                            break;
                        parentDict = parentDict[PDFNames.Parent] as PDFCosDictionary;
                    }
                }
                if (rotate != null)
                    pageDictionary[PDFNames.Rotate] = rotate;
            }
        }

        /// <summary>
        /// Gives the page a Resources dictionary that combines its own with the nearest ancestor's,
        /// using the same two kinds of Parent walk as InheritBoxAttribute.
        /// </summary>
        void InheritResources(PDFCosDictionary pageDictionary)
        {
            PDFCosDictionary actualResource = null;
            if (pageDictionary[PDFNames.Parent] != null)
            {

                PDFCosIndirectReference objRef = pageDictionary[PDFNames.Parent] as PDFCosIndirectReference;
                while (objRef != null)
                {
                    PDFXrefEntry entry = XrefEntryAt(objRef.ObjectNumber);
                    if (entry == null)
                        break;
                    PDFCosDictionary parent = entry.ReferencedObject as PDFCosDictionary;
                    if (parent == null)
                        break;
                    actualResource = parent[PDFNames.Resources] as PDFCosDictionary;
                    if (actualResource != null)
                        break;
                    objRef = parent[PDFNames.Parent] as PDFCosIndirectReference;
                }

                PDFCosDictionary parentDictionary = pageDictionary[PDFNames.Parent] as PDFCosDictionary;
                while (parentDictionary != null)
                {
                    actualResource = parentDictionary[PDFNames.Resources] as PDFCosDictionary;

                    if (actualResource == null)
                    {

                        PDFCosIndirectReference resourceRef = parentDictionary[PDFNames.Resources] as PDFCosIndirectReference;
                        if (resourceRef != null)
                        {
                            PDFXrefEntry entry = XrefEntryAt(resourceRef.ObjectNumber);
                            if (entry != null)
                            {
                                if (entry.ReferencedObject == null)
                                    entry.ReferencedObject = ExitDisk(resourceRef, m_securityHandler);
                                actualResource = entry.ReferencedObject as PDFCosDictionary;
                            }
                        }
                    }
                    if (actualResource != null)
                        break;
                    parentDictionary = parentDictionary[PDFNames.Parent] as PDFCosDictionary;
                }
            }

            // The page's own Resources, loaded through its xref entry when indirect; a loaded one
            // has its Type entry set to null.
            PDFCosDictionary resource = pageDictionary[PDFNames.Resources] as PDFCosDictionary;
            
            if (resource == null)
            {
                PDFCosIndirectReference resourceRef = pageDictionary[PDFNames.Resources] as PDFCosIndirectReference;
                if(resourceRef != null)
                {
                    PDFXrefEntry entry = XrefEntryAt(resourceRef.ObjectNumber);
                    if (entry != null)
                    {
                        if (entry.ReferencedObject == null)
                            entry.ReferencedObject = ExitDisk(resourceRef, m_securityHandler);
                        resource = entry.ReferencedObject as PDFCosDictionary;
                        if(resource != null)
                            resource[PDFNames.Type] = null;
                    }
                }
            }

            // When both exist and differ, they are combined by WindowToken.ConnectAssistant.
            // Otherwise the inherited value is used, so a page with its own Resources but no
            // ancestor Resources ends with resource null here, and its entry is left unchanged.
            if (actualResource != null && resource != null)
            {
                if (resource != actualResource)
                    resource = WindowToken.ConnectAssistant(resource,actualResource);
            }
            else
            {
                resource = actualResource;
            }

            if (resource != null)
            {
                // clone values
                if (resource.Type == PDFCosObjectType.Cos)
                    resource = new PDFCosDictionary(resource.BatchBuildGroup);
                // A container is replaced by a plain PDFCosDictionary built from its
                // BatchBuildGroup before it is stored in the page.
                pageDictionary[PDFNames.Resources] = resource;

            }
        }
        #endregion

        /// <summary>
        /// Builds a new page dictionary holding only MediaBox, CropBox, Rotate, Contents,
        /// Resources, Group and Annots. The two boxes may come from ancestors, while the other
        /// entries are copied only from the page itself.
        /// </summary>
        internal PDFCosDictionary PublishAssistant(int count)
        {
            if ((count < 0) || (count >= m_pagesCount))
                throw new ArgumentOutOfRangeException("pageNumber");
            PDFCosDictionary page = DetachActivity(count);

            InheritBoxAttribute(page, PDFNames.MediaBox);
            InheritBoxAttribute(page, PDFNames.CropBox);

            PDFCosDictionary retPage = new PDFCosDictionary();

            retPage[PDFNames.MediaBox] = page[PDFNames.MediaBox];
            retPage[PDFNames.CropBox] = page[PDFNames.CropBox];
            retPage[PDFNames.Rotate] = page[PDFNames.Rotate];
            retPage[PDFNames.Contents] = page[PDFNames.Contents];
            retPage[PDFNames.Resources] = page[PDFNames.Resources];
            retPage[PDFNames.Group] = page[PDFNames.Group];
            retPage[PDFNames.Annots] = page[PDFNames.Annots];

            // Cloning

            ResolveReferences(retPage, true);

            InheritBoxAttribute(retPage, PDFNames.MediaBox);
            InheritBoxAttribute(retPage, PDFNames.CropBox);

            // The Annots array is replaced by a new array with the same elements, so the returned
            // page does not share that array object with the source page.
            PDFCosArray arr = retPage[PDFNames.Annots] as PDFCosArray;
            if (arr != null)
            {
                PDFCosArray newAnnots = new PDFCosArray();
                for (int aIndex = 0; aIndex < arr.Length; aIndex++)
                    newAnnots.Add(arr[aIndex]);
                retPage[PDFNames.Annots] = newAnnots;
            }
            return retPage;
        }
        internal IconTree AllocateDirectory
        {
            get
            {
                return m_parser;
            }
        }
        internal PDFSecurityHandler FindStore
        {
            get
            {
                return m_securityHandler;
            }
        }
        internal string AddAssembly
        {
            get
            {
                return m_version;
            }
        }
        internal long ListConnection
        {
            get
            {
                return m_startxref;
            }
        }
        /// <summary>
        /// Exposes m_xrefOffsetType: true when the first section parsed was an xref stream.
        /// </summary>
        internal bool ViewEditor
        {
            get
            {
                return m_xrefOffsetType;
            }
        }
        internal PageStack ToggleToolbox
        {
            get
            {
                return m_document;
            }
        }
        internal PDFCosDictionary SaveReference
        {
            get
            {
                return m_acroform;
            }
        }
        internal PDFCosDictionary SelectLine
        {
            get
            {
                return m_resources;
            }
        }
        internal PDFCosDictionaryContainer UpdateTextFile
        {
            get
            {
                return m_Info;
            }
        }
        internal PDFXrefEntry[] LoadOptions
        {
            get
            {
                return m_xrefEntries;
            }
        }
        internal List<PDFCosObject> RebuildFile
        {
            get
            {
                return m_pages;
            }
        }
        /// <summary>
        /// The page count. The setter changes the bound that every page-number check uses.
        /// </summary>
        internal int JoinDatabase
        {
            get
            {
                return m_pagesCount;
            }
            set
            {
                m_pagesCount = value;
            }
        }
        /// <summary>
        /// The table length, one more than the highest object number it can hold, with slot 0
        /// included.
        /// </summary>
        internal long EnableBookmark
        {
            get
            {
                return m_xrefEntries.Length;
            }
        }
        
        /// <summary>
        /// Opens the cross-reference data by finding the header, then startxref, then every
        /// section. It succeeds only when each in-use ('n') entry points inside the file; for
        /// example, an entry at offset 9000 in an 8000-byte file fails the whole check.
        /// </summary>
        internal bool FreeClient()
        {
            bool succeeded = false;
            // Find the beginning of the file.
            int offset = FormatControl();
            // The offset of %PDF- is passed on to ListWindow as extraOffset, for the retry with
            // shifted offsets.
            if (offset >= 0)
            {
                // Get the address of the last xref table. 
                m_startxref = SaveTemplate();
                if (m_startxref > 0)
                {
                    // Parse XRef tables and trailers. 
                    if (ListWindow(m_buffer, m_startxref, offset))
                    {
                        succeeded = true;
                        for (int i = 0; i < m_xrefEntries.Length; i++)
                                if (m_xrefEntries[i] != null && m_xrefEntries[i].Type == 'n' && 
                                    (m_xrefEntries[i].Offset < 0 || m_xrefEntries[i].Offset >= m_reader.Length))
                                {
                                    succeeded = false;
                                    break;
                                }
                    }
                }
            }
            return succeeded;
        }

        #region private methods
        /// <summary>
        /// reallocates PDFXreEntry table to index value as param new size
        /// </summary>
        /// <param name="count"></param>
        void EnsureXrefCapacity(long count)
        {
            if (m_xrefEntries == null)
            {
                m_xrefEntries = new PDFXrefEntry[count];
            }
            else
            {
                // The table only grows, and existing entries keep their indexes. Example: 10 slots
                // and count 25 give 25 slots, with the first 10 copied.
                if (count > m_xrefEntries.Length)
                {
                    PDFXrefEntry[] tmp = new PDFXrefEntry[count];
                    Array.Copy(m_xrefEntries,0,tmp,0,m_xrefEntries.Length);
                    m_xrefEntries = tmp;
                }
            }

        }
        /// <summary>
        /// Object numbers of a file stay below its length in bytes.
        /// </summary>
        bool IsXrefSizeInRange(long count)
        {
            // Bounding by the file length keeps a bad Size or subsection header from allocating a
            // huge table; for example, Size 1000000 in a 2000-byte file is rejected.
            return count >= 0 && count <= m_reader.Length;
        }
        /// <summary>
        /// Returns the xref entry of the object number, or null when the table has no such entry.
        /// </summary>
        PDFXrefEntry XrefEntryAt(long objectNumber)
        {
            if (m_xrefEntries == null || objectNumber < 0 || objectNumber >= m_xrefEntries.Length)
                return null;
            return m_xrefEntries[objectNumber];
        }
        /// <summary>
        /// It tries to find for "%PDF-" on offsets 0, 1, 2, 3, 4... until the end of buffer. 
        /// When the tag is found the calculated offset will be returned, otherwise a negative value.
        /// </summary>
        internal int FormatControl()
        {
            // Only the first 1024 bytes are read, so a header further into the file is not found.
            m_reader.Seek(0, System.IO.SeekOrigin.Begin);
            int l = m_reader.Read(m_buffer, 0, 1024);
            byte[] patern = new byte[]                                  // = "%PDF-".GetBytes(System.Text.Encoding.UTF8);
            {
				(byte)'%',
				(byte)'P',
				(byte)'D',
				(byte)'F',
				(byte)'-'
			};
            int offset = IconFactory.ToggleFile(m_buffer, 0, patern);
            if (offset >= 0)
            {
                // The version is the three bytes after %PDF-, for example 1.7.
                m_version = AssistantEditor.RebuildDeployment.EnableForm(m_buffer, offset + 5, 3);
            }
            return offset;
        }
        /// <summary>
        /// This method finds last xref in a file. Last controled bytes are
        /// 'startxref\012345' and it returns '12345' part as long.
        /// </summary>
        internal long SaveTemplate()
        {
            byte[] BUFFER = new byte[4096];

            long result = -1;

            // Reads the last 4096 bytes, or the whole file when it is shorter. Example: a
            // 10000-byte file is read from offset 5904.
            long offset = m_reader.Length < BUFFER.Length
                ? 0
                : m_reader.Length - BUFFER.Length;

            m_reader.Seek(offset, System.IO.SeekOrigin.Begin);

            int ret = m_reader.Read(BUFFER, 0, BUFFER.Length);
            if (ret > 0)
            {
                byte[] patern = new byte[]                                  // = "startxref".GetBytes(System.Text.Encoding.ASCII);
				{
					(byte)'s',
					(byte)'t',
					(byte)'a',
					(byte)'r',
					(byte)'t',
					(byte)'x',
					(byte)'r',
					(byte)'e',
					(byte)'f'
				};
                // Scans backwards, so the last startxref in the tail is the one used; -1 is
                // returned when the keyword is absent.
                for (int i = ret - patern.Length; i >= 0; i--)
                {
                    if (IconFactory.FreePciture(BUFFER, i, patern, 0, patern.Length))
                    {
                        // Skips the 9 keyword bytes, then whitespace, then gathers digits.
                        // Example: startxref, a line break and 12345 give 12345.
                        i += 9;
                        while (IconFactory.UncheckAssembly(BUFFER[i]) && i < ret)
                        {
                            i++;
                        }
                        int start = i;
                        while ((BUFFER[i] >= (byte)'0') && (BUFFER[i] <= (byte)'9') && i < ret)
                        {
                            i++;
                        }
                        result = (long)TextFileStack.UncheckAssembly(BUFFER, start, i - start);
                        break;
                    }
                }
            }

            return result;
        }
        /// <summary>
        /// Loads all xref and trailer streams from current offset up to N-th previous xref/trailer streams. 
        /// First trailer found will be appended used as main trailer.
        /// </summary>
        internal bool ListWindow(byte[] BUFFER, long offset, int extraOffset)
        {
            // The offset is marked visited before parsing, so a Prev that points back to any
            // section already seen is skipped.
            m_visitedXrefOffsets.Add(offset);
            if (DeleteQueue(BUFFER, offset, extraOffset))
            {
                // DeleteQueue has just added this section's trailer as the last item in the list.
                PDFCosStream trailer = m_trailers[m_trailers.Count - 1];
                long prevPosition = (long)trailer.EnableIcon("Prev", -1.0);
                // Older sections are parsed after this one. Since entries are written only into
                // empty slots, the section parsed first wins for each object number.
                if (prevPosition > 0 && !m_visitedXrefOffsets.Contains(prevPosition))
                {
                    if (!ListWindow(BUFFER, prevPosition, extraOffset))
                        return false;
                }
                // XRef stream
                long xrefPosition = (long)trailer.EnableIcon("XRefStm", -1.0);
                // An XRefStm section is parsed after the whole Prev chain, so it only fills slots
                // that no table has set.
                if (xrefPosition > 0)
                {
                    // The tests need to be done in order to avoid the infinite loop if the
                    // PDF document has wrong 'XRefStm' entry in the trailer.
                    if (xrefPosition == offset)
                        return false;
                    // recursive call until xref tables are processed. starting from last one.
                    if (!ListWindow(BUFFER, xrefPosition, extraOffset))
                        return false;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Finds, parses and adds xref sections and trailer streams or objects.
        /// </summary>
        internal bool DeleteQueue(byte[] BUFFER, long offset, int extraOffset)
        {
            bool succeeded = false;

            // 0 on the first pass; on the retry it holds the header offset, which is added to each
            // in-use offset read.
            int forceBuildSize = 0;
            // If the first attempt fails, the offsets are tried again shifted by the header offset.
            for (int i = 0; i < 2; ++i)
            {
                m_reader.Seek(offset, System.IO.SeekOrigin.Begin);
                int ch = m_reader.ReadByte();
                // Skip whitespaces.
                while (IconFactory.UncheckAssembly(ch))
                    ch = m_reader.ReadByte();
                // Steps back one byte so the section parser starts on the first non-blank
                // character.
                m_reader.Seek(-1, System.IO.SeekOrigin.Current);
                // Read byte and determine is it xref table or xref stream object.
                if (ch == (byte)'x')
                {
                    // Only the first section parsed sets the hybrid flag and the xref type.
                    if (!m_hybrid)
                    {
                        m_hybrid = true;
                        m_xrefOffsetType = false;
                    }
                    succeeded = ReadXrefTable(BUFFER, forceBuildSize);
                }
                else if (ch >= (byte)'0' && ch <= (byte)'9')
                {
                    if (!m_hybrid)
                    {
                        m_hybrid = true;
                        m_xrefOffsetType = true;
                    }
                    // A digit means an xref stream object, whose header starts with its object
                    // number.
                    succeeded = FreeConnection(BUFFER, forceBuildSize);
                }

                // The retry runs only when the first pass failed and the header was not at offset
                // 0. Example: %PDF- at offset 3 and startxref 500: the second pass reads at 503
                // and adds 3 to each in-use offset.
                if (succeeded || extraOffset == 0)
                    break;

                // shift the offsets by the header offset and check again
                offset += extraOffset;
                forceBuildSize = extraOffset;
            }
            return succeeded;
        }
        /// <summary>
        /// Reads xref section and parses it.
        /// </summary>
        private bool ReadXrefTable(byte[] BUFFER, int forceBuildSize)
        {
            // skip "xref" and go to first line of the first xref table
            PaneInvoker retToken;
            // The first token must be a PaneInvoker.lineID token; anything else rejects the
            // section.
            int ret = m_parser.HideAssistant.ClonePackage(BUFFER, out retToken);
            if (retToken != PaneInvoker.lineID)
                return false;
            // Read all tables
            while (true)
            {
                m_parser.HideAssistant.HideAssistant();
                int peeked = m_reader.Peek();

                // Subsections continue while the next character is a digit; anything else ends the
                // table and leads into the trailer.
                if (peeked < '0' || peeked > '9')
                {
                    break;
                }

                ret = m_parser.HideAssistant.ClonePackage(BUFFER, out retToken);
                if (retToken != NumberToken)
                    return false;
                // readfirst number
                int objectNumber = (int)TextFileStack.UncheckAssembly(BUFFER, 0, ret);
                ret = m_parser.HideAssistant.ClonePackage(BUFFER, out retToken);
                if (retToken != NumberToken)
                    return false;
                // read second number
                int rangeSize = (int)TextFileStack.UncheckAssembly(BUFFER, 0, ret);
                // The subsection's end, first object plus count, must fit within the file length
                // before the table is grown to it.
                if (objectNumber < 0 || rangeSize < 0 || !IsXrefSizeInRange((long)objectNumber + rangeSize))
                    return false;
                // reallocate array for size of object and id
                EnsureXrefCapacity(objectNumber+rangeSize);

                for (int i = objectNumber; i < objectNumber + rangeSize; i++)
                {
                    ret = m_parser.HideAssistant.ClonePackage(BUFFER, out retToken);
                    if (retToken != NumberToken)
                        return false;
                    long offset = (long)TextFileStack.UncheckAssembly(BUFFER, 0, ret);
                    ret = m_parser.HideAssistant.ClonePackage(BUFFER, out retToken);
                    if (retToken != NumberToken)
                        return false;
                    int gen = (int)TextFileStack.UncheckAssembly(BUFFER, 0, ret);
                    ret = m_parser.HideAssistant.ClonePackage(BUFFER, out retToken);
                    // The type letter is the first byte of the third token, normally 'n' or 'f'.
                    char type = (char)BUFFER[0];

                    // A subsection starting at 1 whose first entry is the free-list head (offset
                    // 0, generation 65535) is shifted down: that entry goes to slot 0, the
                    // following ones to 1, 2 and so on, and the loop reads one entry more than the
                    // header declares.
                    if (offset == 0 && gen == 65535 && type == 'f' && i == 1)
                    {
                        // Corrupt xref table condition
                        i = 0;
                    }
                    // Slots already filled by a section parsed earlier are left alone.
                    if (m_xrefEntries[i] == null)
                    {
                        m_xrefEntries[i] = new PDFXrefEntry(offset + forceBuildSize, gen, type);
                    }
                }
            }

            // read the tokens preceding the trailer dictionary
            ret = m_parser.HideAssistant.ClonePackage(BUFFER, out retToken);
            // A PaneInvoker.wrapperLength token and then a PaneInvoker.cancelInstance token must
            // follow; the dictionary is then parsed and kept as a stream object in m_trailers.
            if ( retToken != PaneInvoker.wrapperLength )
                return false;
            ret = m_parser.HideAssistant.ClonePackage(BUFFER, out retToken);
            if ( retToken != PaneInvoker.cancelInstance )
                return false;
            PDFCosDictionary trailer = m_parser.TestDeployment(BUFFER, 0, 0);
            if (trailer == null)
                return false;

            PDFCosStream trailerStream = trailer.SearchReference();
            m_trailers.Add(trailerStream);

            return true;
        }
        /// <summary>
        /// reads and parses xref stream object
        /// </summary>
        internal bool FreeConnection(byte[] BUFFER, int forceBuildSize)
        {
            bool succeeded = false;

            //read trailer
            PDFCosStream trailerCos = m_parser.ClonePackage(BUFFER, true, string.Empty) as PDFCosStream;
            if (trailerCos != null)
            {
                // The stream is added to m_trailers before its Size is checked, so a rejected
                // section still leaves its trailer in the list.
                m_trailers.Add(trailerCos);
                int size = trailerCos.ExitDisk("Size", 0);
                // Both Size and the stream's own CopyOptions plus one must fit within the file
                // length; the table is then grown to hold both.
                if (!IsXrefSizeInRange(size) || !IsXrefSizeInRange(trailerCos.CopyOptions + 1))
                    return false;
                EnsureXrefCapacity(size);
                if (trailerCos.CopyOptions >= m_xrefEntries.Length)
                    EnsureXrefCapacity(trailerCos.CopyOptions + 1);

                PDFCosArray indexArray = trailerCos["W"] as PDFCosArray;
                if (indexArray != null)
                {
                    //totalSize=size of fields in xref streamData
                    int fieldSize1 = indexArray.LoadOptions(0);
                    // W gives the byte widths of the three fields of each entry.
                    int fieldSize2 = indexArray.LoadOptions(1);
                    int fieldSize3 = indexArray.LoadOptions(2);
                    PDFBlockStream bis = trailerCos.DecodedStream as PDFBlockStream;
                    PDFCosArray indiceArray = trailerCos["Index"] as PDFCosArray;
                    // Without Index, the stream covers objects 0 to Size − 1; otherwise Index
                    // holds pairs of first object and count. Example: Index [0 5 20 3] fills
                    // objects 0–4 and 20–22, and succeeded keeps the result of the last range.
                    if (indiceArray == null)
                        succeeded = EnableIcon(bis, 0, size,
                            fieldSize1,
                            fieldSize2,
                            fieldSize3,
                            forceBuildSize);
                    else
                    {
                        for (int i = 0; i < indiceArray.Length; i += 2)
                        {
                            int rangeBegin = indiceArray.LoadOptions(i);
                            int rangeSize = indiceArray.LoadOptions(i + 1);
                            if (rangeBegin < 0 || rangeSize < 0 || !IsXrefSizeInRange((long)rangeBegin + rangeSize))
                                return false;
                            EnsureXrefCapacity(rangeBegin + rangeSize);

                            succeeded = EnableIcon(bis, rangeBegin, rangeSize,
                                fieldSize1,
                                fieldSize2,
                                fieldSize3,
                                forceBuildSize);
                        }
                    }
                }
            }
            return succeeded;
        }

        /// <summary>
        /// Reads data stream and parse it to xref table.
        /// </summary>
        internal bool EnableIcon(PDFBlockStream stream, int objNumber, int length, int fieldSize1, int fieldSize2, int fieldSize3, int forceBuildSize)
        {
            int typeValue = 0;
            int offsetValue = 0;
            int generationValue = 0;
            // Entries follow each other in the decoded data. All three fields are read for every
            // entry, even for a slot that is already set, so the next entry starts at the right
            // byte.
            for (int i = objNumber; i < objNumber + length; i++)
            {
                typeValue = 0;
                offsetValue = 0;
                generationValue = 0;
                // read type
                int j = 0;
                for (; j < fieldSize1; j++)
                {
                    // Fields are big-endian. Example: W [1 2 1] and the bytes 01 00 1A 00 give
                    // type 1, offset 26, generation 0.
                    typeValue = (typeValue << 8) + stream.ReadByte();
                }
                // read offset
                j = 0;
                for (; j < fieldSize2; j++)
                {
                    offsetValue = (offsetValue << 8) + stream.ReadByte();
                }
                // read generation
                j = 0;
                for (; j < fieldSize3; j++)
                {
                    generationValue = (generationValue << 8) + stream.ReadByte();
                }

                if (m_xrefEntries[i] == null)
                {
                    // An absent type field (width 0) means type 1. Types 0, 1 and 2 become 'f',
                    // 'n' and 'o'; any other type gives '\0', which no loader switch handles.
                    int localType = fieldSize1 == 0 ? 1 : typeValue;
                    char tipE;
                    switch (localType)
                    {
                        case 2:
                            tipE = 'o';
                            break;

                        case 1:
                            tipE = 'n';
                            break;
                            
                        case 0:
                            tipE = 'f';
                            break;
                        default:
                            tipE = '\0';
                            break;
                    }
                    // For type 2, the offset field holds the number of the containing object
                    // stream and the third field its index inside it; only in-use offsets are
                    // shifted by forceBuildSize.
                    long offset = fieldSize2 == 0
                                   ? 0
                                   : offsetValue;
                    if (tipE == 'n')
                        offset += forceBuildSize;


                    int generation = fieldSize3 == 0 ? 0 : generationValue;
                    m_xrefEntries[i] = new PDFXrefEntry(
                        offset, 
                        generation, 
                        tipE);
                }
            }
            return true;
        }
        /// <summary>
        /// Returns the object for an indirect reference, loading it and caching it on its xref
        /// entry. Object number 0, numbers outside the table, empty slots and unknown entry types
        /// give null. A cached stream is parsed again when its TestDomain flag is set and
        /// resolveStream is true.
        /// </summary>
        internal PDFCosObject ExitDisk(PDFCosIndirectReference reference, PDFSecurityHandler securityHandler, bool resolveStream = true, string logSource = "")
        {
            PDFCosObject objToReturn = null;
            long objIndex = reference.ObjectNumber;
            if (objIndex > 0)
            {
                if  (objIndex < m_xrefEntries.Length)
                {
                    PDFXrefEntry entry = m_xrefEntries[objIndex];
                    if (entry != null)
                    {
                        objToReturn = entry.ReferencedObject;

                        PDFCosStream cachedStream = objToReturn as PDFCosStream;
                        bool requiresResolving = (cachedStream != null && cachedStream.TestDomain) && resolveStream;
                        if (objToReturn == null || requiresResolving)
                        {
                            switch (entry.Type)
                            {
                                case 'n':
                                    {
                                        // Seeks to the object and parses it; with resolveStream
                                        // false, a stream's data is not read here.
                                        m_reader.Seek(entry.Offset, System.IO.SeekOrigin.Begin);
                                        objToReturn = m_parser.ClonePackage(m_buffer, resolveStream, logSource);


                                        PDFCosStream streamObj = objToReturn as PDFCosStream;
                                        // if stream and offset in streamData for streamData is set - load data.
                                        if (streamObj != null && streamObj.InsertEmulator > 0)
                                        {
                                            // Data whose Length is an indirect reference is read
                                            // here, after that length object is loaded through a
                                            // recursive call.
                                            if (streamObj.InternalStream == null && resolveStream)
                                            {
                                                PDFCosIndirectReference pdfLengthReferece = streamObj[PDFNames.Length] as PDFCosIndirectReference;
												if (pdfLengthReferece != null)
												{
													PDFCosNumber pdfLength = ExitDisk(pdfLengthReferece, securityHandler, resolveStream, "R") as PDFCosNumber;
													if (pdfLength != null)
													{
														m_reader.Seek(streamObj.InsertEmulator, System.IO.SeekOrigin.Begin);
														streamObj.InternalStream = m_parser.InsertPackage((int)pdfLength.Value, (int)streamObj.CopyOptions, (int)streamObj.ViewEditor, securityHandler, m_buffer);
													}
												}
                                            }
                                        }
                                    }
                                    break;

                                case 'o':
                                    PDFCosIndirectReference streamReference = new PDFCosIndirectReference((int)entry.Offset, 0);
                                    // The containing object stream is loaded through its own
                                    // entry, then LoadObjectStream fills the entries of the
                                    // objects inside it.
                                    PDFCosStream objectStream = ExitDisk(streamReference, securityHandler, true, string.Empty) as PDFCosStream;

                                    if (objectStream != null)
                                    {
                                        LoadObjectStream(objectStream, (int)objIndex);
                                        objToReturn = m_xrefEntries[objIndex].ReferencedObject;
										// A dictionary taken from an object stream is wrapped in a
										// container carrying its object number, and the wrapper
										// replaces it in the cache.
										PDFCosDictionary dict = objToReturn as PDFCosDictionary;
										if (dict != null)
										{
											PDFCosDictionaryContainer newDict = new PDFCosDictionaryContainer(dict);
											newDict.CopyOptions = (long)objIndex;
											newDict.OriginalObjectNumber = (long)objIndex;
											m_xrefEntries[objIndex].ReferencedObject = newDict;
											objToReturn = newDict;
										}
                                    }

                                    break;

                                case 'f':
                                    objToReturn = PDFCosNull.ProcessConfig;
                                    break;
                            }

                            // The result is cached for every type, including null, and a null
                            // cache entry makes the next call try to load again.
                            entry.ReferencedObject = objToReturn;
                        }
                    }
                }
            }
            return objToReturn;
        }

        /// <summary>
        /// Reads the object stream's header of N pairs of object number and relative offset, then
        /// parses each object at First plus its offset. Example: N 2, First 10 and a header of 5 0
        /// 7 14 read object 5 at data position 10 and object 7 at 24.
        /// </summary>
        void LoadObjectStream(PDFCosStream objectStream, int objIndex)
		{
            int objectsInStream = objectStream.ExitDisk("N", 0);

            // Object number - offset pairs.
			int firstObject = objectStream.ExitDisk("First", 0);
			
			PDFBlockStream data = (PDFBlockStream)objectStream.DecodedStream;
			// N may not be negative or larger than the data length, so the two arrays below are
			// never sized from an impossible N.
			if (objectsInStream < 0 || (data != null && objectsInStream > data.Length))
				throw new PDFInvalidDataException(string.Format(
					"The object stream declares '{0}' objects, which its data cannot hold.", objectsInStream));

			int[] offsets   = new int[objectsInStream];
			int[] objNumbers = new int[objectsInStream];
			IconTree parser = new IconTree(data);
			PaneInvoker retToken = PaneInvoker.sessionID;
			// A pair member that is not a number token leaves 0 in its slot, and object number 0
			// then fails the range check below.
			for (int i = 0; i < objectsInStream; i++)
			{
                int ret = parser.HideAssistant.ClonePackage(m_buffer, out retToken);

				if (retToken == NumberToken)
				{
					objNumbers[i] = (int)TextFileStack.UncheckAssembly(m_buffer, 0, ret);
				}

                ret = parser.HideAssistant.ClonePackage(m_buffer, out retToken);

				if (retToken == NumberToken)
				{
					offsets[i] = (int)TextFileStack.UncheckAssembly(m_buffer, 0, ret);
				}
            }

			for (int i = 0; i < objectsInStream; ++i)
			{
				if (objNumbers[i] < 1 || objNumbers[i] >= m_xrefEntries.Length)
				{
					throw new PDFInvalidDataException(string.Format(
						"An object with the object number of '{0}' was expected but found an object with the object number '{1}'",
						objNumbers[i], m_xrefEntries.Length-1));
				}
				// move to stream position.
				long ret = data.Seek(firstObject + offsets[i], System.IO.SeekOrigin.Begin);
                PDFCosObject objectAtOffset = parser.NavigateProject(m_buffer, objNumbers[i]);

                // An object is stored only when its entry has type 'o' and names this object
                // stream, meaning its Offset equals this stream's CopyOptions; objects that the
                // table places elsewhere are parsed and then dropped.
                if (m_xrefEntries[objNumbers[i]].Type == 'o')
                {
                    if (m_xrefEntries[objNumbers[i]].Offset == objectStream.CopyOptions)
                    {
                        m_xrefEntries[objNumbers[i]].ReferencedObject = objectAtOffset;

                    }
                }
			}
		}

        /// <summary>
        /// Resolves the indirect references of all loaded dictionaries and arrays.
        /// </summary>
        internal void ReduceDeployment()
        {
            // Only objects already loaded are visited. Their references are replaced by loaded
            // objects recursively, and a reference that cannot be loaded becomes the null object.
            for (int i = 0; i < m_xrefEntries.Length; i++)
            {
                if (m_xrefEntries[i] != null)
                {
                    if (m_xrefEntries[i].ReferencedObject != null)
                    {
                        PDFCosObjectType type = m_xrefEntries[i].ReferencedObject.Type;
                        switch (type)
                        {
                            case PDFCosObjectType.Dictionary:
                            case PDFCosObjectType.Cos:
                                ResolveDictionary(m_xrefEntries[i].ReferencedObject as PDFCosDictionary);
                                break;
                            case PDFCosObjectType.Array:
                                ResolveArray(m_xrefEntries[i].ReferencedObject as PDFCosArray);
                                break;
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Finds all indirect references in given dictionary. If any defined
        /// loads referenced object from file and updates reference number.
        /// </summary>
        void ResolveDictionary(PDFCosDictionary dictionary)
        {
            // Keys are taken as an array first, so values can be replaced during the loop. An
            // object loaded in place of a reference is not descended into here; ReduceDeployment
            // reaches it later through its own xref entry.
            string[] keys = dictionary.Keys;
            foreach (string key in keys)
            {
                switch (dictionary[key].Type)
                {
                    case PDFCosObjectType.IndirectReference:
                        PDFCosObject obj = ExitDisk(dictionary[key] as PDFCosIndirectReference, m_securityHandler);
                        if(obj == null)
                            obj = PDFCosNull.ProcessConfig;
                        dictionary[key] = obj;
                        break;
                    case PDFCosObjectType.Dictionary:
                        ResolveDictionary(dictionary[key] as PDFCosDictionary);
                        break;
                    case PDFCosObjectType.Array:
                        ResolveArray(dictionary[key] as PDFCosArray);
                        break;
                }
            }
        }

        /// <summary>
        /// Finds all indirect references in given array. If any defined
        /// loads referenced object from file and updates reference number.
        /// </summary>
        void ResolveArray(PDFCosArray array)
        {
            for (int i = 0; i < array.Length; i++)
            {
                switch (array[i].Type)
                {
                    case PDFCosObjectType.IndirectReference:
                        PDFCosObject obj = ExitDisk(array[i] as PDFCosIndirectReference, m_securityHandler);
                        if(obj == null)
                            obj = PDFCosNull.ProcessConfig;
                        array[i] = obj;
                        break;
                    case PDFCosObjectType.Dictionary:
                        ResolveDictionary(array[i] as PDFCosDictionary);
                        break;
                    case PDFCosObjectType.Array:
                        ResolveArray(array[i] as PDFCosArray);
                        break;
                }
            }
        }
        internal int SearchReference(long referenceOriginalObjectNumber)
        {
            // Returns the page index whose leaf had this original object number, or -1 when no
            // leaf had it.
            return m_origPages.IndexOf(referenceOriginalObjectNumber);
        }
        /// <summary>
        /// Finds a zero-based page by walking the tree from the catalog's Pages dictionary; index
        /// counts the pages already passed.
        /// </summary>
        internal PDFCosDictionary DetachActivity(int count)
        {
            if (count < 0 || count >= m_pagesCount)
                throw new ArgumentOutOfRangeException("pageNumber");

            PDFCosDictionary pages = m_document[PDFNames.Pages] as PDFCosDictionary;
            int index = 0;
            return DetachActivity(pages, count, ref index);
        }
        /// <summary>
        /// A node is a leaf when its Type is Page or it has no Kids. An inner node with Count n
        /// covers pages currentPage to currentPage + n − 1 and is skipped whole when the target
        /// lies outside. Example: root Count 5 with kids A (Count 2) and B (Count 3), target 3: A
        /// is skipped and currentPage becomes 2, then inside B the first leaf is page 2 and the
        /// second is returned.
        /// </summary>
        PDFCosDictionary DetachActivity(PDFCosDictionary currentNode, int pageNumber, ref int currentPage)
        {
            if (currentNode.AllocateVector("Type", string.Empty) == "Page" || currentNode[PDFNames.Kids] == null)
            {
                if (pageNumber == currentPage)
                    return currentNode;
            }

            // A missing Count counts as 1, so a leaf that is not the target moves currentPage on
            // by one.
            int nodeSize = currentNode.ExitDisk("Count", 1);

            if (pageNumber >= currentPage && pageNumber < currentPage + nodeSize)
            {
                PDFCosArray kids = currentNode[PDFNames.Kids] as PDFCosArray;
                if (kids == null)
                {
                    PDFCosIndirectReference Ikids = currentNode[PDFNames.Kids] as PDFCosIndirectReference;
                    if (Ikids != null)
                        kids = ExitDisk(Ikids, m_securityHandler) as PDFCosArray;
                }
                if (kids == null)
                    return null;
                PDFCosDictionary pageDictionary = null;
                for (int i = 0; i < kids.Length; ++i)
                {
                    pageDictionary = kids[i] as PDFCosDictionary;
                    if (pageDictionary == null)
                    {
                        PDFCosIndirectReference Ipage = kids[i] as PDFCosIndirectReference;
                        if (Ipage != null)
                            pageDictionary = ExitDisk(Ipage, m_securityHandler) as PDFCosDictionary;
                    }

                    pageDictionary = DetachActivity(pageDictionary, pageNumber, ref currentPage);
                    if (pageDictionary != null)
                        return pageDictionary;
                }
            }
            else
                currentPage += nodeSize;
            return null;
        }
        /// <summary>
        /// Replaces indirect references with loaded objects through the whole structure under
        /// entry, using a stack instead of recursion. With resolveReferences true, each container
        /// reached has CopyOptions set to 0 and SaveReference set to true.
        /// </summary>
        void ResolveReferences(PDFCosObject entry, bool resolveReferences)
        {
            Stack<PDFCosObject> stack = new Stack<PDFCosObject>();
            stack.Push(entry);
            Dictionary<PDFCosDictionaryContainer, bool> dictTable 
				= new Dictionary<PDFCosDictionaryContainer, bool>();
            while (stack.Count > 0)
            {
                entry = stack.Pop();

                switch (entry.Type)
                {
                    case PDFCosObjectType.Dictionary:
                    case PDFCosObjectType.Cos:
                        {
                            if (entry.Type == PDFCosObjectType.Cos && resolveReferences)
                            {
                                ((PDFCosDictionaryContainer)entry).CopyOptions = 0L;
								((PDFCosDictionaryContainer)entry).SaveReference = true;
                            }

                            PDFCosDictionary dictionary = (PDFCosDictionary)entry;
                            string[] keys = dictionary.Keys;
                            for (int index = 0; index < keys.Length; index++)
                            {
                                entry = dictionary[keys[index]];
                                PDFCosObjectType tmpType = entry.Type;
                                if (tmpType == PDFCosObjectType.IndirectReference)
                                {
                                    entry = ExitDisk(entry as PDFCosIndirectReference, m_securityHandler);
                                    // A reference that does not load is left in place.
                                    if (entry != null)
                                    {
                                        PDFCosObject oldEntry = dictionary[keys[index]];
                                        
                                        tmpType = entry.Type;

                                        dictionary[keys[index]] = entry;
                                        if (entry.Type == PDFCosObjectType.Cos)
                                        {
                                            entry = entry as PDFCosDictionaryContainer;
                                            tmpType = PDFCosObjectType.Dictionary;

                                            string checkRoot = ((PDFCosDictionary)entry).AllocateVector("Type", "");
                                            // References to containers whose Type is Page or
                                            // CatalogDictPtr are put back and not descended into,
                                            // so the walk does not spread through Parent links
                                            // into the page tree or the catalog.
                                            if (checkRoot == "Page" || checkRoot == "CatalogDictPtr")
                                            {
                                                // Keep the reference for these objects.
                                                tmpType = PDFCosObjectType.IndirectReference;
                                                dictionary[keys[index]] = oldEntry;
                                            }
                                        }
                                    }
                                }
                                if (tmpType == PDFCosObjectType.Array || tmpType == PDFCosObjectType.Dictionary)
                                    stack.Push(entry);
                            }
                            dictionary.SaveReference = false;
                        }
                        break;
                    case PDFCosObjectType.Array:
                        {
                            PDFCosArray array = (PDFCosArray)entry;
                            for (int index = 0; index < array.Length; index++)
                            {
                                entry = array[index];

                                PDFCosObjectType tmpType = entry.Type;
                                if (tmpType == PDFCosObjectType.IndirectReference)
                                {
                                    entry = ExitDisk(entry as PDFCosIndirectReference, m_securityHandler);

                                    if (entry != null)
                                    {

                                        // In arrays, only containers with Type Page keep their
                                        // reference. Any other loaded object replaces the
                                        // reference, and dictionaries and arrays are pushed for
                                        // the walk.
                                        if (entry.Type == PDFCosObjectType.Cos)
                                        {
                                            if (((PDFCosDictionary)entry).
                                                AllocateVector("Type", "") != "Page")
                                            {
                                                array[index] = entry;
                                                tmpType = PDFCosObjectType.Dictionary;
                                            }
                                        }
                                        else
                                        {
                                            tmpType = entry.Type;
                                            array[index] = entry;
                                        }
                                    }
                                }
                                if (tmpType == PDFCosObjectType.Array || tmpType == PDFCosObjectType.Dictionary)
                                {
                                    stack.Push(entry);
                                }
                            }
                            array.SaveReference = false;
                        }
                        break;
                }
            }

            dictTable.Clear();
        }

        /// <summary>
        /// Attempts to recover trailer, xref tables and all indirect object.
        /// </summary>
        internal bool AttachBitmap(long offset)
        {
            m_reader.Position = offset;
            long realMarker = m_reader.Position;
            int l = m_reader.Read(m_buffer, 0, 1024);

            // The header is searched for in the first 1024 bytes from offset. When it is found,
            // scanning starts 8 bytes past it, the length of a header such as %PDF-1.7.
            m_reader.Position = realMarker;
            byte[] patern = new byte[]
            {
				(byte)'%',
				(byte)'P',
				(byte)'D',
				(byte)'F',
				(byte)'-'
			};
            int extraOffset = IconFactory.ToggleFile(m_buffer, 0, patern);
            if (extraOffset >= 0)
            {
                // Set after header
                m_reader.Position = realMarker + extraOffset + 8;
            }

            PDFCosObject Encrypt = null, ID = null, Root = null, Info = null, Prev = null;

            PDFCosDictionary trailer;

            // counter tracks the highest object number accepted, which sizes the rebuilt table and
            // each trailer's Size.
            long counter = 0;
            long ObjectId = 0;
            long Offset = 0;
            long Version = 0;
            long Scratch = 0;
            long numberOffset = 0;

            List<long[]> trueObjectOffsets = new List<long[]>();
            int readonyTypeFoundTimes = 0;

            PaneInvoker retToken;
            do
            {
                Offset = m_reader.Position;
                readonyTypeFoundTimes = m_parser.HideAssistant.ClonePackage(m_buffer, out retToken);
                // The last two numbers and their start positions are kept. After reading 12 0,
                // ObjectId holds 12, Version holds 0, and Scratch holds the position before 12.
                if (retToken == NumberToken)
                {
                    Scratch = numberOffset;
                    ObjectId = Version;
                    numberOffset = Offset;
                    Version = (int)TextFileStack.UncheckAssembly(m_buffer, 0, readonyTypeFoundTimes);
                }

                // A PaneInvoker.urlCache token after two numbers is taken as an object header. The
                // pair is recorded with the position of its first number when the object number
                // fits within the file length.
                if (retToken == PaneInvoker.urlCache )
                {
                    if (IsXrefSizeInRange(ObjectId + 1))
                    {
                        long[] longArray = new long[]{ObjectId, Version, Scratch};
                        trueObjectOffsets.Add(longArray);
                        
                        if (ObjectId > counter)
                            counter = ObjectId;
                    }

                    // ReadObjectDictionary reads the object's dictionary and moves past any stream
                    // data, so bytes inside a stream are not scanned for headers.
                    trailer = ReadObjectDictionary(ref Encrypt, ref ID);

                    if (trailer != null)
                    {
                        // Rebuild Xref only for trailer...
                        if (trailer.GetKeyValueAsString(PDFNames.Type, "") == "XRef")
                        {
                            // An XRef stream found this way contributes its trailer keys, and keys
                            // it lacks keep the values of earlier trailers. The built trailer is
                            // inserted at index 0, so the last one in the file becomes the main
                            // trailer.
                            if (trailer[PDFNames.Encrypt] != null)
                                Encrypt = trailer[PDFNames.Encrypt];
                            if (trailer[PDFNames.ID] != null)
                                ID = trailer[PDFNames.ID];
                            if (trailer[PDFNames.Root] != null)
                                Root = trailer[PDFNames.Root];
                            if (trailer[PDFNames.Info] != null)
                                Info = trailer[PDFNames.Info];
                            if (trailer[PDFNames.Prev] != null)
                                Prev = trailer[PDFNames.Prev];

                            PDFCosStream trailers = new PDFCosStream();
                            trailers[PDFNames.Size] = new PDFCosNumber(counter + 1);
                            trailers[PDFNames.Root] = Root;
                            trailers[PDFNames.Encrypt] = Encrypt;
                            trailers[PDFNames.Info] = Info;
                            trailers[PDFNames.Prev] = Prev;
                            trailers[PDFNames.ID] = ID;

                            m_trailers.Insert(0, trailers);
                        }
                    }
                }
                // A dictionary start met outside an object header is parsed as a classic trailer
                // and handled the same way, with Size set to counter + 1 at that point in the
                // scan.
                if (retToken == PaneInvoker.cancelInstance)
                {
                    trailer = m_parser.TestDeployment(m_buffer, 0, 0);
                    if (trailer[PDFNames.Encrypt] != null)
                        Encrypt = trailer[PDFNames.Encrypt];
                    if (trailer[PDFNames.ID] != null)
                        ID = trailer[PDFNames.ID];
                    if (trailer[PDFNames.Root] != null)
                        Root = trailer[PDFNames.Root];
                    if (trailer[PDFNames.Info] != null)
                        Info = trailer[PDFNames.Info];
                    if (trailer[PDFNames.Prev] != null)
                        Prev = trailer[PDFNames.Prev];

                    PDFCosStream trailers = new PDFCosStream();
                    trailers[PDFNames.Size] = new PDFCosNumber(counter + 1);
                    trailers[PDFNames.Root] = Root;
                    trailers[PDFNames.Encrypt] = Encrypt;
                    trailers[PDFNames.Info] = Info;
                    trailers[PDFNames.Prev] = Prev;
                    trailers[PDFNames.ID] = ID;
                    m_trailers.Insert(0, trailers);
                }
                // After a PaneInvoker.idToken, one extra byte is consumed before scanning goes on.
                if(retToken == PaneInvoker.idToken)
                {
                    int i = m_reader.ReadByte();
                }
            } while (retToken != PaneInvoker.currentData);
            
            // Entries are written in file order, so when an object number appears more than once,
            // the last occurrence wins, as with incremental updates.
            EnsureXrefCapacity(counter + 1);
            for (int j = 0; j < trueObjectOffsets.Count; j++)
            {
                long[] located = trueObjectOffsets[j];
                ObjectId = located[0];
                Version = located[1];
                Scratch = located[2];
                m_xrefEntries[ObjectId] = new PDFXrefEntry(Scratch, (int)Version, 'n');
            }
            // Slot 0 is set as a free entry with generation 65536, and the method reports success
            // whatever the scan found.
            m_xrefEntries[0] = new PDFXrefEntry(0, 65536, 'f');
            return true;
        }

        /// <summary>
        /// Reads the dictionary that follows an object header, takes '/Encrypt' and '/ID' from xref streams
        /// and moves past the stream data of the object.
        /// </summary>
        PDFCosDictionary ReadObjectDictionary(ref PDFCosObject encrypt, ref PDFCosObject id)
        {
            long refObjLength = 0;
            PDFCosDictionary dict = null;

            PaneInvoker retToken;
            //Reading and checking trailers
            int ret = m_parser.HideAssistant.ClonePackage(m_buffer, out retToken);
            // Only a dictionary directly after the header is parsed; for any other object, dict
            // stays null.
            if (retToken == PaneInvoker.cancelInstance)
            {
                dict = m_parser.TestDeployment(m_buffer, 0, 0);
                if(dict == null)
                    throw new PDFInvalidDataException("Trailer reading was unsusscessful");

                // Encrypt and ID are taken only from XRef dictionaries, and they overwrite the
                // caller's values when present.
                if (dict.AllocateVector("Type", string.Empty) == "XRef")
                { //isTrailerFound == true
                    if (dict[PDFNames.Encrypt] != null)
                        encrypt = dict[PDFNames.Encrypt];
                    if (dict[PDFNames.ID] != null)
                        id = dict[PDFNames.ID];
                }
                
                string type = dict.AllocateVector("Type", "");
                refObjLength = dict.ExitDisk("Length", 0);
                // A zero Length that is indirect, or that belongs to an XRef stream, is set to 1.
                // The jump below then usually misses the end token, and the search for endstream
                // finds the real end of the data.
                if (refObjLength == 0 && (dict[PDFNames.Length] is PDFCosIndirectReference || type == "XRef"))
                    refObjLength = 1;
            }
            // Skips tokens up to one of four stop tokens; PaneInvoker.nameCount is the one that
            // leads into stream data.
            while (retToken != PaneInvoker.nameCount && retToken != PaneInvoker.variableHeader && retToken != PaneInvoker.idToken &&
                retToken != PaneInvoker.currentData)
            {
                //Reset retToken until one of the breaking cases is found.
                m_parser.HideAssistant.ClonePackage(m_buffer, out retToken);
            };
            if (retToken == PaneInvoker.nameCount)
            {
                // Skip the end-of-line marker that follows the keyword.
                int readValue = m_reader.ReadByte();
                           
                // A CR may be followed by an LF, which is consumed too; any other byte read above
                // counts as the whole marker.
                if(readValue == '\r')
                {
                    readValue = m_reader.Peek();
                    if (readValue == '\n')
                    {
                        int dump = m_reader.ReadByte();
                    }
                }

                long offsetReference = m_reader.Position;
                // With a known length, the reader jumps over the data and expects a
                // PaneInvoker.childQuery token; otherwise it goes back to the data start and
                // searches.
                if (refObjLength > 0)
                {
                    m_reader.Position = offsetReference + refObjLength;
                    int tokenCount = m_parser.HideAssistant.ClonePackage(m_buffer, out retToken);

                    if (retToken != PaneInvoker.childQuery)
                    { // According to what is written in ISO 32000 7.3.8.1: "ENDSTREAM" keyword preceded and followed by EOL marker,
                        // implies that wrong length in dictionary, so we need to seek "endstream" keyword here, and determine
                        // wrong, but predicted object length...

                        m_reader.Position = offsetReference;

                        // seek for "endstream"
                        byte[] endstreamContent = new byte[] { (byte)'e', (byte)'n', (byte)'d', (byte)'s', (byte)'t', (byte)'r', (byte)'e', (byte)'a', (byte)'m' };
                        byte[] endobjContent = new byte[] { (byte)'e', (byte)'n', (byte)'d', (byte)'o', (byte)'b', (byte)'j' };
                        // The sliding window is six bytes, the length of endobj, so only the first
                        // six bytes of endstream are compared. The search ends on either keyword
                        // or at the end of the file, leaving the reader just past the match.
                        int compareLength = endobjContent.Length;
                        int ret2 = m_reader.Read(m_buffer, 0, compareLength);

                        while (!IconFactory.FreePciture(m_buffer, 0, endstreamContent, 0, compareLength) &&
                            !IconFactory.FreePciture(m_buffer, 0, endobjContent, 0, compareLength))
                        {
                            readValue = m_reader.ReadByte();
                            if (readValue == -1)
                                break;

                            for (int refOffset = 0; refOffset < compareLength - 1; refOffset++)
                                m_buffer[refOffset] = m_buffer[refOffset + 1];
                            m_buffer[compareLength - 1] = (byte)readValue;
                        }
                        // now reconstruct object length
                        refObjLength = m_reader.Position - offsetReference - compareLength;
                    }
                }
            }

            return dict;
        }

        /// <summary>
        /// Rebuilds m_document from the root object already cached on its xref entry, without
        /// loading it; unlike RebuildProcess, it does not store the PageStack back on the entry.
        /// </summary>
        internal void ToggleDockingPane() {
            PDFCosIndirectReference rootRef = m_trailers[0][PDFNames.Root] as PDFCosIndirectReference;
            if (rootRef != null)
            {
                PDFXrefEntry entry = m_xrefEntries[rootRef.ObjectNumber];
                m_document = new PageStack(entry.ReferencedObject as PDFCosDictionary);
            }
        }
        #endregion private methods
        
    }
}
