/*
 * Reads a PDF file's structure from a stream and resolves its objects on demand. The header and
 * the trailing start offset lead into a chain of cross-reference sections, classic tables or
 * streams, which fill one entry per object number with an offset, a type and a cache slot;
 * OrderPage rebuilds the same entries by scanning every object instead. ClearDevice turns an
 * indirect reference into an object through those entries and caches it, and the other methods
 * build on it: decryption set up from the first trailer, the catalog, the page tree walks, named
 * subtrees, forms and optional content. Order matters: entries and trailers first, then the
 * security handler, then the catalog and page root, then page lookups.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    using GARSALIX.Components.PDF4NET.Core;
    using GARSALIX.Components.PDF4NET.Core.Cos;
    using GARSALIX.Components.PDF4NET.Core.Exceptions;
    using GARSALIX.Components.PDF4NET.Core.Security;
    using System;
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// Holds one parse session: the stream, its tokenizer, a shared scratch buffer, and the
    /// cross-reference entries and trailers that every resolve reads. Calls must not overlap, as
    /// they all move the same stream position and write the same buffer.
    /// </summary>
    internal class ViewHelper
    {
        /// <summary>
        /// Most reads seek this stream to an absolute offset first, so its position between calls
        /// carries no meaning.
        /// </summary>
        private DeploymentTable input;
        /// <summary>
        /// Tokenizer and object parser over input; NavigateNode assigns the security handler to its
        /// GenerateStub property.
        /// </summary>
        private TextFileCollection parser;
        /// <summary>
        /// Scratch buffer of 1,048,576 bytes shared by tokenizer calls, the header probe and stream
        /// loads; each call overwrites its contents.
        /// </summary>
        private byte[] buffer = new byte[0x100000];
        /// <summary>
        /// Set to a DirectoryTable by NavigateNode or CopyProject before the encryption entry is
        /// read, then replaced by the standard handler when the file declares one; every
        /// ClearDevice call in this class passes it on.
        /// </summary>
        private PDFSecurityHandler securityHandler;
        private string headerVersion;
        /// <summary>
        /// Offset found by CleanSelection; -1 when no marker was found, and DeleteAssembly only
        /// follows it when positive.
        /// </summary>
        private long startXRef;
        /// <summary>
        /// Set by the first section UpdateQueue reads, so hasXRefStreams reports the format of the
        /// section the start offset names, not of older chained ones.
        /// </summary>
        private bool xrefFormatKnown;
        private bool hasXRefStreams;
        private SymbolService catalog;
        private PDFCosDictionary ocProperties;
        private PDFCosDictionary acroForm;
        private PDFCosDictionaryContainer documentInfo;
        /// <summary>
        /// Trailer dictionaries in the order read: index 0 is the section the start offset named
        /// and later ones come from chained sections, while OrderPage inserts at the front so its
        /// last trailer sits at index 0. All setup methods read index 0.
        /// </summary>
        private List<PDFCosStream> trailers;
        /// <summary>
        /// Indexed by object number. Each entry carries an offset (FindMenu), a type character
        /// (HideAssistant) and a cache slot for the parsed object (ExtractPciture). For type 'n'
        /// FindMenu is a byte offset in input, for 'o' it is the object number of the stream
        /// holding the object, and 'f' marks a free slot.
        /// </summary>
        private MenuItemProvider[] xrefEntries;
        /// <summary>
        /// Leaf page dictionaries in tree order, as collected by the page-tree walks.
        /// </summary>
        private List<PDFCosObject> pages;
        /// <summary>
        /// Object numbers of leaf pages in the order found, searched by SplitBitmap.
        /// </summary>
        private List<long> pageObjectNumbers;
        /// <summary>
        /// Read from the page root by FreeActivity; bounds every page index check.
        /// </summary>
        private int pageCount;
        /// <summary>
        /// Offsets of the cross-reference sections on the chain FreeAssembly is currently reading,
        /// which stops a section whose links point back into that chain.
        /// </summary>
        private HashSet<long> visitedXRefOffsets = new HashSet<long>();

        /// <summary>
        /// Only builds the tokenizer; nothing is read until DeleteAssembly or OrderPage fills
        /// xrefEntries and trailers, which every other method needs.
        /// </summary>
        internal ViewHelper(Stream stream)
        {
            this.input = new DeploymentTable(stream);
            this.parser = new TextFileCollection(this.input);
            this.trailers = new List<PDFCosStream>();
            this.pages = new List<PDFCosObject>();
            this.pageObjectNumbers = new List<long>();
        }

        /// <summary>
        /// Installs decryption for the rest of the read. It resolves the encryption entry of
        /// trailers[0], indirect or direct, takes the first element of that trailer's identifier
        /// array as the document ID, and asks PDFStandardSecurityHandler.DisableXmlFile for a
        /// handler built from the dictionary, the ID and the password. With no encryption entry the
        /// DirectoryTable handler stays in place. ClearDevice reuses cached objects, so anything
        /// resolved before this call keeps whatever it was parsed with.
        /// </summary>
        internal void NavigateNode(string password)
        {
            PDFCosObject resolved;
            // Trailers exist only after DeleteAssembly or OrderPage, so an empty list means the
            // structure was never read.
            if (this.trailers.Count == 0)
            {
                throw new PDFInvalidDataException(TextFileType.RemoveWindow(405799));
            }
            PDFCosDictionary encryptDictionary = null;
            // A default handler is in place before the encryption dictionary is resolved, so that
            // dictionary itself is read with it.
            this.securityHandler = new DirectoryTable();
            PDFCosIndirectReference encryptReference = this.trailers[0][TextFileType.RemoveWindow(405892)] as PDFCosIndirectReference;
            if (encryptReference != null)
            {
                resolved = this.ClearDevice(encryptReference, this.securityHandler, true);
                encryptDictionary = resolved as PDFCosDictionary;
            }
            else
            {
                // A direct dictionary under the same key is used as it stands, without a resolve.
                encryptDictionary = this.trailers[0][TextFileType.RemoveWindow(405892)] as PDFCosDictionary;
            }
            if (encryptDictionary != null)
            {
                // References inside the encryption dictionary are replaced in place, without
                // detaching, so the handler factory receives direct values.
                this.ResolveReferences(encryptDictionary, false);
                byte[] documentId = null;
                PDFCosArray idArray = this.trailers[0][TextFileType.RemoveWindow(23533)] as PDFCosArray;
                if (idArray != null)
                {
                    // Only the first array element is used, and it must be a PDFCosString for the
                    // cast to succeed.
                    documentId = ((PDFCosString) idArray[0]).BinaryValue;
                }
                this.securityHandler = PDFStandardSecurityHandler.DisableXmlFile(encryptDictionary, documentId, password);
                // The parser holds this handler for every object it parses afterwards.
                this.parser.GenerateStub = this.securityHandler;
            }
        }

        /// <summary>
        /// Checks a password against the file's standard security and reports the result. With no
        /// indirect encryption entry in trailers[0] it returns true without checking; otherwise it
        /// resolves that dictionary, builds the handler through ExtractSolution, which also hands
        /// back five byte arrays, and for checkMode 1 or 2 passes the first two arrays to
        /// IncreaseView or IncreasePackage. Any other checkMode leaves the result true. The new
        /// handler replaces the one NavigateNode set, whichever check runs.
        /// </summary>
        internal bool CopyProject(string password, int checkMode)
        {
            bool flag = true;
            this.securityHandler = new DirectoryTable();
            PDFCosIndirectReference encryptReference = this.trailers[0][TextFileType.RemoveWindow(405892)] as PDFCosIndirectReference;
            if (encryptReference != null)
            {
                PDFCosDictionaryContainer encryptDictionary = this.ClearDevice(encryptReference, this.securityHandler, true) as PDFCosDictionaryContainer;
                if (encryptDictionary != null)
                {
                    this.ResolveReferences(encryptDictionary, false);
                    // Here the identifier array must exist and hold a string first, as both casts
                    // are unchecked.
                    byte[] documentId = ((PDFCosString) ((PDFCosArray) this.trailers[0][TextFileType.RemoveWindow(23533)])[0]).BinaryValue;
                    byte[] securityData1 = null;
                    byte[] securityData2 = null;
                    byte[] securityData3 = null;
                    byte[] securityData4 = null;
                    byte[] securityData5 = null;
                    this.securityHandler = PDFStandardSecurityHandler.ExtractSolution(encryptDictionary, documentId, password, out securityData1, out securityData2, out securityData3, out securityData4, out securityData5);
                    switch (checkMode)
                    {
                        case 1:
                            flag = ((PDFStandardSecurityHandler) this.securityHandler).IncreaseView(securityData1, securityData2);
                            break;

                        case 2:
                            flag = ((PDFStandardSecurityHandler) this.securityHandler).IncreasePackage(securityData1, securityData2);
                            break;
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// Loads the document catalog. The root entry of trailers[0] must be an indirect reference
        /// that resolves to a PDFCosDictionaryContainer, otherwise PDFInvalidDataException is
        /// thrown.
        /// </summary>
        internal void ReduceAspect()
        {
            PDFCosIndirectReference rootReference = this.trailers[0][PDFNames.Root] as PDFCosIndirectReference;
            if (rootReference == null)
            {
                throw new PDFInvalidDataException(TextFileType.RemoveWindow(405909));
            }
            PDFCosDictionaryContainer rootDictionary = this.ClearDevice(rootReference, this.securityHandler, true) as PDFCosDictionaryContainer;
            if (rootDictionary == null)
            {
                throw new PDFInvalidDataException(TextFileType.RemoveWindow(405986));
            }
            // The catalog is wrapped as a SymbolService and given the root's object number both as
            // HideAction and as OriginalObjectNumber.
            this.catalog = new SymbolService(rootDictionary);
            this.catalog.HideAction = rootDictionary.HideAction;
            this.catalog.OriginalObjectNumber = rootDictionary.HideAction;
            // Storing the catalog in the root's cache slot makes any later ClearDevice of that
            // number return this same SymbolService, so edits made through catalog and through
            // references land in one object.
            this.xrefEntries[rootDictionary.HideAction].ExtractPciture = this.catalog;
        }

        /// <summary>
        /// Resolves the catalog's optional content properties down to the default configuration and
        /// that configuration's ON, OFF and Locked arrays. Each level may be direct or an indirect
        /// reference; a resolved reference below the top is written back into its parent so later
        /// readers see the direct object. The top dictionary is held only in ocProperties, not
        /// written back into the catalog. Needs catalog, so ReduceAspect runs first.
        /// </summary>
        internal void PublishIcon()
        {
            this.ocProperties = this.catalog[PDFNames.OCProperties] as PDFCosDictionary;
            if (this.ocProperties == null)
            {
                PDFCosIndirectReference propertiesReference = this.catalog[PDFNames.OCProperties] as PDFCosIndirectReference;
                if (propertiesReference != null)
                {
                    // A reference that resolves to anything other than a dictionary leaves
                    // ocProperties null, and the rest is skipped.
                    this.ocProperties = this.ClearDevice(propertiesReference, this.securityHandler, true) as PDFCosDictionary;
                }
            }
            if (this.ocProperties != null)
            {
                PDFCosDictionary defaultConfig = this.ocProperties[PDFNames.D] as PDFCosDictionary;
                if (defaultConfig == null)
                {
                    PDFCosIndirectReference configReference = this.ocProperties[PDFNames.D] as PDFCosIndirectReference;
                    if (configReference != null)
                    {
                        defaultConfig = this.ClearDevice(configReference, this.securityHandler, true) as PDFCosDictionary;
                        if (defaultConfig != null)
                        {
                            // Writing back means the next read of PDFNames.D finds the dictionary
                            // itself instead of the reference.
                            this.ocProperties[PDFNames.D] = defaultConfig;
                        }
                    }
                }
                if (defaultConfig != null)
                {
                    PDFCosArray onArray = defaultConfig[PDFNames.ON] as PDFCosArray;
                    if (onArray == null)
                    {
                        PDFCosIndirectReference onReference = defaultConfig[PDFNames.ON] as PDFCosIndirectReference;
                        if (onReference != null)
                        {
                            onArray = this.ClearDevice(onReference, this.securityHandler, true) as PDFCosArray;
                            if (onArray != null)
                            {
                                defaultConfig[PDFNames.ON] = onArray;
                            }
                        }
                    }
                    PDFCosArray offArray = defaultConfig[PDFNames.OFF] as PDFCosArray;
                    if (offArray == null)
                    {
                        PDFCosIndirectReference offReference = defaultConfig[PDFNames.OFF] as PDFCosIndirectReference;
                        if (offReference != null)
                        {
                            offArray = this.ClearDevice(offReference, this.securityHandler, true) as PDFCosArray;
                            if (offArray != null)
                            {
                                defaultConfig[PDFNames.OFF] = offArray;
                            }
                        }
                    }
                    PDFCosArray lockedArray = defaultConfig[PDFNames.Locked] as PDFCosArray;
                    if (lockedArray == null)
                    {
                        PDFCosIndirectReference lockedReference = defaultConfig[PDFNames.Locked] as PDFCosIndirectReference;
                        if (lockedReference != null)
                        {
                            lockedArray = this.ClearDevice(lockedReference, this.securityHandler, true) as PDFCosArray;
                            if (lockedArray != null)
                            {
                                defaultConfig[PDFNames.Locked] = lockedArray;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loads the interactive form dictionary, its default resources and their font dictionary,
        /// writing resolved DR and Font dictionaries back into their parents, then replaces every
        /// reference inside the font dictionary in place. As with PublishIcon, acroForm itself is
        /// held only in the field.
        /// </summary>
        internal void FormatXmlFile()
        {
            this.acroForm = this.catalog[PDFNames.AcroForm] as PDFCosDictionary;
            if (this.acroForm == null)
            {
                PDFCosIndirectReference formReference = this.catalog[PDFNames.AcroForm] as PDFCosIndirectReference;
                if (formReference != null)
                {
                    this.acroForm = this.ClearDevice(formReference, this.securityHandler, true) as PDFCosDictionary;
                }
            }
            if (this.acroForm != null)
            {
                PDFCosDictionary resources = this.acroForm[PDFNames.DR] as PDFCosDictionary;
                if (resources == null)
                {
                    PDFCosIndirectReference resourcesReference = this.acroForm[PDFNames.DR] as PDFCosIndirectReference;
                    if (resourcesReference != null)
                    {
                        resources = this.ClearDevice(resourcesReference, this.securityHandler, true) as PDFCosDictionary;
                        if (resources != null)
                        {
                            this.acroForm[PDFNames.DR] = resources;
                        }
                    }
                }
                if (resources != null)
                {
                    PDFCosDictionary fonts = resources[PDFNames.Font] as PDFCosDictionary;
                    if (fonts == null)
                    {
                        PDFCosIndirectReference fontsReference = resources[PDFNames.Font] as PDFCosIndirectReference;
                        if (fontsReference != null)
                        {
                            fonts = this.ClearDevice(fontsReference, this.securityHandler, true) as PDFCosDictionary;
                            if (fonts != null)
                            {
                                resources[PDFNames.Font] = fonts;
                            }
                        }
                    }
                    if (fonts != null)
                    {
                        // Walk with detach false: resolved containers keep their HideAction
                        // numbers.
                        this.ResolveReferences(fonts, false);
                    }
                }
            }
        }

        /// <summary>
        /// Only an indirect document information entry is loaded; a direct one, or a result that is
        /// not a PDFCosDictionaryContainer, leaves documentInfo null.
        /// </summary>
        internal void ClearMethod()
        {
            PDFCosIndirectReference infoReference = this.trailers[0][PDFNames.Info] as PDFCosIndirectReference;
            if (infoReference != null)
            {
                this.documentInfo = this.ClearDevice(infoReference, this.securityHandler, true) as PDFCosDictionaryContainer;
            }
        }

        /// <summary>
        /// Rebuilds the pages list from the page tree. PreparePageTree runs first and resolves Kids
        /// of nodes whose Count disagrees with their kid count; the list is then cleared, so only
        /// leaves collected by LoadPageTree remain. catalog[PDFNames.Pages] must already be a
        /// dictionary, which FreeActivity sets up.
        /// </summary>
        internal void ExtractAspect()
        {
            PDFCosDictionary dictionary = this.catalog[PDFNames.Pages] as PDFCosDictionary;
            this.PreparePageTree(dictionary);
            this.pages.Clear();
            this.LoadPageTree(dictionary);
        }

        /// <summary>
        /// Resolves and installs the page tree root. The catalog's Pages entry must be an indirect
        /// reference to a dictionary or a dictionary container; a plain dictionary is wrapped in a
        /// PDFCosDictionaryContainer tagged with the reference's object number. The result replaces
        /// the reference in the catalog, so the later page walks can cast it as a dictionary. A
        /// Count given by reference is resolved in place before pageCount is read.
        /// </summary>
        internal PDFCosDictionary FreeActivity()
        {
            PDFCosObject resolved;
            PDFCosIndirectReference pagesReference = this.catalog[PDFNames.Pages] as PDFCosIndirectReference;
            if (pagesReference == null)
            {
                throw new PDFInvalidDataException(TextFileType.RemoveWindow(406057));
            }
            PDFCosDictionaryContainer pagesRoot = null;
            PDFCosObject pagesObject = this.ClearDevice(pagesReference, this.securityHandler, true);
            // A null result or any type besides Dictionary and Cos stops the load with
            // PDFInvalidDataException.
            if ((pagesObject == null) || ((pagesObject.Type != PDFCosObjectType.Dictionary) && (pagesObject.Type != PDFCosObjectType.Cos)))
            {
                throw new PDFInvalidDataException(TextFileType.RemoveWindow(406144));
            }
            if (pagesObject.Type == PDFCosObjectType.Dictionary)
            {
                pagesRoot = new PDFCosDictionaryContainer(pagesObject as PDFCosDictionary);
                pagesRoot.HideAction = pagesReference.ObjectNumber;
                pagesRoot.OriginalObjectNumber = pagesReference.ObjectNumber;
            }
            else
            {
                pagesRoot = pagesObject as PDFCosDictionaryContainer;
            }
            this.catalog[PDFNames.Pages] = pagesRoot;
            if ((pagesRoot[PDFNames.Count] != null) && (pagesRoot[PDFNames.Count].Type == PDFCosObjectType.IndirectReference))
            {
                resolved = this.ClearDevice(pagesRoot[PDFNames.Count] as PDFCosIndirectReference, this.securityHandler, true);
                pagesRoot[PDFNames.Count] = resolved;
            }
            // HideStub falls back to its default of 0; with pageCount 0 every later page index is
            // rejected.
            this.pageCount = pagesRoot.HideStub(TextFileType.RemoveWindow(19), 0);
            return pagesRoot;
        }

        /// <summary>
        /// Marks the node while visiting it: the marker key is set to the null object on entry and
        /// handed to RebuildToolbox on exit, and a node whose marker is already set is skipped, so
        /// a Kids cycle ends instead of recursing forever. When the number of kids differs from the
        /// node's integer count, each referenced kid is resolved, written into Kids and visited;
        /// when they match, the kids are appended to pages as they stand, references included.
        /// IncreasePackage is cleared on the touched array and node.
        /// </summary>
        private void PreparePageTree(PDFCosDictionary node)
        {
            PDFCosObject resolved;
            if (node[TextFileType.RemoveWindow(406217)] == null)
            {
                node[TextFileType.RemoveWindow(406217)] = PDFCosNull.ListView;
                PDFCosArray kids = node[PDFNames.Kids] as PDFCosArray;
                if (kids == null)
                {
                    PDFCosIndirectReference kidsReference = node[PDFNames.Kids] as PDFCosIndirectReference;
                    if (kidsReference != null)
                    {
                        kids = this.ClearDevice(kidsReference, this.securityHandler, true) as PDFCosArray;
                    }
                }
                int count = node.HideStub(TextFileType.RemoveWindow(19), 0);
                if (kids != null)
                {
                    // Example: a node with count 10 and 2 kids is walked into; a node with count 3
                    // and 3 kids has its three kids appended directly.
                    if (kids.Length != count)
                    {
                        for (int i = 0; i < kids.Length; i++)
                        {
                            PDFCosIndirectReference kidReference = kids[i] as PDFCosIndirectReference;
                            if (kidReference != null)
                            {
                                resolved = this.ClearDevice(kidReference, this.securityHandler, true);
                                if (resolved != null)
                                {
                                    kids[i] = resolved;
                                    this.PreparePageTree(resolved as PDFCosDictionaryContainer);
                                }
                            }
                        }
                        kids.IncreasePackage = false;
                    }
                    else
                    {
                        for (int j = 0; j < kids.Length; j++)
                        {
                            this.pages.Add(kids[j]);
                        }
                    }
                }
                node.RebuildToolbox(TextFileType.RemoveWindow(406217));
                node.IncreasePackage = false;
            }
        }

        /// <summary>
        /// Collects leaf pages depth first, with the same visit marker as PreparePageTree. A node's
        /// Parent reference is resolved to its object, and each kid is resolved and written back
        /// into Kids before being visited. A node with no Kids is a leaf: it goes into pages and
        /// its OriginalObjectNumber into pageObjectNumbers, so a leaf must be a
        /// PDFCosDictionaryContainer. A kid that does not resolve to a dictionary is removed from
        /// Kids, and the Count of this node and of every ancestor reachable through Parent drops by
        /// one.
        /// </summary>
        private void LoadPageTree(PDFCosDictionary node)
        {
            if (node[TextFileType.RemoveWindow(406217)] == null)
            {
                node[TextFileType.RemoveWindow(406217)] = PDFCosNull.ListView;
                PDFCosArray kids = node[PDFNames.Kids] as PDFCosArray;
                if (kids == null)
                {
                    PDFCosIndirectReference kidsReference = node[PDFNames.Kids] as PDFCosIndirectReference;
                    if (kidsReference != null)
                    {
                        kids = this.ClearDevice(kidsReference, this.securityHandler, true) as PDFCosArray;
                    }
                }
                PDFCosIndirectReference parentReference = node[PDFNames.Parent] as PDFCosIndirectReference;
                if (parentReference != null)
                {
                    // Resolving Parent here lets InheritBox, InheritRotate and InheritResources
                    // climb the tree through dictionaries.
                    node[PDFNames.Parent] = this.ClearDevice(parentReference, this.securityHandler, true);
                }
                if (kids != null)
                {
                    for (int i = 0; i < kids.Length; i++)
                    {
                        PDFCosDictionary kid = kids[i] as PDFCosDictionary;
                        if (kid == null)
                        {
                            PDFCosIndirectReference kidReference = kids[i] as PDFCosIndirectReference;
                            if (kidReference != null)
                            {
                                kid = this.ClearDevice(kidReference, this.securityHandler, true) as PDFCosDictionary;
                            }
                        }
                        if (kid != null)
                        {
                            kids[i] = kid;
                            this.LoadPageTree(kid as PDFCosDictionaryContainer);
                        }
                        else
                        {
                            kids.RemoveAt(i);
                            // Stepping back keeps the next kid, which has moved into slot i, from
                            // being skipped.
                            i--;
                            PDFCosDictionary ancestor = node;
                            // Example: a node with Count 4 under a root with Count 9 end up with 3
                            // and 8 after one bad kid is dropped. A Count already at 0 stays 0,
                            // and the climb ends at an ancestor whose Parent is neither a
                            // dictionary nor a reference that resolves to one.
                            for (PDFCosDictionary nextAncestor = node; ancestor != null; ancestor = nextAncestor)
                            {
                                int count = ancestor.HideStub(PDFNames.Count, 0);
                                if (count != 0)
                                {
                                    count--;
                                    ancestor[PDFNames.Count] = new PDFCosNumber((double) count);
                                }
                                nextAncestor = ancestor[PDFNames.Parent] as PDFCosDictionary;
                                if (nextAncestor == null)
                                {
                                    PDFCosIndirectReference ancestorReference = ancestor[PDFNames.Parent] as PDFCosIndirectReference;
                                    if (ancestorReference != null)
                                    {
                                        nextAncestor = this.ClearDevice(ancestorReference, this.securityHandler, true) as PDFCosDictionary;
                                    }
                                }
                            }
                        }
                    }
                    kids.IncreasePackage = false;
                }
                else
                {
                    this.pages.Add(node);
                    this.pageObjectNumbers.Add(((PDFCosDictionaryContainer) node).OriginalObjectNumber);
                }
                node.RebuildToolbox(TextFileType.RemoveWindow(406217));
                node.IncreasePackage = false;
            }
        }

        /// <summary>
        /// Records leaf page object numbers starting from the page root without clearing pages
        /// first.
        /// </summary>
        internal void ChangeSolution()
        {
            PDFCosDictionary root = this.catalog[PDFNames.Pages] as PDFCosDictionary;
            this.LoadPageTreeNode(root);
        }

        /// <summary>
        /// Same walk as LoadPageTree for the top node only: unresolved kids stay in Kids, the
        /// Parent entry is left as it is, and a leaf root adds only its object number, not itself,
        /// to pages. Kids are handed to LoadPageTree, which still appends leaves to pages and drops
        /// kids that do not resolve.
        /// </summary>
        private void LoadPageTreeNode(PDFCosDictionary node)
        {
            if (node[TextFileType.RemoveWindow(406217)] == null)
            {
                node[TextFileType.RemoveWindow(406217)] = PDFCosNull.ListView;
                PDFCosArray kids = node[PDFNames.Kids] as PDFCosArray;
                if (kids == null)
                {
                    PDFCosIndirectReference kidsReference = node[PDFNames.Kids] as PDFCosIndirectReference;
                    if (kidsReference != null)
                    {
                        kids = this.ClearDevice(kidsReference, this.securityHandler, true) as PDFCosArray;
                    }
                }
                if (kids != null)
                {
                    for (int i = 0; i < kids.Length; i++)
                    {
                        PDFCosDictionary kid = kids[i] as PDFCosDictionary;
                        if (kid == null)
                        {
                            PDFCosIndirectReference kidReference = kids[i] as PDFCosIndirectReference;
                            if (kidReference != null)
                            {
                                kid = this.ClearDevice(kidReference, this.securityHandler, true) as PDFCosDictionary;
                            }
                        }
                        if (kid != null)
                        {
                            kids[i] = kid;
                            this.LoadPageTree(kid as PDFCosDictionaryContainer);
                        }
                    }
                    kids.IncreasePackage = false;
                }
                else
                {
                    this.pageObjectNumbers.Add(((PDFCosDictionaryContainer) node).OriginalObjectNumber);
                }
                node.RebuildToolbox(TextFileType.RemoveWindow(406217));
                node.IncreasePackage = false;
            }
        }

        /// <summary>
        /// Loads every entry whose cache slot is empty. Type 'n' is parsed at its offset, and a
        /// parsed stream whose data is still unloaded and whose Length is indirect gets its data
        /// read from HideResource. Type 'o' loads the whole containing object stream, which fills
        /// the slots of the objects it holds. Type 'f' caches the null object, and entries of any
        /// other type stay empty.
        /// </summary>
        internal void JoinControl()
        {
            for (int i = 0; i < this.xrefEntries.Length; i++)
            {
                if (this.xrefEntries[i] != null)
                {
                    if (this.xrefEntries[i].ExtractPciture == null)
                    {
                        switch (this.xrefEntries[i].HideAssistant)
                        {
                            case 'n':
                            {
                                this.input.Seek(this.xrefEntries[i].FindMenu, SeekOrigin.Begin);
                                // true is the same loadStreamData flag ClearDevice passes to the
                                // parser.
                                this.xrefEntries[i].ExtractPciture = this.parser.AttachSymbol(this.buffer, true);
                                PDFCosStream stream = this.xrefEntries[i].ExtractPciture as PDFCosStream;
                                if (stream != null)
                                {
                                    // HideResource is the data offset the parser recorded; data is
                                    // loaded only when it is positive and nothing is loaded yet.
                                    if ((stream.HideResource > 0L) && (stream.InternalStream == null))
                                    {
                                        PDFCosIndirectReference lengthReference = stream[PDFNames.Length] as PDFCosIndirectReference;
                                        if (lengthReference != null)
                                        {
                                            PDFCosNumber length = this.ClearDevice(lengthReference, this.securityHandler, true) as PDFCosNumber;
                                            if (length == null)
                                            {
                                                // When the length reference does not resolve to a
                                                // number, the length becomes width times height
                                                // times 3; a 100 by 50 image gives 15,000 bytes, and
                                                // a missing Width or Height gives 0.
                                                int width = stream.HideStub(PDFNames.Width, 0);
                                                int height = stream.HideStub(PDFNames.Height, 0);
                                                length = new PDFCosNumber((double) ((width * height) * 3));
                                            }
                                            this.input.Seek(stream.HideResource, SeekOrigin.Begin);
                                            // The length is truncated to int before DisposeMemory
                                            // reads the data with the current handler.
                                            int dataLength = (int) length.Value;
                                            stream.InternalStream = this.parser.DisposeMemory(dataLength, (int) stream.HideAction, (int) stream.PublishAction, this.securityHandler, this.buffer);
                                        }
                                    }
                                }
                                continue;
                            }
                            case 'o':
                            {
                                // For 'o' entries FindMenu holds the containing stream's object
                                // number, so it becomes a reference with generation 0.
                                PDFCosIndirectReference streamReference = new PDFCosIndirectReference((int) this.xrefEntries[i].FindMenu, 0);
                                PDFCosStream objectStream = this.ClearDevice(streamReference, this.securityHandler, true) as PDFCosStream;
                                if (objectStream != null)
                                {
                                    this.LoadObjectStream(objectStream, i);
                                }
                                continue;
                            }
                            case 'f':
                                this.xrefEntries[i].ExtractPciture = PDFCosNull.ListView;
                                continue;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Two-pass counterpart of JoinControl. The first pass parses 'n' entries, loads object
        /// streams and marks free slots, and collects, keyed by object number, streams whose data
        /// is missing, or is empty while the filter matches RemoveWindow(12970). The second pass
        /// loads their data after all entries are parsed, so length references resolve against a
        /// filled cache. A stream whose Length is neither a number nor a reference is left as it
        /// is.
        /// </summary>
        internal void ReplaceActivator()
        {
            int dataLength;
            Dictionary<int, PDFCosStream> streams = new Dictionary<int, PDFCosStream>();
            for (int i = 0; i < this.xrefEntries.Length; i++)
            {
                if (this.xrefEntries[i] != null)
                {
                    if (this.xrefEntries[i].ExtractPciture == null)
                    {
                        switch (this.xrefEntries[i].HideAssistant)
                        {
                            case 'n':
                            {
                                this.input.Seek(this.xrefEntries[i].FindMenu, SeekOrigin.Begin);
                                this.xrefEntries[i].ExtractPciture = this.parser.AttachSymbol(this.buffer, true);
                                PDFCosStream item = this.xrefEntries[i].ExtractPciture as PDFCosStream;
                                if (item != null)
                                {
                                    string filter = item.UpdateServer(TextFileType.RemoveWindow(484), "");
                                    if ((item.HideResource > 0L) && ((item.InternalStream == null) || ((item.InternalStream.Length == 0L) && (filter == TextFileType.RemoveWindow(12970)))))
                                    {
                                        streams[i] = item;
                                    }
                                }
                                continue;
                            }
                            case 'o':
                            {
                                PDFCosIndirectReference streamReference = new PDFCosIndirectReference((int) this.xrefEntries[i].FindMenu, 0);
                                PDFCosStream objectStream = this.ClearDevice(streamReference, this.securityHandler, true) as PDFCosStream;
                                if (objectStream != null)
                                {
                                    this.LoadObjectStream(objectStream, i);
                                }
                                continue;
                            }
                            case 'f':
                                this.xrefEntries[i].ExtractPciture = PDFCosNull.ListView;
                                break;
                        }
                    }
                }
            }
            if (streams.Count > 0)
            {
                foreach (KeyValuePair<int, PDFCosStream> pair in streams)
                {
                    PDFCosStream stream = pair.Value;
                    PDFCosNumber length = null;
                    PDFCosIndirectReference lengthReference = stream[PDFNames.Length] as PDFCosIndirectReference;
                    if (lengthReference != null)
                    {
                        length = this.ClearDevice(lengthReference, this.securityHandler, true) as PDFCosNumber;
                        // A length reference that does not resolve becomes 0, which selects the
                        // gap estimate below.
                        if (length == null)
                        {
                            length = new PDFCosNumber(0.0);
                        }
                    }
                    else
                    {
                        length = stream[PDFNames.Length] as PDFCosNumber;
                    }
                    if (length != null)
                    {
                        this.input.Seek(stream.HideResource, SeekOrigin.Begin);
                        dataLength = (int) length.Value;
                        // With no usable length, the data is taken to run to the next present
                        // entry's offset, or to the end of the parser's ReduceGroup. Example:
                        // entry 7 at offset 1,000, entry 8 empty and entry 9 at 1,800 give 800
                        // bytes; the span is measured from the object's own offset, not from its
                        // data start.
                        if (dataLength == 0)
                        {
                            int step = 1;
                            while (((pair.Key + step) < this.xrefEntries.Length) && (this.xrefEntries[pair.Key + step] == null))
                            {
                                step++;
                            }
                            if ((pair.Key + step) == this.xrefEntries.Length)
                            {
                                dataLength = (int) (this.parser.ReduceGroup.Length - this.xrefEntries[pair.Key].FindMenu);
                            }
                            else
                            {
                                dataLength = (int) (this.xrefEntries[pair.Key + step].FindMenu - this.xrefEntries[pair.Key].FindMenu);
                            }
                        }
                        stream.InternalStream = this.parser.DisposeMemory(dataLength, (int) stream.HideAction, (int) stream.PublishAction, this.securityHandler, this.buffer);
                    }
                }
            }
        }

        /// <summary>
        /// Resolves one catalog entry by key, looking first in the catalog and then in its Names
        /// dictionary, which is resolved and written back when indirect. A referenced value is
        /// resolved and stored back into whichever dictionary held the key; a dictionary, container
        /// or array value then has the references inside it replaced, without detaching. A key
        /// found in neither leaves both dictionaries as they were.
        /// </summary>
        internal void AllocateSymbol(string key)
        {
            PDFCosDictionary container = this.catalog;
            PDFCosObject value = container[key];
            if (value == null)
            {
                PDFCosDictionary names = container[PDFNames.Names] as PDFCosDictionary;
                if (names == null)
                {
                    PDFCosIndirectReference namesReference = this.catalog[PDFNames.Names] as PDFCosIndirectReference;
                    if (namesReference != null)
                    {
                        names = this.ClearDevice(namesReference, this.securityHandler, true) as PDFCosDictionary;
                        if (names != null)
                        {
                            this.catalog[PDFNames.Names] = names;
                        }
                    }
                }
                if (names != null)
                {
                    container = names;
                    value = container[key];
                }
            }
            if (value != null)
            {
                if (value.Type == PDFCosObjectType.IndirectReference)
                {
                    value = this.ClearDevice((PDFCosIndirectReference) value, this.securityHandler, true);
                }
            }
            if (value != null)
            {
                // Assigning back turns the reference into the object itself for later readers of
                // that dictionary.
                container[key] = value;
                if ((value.Type == PDFCosObjectType.Cos) || ((value.Type == PDFCosObjectType.Dictionary) || (value.Type == PDFCosObjectType.Array)))
                {
                    this.ResolveReferences(value, false);
                }
            }
        }

        /// <summary>
        /// Runs PreparePageTree over the page root, then returns the outline root with every
        /// reference under it resolved and detached. The result is not written back into the
        /// catalog; null means no outlines were found.
        /// </summary>
        internal PDFCosDictionary IncreaseXmlFile()
        {
            PDFCosDictionary dictionary = this.catalog[PDFNames.Pages] as PDFCosDictionary;
            this.PreparePageTree(dictionary);
            PDFCosDictionary outlines = this.catalog[PDFNames.Outlines] as PDFCosDictionary;
            if (outlines == null)
            {
                PDFCosIndirectReference outlinesReference = this.catalog[PDFNames.Outlines] as PDFCosIndirectReference;
                if (outlinesReference != null)
                {
                    outlines = this.ClearDevice(outlinesReference, this.securityHandler, true) as PDFCosDictionary;
                }
            }
            if (outlines != null)
            {
                // Detaching zeroes HideAction on each container taken from the walk's stack, see
                // ResolveReferences.
                this.ResolveReferences(outlines, true);
            }
            return outlines;
        }

        /// <summary>
        /// Resolves the JavaScript name tree under the catalog's Names dictionary, writing both the
        /// Names dictionary and the tree back into their parents, and replaces every reference in
        /// the tree with detaching.
        /// </summary>
        internal void ReduceToolbar()
        {
            PDFCosDictionary dictionary = this.catalog[PDFNames.Names] as PDFCosDictionary;
            if (dictionary == null)
            {
                PDFCosIndirectReference namesReference = this.catalog[PDFNames.Names] as PDFCosIndirectReference;
                if (namesReference != null)
                {
                    dictionary = this.ClearDevice(namesReference, this.securityHandler, true) as PDFCosDictionary;
                    if (dictionary != null)
                    {
                        this.catalog[PDFNames.Names] = dictionary;
                    }
                }
            }
            if (dictionary != null)
            {
                PDFCosDictionary tree = dictionary[PDFNames.JavaScript] as PDFCosDictionary;
                if (tree == null)
                {
                    PDFCosIndirectReference treeReference = dictionary[PDFNames.JavaScript] as PDFCosIndirectReference;
                    if (treeReference != null)
                    {
                        tree = this.ClearDevice(treeReference, this.securityHandler, true) as PDFCosDictionary;
                    }
                }
                if (tree != null)
                {
                    dictionary[PDFNames.JavaScript] = tree;
                    this.ResolveReferences(tree, true);
                }
            }
        }

        /// <summary>
        /// Same sequence as ReduceToolbar, for the EmbeddedFiles tree.
        /// </summary>
        internal void SelectPciture()
        {
            PDFCosDictionary dictionary = this.catalog[PDFNames.Names] as PDFCosDictionary;
            if (dictionary == null)
            {
                PDFCosIndirectReference namesReference = this.catalog[PDFNames.Names] as PDFCosIndirectReference;
                if (namesReference != null)
                {
                    dictionary = this.ClearDevice(namesReference, this.securityHandler, true) as PDFCosDictionary;
                    if (dictionary != null)
                    {
                        this.catalog[PDFNames.Names] = dictionary;
                    }
                }
            }
            if (dictionary != null)
            {
                PDFCosDictionary tree = dictionary[PDFNames.EmbeddedFiles] as PDFCosDictionary;
                if (tree == null)
                {
                    PDFCosIndirectReference treeReference = dictionary[PDFNames.EmbeddedFiles] as PDFCosIndirectReference;
                    if (treeReference != null)
                    {
                        tree = this.ClearDevice(treeReference, this.securityHandler, true) as PDFCosDictionary;
                    }
                }
                if (tree != null)
                {
                    dictionary[PDFNames.EmbeddedFiles] = tree;
                    this.ResolveReferences(tree, true);
                }
            }
        }

        /// <summary>
        /// Same sequence as ReduceToolbar, for the Dests tree.
        /// </summary>
        internal void DisposeBitmap()
        {
            PDFCosDictionary dictionary = this.catalog[PDFNames.Names] as PDFCosDictionary;
            if (dictionary == null)
            {
                PDFCosIndirectReference namesReference = this.catalog[PDFNames.Names] as PDFCosIndirectReference;
                if (namesReference != null)
                {
                    dictionary = this.ClearDevice(namesReference, this.securityHandler, true) as PDFCosDictionary;
                    if (dictionary != null)
                    {
                        this.catalog[PDFNames.Names] = dictionary;
                    }
                }
            }
            if (dictionary != null)
            {
                PDFCosDictionary tree = dictionary[PDFNames.Dests] as PDFCosDictionary;
                if (tree == null)
                {
                    PDFCosIndirectReference treeReference = dictionary[PDFNames.Dests] as PDFCosIndirectReference;
                    if (treeReference != null)
                    {
                        tree = this.ClearDevice(treeReference, this.securityHandler, true) as PDFCosDictionary;
                    }
                }
                if (tree != null)
                {
                    dictionary[PDFNames.Dests] = tree;
                    this.ResolveReferences(tree, true);
                }
            }
        }

        /// <summary>
        /// Returns the page dictionary at pageIndex with its top-level entries resolved one level.
        /// Keys other than three special ones have reference values replaced by their objects. The
        /// PDFNames.Contents branch acts only with wrapContents: a single content object given by
        /// reference is replaced with a one-element array holding that reference, and its cache
        /// slot is emptied. The PDFNames.Resources branch resolves the resources and their Font,
        /// XObject, ColorSpace, Pattern, Shading and Properties entries one level. The remaining
        /// special key walks PDFNames.Annots when resolveAnnotations is set.
        /// </summary>
        internal PDFCosDictionary GenerateView(int pageIndex, bool resolveAnnotations, bool wrapContents)
        {
            PDFCosObject resolved;
            if ((pageIndex < 0) || (pageIndex >= this.pageCount))
            {
                throw new ArgumentOutOfRangeException(TextFileType.RemoveWindow(406234));
            }
            PDFCosDictionary dictionary = this.ReplaceVector(pageIndex);
            foreach (string str in dictionary.Keys)
            {
                if (str != TextFileType.RemoveWindow(15087))
                {
                    if (str == TextFileType.RemoveWindow(406255))
                    {
                        if (!wrapContents)
                        {
                            continue;
                        }
                        resolved = dictionary[PDFNames.Contents];
                        // Only a reference is wrapped; a direct value or an existing array stays
                        // as it is.
                        if (resolved.Type != PDFCosObjectType.IndirectReference)
                        {
                            continue;
                        }
                        PDFCosIndirectReference contentsReference = (PDFCosIndirectReference) resolved;
                        long contentsNumber = contentsReference.ObjectNumber;
                        resolved = this.ClearDevice(contentsReference, this.securityHandler, true);
                        // Only a result of type Cos is wrapped; any other type is left alone.
                        if (resolved.Type != PDFCosObjectType.Cos)
                        {
                            continue;
                        }
                        // Emptying the slot makes ClearDevice parse this object again on its next
                        // request.
                        this.xrefEntries[contentsNumber].ExtractPciture = null;
                        PDFCosArray array = new PDFCosArray();
                        array.Add(contentsReference);
                        dictionary[PDFNames.Contents] = array;
                        continue;
                    }
                    if (str == TextFileType.RemoveWindow(406274))
                    {
                        resolved = dictionary[PDFNames.Resources];
                        if (resolved.Type == PDFCosObjectType.IndirectReference)
                        {
                            resolved = this.ClearDevice((PDFCosIndirectReference) resolved, this.securityHandler, true);
                        }
                        if (resolved != null)
                        {
                            dictionary[PDFNames.Resources] = resolved;
                            // The cast requires the resolved resources to be a dictionary.
                            PDFCosDictionary resources = (PDFCosDictionary) resolved;
                            PDFCosIndirectReference fontReference = resources[PDFNames.Font] as PDFCosIndirectReference;
                            if (fontReference != null)
                            {
                                resources[PDFNames.Font] = this.ClearDevice(fontReference, this.securityHandler, true);
                            }
                            PDFCosIndirectReference xobjectReference = resources[PDFNames.XObject] as PDFCosIndirectReference;
                            if (xobjectReference != null)
                            {
                                resources[PDFNames.XObject] = this.ClearDevice(xobjectReference, this.securityHandler, true);
                            }
                            PDFCosIndirectReference colorSpaceReference = resources[PDFNames.ColorSpace] as PDFCosIndirectReference;
                            if (colorSpaceReference != null)
                            {
                                resources[PDFNames.ColorSpace] = this.ClearDevice(colorSpaceReference, this.securityHandler, true);
                            }
                            PDFCosIndirectReference patternReference = resources[PDFNames.Pattern] as PDFCosIndirectReference;
                            if (patternReference != null)
                            {
                                resources[PDFNames.Pattern] = this.ClearDevice(patternReference, this.securityHandler, true);
                            }
                            PDFCosIndirectReference shadingReference = resources[PDFNames.Shading] as PDFCosIndirectReference;
                            if (shadingReference != null)
                            {
                                resources[PDFNames.Shading] = this.ClearDevice(shadingReference, this.securityHandler, true);
                            }
                            PDFCosIndirectReference propertiesReference = resources[PDFNames.Properties] as PDFCosIndirectReference;
                            if (propertiesReference != null)
                            {
                                resources[PDFNames.Properties] = this.ClearDevice(propertiesReference, this.securityHandler, true);
                            }
                            resources.IncreasePackage = false;
                        }
                        continue;
                    }
                    resolved = dictionary[str];
                    if (resolved.Type == PDFCosObjectType.IndirectReference)
                    {
                        resolved = this.ClearDevice((PDFCosIndirectReference) resolved, this.securityHandler, true);
                        dictionary[str] = resolved;
                    }
                    continue;
                }
                if (!resolveAnnotations)
                {
                    continue;
                }
                this.ResolveReferences(dictionary[PDFNames.Annots], false);
            }
            dictionary.IncreasePackage = false;
            return dictionary;
        }

        /// <summary>
        /// Builds one dictionary per requested page index, in the given order, with inherited
        /// Resources merged in and MediaBox, CropBox, TrimBox, BleedBox, ArtBox and Rotate filled
        /// from ancestors when absent. With clonePages each page is replaced by a copy from
        /// MenuItemHelper.DisconnectAssistant that keeps the original object number, its references
        /// are resolved with detaching, and Annots becomes a new array of the same items. When
        /// clonePages is set without keepEntries, the work runs against a copy of xrefEntries, so
        /// objects resolved while cloning are cached in the copy.
        /// </summary>
        internal PDFCosDictionary[] GenerateServer(int[] pageIndices, bool clonePages, bool keepEntries)
        {
            MenuItemProvider[] entriesCopy;
            int index;
            MenuItemProvider[] originalEntries = this.xrefEntries;
            if (clonePages && !keepEntries)
            {
                entriesCopy = new MenuItemProvider[this.xrefEntries.Length];
                for (index = 0; index < entriesCopy.Length; index++)
                {
                    if (this.xrefEntries[index] != null)
                    {
                        // Each present entry is rebuilt with the MenuItemProvider copy
                        // constructor; empty slots stay empty.
                        entriesCopy[index] = new MenuItemProvider(this.xrefEntries[index]);
                    }
                }
                this.xrefEntries = entriesCopy;
            }
            PDFCosDictionary[] dictionaryArray = new PDFCosDictionary[pageIndices.Length];
            for (int i = 0; i < pageIndices.Length; i++)
            {
                PDFCosDictionary page = this.ReplaceVector(pageIndices[i]);
                // Inherited resources are merged before cloning, so the clone carries the merged
                // dictionary.
                this.InheritResources(page);
                if (clonePages)
                {
                    long originalObjectNumber = ((PDFCosDictionaryContainer) page).OriginalObjectNumber;
                    page = MenuItemHelper.DisconnectAssistant(page);
                    ((PDFCosDictionaryContainer) page).OriginalObjectNumber = originalObjectNumber;
                    this.ResolveReferences(page, true);
                    PDFCosArray annotations = page[PDFNames.Annots] as PDFCosArray;
                    if (annotations != null)
                    {
                        // A fresh array gives the cloned page its own Annots list; the annotation
                        // objects in it are the same instances as before.
                        PDFCosArray array = new PDFCosArray();
                        for (int j = 0; j < annotations.Length; j++)
                        {
                            array.Add(annotations[j]);
                        }
                        page[PDFNames.Annots] = array;
                    }
                }
                this.InheritBox(page, PDFNames.MediaBox);
                this.InheritBox(page, PDFNames.CropBox);
                this.InheritBox(page, PDFNames.TrimBox);
                this.InheritBox(page, PDFNames.BleedBox);
                this.InheritBox(page, PDFNames.ArtBox);
                this.InheritRotate(page);
                dictionaryArray[i] = page;
            }
            // Restores the live table, dropping the copy and whatever it cached.
            this.xrefEntries = originalEntries;
            return dictionaryArray;
        }

        /// <summary>
        /// Fills a missing box entry from the nearest ancestor that has one. Only one of two walks
        /// runs, since Parent is either a reference or a dictionary. A referenced parent is climbed
        /// through already cached xref entries without parsing, stopping at the first ancestor
        /// holding a direct array, or at a missing or uncached entry. A direct parent chain, as
        /// LoadPageTree leaves it, is climbed through dictionaries, and there a box given by
        /// reference is resolved and cached in its slot. A page that already has the entry, or
        /// finds no box, is unchanged.
        /// </summary>
        private void InheritBox(PDFCosDictionary page, PDFCosName boxName)
        {
            if (page[boxName] == null)
            {
                PDFCosArray box = null;
                if (page[PDFNames.Parent] != null)
                {
                    PDFCosIndirectReference parentReference = page[PDFNames.Parent] as PDFCosIndirectReference;
                    while (parentReference != null)
                    {
                        MenuItemProvider entry = this.xrefEntries[parentReference.ObjectNumber];
                        if (entry == null)
                        {
                            break;
                        }
                        PDFCosDictionary parent = entry.ExtractPciture as PDFCosDictionary;
                        if (parent == null)
                        {
                            break;
                        }
                        box = parent[boxName] as PDFCosArray;
                        if (box != null)
                        {
                            break;
                        }
                        parentReference = parent[PDFNames.Parent] as PDFCosIndirectReference;
                    }
                    // This walk runs only when Parent is a dictionary, as LoadPageTree leaves it.
                    for (PDFCosDictionary ancestor = page[PDFNames.Parent] as PDFCosDictionary; ancestor != null; ancestor = ancestor[PDFNames.Parent] as PDFCosDictionary)
                    {
                        box = ancestor[boxName] as PDFCosArray;
                        if (box == null)
                        {
                            PDFCosIndirectReference boxReference = ancestor[boxName] as PDFCosIndirectReference;
                            if (boxReference != null)
                            {
                                MenuItemProvider boxEntry = this.xrefEntries[boxReference.ObjectNumber];
                                if (boxEntry == null)
                                {
                                    break;
                                }
                                if (boxEntry.ExtractPciture == null)
                                {
                                    boxEntry.ExtractPciture = this.ClearDevice(boxReference, this.securityHandler, true) as PDFCosArray;
                                }
                                box = boxEntry.ExtractPciture as PDFCosArray;
                            }
                        }
                        if (box != null)
                        {
                            break;
                        }
                    }
                }
                if (box != null)
                {
                    page[boxName] = box;
                }
            }
        }

        /// <summary>
        /// Same two walks as InheritBox, for Rotate, accepting only a number as the result; a page
        /// that already has Rotate is unchanged.
        /// </summary>
        private void InheritRotate(PDFCosDictionary page)
        {
            if (page[PDFNames.Rotate] == null)
            {
                PDFCosNumber rotate = null;
                if (page[PDFNames.Parent] != null)
                {
                    PDFCosIndirectReference parentReference = page[PDFNames.Parent] as PDFCosIndirectReference;
                    while (parentReference != null)
                    {
                        MenuItemProvider entry = this.xrefEntries[parentReference.ObjectNumber];
                        if (entry == null)
                        {
                            break;
                        }
                        PDFCosDictionary parent = entry.ExtractPciture as PDFCosDictionary;
                        if (parent == null)
                        {
                            break;
                        }
                        rotate = parent[PDFNames.Rotate] as PDFCosNumber;
                        if (rotate != null)
                        {
                            break;
                        }
                        parentReference = parent[PDFNames.Parent] as PDFCosIndirectReference;
                    }
                    for (PDFCosDictionary ancestor = page[PDFNames.Parent] as PDFCosDictionary; ancestor != null; ancestor = ancestor[PDFNames.Parent] as PDFCosDictionary)
                    {
                        rotate = ancestor[PDFNames.Rotate] as PDFCosNumber;
                        if (rotate == null)
                        {
                            PDFCosIndirectReference rotateReference = ancestor[PDFNames.Rotate] as PDFCosIndirectReference;
                            if (rotateReference != null)
                            {
                                MenuItemProvider rotateEntry = this.xrefEntries[rotateReference.ObjectNumber];
                                if (rotateEntry == null)
                                {
                                    break;
                                }
                                if (rotateEntry.ExtractPciture == null)
                                {
                                    rotateEntry.ExtractPciture = this.ClearDevice(rotateReference, this.securityHandler, true) as PDFCosArray;
                                }
                                rotate = rotateEntry.ExtractPciture as PDFCosNumber;
                            }
                        }
                        if (rotate != null)
                        {
                            break;
                        }
                    }
                }
                if (rotate != null)
                {
                    page[PDFNames.Rotate] = rotate;
                }
            }
        }

        /// <summary>
        /// Combines the page's own Resources with the nearest inherited ones. The ancestor search
        /// uses the two walks of InheritBox, except that on the dictionary walk a resources
        /// reference with no table entry is passed over and the climb goes on. When both sides
        /// exist and are different objects, MemoryCollection.GenerateStub merges them. A container
        /// result is rebuilt as a plain PDFCosDictionary from its ExitDirectory before being stored
        /// on the page.
        /// </summary>
        private void InheritResources(PDFCosDictionary page)
        {
            PDFCosDictionary inherited = null;
            if (page[PDFNames.Parent] != null)
            {
                // Reference walk: climbs only through cached ancestors and stops at the first
                // direct Resources dictionary.
                PDFCosIndirectReference parentReference = page[PDFNames.Parent] as PDFCosIndirectReference;
                while (parentReference != null)
                {
                    MenuItemProvider entry = this.xrefEntries[parentReference.ObjectNumber];
                    if (entry == null)
                    {
                        break;
                    }
                    PDFCosDictionary parent = entry.ExtractPciture as PDFCosDictionary;
                    if (parent == null)
                    {
                        break;
                    }
                    inherited = parent[PDFNames.Resources] as PDFCosDictionary;
                    if (inherited != null)
                    {
                        break;
                    }
                    parentReference = parent[PDFNames.Parent] as PDFCosIndirectReference;
                }
                for (PDFCosDictionary ancestor = page[PDFNames.Parent] as PDFCosDictionary; ancestor != null; ancestor = ancestor[PDFNames.Parent] as PDFCosDictionary)
                {
                    inherited = ancestor[PDFNames.Resources] as PDFCosDictionary;
                    if (inherited == null)
                    {
                        PDFCosIndirectReference resourcesReference = ancestor[PDFNames.Resources] as PDFCosIndirectReference;
                        if (resourcesReference != null)
                        {
                            MenuItemProvider resourcesEntry = this.xrefEntries[resourcesReference.ObjectNumber];
                            if (resourcesEntry != null)
                            {
                                if (resourcesEntry.ExtractPciture == null)
                                {
                                    resourcesEntry.ExtractPciture = this.ClearDevice(resourcesReference, this.securityHandler, true);
                                }
                                inherited = resourcesEntry.ExtractPciture as PDFCosDictionary;
                            }
                        }
                    }
                    if (inherited != null)
                    {
                        break;
                    }
                }
            }
            // A direct Resources dictionary on the page is taken as it is; a referenced one is
            // loaded through its cache slot.
            PDFCosDictionary resources = page[PDFNames.Resources] as PDFCosDictionary;
            if (resources == null)
            {
                PDFCosIndirectReference pageResourcesReference = page[PDFNames.Resources] as PDFCosIndirectReference;
                if (pageResourcesReference != null)
                {
                    MenuItemProvider pageResourcesEntry = this.xrefEntries[pageResourcesReference.ObjectNumber];
                    if (pageResourcesEntry != null)
                    {
                        if (pageResourcesEntry.ExtractPciture == null)
                        {
                            pageResourcesEntry.ExtractPciture = this.ClearDevice(pageResourcesReference, this.securityHandler, true);
                        }
                        resources = pageResourcesEntry.ExtractPciture as PDFCosDictionary;
                        if (resources != null)
                        {
                            // Clears the Type entry; the cached object changes too, since the slot
                            // holds this same dictionary.
                            resources[PDFNames.Type] = null;
                        }
                    }
                }
            }
            if ((resources != null) && (inherited != null))
            {
                // The same object is not merged with itself.
                if (resources != inherited)
                {
                    resources = MemoryCollection.GenerateStub(resources, inherited);
                }
            }
            else
            {
                // When either side is missing the inherited value is taken; with no inherited
                // dictionary that is null, and the page keeps its own entry.
                resources = inherited;
            }
            if (resources != null)
            {
                // A container is rebuilt as a new plain dictionary from ExitDirectory, so the page
                // does not hold the numbered container itself.
                if (resources.Type == PDFCosObjectType.Cos)
                {
                    resources = new PDFCosDictionary(resources.ExitDirectory);
                }
                page[PDFNames.Resources] = resources;
            }
        }

        /// <summary>
        /// Builds a new dictionary holding the page's MediaBox, CropBox, Rotate, Contents,
        /// Resources, Group and Annots, after filling the two boxes from ancestors, and resolves
        /// every reference in it with detaching. Rotate is copied as found on the page, with no
        /// ancestor lookup. Nested objects are shared with the page, so references replaced inside
        /// them change for the page as well.
        /// </summary>
        internal PDFCosDictionary JoinAspect(int pageIndex)
        {
            if ((pageIndex < 0) || (pageIndex >= this.pageCount))
            {
                throw new ArgumentOutOfRangeException(TextFileType.RemoveWindow(406234));
            }
            PDFCosDictionary page = this.ReplaceVector(pageIndex);
            this.InheritBox(page, PDFNames.MediaBox);
            this.InheritBox(page, PDFNames.CropBox);
            PDFCosDictionary dictionary2 = new PDFCosDictionary();
            dictionary2[PDFNames.MediaBox] = page[PDFNames.MediaBox];
            dictionary2[PDFNames.CropBox] = page[PDFNames.CropBox];
            dictionary2[PDFNames.Rotate] = page[PDFNames.Rotate];
            dictionary2[PDFNames.Contents] = page[PDFNames.Contents];
            dictionary2[PDFNames.Resources] = page[PDFNames.Resources];
            dictionary2[PDFNames.Group] = page[PDFNames.Group];
            dictionary2[PDFNames.Annots] = page[PDFNames.Annots];
            this.ResolveReferences(dictionary2, true);
            this.InheritBox(dictionary2, PDFNames.MediaBox);
            this.InheritBox(dictionary2, PDFNames.CropBox);
            return dictionary2;
        }

        /// <summary>
        /// Reads the cross-reference structure through the start offset. It needs the header
        /// signature, a positive start offset and a fully read section chain, and then fails if any
        /// 'n' entry's offset lies outside the input; entries of other types are not checked. On
        /// false, entries and trailers read so far stay in place.
        /// </summary>
        internal bool DeleteAssembly()
        {
            bool flag = false;
            if (this.ProcessResource())
            {
                this.startXRef = this.CleanSelection();
                // Cleared so a second call does not see offsets from an earlier one.
                this.visitedXRefOffsets.Clear();
                if ((this.startXRef > 0L) && this.FreeAssembly(this.buffer, this.startXRef))
                {
                    flag = true;
                    for (int i = 0; i < this.xrefEntries.Length; i++)
                    {
                        if (this.xrefEntries[i] != null)
                        {
                            if (this.xrefEntries[i].HideAssistant == 'n')
                            {
                                // An in-use entry must point inside the input; one outside fails
                                // the whole read.
                                if ((this.xrefEntries[i].FindMenu >= 0L) && (this.xrefEntries[i].FindMenu < this.input.Length))
                                {
                                    continue;
                                }
                                flag = false;
                                break;
                            }
                        }
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// Uses the input length as an upper bound for object numbers, computed in long so two
        /// int-sized values can't overflow. Example: in a 1,000-byte file a range starting at 990
        /// with 20 objects reaches 1,010 and is refused, while 990 with 10 passes.
        /// </summary>
        private bool IsXRefRangeValid(long firstObject, long objectCount)
        {
            return (firstObject >= 0L) && (objectCount >= 0L) && ((firstObject + objectCount) <= this.input.Length);
        }

        /// <summary>
        /// Grows xrefEntries to at least size slots, keeping existing entries at their indices; it
        /// never shrinks. Example: 10 slots and size 25 give a new 25-slot array whose slots 10 to
        /// 24 are empty.
        /// </summary>
        private void EnsureXRefCapacity(long size)
        {
            if (this.xrefEntries == null)
            {
                this.xrefEntries = new MenuItemProvider[size];
            }
            else if (size > this.xrefEntries.Length)
            {
                MenuItemProvider[] destinationArray = new MenuItemProvider[size];
                Array.Copy(this.xrefEntries, 0, destinationArray, 0, this.xrefEntries.Length);
                this.xrefEntries = destinationArray;
            }
        }

        /// <summary>
        /// Looks for a five-byte signature anywhere in the first 1,024 bytes and, when found, reads
        /// the three bytes after it as headerVersion. Returns whether the signature was found, so
        /// leading bytes before it are accepted.
        /// </summary>
        internal bool ProcessResource()
        {
            this.input.Seek(0L, SeekOrigin.Begin);
            this.input.Read(this.buffer, 0, 0x400);
            byte[] header = new byte[] { 0x25, 80, 0x44, 70, 0x2d };
            int headerIndex = BuilderEditor.DisconnectAssistant(this.buffer, 0, header);
            if (headerIndex >= 0)
            {
                this.headerVersion = EditorInvoker.SaveBitmap.TestIcon(this.buffer, headerIndex + 5, 3);
            }
            return (headerIndex >= 0);
        }

        /// <summary>
        /// Finds the last occurrence of a nine-byte marker in the final 4,096 bytes, or in the
        /// whole input when shorter, and returns the decimal number after it, skipping bytes that
        /// BuilderEditor.UnregisterSolution accepts in between. Scanning from the end picks the
        /// last marker when there are several. Returns -1 when no marker is found.
        /// </summary>
        internal long CleanSelection()
        {
            byte[] tail = new byte[0x1000];
            long result = -1L;
            // Example: a 10,000-byte input is read from offset 5,904; a 3,000-byte input from 0.
            long start = (this.input.Length < ((long) tail.Length)) ? 0L : (this.input.Length - tail.Length);
            this.input.Seek(start, SeekOrigin.Begin);
            int bytesRead = this.input.Read(tail, 0, tail.Length);
            if (bytesRead > 0)
            {
                byte[] marker = new byte[] { 0x73, 0x74, 0x61, 0x72, 0x74, 120, 0x72, 0x65, 0x66 };
                for (int i = bytesRead - marker.Length; i >= 0; i--)
                {
                    if (BuilderEditor.RemoveWindow(tail, i, marker, 0, marker.Length))
                    {
                        // Moves past the nine marker bytes.
                        i += 9;
                        while (BuilderEditor.UnregisterSolution(tail[i]) && (i < bytesRead))
                        {
                            i++;
                        }
                        int numberStart = i;
                        while ((tail[i] >= 0x30) && ((tail[i] <= 0x39) && (i < bytesRead)))
                        {
                            i++;
                        }
                        // The digits run from numberStart up to i, and MemoryTable.ReduceGroup
                        // parses that span as the offset.
                        result = (long) MemoryTable.ReduceGroup(tail, numberStart, i - numberStart);
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Reads the cross-reference section at offset, then the sections it links to, depth first:
        /// first the offset in trailer entry RemoveWindow(406295), then the one in
        /// RemoveWindow(406312), where -1 stands for absent. Trailers are appended in this order
        /// and only empty slots are filled, so the section named by the start offset takes
        /// precedence over the ones it links to. A section already on the current chain, or a link
        /// to itself, returns false.
        /// </summary>
        internal bool FreeAssembly(byte[] tokenBuffer, long offset)
        {
            // Add returns false when this offset is already being read further up the recursion.
            if (!this.visitedXRefOffsets.Add(offset))
            {
                return false;
            }
            try
            {
                if (this.UpdateQueue(tokenBuffer, offset))
                {
                    // The section just read appended its trailer last.
                    PDFCosStream trailer = this.trailers[this.trailers.Count - 1];
                    long streamOffset = (long) trailer.SaveResource(TextFileType.RemoveWindow(406295), -1.0);
                    if ((streamOffset > 0L) && !this.FreeAssembly(tokenBuffer, streamOffset))
                    {
                        return false;
                    }
                    long previousOffset = (long) trailer.SaveResource(TextFileType.RemoveWindow(406312), -1.0);
                    if (previousOffset > 0L)
                    {
                        // A section whose second link names itself is rejected outright.
                        if (previousOffset == offset)
                        {
                            return false;
                        }
                        if (!this.FreeAssembly(tokenBuffer, previousOffset))
                        {
                            return false;
                        }
                    }
                    return true;
                }
                return false;
            }
            finally
            {
                // Only the sections on the chain being read count, so a section reached again
                // from another trailer is read again instead of failing the file.
                this.visitedXRefOffsets.Remove(offset);
            }
        }

        /// <summary>
        /// Skips bytes accepted by BuilderEditor.UnregisterSolution, steps back one byte and
        /// dispatches on it: 0x78 selects the table reader, an ASCII digit the stream reader, as a
        /// stream section starts with its object number. Any other byte returns false. The first
        /// section seen fixes hasXRefStreams.
        /// </summary>
        internal bool UpdateQueue(byte[] tokenBuffer, long offset)
        {
            int next;
            bool flag = false;
            this.input.Seek(offset, SeekOrigin.Begin);
            for (next = this.input.ReadByte(); BuilderEditor.UnregisterSolution(next); next = this.input.ReadByte())
            {
            }
            // Leaves the stream on the first byte not skipped, so the reader below sees the whole
            // keyword or number.
            this.input.Seek(-1L, SeekOrigin.Current);
            if (next == 0x78)
            {
                if (!this.xrefFormatKnown)
                {
                    this.xrefFormatKnown = true;
                    this.hasXRefStreams = false;
                }
                return this.ReadXRefTable(tokenBuffer);
            }
            if ((next >= 0x30) && (next <= 0x39))
            {
                if (!this.xrefFormatKnown)
                {
                    this.xrefFormatKnown = true;
                    this.hasXRefStreams = true;
                }
                flag = this.HideStub(tokenBuffer);
            }
            return flag;
        }

        /// <summary>
        /// Reads a classic table: a Menu.parentData token, then subsections each led by two
        /// integers, a first object number and a count, followed by count entries of offset,
        /// generation and one type token, then Menu.parentCaption, Menu.generatorEnabled and the
        /// trailer dictionary. A token of the wrong kind anywhere returns false. Entries only fill
        /// empty slots, so values from sections read earlier are kept.
        /// </summary>
        private bool ReadXRefTable(byte[] tokenBuffer)
        {
            Menu token;
            int tokenLength = this.parser.FindMenu.AttachSymbol(tokenBuffer, out token);
            if (token != Menu.parentData)
            {
                return false;
            }
            while (true)
            {
                // The loop goes on while the byte peeked after the tokenizer's FindMenu call is an
                // ASCII digit.
                this.parser.FindMenu.FindMenu();
                int next = this.input.Peek();
                if ((next < 0x30) || (next > 0x39))
                {
                    break;
                }
                tokenLength = this.parser.FindMenu.AttachSymbol(tokenBuffer, out token);
                if (token != Menu.rootData)
                {
                    return false;
                }
                int firstObject = (int) MemoryTable.ReduceGroup(tokenBuffer, 0, tokenLength);
                tokenLength = this.parser.FindMenu.AttachSymbol(tokenBuffer, out token);
                if (token != Menu.rootData)
                {
                    return false;
                }
                int objectCount = (int) MemoryTable.ReduceGroup(tokenBuffer, 0, tokenLength);
                // A count that would pass the input length is refused before any allocation.
                if (!this.IsXRefRangeValid(firstObject, objectCount))
                {
                    return false;
                }
                // Cast to long before adding so the sum of two ints can't overflow.
                this.EnsureXRefCapacity((long) firstObject + objectCount);
                for (int j = firstObject; j < (firstObject + objectCount); j++)
                {
                    char type;
                    tokenLength = this.parser.FindMenu.AttachSymbol(tokenBuffer, out token);
                    if (token != Menu.rootData)
                    {
                        return false;
                    }
                    long offset = (long) MemoryTable.ReduceGroup(tokenBuffer, 0, tokenLength);
                    tokenLength = this.parser.FindMenu.AttachSymbol(tokenBuffer, out token);
                    if (token != Menu.rootData)
                    {
                        return false;
                    }
                    int generation = (int) MemoryTable.ReduceGroup(tokenBuffer, 0, tokenLength);
                    tokenLength = this.parser.FindMenu.AttachSymbol(tokenBuffer, out token);
                    // Only the first byte of the third token is kept as the type.
                    type = (char) tokenBuffer[0];
                    // A free entry with offset 0 and generation 65535 met at number 1 is stored in
                    // slot 0 and numbering restarts there; with first object 1 and count 3, four
                    // entries are then read, into slots 0 to 3.
                    if (((offset == 0L) && (generation == 0xffff)) && ((type == 'f') && (j == 1)))
                    {
                        j = 0;
                    }
                    if (this.xrefEntries[j] == null)
                    {
                        this.xrefEntries[j] = new MenuItemProvider(offset, generation, type);
                    }
                }
            }
            tokenLength = this.parser.FindMenu.AttachSymbol(tokenBuffer, out token);
            if (token != Menu.parentCaption)
            {
                return false;
            }
            tokenLength = this.parser.FindMenu.AttachSymbol(tokenBuffer, out token);
            if (token != Menu.generatorEnabled)
            {
                return false;
            }
            PDFCosDictionary dictionary = this.parser.ExtractPciture(tokenBuffer, 0L, 0);
            if (dictionary == null)
            {
                return false;
            }
            // UncheckComponent turns the trailer dictionary into a PDFCosStream, the type both
            // section readers store in trailers.
            PDFCosStream item = dictionary.UncheckComponent();
            this.trailers.Add(item);
            return true;
        }

        /// <summary>
        /// Reads a cross-reference stream object at the current position. The stream joins trailers
        /// before any check, so a section rejected below still leaves its trailer. The table is
        /// sized from the integer under RemoveWindow(23832), widened to hold the stream's own
        /// HideAction number, and filled from the decoded data using the three field widths in the
        /// array under RemoveWindow(13163). Without the array under RemoveWindow(406323) one run
        /// from 0 covers the whole size; with it, each pair of first number and count is read in
        /// turn, and the result is that of the last run.
        /// </summary>
        internal bool HideStub(byte[] tokenBuffer)
        {
            bool flag = false;
            PDFCosStream stream = this.parser.AttachSymbol(tokenBuffer, true) as PDFCosStream;
            if (stream != null)
            {
                this.trailers.Add(stream);
                int size = stream.HideStub(TextFileType.RemoveWindow(23832), 0);
                if (!this.IsXRefRangeValid(0L, size))
                {
                    return false;
                }
                this.EnsureXRefCapacity((long) size);
                if (stream.HideAction >= this.xrefEntries.Length)
                {
                    if (!this.IsXRefRangeValid(stream.HideAction, 1L))
                    {
                        return false;
                    }
                    this.EnsureXRefCapacity(stream.HideAction + 1L);
                }
                PDFCosArray widths = stream[TextFileType.RemoveWindow(13163)] as PDFCosArray;
                if (widths != null)
                {
                    // Elements 0, 1 and 2 give the byte widths of the type, offset and generation
                    // fields.
                    int typeWidth = widths.EnableBitmap(0);
                    int offsetWidth = widths.EnableBitmap(1);
                    int generationWidth = widths.EnableBitmap(2);
                    PDFBlockStream decodedStream = stream.DecodedStream as PDFBlockStream;
                    PDFCosArray subsections = stream[TextFileType.RemoveWindow(406323)] as PDFCosArray;
                    if (subsections == null)
                    {
                        flag = this.UpdateServer(decodedStream, 0, size, typeWidth, offsetWidth, generationWidth);
                    }
                    else
                    {
                        // Example: pairs 0 5 12 3 fill slots 0 to 4 and 12 to 14 from consecutive
                        // records.
                        for (int i = 0; i < subsections.Length; i += 2)
                        {
                            int firstObject = subsections.EnableBitmap(i);
                            int objectCount = subsections.EnableBitmap(i + 1);
                            if (!this.IsXRefRangeValid(firstObject, objectCount))
                            {
                                return false;
                            }
                            this.EnsureXRefCapacity((long) firstObject + objectCount);
                            flag = this.UpdateServer(decodedStream, firstObject, objectCount, typeWidth, offsetWidth, generationWidth);
                        }
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// Decodes objectCount fixed-width records from the decoded stream into slots firstObject
        /// onward. Each field is read big-endian over its width in bytes; a type width of 0 means
        /// type 1, and zero-width offset or generation fields read as 0. Types 0, 1 and 2 map to
        /// 'f', 'n' and 'o', anything else to the null character. Example: widths 1, 2, 1 and bytes
        /// 01 00 0F 00 give type 'n', offset 15 and generation 0.
        /// </summary>
        internal bool UpdateServer(PDFBlockStream stream, int firstObject, int objectCount, int typeWidth, int offsetWidth, int generationWidth)
        {
            int typeValue = 0;
            int offsetValue = 0;
            int generationValue = 0;
            // Rejects a run that would write outside the table; callers grow it first.
            if ((firstObject < 0) || (objectCount < 0) || (((long) firstObject + objectCount) > this.xrefEntries.Length))
            {
                return false;
            }
            // Every record is read even when its slot is filled, which keeps the stream aligned
            // with the next record.
            for (int i = firstObject; i < (firstObject + objectCount); i++)
            {
                generationValue = offsetValue = typeValue = 0;
                for (int j = 0; j < typeWidth; j++)
                {
                    typeValue = (typeValue << 8) + stream.ReadByte();
                }
                for (int k = 0; k < offsetWidth; k++)
                {
                    offsetValue = (offsetValue << 8) + stream.ReadByte();
                }
                for (int m = 0; m < generationWidth; m++)
                {
                    generationValue = (generationValue << 8) + stream.ReadByte();
                }
                // A filled slot came from a section read earlier and is kept.
                if (this.xrefEntries[i] == null)
                {
                    char type;
                    long offset = (offsetWidth != 0) ? ((long) offsetValue) : ((long) 0);
                    int generation = (generationWidth != 0) ? generationValue : 0;
                    switch ((typeWidth != 0) ? typeValue : 1)
                    {
                        case 0:
                            type = 'f';
                            break;

                        case 1:
                            type = 'n';
                            break;

                        case 2:
                            type = 'o';
                            break;

                        default:
                            type = '\0';
                            break;
                    }
                    this.xrefEntries[i] = new MenuItemProvider(offset, generation, type);
                }
            }
            return true;
        }

        /// <summary>
        /// Resolves an indirect reference through its xrefEntries slot, returning the cached object
        /// when present. Object number 0, numbers past the table and empty slots give null, and the
        /// reference's generation is never compared. On a miss, 'n' parses the object at its offset
        /// and loads stream data when Length is a reference that resolves to a number; 'o' loads
        /// the containing object stream and wraps a dictionary result in a
        /// PDFCosDictionaryContainer tagged with its number; 'f' gives the null object.
        /// </summary>
        internal PDFCosObject ClearDevice(PDFCosIndirectReference reference, PDFSecurityHandler handler, bool loadStreamData = true)
        {
            PDFCosObject result = null;
            long objectNumber = reference.ObjectNumber;
            if ((objectNumber > 0L) && (objectNumber < this.xrefEntries.Length))
            {
                MenuItemProvider entry = this.xrefEntries[objectNumber];
                if (entry != null)
                {
                    result = entry.ExtractPciture;
                    PDFCosStream cachedStream = result as PDFCosStream;
                    // A cached stream with ViewPage set is parsed again when loadStreamData is
                    // requested.
                    bool reload = ((cachedStream != null) && cachedStream.ViewPage) & loadStreamData;
                    if ((result == null) | reload)
                    {
                        switch (entry.HideAssistant)
                        {
                            case 'n':
                            {
                                this.input.Seek(entry.FindMenu, SeekOrigin.Begin);
                                result = this.parser.AttachSymbol(this.buffer, loadStreamData);
                                PDFCosStream stream = result as PDFCosStream;
                                bool needsData = (stream != null) && (stream.HideResource > 0L) && (stream.InternalStream == null);
                                if (needsData & loadStreamData)
                                {
                                    PDFCosIndirectReference lengthReference = stream[PDFNames.Length] as PDFCosIndirectReference;
                                    if (lengthReference != null)
                                    {
                                        // The length object goes through the same slot cache, with
                                        // this call's handler.
                                        PDFCosNumber length = this.ClearDevice(lengthReference, handler, true) as PDFCosNumber;
                                        if (length != null)
                                        {
                                            this.input.Seek(stream.HideResource, SeekOrigin.Begin);
                                            stream.InternalStream = this.parser.DisposeMemory((int) length.Value, (int) stream.HideAction, (int) stream.PublishAction, handler, this.buffer);
                                        }
                                    }
                                }
                                break;
                            }
                            case 'o':
                            {
                                PDFCosIndirectReference streamReference = new PDFCosIndirectReference((int) entry.FindMenu, 0);
                                PDFCosStream objectStream = this.ClearDevice(streamReference, handler, true) as PDFCosStream;
                                if (objectStream != null)
                                {
                                    this.LoadObjectStream(objectStream, (int) objectNumber);
                                    // LoadObjectStream has filled the slot, so the object is read
                                    // back from there.
                                    result = this.xrefEntries[objectNumber].ExtractPciture;
                                    PDFCosDictionary dictionary = result as PDFCosDictionary;
                                    if (dictionary != null)
                                    {
                                        PDFCosDictionaryContainer container = new PDFCosDictionaryContainer(dictionary);
                                        container.HideAction = objectNumber;
                                        container.OriginalObjectNumber = objectNumber;
                                        // Every later request for this number now gets the same
                                        // numbered container.
                                        this.xrefEntries[objectNumber].ExtractPciture = container;
                                        result = container;
                                    }
                                }
                                break;
                            }
                            case 'f':
                                result = PDFCosNull.ListView;
                                break;
                        }
                        // A null result is stored as well, which leaves the slot empty, so the
                        // next request tries again.
                        entry.ExtractPciture = result;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Parses an object stream's index of count pairs, each an object number and a relative
        /// offset, then seeks to first plus each offset in the decoded data and parses the object
        /// there. count and first are the integers under RemoveWindow(14887) and
        /// RemoveWindow(406336). An object is cached only when its slot is of type 'o' and names
        /// this stream, so a stream the slot does not point to can't overwrite it. An object number
        /// below 1 or past the table throws PDFInvalidDataException.
        /// </summary>
        private void LoadObjectStream(PDFCosStream objectStream, int objectNumber)
        {
            int count = objectStream.HideStub(TextFileType.RemoveWindow(14887), 0);
            int first = objectStream.HideStub(TextFileType.RemoveWindow(406336), 0);
            int[] objectNumbers = new int[count];
            int[] offsets = new int[count];
            PDFBlockStream decodedStream = objectStream.DecodedStream as PDFBlockStream;
            // A separate TextFileCollection reads the decoded data, leaving the file tokenizer's
            // state untouched.
            TextFileCollection streamParser = new TextFileCollection(decodedStream);
            for (int i = 0; i < count; i++)
            {
                Menu token;
                int tokenLength = streamParser.FindMenu.AttachSymbol(this.buffer, out token);
                // A token of another kind leaves the number at 0, which the range check below
                // rejects.
                if (token == Menu.rootData)
                {
                    objectNumbers[i] = (int) MemoryTable.ReduceGroup(this.buffer, 0, tokenLength);
                }
                tokenLength = streamParser.FindMenu.AttachSymbol(this.buffer, out token);
                if (token == Menu.rootData)
                {
                    offsets[i] = (int) MemoryTable.ReduceGroup(this.buffer, 0, tokenLength);
                }
            }
            for (int j = 0; j < count; j++)
            {
                if ((objectNumbers[j] < 1) || (objectNumbers[j] >= this.xrefEntries.Length))
                {
                    throw new PDFInvalidDataException(string.Format(TextFileType.RemoveWindow(406349), objectNumbers[j], this.xrefEntries.Length - 1));
                }
                // Example: first 40 and offset 17 place the object at byte 57 of the decoded data.
                decodedStream.Seek((long) (first + offsets[j]), SeekOrigin.Begin);
                PDFCosObject loaded = streamParser.TestIcon(this.buffer, objectNumbers[j]);
                if (this.xrefEntries[objectNumbers[j]].HideAssistant == 'o')
                {
                    if (this.xrefEntries[objectNumbers[j]].FindMenu == objectStream.HideAction)
                    {
                        this.xrefEntries[objectNumbers[j]].ExtractPciture = loaded;
                    }
                }
            }
        }

        /// <summary>
        /// Replaces every indirect reference inside each cached dictionary, container or array with
        /// its resolved object, or with the null object when it does not resolve. Resolving can
        /// fill further slots, and those are visited too when their index still lies ahead in the
        /// loop.
        /// </summary>
        internal void AddVector()
        {
            for (int i = 0; i < this.xrefEntries.Length; i++)
            {
                if ((this.xrefEntries[i] != null) && (this.xrefEntries[i].ExtractPciture != null))
                {
                    switch (this.xrefEntries[i].ExtractPciture.Type)
                    {
                        case PDFCosObjectType.Cos:
                        case PDFCosObjectType.Dictionary:
                            this.ResolveDictionary((PDFCosDictionary) this.xrefEntries[i].ExtractPciture);
                            break;

                        case PDFCosObjectType.Array:
                            this.ResolveArray((PDFCosArray) this.xrefEntries[i].ExtractPciture);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Walks direct nesting only: a resolved object is put in place but not entered, so
        /// reference cycles can't recurse, and its own references are handled if its slot comes
        /// later in the AddVector loop.
        /// </summary>
        private void ResolveDictionary(PDFCosDictionary dictionary)
        {
            foreach (string str in dictionary.Keys)
            {
                PDFCosObject resolved = null;
                switch (dictionary[str].Type)
                {
                    case PDFCosObjectType.IndirectReference:
                        resolved = this.ClearDevice((PDFCosIndirectReference) dictionary[str], this.securityHandler, true);
                        if (resolved == null)
                        {
                            resolved = PDFCosNull.ListView;
                        }
                        dictionary[str] = resolved;
                        break;

                    case PDFCosObjectType.Dictionary:
                        this.ResolveDictionary((PDFCosDictionary) dictionary[str]);
                        break;

                    case PDFCosObjectType.Array:
                        this.ResolveArray((PDFCosArray) dictionary[str]);
                        break;
                }
            }
        }

        /// <summary>
        /// Array counterpart of ResolveDictionary, with the same rules.
        /// </summary>
        private void ResolveArray(PDFCosArray array)
        {
            for (int i = 0; i < array.Length; i++)
            {
                PDFCosObject resolved = null;
                switch (array[i].Type)
                {
                    case PDFCosObjectType.IndirectReference:
                        resolved = this.ClearDevice((PDFCosIndirectReference) array[i], this.securityHandler, true);
                        if (resolved == null)
                        {
                            resolved = PDFCosNull.ListView;
                        }
                        array[i] = resolved;
                        break;

                    case PDFCosObjectType.Dictionary:
                        this.ResolveDictionary((PDFCosDictionary) array[i]);
                        break;

                    case PDFCosObjectType.Array:
                        this.ResolveArray((PDFCosArray) array[i]);
                        break;
                }
            }
        }

        /// <summary>
        /// List.IndexOf gives the first matching page index, or -1 for a number the page walks did
        /// not record.
        /// </summary>
        internal int SplitBitmap(long objectNumber)
        {
            return this.pageObjectNumbers.IndexOf(objectNumber);
        }

        /// <summary>
        /// Finds the leaf page at a zero-based index by a counting descent from the page root;
        /// FreeActivity must have set pageCount and the root first.
        /// </summary>
        internal PDFCosDictionary ReplaceVector(int pageIndex)
        {
            if ((pageIndex < 0) || (pageIndex >= this.pageCount))
            {
                throw new ArgumentOutOfRangeException(TextFileType.RemoveWindow(406234));
            }
            PDFCosDictionary root = this.catalog[PDFNames.Pages] as PDFCosDictionary;
            PDFCosArray array = new PDFCosArray();
            array.Add(root);
            int firstIndex = 0;
            return this.FindPage(root, pageIndex, ref firstIndex);
        }

        /// <summary>
        /// Descends using each node's count to skip whole subtrees; firstIndex is the index of the
        /// first page under node. A subtree that can't hold pageIndex adds its count to firstIndex
        /// and returns null. A node is a leaf when its type string equals RemoveWindow(406420) or
        /// it has no Kids. Example: root kids A with count 2 and B with count 3, pageIndex 3: A
        /// covers 0 and 1, so firstIndex becomes 2; inside B the first leaf is index 2 and the
        /// second, index 3, is returned.
        /// </summary>
        private PDFCosDictionary FindPage(PDFCosDictionary node, int pageIndex, ref int firstIndex)
        {
            if ((node.UpdateServer(TextFileType.RemoveWindow(23522), "") == TextFileType.RemoveWindow(406420)) || (node[PDFNames.Kids] == null))
            {
                if (pageIndex == firstIndex)
                {
                    return node;
                }
            }
            // A default of 1 lets a leaf without a count take exactly one index.
            int count = node.HideStub(TextFileType.RemoveWindow(19), 1);
            if ((pageIndex < firstIndex) || (pageIndex >= (firstIndex + count)))
            {
                firstIndex += count;
                return null;
            }
            PDFCosArray kids = node[PDFNames.Kids] as PDFCosArray;
            if (kids == null)
            {
                PDFCosIndirectReference kidsReference = node[PDFNames.Kids] as PDFCosIndirectReference;
                if (kidsReference != null)
                {
                    kids = this.ClearDevice(kidsReference, this.securityHandler, true) as PDFCosArray;
                }
            }
            if (kids == null)
            {
                return null;
            }
            PDFCosDictionary kid = null;
            for (int i = 0; i < kids.Length; i++)
            {
                // Resolved kids are not written back into Kids here.
                kid = kids[i] as PDFCosDictionary;
                if (kid == null)
                {
                    PDFCosIndirectReference kidReference = kids[i] as PDFCosIndirectReference;
                    if (kidReference != null)
                    {
                        kid = this.ClearDevice(kidReference, this.securityHandler, true) as PDFCosDictionary;
                    }
                }
                kid = this.FindPage(kid, pageIndex, ref firstIndex);
                if (kid != null)
                {
                    return kid;
                }
            }
            return null;
        }

        /// <summary>
        /// Replaces indirect references reachable from start with their objects, using an explicit
        /// stack instead of recursion. A dictionary, container or array is pushed only when
        /// directly nested or right after its reference is replaced; a value resolved on an earlier
        /// pass already has type Cos and is not pushed again, so cycles end. With detach, each
        /// container popped gets HideAction 0 and IncreasePackage set, and every visited dictionary
        /// or array has IncreasePackage cleared once its entries are done.
        /// </summary>
        private void ResolveReferences(PDFCosObject start, bool detach)
        {
            Stack<PDFCosObject> stack = new Stack<PDFCosObject>();
            stack.Push(start);
            while (stack.Count > 0)
            {
                PDFCosObject current = stack.Pop();
                switch (current.Type)
                {
                    case PDFCosObjectType.Cos:
                    case PDFCosObjectType.Dictionary:
                    {
                        if ((current.Type == PDFCosObjectType.Cos) && detach)
                        {
                            ((PDFCosDictionaryContainer) current).HideAction = 0L;
                            ((PDFCosDictionaryContainer) current).IncreasePackage = true;
                        }
                        PDFCosDictionary dictionary = (PDFCosDictionary) current;
                        string[] keys = dictionary.Keys;
                        for (int i = 0; i < keys.Length; i++)
                        {
                            current = dictionary[keys[i]];
                            PDFCosObjectType type = current.Type;
                            if (type == PDFCosObjectType.IndirectReference)
                            {
                                current = this.ClearDevice((PDFCosIndirectReference) current, this.securityHandler, true);
                                if (current != null)
                                {
                                    // The reference is kept aside in case the resolved object has
                                    // one of the excluded type strings below.
                                    PDFCosObject original = dictionary[keys[i]];
                                    type = current.Type;
                                    dictionary[keys[i]] = current;
                                    if (current.Type == PDFCosObjectType.Cos)
                                    {
                                        current = (PDFCosDictionaryContainer) current;
                                        type = PDFCosObjectType.Dictionary;
                                        // A resolved container whose type string equals
                                        // RemoveWindow(406420) or RemoveWindow(406431) keeps its
                                        // original reference and is not walked, so the walk does
                                        // not spread through those objects.
                                        string str = ((PDFCosDictionaryContainer) current).UpdateServer(TextFileType.RemoveWindow(23522), "");
                                        if ((str == TextFileType.RemoveWindow(406420)) || (str == TextFileType.RemoveWindow(406431)))
                                        {
                                            type = PDFCosObjectType.IndirectReference;
                                            dictionary[keys[i]] = original;
                                        }
                                    }
                                }
                            }
                            if ((type == PDFCosObjectType.Array) || (type == PDFCosObjectType.Dictionary))
                            {
                                stack.Push(current);
                            }
                        }
                        dictionary.IncreasePackage = false;
                        break;
                    }
                    case PDFCosObjectType.Array:
                    {
                        PDFCosArray array = (PDFCosArray) current;
                        for (int j = 0; j < array.Length; j++)
                        {
                            current = array[j];
                            PDFCosObjectType itemType = current.Type;
                            if (itemType == PDFCosObjectType.IndirectReference)
                            {
                                current = this.ClearDevice((PDFCosIndirectReference) current, this.securityHandler, true);
                                if (current != null)
                                {
                                    if (current.Type == PDFCosObjectType.Cos)
                                    {
                                        // In arrays only the first of those two strings is
                                        // excluded; an excluded item stays a reference and is not
                                        // pushed.
                                        if (((PDFCosDictionary) current).UpdateServer(TextFileType.RemoveWindow(23522), "") != TextFileType.RemoveWindow(406420))
                                        {
                                            array[j] = current;
                                            itemType = PDFCosObjectType.Dictionary;
                                        }
                                    }
                                    else
                                    {
                                        itemType = current.Type;
                                        array[j] = current;
                                    }
                                }
                            }
                            if ((itemType == PDFCosObjectType.Array) || (itemType == PDFCosObjectType.Dictionary))
                            {
                                stack.Push(current);
                            }
                        }
                        array.IncreasePackage = false;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the cross-reference table by scanning every token from offset. The last two
        /// integers seen are kept, so an object keyword records object number, generation and the
        /// offset of the object number. Each object body is skipped by ParseObjectBody. A trailer
        /// keyword, or an object dictionary whose Type equals RemoveWindow(406444), yields a
        /// synthetic trailer from the values gathered so far, inserted at index 0. The scan ends at
        /// a Menu.activeOptions token.
        /// </summary>
        internal bool OrderPage(long offset)
        {
            this.input.Position = offset;
            long start = this.input.Position;
            this.input.Read(this.buffer, 0, 0x400);
            this.input.Position = start;
            byte[] header = new byte[] { 0x25, 80, 0x44, 70, 0x2d };
            int headerIndex = BuilderEditor.DisconnectAssistant(this.buffer, 0, header);
            if (headerIndex >= 0)
            {
                // When the signature is in the first 1,024 bytes, scanning starts 8 bytes past its
                // start; otherwise at offset.
                this.input.Position = (start + headerIndex) + 8L;
            }
            PDFCosObject encrypt = null;
            PDFCosObject id = null;
            PDFCosObject root = null;
            PDFCosObject info = null;
            PDFCosObject prev = null;
            long tokenPosition = 0L;
            long objectNumber = 0L;
            long maxObjectNumber = 0L;
            long currentNumber = 0L;
            long objectOffset = 0L;
            long currentNumberPosition = 0L;
            List<long[]> objects = new List<long[]>();
            int tokenLength = 0;
            Menu token;
            do
            {
                tokenPosition = this.input.Position;
                tokenLength = this.parser.FindMenu.AttachSymbol(this.buffer, out token);
                if (token == Menu.rootData)
                {
                    // Example: for tokens 12 and 0 before the object keyword, the keyword arrives
                    // with objectNumber 12, currentNumber 0 and objectOffset at the position of
                    // 12.
                    objectOffset = currentNumberPosition;
                    objectNumber = currentNumber;
                    currentNumberPosition = tokenPosition;
                    currentNumber = (int) MemoryTable.ReduceGroup(this.buffer, 0, tokenLength);
                }
                if (token == Menu.pathList)
                {
                    // An object number not below the input length is not recorded, though its body
                    // is still skipped.
                    if (this.IsXRefRangeValid(objectNumber, 1L))
                    {
                        long[] entry = new long[] { objectNumber, currentNumber, objectOffset };
                        objects.Add(entry);
                        if (objectNumber > maxObjectNumber)
                        {
                            maxObjectNumber = objectNumber;
                        }
                    }
                    PDFCosDictionary dictionary = this.ParseObjectBody(ref encrypt, ref id);
                    if (dictionary != null)
                    {
                        if (dictionary.GetKeyValueAsString(PDFNames.Type, "") == TextFileType.RemoveWindow(406444))
                        {
                            if (dictionary[PDFNames.Encrypt] != null)
                            {
                                encrypt = dictionary[PDFNames.Encrypt];
                            }
                            if (dictionary[PDFNames.ID] != null)
                            {
                                id = dictionary[PDFNames.ID];
                            }
                            if (dictionary[PDFNames.Root] != null)
                            {
                                root = dictionary[PDFNames.Root];
                            }
                            if (dictionary[PDFNames.Info] != null)
                            {
                                info = dictionary[PDFNames.Info];
                            }
                            if (dictionary[PDFNames.Prev] != null)
                            {
                                prev = dictionary[PDFNames.Prev];
                            }
                            PDFCosStream stream2 = new PDFCosStream();
                            // Size is one past the highest object number seen so far, not over the
                            // whole input.
                            stream2[PDFNames.Size] = new PDFCosNumber((double) (maxObjectNumber + 1L));
                            stream2[PDFNames.Root] = root;
                            stream2[PDFNames.Encrypt] = encrypt;
                            stream2[PDFNames.Info] = info;
                            stream2[PDFNames.Prev] = prev;
                            stream2[PDFNames.ID] = id;
                            // Inserting at the front leaves the last trailer found at index 0,
                            // which the setup methods read; values missing from a trailer carry
                            // over from earlier ones.
                            this.trailers.Insert(0, stream2);
                        }
                    }
                }
                if (token == Menu.generatorEnabled)
                {
                    PDFCosDictionary dictionary2 = this.parser.ExtractPciture(this.buffer, 0L, 0);
                    if (dictionary2[PDFNames.Encrypt] != null)
                    {
                        encrypt = dictionary2[PDFNames.Encrypt];
                    }
                    if (dictionary2[PDFNames.ID] != null)
                    {
                        id = dictionary2[PDFNames.ID];
                    }
                    if (dictionary2[PDFNames.Root] != null)
                    {
                        root = dictionary2[PDFNames.Root];
                    }
                    if (dictionary2[PDFNames.Info] != null)
                    {
                        info = dictionary2[PDFNames.Info];
                    }
                    if (dictionary2[PDFNames.Prev] != null)
                    {
                        prev = dictionary2[PDFNames.Prev];
                    }
                    PDFCosStream stream = new PDFCosStream();
                    stream[PDFNames.Size] = new PDFCosNumber((double) (maxObjectNumber + 1L));
                    stream[PDFNames.Root] = root;
                    stream[PDFNames.Encrypt] = encrypt;
                    stream[PDFNames.Info] = info;
                    stream[PDFNames.Prev] = prev;
                    stream[PDFNames.ID] = id;
                    this.trailers.Insert(0, stream);
                }
                if (token == Menu.lineID)
                {
                    this.input.ReadByte();
                }
            }
            while (token != Menu.activeOptions);
            this.EnsureXRefCapacity(maxObjectNumber + 1L);
            // Slots are assigned unconditionally, so for a repeated object number the last copy
            // found wins.
            for (int i = 0; i < objects.Count; i++)
            {
                long[] entry = objects[i];
                objectNumber = entry[0];
                currentNumber = entry[1];
                objectOffset = entry[2];
                this.xrefEntries[objectNumber] = new MenuItemProvider(objectOffset, (int) currentNumber, 'n');
            }
            // Slot 0 is always set to a free entry, whatever the scan found.
            this.xrefEntries[0] = new MenuItemProvider(0L, 0x10000, 'f');
            return true;
        }

        /// <summary>
        /// Skips an object's body after its keyword and returns its dictionary, or null when it has
        /// none. For a dictionary whose type string equals RemoveWindow(406444), encryption and ID
        /// values go back through the ref parameters. Tokens are then read until a stream start,
        /// Menu.categoryHandle, Menu.lineID or end of input; at a stream start one line end is
        /// skipped and the declared length is checked by expecting Menu.rootId right after it, and
        /// if that fails the bytes are scanned for either of two markers. Either way the input ends
        /// up past the stream data, so OrderPage's token loop resumes there.
        /// </summary>
        private PDFCosDictionary ParseObjectBody(ref PDFCosObject encrypt, ref PDFCosObject id)
        {
            long streamLength = 0L;
            long dataStart = 0L;
            PDFCosDictionary dictionary = null;
            Menu token;
            this.parser.FindMenu.AttachSymbol(this.buffer, out token);
            if (token == Menu.generatorEnabled)
            {
                dictionary = this.parser.ExtractPciture(this.buffer, 0L, 0);
                if (dictionary == null)
                {
                    // A dictionary that fails to parse aborts the whole scan.
                    throw new PDFInvalidDataException(TextFileType.RemoveWindow(406455));
                }
                if (dictionary.UpdateServer(TextFileType.RemoveWindow(23522), "") == TextFileType.RemoveWindow(406444))
                {
                    if (dictionary[PDFNames.Encrypt] != null)
                    {
                        encrypt = dictionary[PDFNames.Encrypt];
                    }
                    if (dictionary[PDFNames.ID] != null)
                    {
                        id = dictionary[PDFNames.ID];
                    }
                }
                string filter = dictionary.UpdateServer(TextFileType.RemoveWindow(484), "");
                streamLength = dictionary.HideStub(TextFileType.RemoveWindow(406504), 0);
                // A length of 0 is raised to 1 when Length is a reference or the filter equals
                // RemoveWindow(12970), so the check after the data runs and falls back to the
                // marker scan when it fails.
                if ((streamLength == 0L) && ((dictionary[PDFNames.Length] is PDFCosIndirectReference) || (filter == TextFileType.RemoveWindow(12970))))
                {
                    streamLength += 1L;
                }
            }
            while ((token != Menu.addressCount) && (token != Menu.categoryHandle) && (token != Menu.lineID) && (token != Menu.activeOptions))
            {
                this.parser.FindMenu.AttachSymbol(this.buffer, out token);
            }
            if (token == Menu.addressCount)
            {
                // Skips one byte, plus a following 10 when that byte is 13.
                int next = this.input.ReadByte();
                if (next == 13)
                {
                    next = this.input.Peek();
                    if (next == 10)
                    {
                        this.input.ReadByte();
                    }
                }
                dataStart = this.input.Position;
                if (streamLength > 0L)
                {
                    this.input.Position = dataStart + streamLength;
                    this.parser.FindMenu.AttachSymbol(this.buffer, out token);
                    if (token != Menu.rootId)
                    {
                        // The fallback restarts at the data start and reads six bytes to prime the
                        // window.
                        this.input.Position = dataStart;
                        byte[] endStream = new byte[] { 0x65, 110, 100, 0x73, 0x74, 0x72, 0x65, 0x61, 0x6d };
                        byte[] endObject = new byte[] { 0x65, 110, 100, 0x6f, 0x62, 0x6a };
                        int markerLength = endObject.Length;
                        this.input.Read(this.buffer, 0, markerLength);
                        // Sliding six-byte window: each step shifts it left and appends the next
                        // byte, ending at either marker or at end of input; both markers are
                        // compared on their first six bytes.
                        while (!BuilderEditor.RemoveWindow(this.buffer, 0, endStream, 0, markerLength) && !BuilderEditor.RemoveWindow(this.buffer, 0, endObject, 0, markerLength))
                        {
                            next = this.input.ReadByte();
                            if (next == -1)
                            {
                                break;
                            }
                            for (int i = 0; i < (markerLength - 1); i++)
                            {
                                this.buffer[i] = this.buffer[i + 1];
                            }
                            this.buffer[markerLength - 1] = (byte) next;
                        }
                        streamLength = (this.input.Position - dataStart) - markerLength;
                    }
                }
            }
            return dictionary;
        }

        /// <summary>
        /// Sets catalog straight from the cached root slot, without parsing or wrapping it; the
        /// slot must already hold the object, as after JoinControl or ReplaceActivator, and the
        /// root's object number must lie inside the table.
        /// </summary>
        internal void CloseAssistant()
        {
            PDFCosIndirectReference rootReference = this.trailers[0][PDFNames.Root] as PDFCosIndirectReference;
            if (rootReference != null)
            {
                MenuItemProvider entry = this.ExtractSolution[rootReference.ObjectNumber];
                this.catalog = new SymbolService(entry.ExtractPciture as PDFCosDictionary);
            }
        }

        /// <summary>
        /// The file tokenizer, carrying the handler set by NavigateNode.
        /// </summary>
        internal TextFileCollection ClearAssistant
        {
            get
            {
                return this.parser;
            }
        }

        /// <summary>
        /// Null until NavigateNode or CopyProject runs.
        /// </summary>
        internal PDFSecurityHandler ExtractPane
        {
            get
            {
                return this.securityHandler;
            }
        }

        /// <summary>
        /// The three bytes after the header signature, or null when ProcessResource found none.
        /// </summary>
        internal string Join
        {
            get
            {
                return this.headerVersion;
            }
        }

        /// <summary>
        /// Zero until DeleteAssembly runs, -1 when it found no marker.
        /// </summary>
        internal long UpdateMemory
        {
            get
            {
                return this.startXRef;
            }
        }

        /// <summary>
        /// False until the first section is read; OrderPage does not change it.
        /// </summary>
        internal bool NavigatePath
        {
            get
            {
                return this.hasXRefStreams;
            }
        }

        /// <summary>
        /// Null before ReduceAspect or CloseAssistant.
        /// </summary>
        internal SymbolService PublishAction
        {
            get
            {
                return this.catalog;
            }
        }

        /// <summary>
        /// Set by PublishIcon; null when the catalog has no usable entry.
        /// </summary>
        internal PDFCosDictionary IncreaseView
        {
            get
            {
                return this.ocProperties;
            }
        }

        /// <summary>
        /// Set by FormatXmlFile; null when the catalog has no usable form entry.
        /// </summary>
        internal PDFCosDictionary IncreasePackage
        {
            get
            {
                return this.acroForm;
            }
        }

        /// <summary>
        /// Set by ClearMethod.
        /// </summary>
        internal PDFCosDictionaryContainer DisableXmlFile
        {
            get
            {
                return this.documentInfo;
            }
        }

        /// <summary>
        /// The live table, so callers share its cache slots; during GenerateServer it may be a
        /// copy.
        /// </summary>
        internal MenuItemProvider[] ExtractSolution
        {
            get
            {
                return this.xrefEntries;
            }
        }

        /// <summary>
        /// The live list, cleared and refilled by ExtractAspect.
        /// </summary>
        internal List<PDFCosObject> EnableBitmap
        {
            get
            {
                return this.pages;
            }
        }

        /// <summary>
        /// Zero until FreeActivity runs.
        /// </summary>
        internal int AddDevice
        {
            get
            {
                return this.pageCount;
            }
        }

        /// <summary>
        /// Slot count including slot 0; needs the table to have been read.
        /// </summary>
        internal long FormatWindow
        {
            get
            {
                return ((long) this.xrefEntries.Length);
            }
        }
    }
}
