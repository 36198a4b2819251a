/*
 * Reads the cross-reference data of a PDF held in a stream and resolves its objects on demand.
 * ListMemory finds the header and the last startxref, then walks classic xref tables and xref
 * streams through RegisterView and DeleteIcon, filling xrefTable and collecting trailers in
 * informationStreams; TestXmlFile instead rebuilds the table by scanning every object in the
 * stream. After that, BuildForm installs the security handler and SplitWindow or DeleteForm builds
 * the catalog that the page tree, outline, name tree, AcroForm and optional content methods start
 * from. ResolveServer is the shared lookup: it caches each parsed object on its xref entry, so
 * every later call and tree walk reuses and rewrites the same instances. All reads share one
 * scratch buffer and one stream position, and nothing restores that position, so each read seeks
 * first.
 */
#pragma warning disable 1591
namespace GARSALIX.Components.PDF4NET.Win
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using GARSALIX.Components.PDF4NET.Core;
    using GARSALIX.Components.PDF4NET.Core.Cos;
    using GARSALIX.Components.PDF4NET.Core.Exceptions;
    using GARSALIX.Components.PDF4NET.Core.Security;

    /// <summary>
    /// Holds the parse state for one PDF stream: the xref table, the trailers, the security
    /// handler, the catalog and the page lists built from them. Methods read and rewrite this
    /// shared state, so later calls depend on what earlier ones resolved and cached.
    /// </summary>
    internal class ConditionAttribute
    {
        /// <summary>
        /// Number of leading bytes read when ListConnection and TestXmlFile search for the "%PDF-"
        /// marker; a header starting further in is not found.
        /// </summary>
        private const int SearchLimit = 1024;

        /// <summary>
        /// Both this class and pdfDocParser read through this same wrapper, so every Seek made here
        /// also sets where the parser reads next.
        /// </summary>
        private ContextLoader stream;
        private PaneSet pdfDocParser;
        /// <summary>
        /// Null until ListMemory, BuildForm or FormatActivity assigns it. It starts as a
        /// BookmarkQueue and is replaced by the PDFStandardSecurityHandler once an Encrypt
        /// dictionary is found; every ResolveServer call made by this class passes it along.
        /// </summary>
        private PDFSecurityHandler passwordHandler;
        /// <summary>
        /// The three characters that follow "%PDF-" in the header, as returned by DeleteToolbar;
        /// stays null when no header is found.
        /// </summary>
        private string versionOfThePdfFile;
        /// <summary>
        /// Value that CloseBuilder parses after the last "startxref" keyword; ListMemory treats
        /// zero or a negative value as no xref start found.
        /// </summary>
        private long latestXrefStart;
        /// <summary>
        /// Set by the first DeleteIcon call so that fixFailed is only written once, for the first
        /// section parsed.
        /// </summary>
        private bool doNotAutoFix;
        /// <summary>
        /// After the first DeleteIcon call, false when that section was a classic "xref" table and
        /// true when it was an xref stream object; PublishProcess exposes it.
        /// </summary>
        private bool fixFailed;
        /// <summary>
        /// Trailer dictionaries, each held as a PDFCosStream. RegisterView adds the section at
        /// startxref before following Prev, so index 0 is the newest trailer; TestXmlFile inserts
        /// each rebuilt trailer at index 0. Root, Encrypt, ID and Info are always read from index
        /// 0.
        /// </summary>
        private List<PDFCosStream> informationStreams;
        /// <summary>
        /// Set by SplitWindow or DeleteForm; nearly every other lookup of pages, names, forms and
        /// outlines starts here, so one of those two must run first.
        /// </summary>
        private PartitionLoader documentCatalog;
        /// <summary>
        /// Optional content properties as resolved by PrintAssistant; null when the catalog has
        /// none.
        /// </summary>
        private PDFCosDictionary ocProperties;
        /// <summary>
        /// AcroForm dictionary as resolved by ReplaceBuilder; null when the catalog has none.
        /// </summary>
        private PDFCosDictionary acroformDictionary;
        /// <summary>
        /// Info dictionary resolved by DisableQueue; stays null when Info is missing or is not an
        /// indirect reference.
        /// </summary>
        private PDFCosDictionaryContainer documentInformation;
        /// <summary>
        /// Indexed by object number. Null slots are numbers that no parsed section listed. Each
        /// entry caches the parsed object in ReferencedObject, so an object is normally read from
        /// the stream once and then shared by every holder.
        /// </summary>
        private PDFXrefEntry[] xrefTable;
        /// <summary>
        /// Page dictionaries in page-tree order, each held as a PDFCosDictionaryContainer.
        /// ShowTextFile adds leaves and DisconnectCondition adds kids; CloseMethod reads it by page
        /// number before falling back to a tree search.
        /// </summary>
        private List<PDFCosDictionaryContainer> tableStreams;
        /// <summary>
        /// Original object numbers of leaf pages, in tree order, so ProcessServer can turn an
        /// object number into a page index with IndexOf.
        /// </summary>
        private List<long> pageTreeList;
        /// <summary>
        /// Page count taken from the root Pages dictionary by RebuildCommand or set through Search;
        /// it bounds the page index that HideNode, DisconnectDisk and SortPartition accept.
        /// </summary>
        private int pageCount;
        /// <summary>
        /// A 5,242,880-byte scratch buffer shared by header search, tokenizing and stream reads; a
        /// nested call that reads into it overwrites what the caller had there.
        /// </summary>
        private byte[] token = new byte[5242880];

        /// <summary>
        /// Only wires the stream, parser and lists together; no data is read until ListMemory or
        /// TestXmlFile is called.
        /// </summary>
        internal ConditionAttribute(Stream stream)
        {
            this.stream = new ContextLoader(stream);
            // The parser is built on the same ContextLoader, not on the raw stream, so positions
            // set by this class and by the parser are one and the same.
            this.pdfDocParser = new PaneSet(this.stream);
            this.informationStreams = new List<PDFCosStream>();
            this.tableStreams = new List<PDFCosDictionaryContainer>();
            this.pageTreeList = new List<long>();
        }


        /// <summary>
        /// Builds the PDFDocumentInfo structure.
        /// </summary>
        internal void BuildForm(string password)
        {
            // informationStreams is only filled by a successful ListMemory or TestXmlFile; calling
            // this earlier, or after both failed, throws instead of proceeding without a trailer.
            if (this.informationStreams.Count == 0)
            {
                throw new PDFInvalidDataException(SysStrings.InvalidDocumentException);
            }
            PDFCosDictionary trailer = null;
            // The Encrypt dictionary is read with a BookmarkQueue handler, because the handler
            // that depends on it does not exist yet; if no Encrypt entry is found, this
            // BookmarkQueue stays the document's handler.
            this.passwordHandler = new BookmarkQueue();
            // Encrypt may be an indirect reference or a direct dictionary in the trailer, so both
            // forms are tried.
            PDFCosIndirectReference refObj = this.informationStreams[0][PDFNames.Encrypt] as PDFCosIndirectReference;
            if (refObj != null)
            {
                trailer = this.ResolveServer(refObj, this.passwordHandler) as PDFCosDictionary;
            }
            else
            {
                trailer = this.informationStreams[0][PDFNames.Encrypt] as PDFCosDictionary;
            }
            if (trailer != null)
            {
                // Resolves every indirect value inside the Encrypt dictionary in place (followKids
                // false), so the handler built next receives direct values for its keys.
                this.SaveAction(trailer, false, true);
                byte[] id = null;
                // When the trailer has an ID array its first string is the file identifier handed
                // to the handler; when ID is missing, id stays null.
                PDFCosArray idArray = this.informationStreams[0][PDFNames.ID] as PDFCosArray;
                if (idArray != null)
                {
                    id = (idArray[0] as PDFCosString).BinaryValue;
                }

                // PublishDomain builds the handler from the Encrypt dictionary, the identifier and
                // the password; installing it on the parser through AddBuilder makes objects
                // parsed from now on use it.
                this.passwordHandler = PDFStandardSecurityHandler.PublishDomain(trailer, id, password);
                this.pdfDocParser.AddBuilder = this.passwordHandler;
            }
        }

        /// <summary>
        /// Determines whether specified password is user password.
        /// </summary>
        internal bool FormatActivity(string password, int mode)
        {
            // Defaults to true and is returned unchanged when Encrypt is not an indirect
            // reference, when it does not resolve to a PDFCosDictionaryContainer, or when mode is
            // neither 1 nor 2.
            bool bIsUserPw = true;
            // As in BuildForm, the Encrypt dictionary itself is read with a BookmarkQueue handler.
            this.passwordHandler = new BookmarkQueue();
            PDFCosIndirectReference refObj = this.informationStreams[0][PDFNames.Encrypt] as PDFCosIndirectReference;
            if (refObj != null)
            {
                PDFCosDictionaryContainer trailer = this.ResolveServer(refObj, this.passwordHandler) as PDFCosDictionaryContainer;
                if (trailer != null)
                {
                    this.SaveAction(trailer, false, true);

                    // Unlike BuildForm, this reads the first ID string directly, with no branch
                    // for a missing ID array.
                    byte[] id = ((this.informationStreams[0][PDFNames.ID] as PDFCosArray)[0] as PDFCosString).BinaryValue;
                    byte[] U, O, UE, OE, Perms;
                    // HideNetwork returns the handler and also hands back the U, O, UE, OE and
                    // Perms values through out parameters for the checks that follow.
                    this.passwordHandler = PDFStandardSecurityHandler.HideNetwork(trailer, id, password, out U, out O, out UE, out OE, out Perms);
                    // Mode 1 takes its answer from PublishProcess and mode 2 from
                    // EnableDockingPane, each given U and O; no other mode changes the default.
                    switch (mode)
                    {
                        case 1:
                            bIsUserPw = ((PDFStandardSecurityHandler)this.passwordHandler).PublishProcess(U, O);
                            break;
                        case 2:
                            bIsUserPw = ((PDFStandardSecurityHandler)this.passwordHandler).EnableDockingPane(U, O);
                            break;
                    }                    
                }
            }
            return bIsUserPw;
        }

        /// <summary>
        /// Prepares the document catalog.
        /// </summary>
        internal void SplitWindow()
        {
            // The catalog must be named by an indirect Root reference in the newest trailer; a
            // missing or direct Root makes the document invalid.
            PDFCosIndirectReference refObj = this.informationStreams[0][PDFNames.Root] as PDFCosIndirectReference;
            if (refObj == null)
            {
                throw new PDFInvalidDataException(SysStrings.InvalidDocumentException);
            }

            // Resolved with the current handler, so BuildForm must already have installed the
            // security handler for encrypted files.
            PDFCosDictionaryContainer root = this.ResolveServer(refObj, this.passwordHandler) as PDFCosDictionaryContainer;
            if (root == null)
                throw new PDFInvalidDataException(SysStrings.InvalidDocumentException);

            // Wraps the catalog in a PartitionLoader and copies the object number into both
            // ConnectDisk and OriginalObjectNumber.
            this.documentCatalog = new PartitionLoader((PDFCosDictionary)root);
            this.documentCatalog.ConnectDisk = root.ConnectDisk;
            this.documentCatalog.OriginalObjectNumber = root.ConnectDisk;
            // Replacing the cached object makes any later ResolveServer of the Root number return
            // this PartitionLoader instead of the plain dictionary.
            xrefTable[root.ConnectDisk].ReferencedObject = this.documentCatalog;
        }

        /// <summary>
        /// Prepares the OC properties dictionary.
        /// </summary>
        internal void PrintAssistant()
        {
            // OCProperties may be direct or indirect. The resolved dictionary is kept in
            // ocProperties and not written back into the catalog, while D, ON, OFF and Locked
            // below are written back into their parents.
            this.ocProperties = this.documentCatalog[PDFNames.OCProperties] as PDFCosDictionary;
            if (this.ocProperties == null)
            {
                PDFCosIndirectReference refObj = this.documentCatalog[PDFNames.OCProperties] as PDFCosIndirectReference;
                if (refObj != null)
                {
                    this.ocProperties = this.ResolveServer(refObj, this.passwordHandler) as PDFCosDictionary;
                }
            }
            if (this.ocProperties != null)
            {
                // Each of D, ON, OFF and Locked is tried first as a direct value and then as a
                // reference; a resolved value replaces the reference in place, so later readers of
                // the same dictionary see direct objects.
                PDFCosDictionary d = this.ocProperties[PDFNames.D] as PDFCosDictionary;
                if (d == null)
                {
                    PDFCosIndirectReference refObj = this.ocProperties[PDFNames.D] as PDFCosIndirectReference;
                    if (refObj != null)
                    {
                        d = this.ResolveServer(refObj, this.passwordHandler) as PDFCosDictionary;
                        if (d != null)
                        {
                            this.ocProperties[PDFNames.D] = d;
                        }
                    }
                }
                if (d != null)
                {
                    PDFCosArray on = d[PDFNames.ON] as PDFCosArray;
                    if (on == null)
                    {
                        PDFCosIndirectReference refObj = d[PDFNames.ON] as PDFCosIndirectReference;
                        if (refObj != null)
                        {
                            on = this.ResolveServer(refObj, this.passwordHandler) as PDFCosArray;
                            if (on != null)
                            {
                                d[PDFNames.ON] = on;
                            }
                        }
                    }
                    PDFCosArray off = d[PDFNames.OFF] as PDFCosArray;
                    if (off == null)
                    {
                        PDFCosIndirectReference refObj = d[PDFNames.OFF] as PDFCosIndirectReference;
                        if (refObj != null)
                        {
                            off = this.ResolveServer(refObj, this.passwordHandler) as PDFCosArray;
                            if (off != null)
                            {
                                d[PDFNames.OFF] = off;
                            }
                        }
                    }
                    PDFCosArray lockedList = d[PDFNames.Locked] as PDFCosArray;
                    if (lockedList == null)
                    {
                        PDFCosIndirectReference refObj = d[PDFNames.Locked] as PDFCosIndirectReference;
                        if (refObj != null)
                        {
                            lockedList = this.ResolveServer(refObj, this.passwordHandler) as PDFCosArray;
                            if (lockedList != null)
                            {
                                d[PDFNames.Locked] = lockedList;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Prepares the AcroForm dictionary.
        /// </summary>
        internal void ReplaceBuilder()
        {
            // AcroForm is resolved the same way as OCProperties and stored only in
            // acroformDictionary; its DR entry and DR's Font entry are written back in place once
            // resolved.
            this.acroformDictionary = this.documentCatalog[PDFNames.AcroForm] as PDFCosDictionary;
            if (this.acroformDictionary == null)
            {
                PDFCosIndirectReference refObj = this.documentCatalog[PDFNames.AcroForm] as PDFCosIndirectReference;
                if (refObj != null)
                {
                    this.acroformDictionary = this.ResolveServer(refObj, this.passwordHandler) as PDFCosDictionary;
                }
            }
            if (this.acroformDictionary != null)
            {
                PDFCosDictionary DR = this.acroformDictionary[PDFNames.DR] as PDFCosDictionary;
                if (DR == null)
                {
                    PDFCosIndirectReference refObj = this.acroformDictionary[PDFNames.DR] as PDFCosIndirectReference;
                    if (refObj != null)
                    {
                        DR = this.ResolveServer(refObj, this.passwordHandler) as PDFCosDictionary;
                        if (DR != null)
                        {
                            this.acroformDictionary[PDFNames.DR] = DR;
                        }
                    }
                }
                if (DR != null)
                {
                    PDFCosDictionary font = DR[PDFNames.Font] as PDFCosDictionary;
                    if (font == null)
                    {
                        PDFCosIndirectReference refObj = DR[PDFNames.Font] as PDFCosIndirectReference;
                        if (refObj != null)
                        {
                            font = this.ResolveServer(refObj, this.passwordHandler) as PDFCosDictionary;
                            if (font != null)
                            {
                                DR[PDFNames.Font] = font;
                            }
                        }
                    }
                    if (font != null)
                    {
                        // Every indirect value inside the Font dictionary is resolved in place,
                        // without the followKids handling that outlines and name trees get.
                        this.SaveAction(font, false, true);
                    }
                }
            }
        }
        /// <summary>
        /// Prepares the information dictionary.
        /// </summary>
        internal void DisableQueue()
        {
            // Only an indirect Info reference is resolved; a direct Info dictionary leaves
            // documentInformation null.
            PDFCosIndirectReference refObj = this.informationStreams[0][PDFNames.Info] as PDFCosIndirectReference;
            if (refObj != null)
            {
                this.documentInformation = this.ResolveServer(refObj, this.passwordHandler) as PDFCosDictionaryContainer;
            }
        }

        /// <summary>
        /// Builds the page tree.
        /// </summary>
        internal void ReplaceStub()
        {
            // Expects Pages to already be a dictionary, which RebuildCommand arranges by replacing
            // the reference; run RebuildCommand first.
            PDFCosDictionary pages = this.documentCatalog[PDFNames.Pages] as PDFCosDictionary;
            // The first pass resolves kids of nodes whose Kids length disagrees with Count;
            // whatever it added to tableStreams is discarded next, so the list holds only the
            // leaves that ShowTextFile collects in tree order.
            this.DisconnectCondition(pages);
            this.tableStreams.Clear();
            this.ShowTextFile(pages);
        }

        /// <summary>
        /// Prepares the root page tree node.
        /// </summary>
        internal PDFCosDictionary RebuildCommand()
        {
            // Pages must be an indirect reference in the catalog, otherwise the document is
            // invalid.
            PDFCosIndirectReference refObj = this.documentCatalog[PDFNames.Pages] as PDFCosIndirectReference;
            if (refObj == null)
            {
                throw new PDFInvalidDataException(SysStrings.InvalidDocumentException);
            }

            PDFCosDictionaryContainer rootPagesDictionary = null;
            PDFCosObject rootPages = this.ResolveServer(refObj, this.passwordHandler);
            // The resolved object must be a plain dictionary or a PDFCosDictionaryContainer (type
            // Cos); anything else, or nothing, is invalid.
            if (rootPages == null || (rootPages.Type != PDFCosObjectType.Dictionary && rootPages.Type != PDFCosObjectType.Cos))
            {
                throw new PDFInvalidDataException(SysStrings.InvalidDocumentException);
            }

            // A plain dictionary is wrapped so it carries its object number; an object that is
            // already a container is used as it is.
            if (rootPages.Type == PDFCosObjectType.Dictionary)
            {
                rootPagesDictionary = new PDFCosDictionaryContainer(rootPages as PDFCosDictionary);
                rootPagesDictionary.ConnectDisk = refObj.ObjectNumber;
                rootPagesDictionary.OriginalObjectNumber = refObj.ObjectNumber;
            }
            else
            {
                rootPagesDictionary = (PDFCosDictionaryContainer)rootPages;
            }
            // Writing the node back into the catalog is what lets ReplaceStub, FindControl and
            // HideNode read Pages as a dictionary.
            this.documentCatalog[PDFNames.Pages] = rootPagesDictionary;
            if (rootPagesDictionary[PDFNames.Count] != null)
            {
                // An indirect Count is resolved and stored directly, so the PrintSolution read
                // next sees a number.
                if (rootPagesDictionary[PDFNames.Count].Type == PDFCosObjectType.IndirectReference)
                {
                    PDFCosObject count = this.ResolveServer((PDFCosIndirectReference)rootPagesDictionary[PDFNames.Count], this.passwordHandler);
                    rootPagesDictionary[PDFNames.Count] = count;
                }
            }
            // A missing Count gives 0, which makes every page index out of range for HideNode,
            // DisconnectDisk and SortPartition.
            this.pageCount = rootPagesDictionary.PrintSolution(SysStrings.CountStr, 0);
            return rootPagesDictionary;
        }

        /// <summary>
        /// Disconnects the page nodes.
        /// </summary>
        private void DisconnectCondition(PDFCosDictionary pageDictionary)
        {
            // The flag is set on entry, and ToggleCondition is called with it on exit, so a node
            // reached again while still on the recursion path returns at once instead of looping.
            if (pageDictionary[SysStrings.ProcessedFlag] != null)
                return;
            pageDictionary[SysStrings.ProcessedFlag] = PDFCosNull.SortVector;
            PDFCosArray kids = pageDictionary[PDFNames.Kids] as PDFCosArray;
            if (kids == null)
            {
                PDFCosIndirectReference refObj = pageDictionary[PDFNames.Kids] as PDFCosIndirectReference;
                if (refObj != null)
                {
                    kids = this.ResolveServer(refObj, this.passwordHandler) as PDFCosArray;
                }
            }
            // Count is compared with the number of kids to choose the branch: for example Count 3
            // with three kids takes the else branch and collects the kids, while Count 5 with two
            // kids resolves and descends into each kid.
            int count = pageDictionary.PrintSolution(SysStrings.CountStr, 0);
            if (kids != null)
            {
                // Here the kids are taken as intermediate nodes: each indirect kid is resolved,
                // replaced in the array and walked, and kids that do not resolve to dictionaries
                // are left as they were.
                if (kids.Length != count)
                {
                    for (int i = 0; i < kids.Length; i++)
                    {
                        PDFCosIndirectReference refObj = kids[i] as PDFCosIndirectReference;
                        if (refObj != null)
                        {
                            PDFCosDictionary kid = this.ResolveServer(refObj, this.passwordHandler) as PDFCosDictionary;
                            if (kid != null)
                            {
                                kids[i] = kid;
                                this.DisconnectCondition(kid);
                            }
                        }
                    }
                    kids.EnableDockingPane = false;
                }
                else
                {
                    // Here the kids are taken as pages; only kids that are already direct
                    // dictionaries are collected, plain dictionaries are wrapped in containers,
                    // and indirect kids are skipped.
                    for (int i = 0; i < kids.Length; i++)
                    {
                        PDFCosDictionary kid = kids[i] as PDFCosDictionary;
                        if (kid != null)
                        {
                            PDFCosDictionaryContainer kidDictionary = kid as PDFCosDictionaryContainer;
                            if (kidDictionary == null)
                            {
                                kidDictionary = new PDFCosDictionaryContainer(kid);
                            }
                            this.tableStreams.Add(kidDictionary);
                        }
                    }
                }
            }
            pageDictionary.ToggleCondition(SysStrings.ProcessedFlag);
            pageDictionary.EnableDockingPane = false;
        }
        /// <summary>
        /// Extracts the page table.
        /// </summary>
        internal void ShowTextFile(PDFCosDictionary pageDictionary)
        {
            // Same cycle guard as DisconnectCondition: a node already on the recursion path is
            // skipped.
            if (pageDictionary[SysStrings.ProcessedFlag] != null)
                return;
            // Becomes true only when a leaf was wrapped and swapped into its parent's Kids array;
            // it ends up in EnableDockingPane for this node, and every other path leaves false
            // there.
            bool cached = false;
            pageDictionary[SysStrings.ProcessedFlag] = PDFCosNull.SortVector;
            PDFCosArray kids = pageDictionary[PDFNames.Kids] as PDFCosArray;
            if (kids == null)
            {
                PDFCosIndirectReference refObj = pageDictionary[PDFNames.Kids] as PDFCosIndirectReference;
                if (refObj != null)
                {
                    kids = this.ResolveServer(refObj, this.passwordHandler) as PDFCosArray;
                }
            }
            // Parents are replaced by resolved objects so the upward walks in BatchBuildMenu,
            // RemoveWindow and SaveDirectory can follow direct dictionaries from a page to its
            // ancestors.
            PDFCosIndirectReference parentRef = pageDictionary[PDFNames.Parent] as PDFCosIndirectReference;
            if (parentRef != null)
            {
                pageDictionary[PDFNames.Parent] = this.ResolveServer(parentRef, this.passwordHandler);
            }
            if (kids != null)
            {
                for (int i = 0; i < kids.Length; i++)
                {
                    PDFCosDictionary kid = kids[i] as PDFCosDictionary;
                    if (kid == null)
                    {
                        PDFCosIndirectReference refObj = kids[i] as PDFCosIndirectReference;
                        if (refObj != null)
                        {
                            kid = this.ResolveServer(refObj, this.passwordHandler) as PDFCosDictionary;
                        }
                    }
                    // Resolved kids replace their references in the array before the walk
                    // descends, so the tree becomes direct objects from the root down.
                    if (kid != null)
                    {
                        kids[i] = kid;
                        this.ShowTextFile(kid);
                    }
                    else
                    {
                        // A kid that cannot be resolved to a dictionary is dropped, and i is
                        // stepped back so the item that moved into slot i is still visited.
                        kids.RemoveAt(i);
                        i--;
                        //Correct the page count in the parent's of this node.
                        PDFCosDictionary parent = pageDictionary;
                        PDFCosDictionary previousParent = pageDictionary;
                        // Walks from this node up through every ancestor, lowering each nonzero
                        // Count by one: a node with Count 4 under a root with Count 10 becomes 3
                        // and 9. A Count of 0 is left at 0; parents are followed whether direct or
                        // indirect.
                        while (parent != null)
                        {
                            int count = parent.PrintSolution(PDFNames.Count, 0);
                            if (count != 0)
                            {
                                count--;
                                parent[PDFNames.Count] = new PDFCosNumber(count);
                            }
                            previousParent = parent[PDFNames.Parent] as PDFCosDictionary;
                            if (previousParent == null)
                            {
                                PDFCosIndirectReference refObj = parent[PDFNames.Parent] as PDFCosIndirectReference;
                                if (refObj != null)
                                {
                                    previousParent = this.ResolveServer(refObj, this.passwordHandler) as PDFCosDictionary;
                                }
                            }
                            parent = previousParent;
                        }
                    }
                }
                kids.EnableDockingPane = false;
            }
            else //This is a leaf node.
            {
                // A leaf that is a plain dictionary is wrapped in a container, and the wrapper
                // replaces it in its parent's Kids, found by IndexOf on the original object, so
                // the tree and tableStreams hold the same instance.
                PDFCosDictionaryContainer pageDictionaryContainer = pageDictionary as PDFCosDictionaryContainer;
                if (pageDictionaryContainer == null)
                {
                    pageDictionaryContainer = new PDFCosDictionaryContainer(pageDictionary);
                    PDFCosDictionaryContainer parent = pageDictionaryContainer[PDFNames.Parent] as PDFCosDictionaryContainer;
                    if (parent != null)
                    {
                        PDFCosArray kidsArray = parent[PDFNames.Kids] as PDFCosArray;
                        if (kidsArray != null)
                        {
                            int index = kidsArray.IndexOf(pageDictionary);
                            if (index != -1)
                            {
                                kidsArray[index] = (PDFCosObject)pageDictionaryContainer;
                                // The flag is cleared on the new wrapper here; the flag cleared at
                                // the end of this method is on the original dictionary.
                                pageDictionaryContainer.ToggleCondition(SysStrings.ProcessedFlag);
                                cached = true;
                            }
                        }
                    }
                }
                // Leaves are appended in depth-first order, so a leaf's position in tableStreams
                // is its page index.
                this.tableStreams.Add(pageDictionaryContainer);
                if (pageDictionaryContainer != null)
                {
                    // Records the page's object number in the same order, for ProcessServer.
                    this.pageTreeList.Add(pageDictionaryContainer.OriginalObjectNumber);
                }
            }
            pageDictionary.ToggleCondition(SysStrings.ProcessedFlag);
            pageDictionary.EnableDockingPane = cached;
        }

        /// <summary>
        /// Rebuilds pageTreeList from the Pages dictionary; Pages must already be a dictionary, as
        /// RebuildCommand leaves it.
        /// </summary>
        internal void FindControl()
        {
            PDFCosDictionary pages = this.documentCatalog[PDFNames.Pages] as PDFCosDictionary;
            this.FindControl(pages);
        }

        /// <summary>
        /// Only the node passed in is handled here; its kids are handed to ShowTextFile, so below
        /// the top level the full ShowTextFile processing applies, including adds to tableStreams
        /// and dropping unresolvable kids.
        /// </summary>
        private void FindControl(PDFCosDictionary pageDictionary)
        {
            if (pageDictionary[SysStrings.ProcessedFlag] != null)
                return;

            pageDictionary[SysStrings.ProcessedFlag] = PDFCosNull.SortVector;
            PDFCosArray kids = pageDictionary[PDFNames.Kids] as PDFCosArray;
            if (kids == null)
            {
                PDFCosIndirectReference refObj = pageDictionary[PDFNames.Kids] as PDFCosIndirectReference;
                if (refObj != null)
                {
                    kids = this.ResolveServer(refObj, this.passwordHandler) as PDFCosArray;
                }
            }
            if (kids != null)
            {
                for (int i = 0; i < kids.Length; i++)
                {
                    PDFCosDictionary kid = kids[i] as PDFCosDictionary;
                    if (kid == null)
                    {
                        PDFCosIndirectReference refObj = kids[i] as PDFCosIndirectReference;
                        if (refObj != null)
                        {
                            kid = this.ResolveServer(refObj, this.passwordHandler) as PDFCosDictionary;
                        }
                    }
                    if (kid != null)
                    {
                        kids[i] = kid;
                        this.ShowTextFile(kid);
                    }
                }
                kids.EnableDockingPane = false;
            }
            else //This is a leaf node.
            {
                // Reached only when the node given has no Kids; the cast requires that node to be
                // a PDFCosDictionaryContainer.
                this.pageTreeList.Add(((PDFCosDictionaryContainer)pageDictionary).OriginalObjectNumber);
            }
            pageDictionary.ToggleCondition(SysStrings.ProcessedFlag);
            pageDictionary.EnableDockingPane = false;
        }
        /// <summary>
        /// Lazy load all objects.
        /// </summary>
        internal void DisposeMemory()
        {
            // Loads every entry not yet cached. The entry type decides how: 'n' is read at its
            // file offset, 'o' through the object stream that holds it, and 'f' becomes
            // PDFCosNull.SortVector.
            for (int i = 0; i < xrefTable.Length; i++)
            {
                if (xrefTable[i] != null)
                {
                    if (xrefTable[i].ReferencedObject == null)
                    {
                        char usedReuseStatus = xrefTable[i].Type;
                        switch (usedReuseStatus)
                        {
                            case 'n':
                                this.stream.Seek(xrefTable[i].Offset, SeekOrigin.Begin);
                                // The object is parsed at the entry's offset and cached before its
                                // stream data is considered.
                                xrefTable[i].ReferencedObject = this.pdfDocParser.CleanProcess(token, true, "");

                                PDFCosStream stream = xrefTable[i].ReferencedObject as PDFCosStream;
                                if (stream != null)
                                {
                                    // Data is loaded here only when the stream has a data offset,
                                    // has no data yet and its Length is an indirect reference; a
                                    // direct Length is left to CleanProcess.
                                    if (stream.SearchProject > 0 && stream.InternalStream == null)
                                    {
                                        PDFCosIndirectReference lengthRef = stream[PDFNames.Length] as PDFCosIndirectReference;
                                        if (lengthRef != null)
                                        {
                                            PDFCosNumber length = this.ResolveServer(lengthRef, this.passwordHandler) as PDFCosNumber;
                                            // When the Length reference does not resolve to a
                                            // number, the length is taken as Width × Height × 3;
                                            // for example 100 × 50 gives 15000 bytes, and with no
                                            // Width or Height it is 0.
                                            if (length == null)
                                            {
                                                int width = stream.PrintSolution(PDFNames.Width, 0);
                                                int height = stream.PrintSolution(PDFNames.Height, 0);
                                                length = new PDFCosNumber(width * height * 3);
                                            }
                                            if (length != null)
                                            {
                                                this.stream.Seek(stream.SearchProject, SeekOrigin.Begin);
                                                int dataLength = (int)length.Value;
                                                stream.InternalStream = this.pdfDocParser.InsertDisk(dataLength,
                                                    (int)stream.ConnectDisk, (int)stream.SequenceNumber, this.passwordHandler, token);
                                            }
                                        }
                                    }
                                }
                                break;
                            case 'o':
                                // For an 'o' entry the Offset field holds the number of the object
                                // stream that contains the object, which is resolved as generation
                                // 0 before its members are loaded.
                                PDFCosIndirectReference objRef = new PDFCosIndirectReference((int)xrefTable[i].Offset, 0);
                                PDFCosStream objStream = this.ResolveServer(objRef, this.passwordHandler) as PDFCosStream;
                                if (objStream != null)
                                {
                                    // UpdateDevice parses every object in that stream and caches
                                    // those whose entries point to it, so one call can fill many
                                    // slots.
                                    this.UpdateDevice(objStream, i);
                                }
                                break;
                            case 'f':
                                xrefTable[i].ReferencedObject = PDFCosNull.SortVector;
                                break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Lazy load all object and also verifies the lengths of the universal streams.
        /// </summary>
        internal void CheckAssembly()
        {
            // Streams whose data could not be read while loading, keyed by xref index; their
            // lengths are worked out after the whole table has been loaded.
            Dictionary<int, PDFCosStream> references = new Dictionary<int, PDFCosStream>();
            for (int i = 0; i < xrefTable.Length; i++)
            {
                if (xrefTable[i] != null && xrefTable[i].ReferencedObject == null)
                {
                    char usedReuseStatus = xrefTable[i].Type;
                    switch (usedReuseStatus)
                    {
                        case 'n':
                            this.stream.Seek(xrefTable[i].Offset, SeekOrigin.Begin);
                            xrefTable[i].ReferencedObject = this.pdfDocParser.CleanProcess(token, true, "");

                            PDFCosStream stream = xrefTable[i].ReferencedObject as PDFCosStream;
                            // Non-streams, streams without a data offset and streams whose data is
                            // already non-empty need nothing more; continue skips the rest of this
                            // entry.
                            if (stream == null)
                            {
                                continue;
                            }
                            if (stream.SearchProject <= 0)
                            {
                                continue;
                            }
                            if (stream.InternalStream != null && stream.InternalStream.Length != 0)
                            {
                                continue;
                            }
                            // Only streams that parsed but whose data is missing or empty reach
                            // this point and are kept for the length fix below.
                            references[i] = stream;
                            break;
                        case 'o':
                            PDFCosIndirectReference objRef = new PDFCosIndirectReference((int)xrefTable[i].Offset, 0);
                            PDFCosStream objStream = this.ResolveServer(objRef, this.passwordHandler) as PDFCosStream;
                            if (objStream == null)
                            {
                                continue;
                            }

                            // An object stream whose data is missing has it read using its
                            // indirect Length, and it is then removed from references by its own
                            // object number, so the fix below does not read it again.
                            if (objStream.InternalStream == null)
                            {
                                PDFCosIndirectReference refObj = objStream[PDFNames.Length] as PDFCosIndirectReference;
                                if (refObj != null)
                                {
                                    PDFCosNumber length = this.ResolveServer(refObj, this.passwordHandler) as PDFCosNumber;
                                    if (length != null)
                                    {
                                        this.stream.Seek(objStream.SearchProject, SeekOrigin.Begin);
                                        int dataLength = (int)length.Value;
                                        objStream.InternalStream = this.pdfDocParser.InsertDisk(dataLength,
                                         (int)objStream.ConnectDisk, (int)objStream.SequenceNumber, this.passwordHandler, token);
                                        references.Remove((int)objStream.OriginalObjectNumber);
                                    }
                                }
                            }
                            // Without data the members cannot be parsed, so the entry stays
                            // unloaded.
                            if (objStream.InternalStream == null)
                            {
                                continue;
                            }

                            this.UpdateDevice(objStream, i);
                            break;
                        case 'f':
                            xrefTable[i].ReferencedObject = PDFCosNull.SortVector;
                            break;
                    }
                }
            }
            if (references.Count > 0)
            {
                // Sorted offsets of all entries; the next larger offset gives the end of a
                // stream's data when its Length cannot be used.
                long[] offsets = this.NavigateDomain();
                foreach (KeyValuePair<int, PDFCosStream> pair in references)
                {
                    PDFCosStream stream = pair.Value;
                    // A filtered stream that needed an offset-based length is later trimmed back
                    // to its "endstream" keyword, because that length runs up to the next object
                    // and includes trailing bytes.
                    string filterName = stream.UpdateDevice(SysStrings.FilterStr, SysStrings.EmptyStr);

                    PDFCosNumber length = null;
                    PDFCosIndirectReference lengthRef = stream[PDFNames.Length] as PDFCosIndirectReference;

                    if (lengthRef != null)
                    {
                        length = this.ResolveServer(lengthRef, this.passwordHandler) as PDFCosNumber;
                    }
                    else
                    {
                        length = stream[PDFNames.Length] as PDFCosNumber;
                    }
                    // A missing or unresolvable Length becomes 0, which sends the stream into the
                    // offset-based estimate below.
                    if (length == null)
                    {
                        length = new PDFCosNumber(0);
                    }
                    bool rerefenced = false;
                    this.stream.Seek(stream.SearchProject, SeekOrigin.Begin);
                    int dataLength = (int)length.Value;
                    // Lengths below 3 are replaced by the gap to the next object. For example,
                    // with the object at 1000, its data starting at 1040 and the next offset at
                    // 1500, dataLength becomes 460; the last object runs to the end of the stream.
                    if (dataLength < 3)
                    {
                        long streamObjectOffset = xrefTable[pair.Key].Offset;
                        int i = Array.IndexOf(offsets, streamObjectOffset);
                        if (i != -1)
                        {
                            // Several entries can share an offset, so equal values are skipped to
                            // reach the first strictly larger one.
                            while (i < offsets.Length && offsets[i] == streamObjectOffset)
                            {
                                i++;
                            }
                            if (i == offsets.Length)
                            {
                                dataLength = (int)(this.pdfDocParser.ToggleFunction.Length - stream.SearchProject);
                            }
                            else
                            {
                                dataLength = (int)(offsets[i] - stream.SearchProject);
                            }
                            rerefenced = true;
                        }
                    }
                    if (dataLength > 0)
                    {
                        // A re-measured filtered stream is read with a fresh BookmarkQueue handler
                        // so the trimming below works on the stored bytes; the document's own
                        // handler is applied only after trimming.
                        if (filterName != SysStrings.EmptyStr && rerefenced)
                        {
                            stream.InternalStream = this.pdfDocParser.InsertDisk(dataLength,
                                    (int)stream.ConnectDisk, (int)stream.SequenceNumber, new BookmarkQueue(), token);

                            byte[] endStreamToken = Encoding.ASCII.GetBytes("endstream");
                            byte[] buffer = new byte[endStreamToken.Length];
                            // Searches backward from the end for "endstream" and cuts the data at
                            // the first match found. With no match, data of at most 21 bytes is
                            // emptied and longer data is kept whole; data no longer than the
                            // keyword itself is always emptied.
                            if (stream.InternalStream.Length > endStreamToken.Length)
                            {
                                long position = stream.InternalStream.Length - endStreamToken.Length;
                                for (; position > 0; position--)
                                {
                                    stream.InternalStream.Position = position;
                                    long r = stream.InternalStream.Read(buffer, 0, buffer.Length);
                                    if (ReferenceSettings.FindProject(endStreamToken, 0, buffer, 0, endStreamToken.Length))
                                    {
                                        break;
                                    }
                                }
                                if (position > 0)
                                {
                                    stream.InternalStream.SetLength(position);
                                }
                                else if (stream.InternalStream.Length <= 21)
                                {
                                    stream.InternalStream.SetLength(0);
                                }
                            }
                            else
                            {
                                stream.InternalStream.SetLength(0);
                            }
                            if (stream.InternalStream.Length > 0)
                            {
                                // When the document's handler is not a BookmarkQueue, its
                                // ShowTextFile runs over the trimmed data with the stream's object
                                // and generation numbers, and the result, as a PDFStream, replaces
                                // the data.
                                if (!(this.passwordHandler is BookmarkQueue))
                                {
                                    stream.InternalStream = this.passwordHandler.ShowTextFile(stream.InternalStream,
                                      (int)stream.ConnectDisk, (int)stream.SequenceNumber) as PDFStream;
                                }
                            }
                        }
                        else
                        {
                            // Streams that are unfiltered, or whose Length could be used, are read
                            // with the document's handler for exactly dataLength bytes.
                            stream.InternalStream = this.pdfDocParser.InsertDisk(dataLength,
                                (int)stream.ConnectDisk, (int)stream.SequenceNumber, this.passwordHandler, token);
                        }
                    }
                    else
                    {
                        // A stream whose length is still zero or negative is given an empty
                        // PDFBlockStream, so its data is no longer null.
                        stream.InternalStream = new PDFBlockStream();
                    }
                }
            }
        }

        /// <summary>
        /// Returns every entry's Offset in ascending order; null slots stay 0 and sort to the
        /// front, and duplicates are kept, which CheckAssembly skips over.
        /// </summary>
        private long[] NavigateDomain()
        {
            long[] results = new long[this.xrefTable.Length];
            for (int i = 0; i < this.xrefTable.Length; i++)
            {
                if (this.xrefTable[i] != null)
                {
                    results[i] = this.xrefTable[i].Offset;
                }
            }
            Array.Sort(results);
            return results;
        }

        internal void GenerateWindow(string key)
        {
            // Looks for the key in the catalog first and then in the Names dictionary; section
            // records the dictionary where it was found, so the resolved value is written back
            // there.
            PDFCosDictionary section = this.documentCatalog;
            PDFCosObject sectionItem = section[key];
            if (sectionItem == null)
            {
                PDFCosDictionary treeRoot = section[PDFNames.Names] as PDFCosDictionary;
                if (treeRoot == null)
                {
                    // A resolved Names dictionary is stored in the catalog, so later name-tree
                    // lookups read it directly.
                    PDFCosIndirectReference refObj = this.documentCatalog[PDFNames.Names] as PDFCosIndirectReference;
                    if (refObj != null)
                    {
                        treeRoot = this.ResolveServer(refObj, this.passwordHandler) as PDFCosDictionary;
                        if (treeRoot != null)
                        {
                            this.documentCatalog[PDFNames.Names] = treeRoot;
                        }
                    }
                }
                if (treeRoot != null)
                {
                    section = treeRoot;
                    sectionItem = section[key];
                }
            }
            if (sectionItem != null)
            {
                if (sectionItem.Type == PDFCosObjectType.IndirectReference)
                {
                    sectionItem = this.ResolveServer((PDFCosIndirectReference)sectionItem, this.passwordHandler);
                }
            }
            if (sectionItem != null)
            {
                section[key] = sectionItem;
                // Dictionaries, containers and arrays also have every indirect value inside them
                // resolved in place; other values are only stored.
                if (sectionItem.Type == PDFCosObjectType.Cos || sectionItem.Type == PDFCosObjectType.Dictionary || sectionItem.Type == PDFCosObjectType.Array)
                {
                    this.SaveAction(sectionItem, false, true);
                }
            }
        }

        /// <summary>
        /// Builds the outlines tree.
        /// </summary>
        internal PDFCosDictionary AllocateStore()
        {
            // Resolves the page tree's kids first, so references to pages met inside the outlines
            // refer to objects that are already loaded.
            this.DisconnectCondition(this.documentCatalog[PDFNames.Pages] as PDFCosDictionary);
            PDFCosDictionary outlines = this.documentCatalog[PDFNames.Outlines] as PDFCosDictionary;
            if (outlines == null)
            {
                PDFCosIndirectReference refObj = this.documentCatalog[PDFNames.Outlines] as PDFCosIndirectReference;
                if (refObj != null)
                {
                    outlines = this.ResolveServer(refObj, this.passwordHandler) as PDFCosDictionary;
                }
            }
            if (outlines != null)
            {
                // followKids true marks each container met with ConnectDisk 0 and
                // EnableDockingPane true while resolving the whole outline tree. The outlines
                // dictionary is returned without being written back into the catalog.
                this.SaveAction(outlines, true, true);
            }
            return outlines;
        }

        internal void ViewTextFile()
        {
            // Names may be direct or indirect; once resolved it is stored in the catalog, and its
            // JavaScript tree is then resolved in depth with the followKids handling.
            PDFCosDictionary names = this.documentCatalog[PDFNames.Names] as PDFCosDictionary;
            if (names == null)
            {
                PDFCosIndirectReference refObj = this.documentCatalog[PDFNames.Names] as PDFCosIndirectReference;
                if (refObj != null)
                {
                    names = this.ResolveServer(refObj, this.passwordHandler) as PDFCosDictionary;
                    if (names != null)
                    {
                        this.documentCatalog[PDFNames.Names] = names;
                    }
                }
            }
            if (names != null)
            {
                PDFCosDictionary d = names[PDFNames.JavaScript] as PDFCosDictionary;
                if (d == null)
                {
                    PDFCosIndirectReference refObj = names[PDFNames.JavaScript] as PDFCosIndirectReference;
                    if (refObj != null)
                    {
                        d = this.ResolveServer(refObj, this.passwordHandler) as PDFCosDictionary;
                    }
                }
                if (d != null)
                {
                    names[PDFNames.JavaScript] = d;
                    this.SaveAction(d, true, true);
                }
            }
        }

        /// <summary>
        /// Same lookup as ViewTextFile for the EmbeddedFiles tree, except that the caller decides
        /// whether containers met on the way are marked through followKids.
        /// </summary>
        internal void SavePath(bool followKids)
        {
            PDFCosDictionary names = this.documentCatalog[PDFNames.Names] as PDFCosDictionary;
            if (names == null)
            {
                PDFCosIndirectReference refObj = this.documentCatalog[PDFNames.Names] as PDFCosIndirectReference;
                if (refObj != null)
                {
                    names = this.ResolveServer(refObj, this.passwordHandler) as PDFCosDictionary;
                    if (names != null)
                    {
                        this.documentCatalog[PDFNames.Names] = names;
                    }
                }
            }
            if (names != null)
            {
                PDFCosDictionary embeddedFiles = names[PDFNames.EmbeddedFiles] as PDFCosDictionary;
                if (embeddedFiles == null)
                {
                    PDFCosIndirectReference refObj = names[PDFNames.EmbeddedFiles] as PDFCosIndirectReference;
                    if (refObj != null)
                    {
                        embeddedFiles = this.ResolveServer(refObj, this.passwordHandler) as PDFCosDictionary;
                    }
                }
                if (embeddedFiles != null)
                {
                    names[PDFNames.EmbeddedFiles] = embeddedFiles;
                    this.SaveAction(embeddedFiles, true, followKids);
                }
            }
        }

        /// <summary>
        /// Same lookup as ViewTextFile for the Dests tree of named destinations.
        /// </summary>
        internal void ExitTreeNode()
        {
            PDFCosDictionary names = this.documentCatalog[PDFNames.Names] as PDFCosDictionary;
            if (names == null)
            {
                PDFCosIndirectReference refObj = this.documentCatalog[PDFNames.Names] as PDFCosIndirectReference;
                if (refObj != null)
                {
                    names = this.ResolveServer(refObj, this.passwordHandler) as PDFCosDictionary;
                    if (names != null)
                    {
                        this.documentCatalog[PDFNames.Names] = names;
                    }
                }
            }
            if (names != null)
            {
                PDFCosDictionary dests = names[PDFNames.Dests] as PDFCosDictionary;
                if (dests == null)
                {
                    PDFCosIndirectReference refObj = names[PDFNames.Dests] as PDFCosIndirectReference;
                    if (refObj != null)
                    {
                        dests = this.ResolveServer(refObj, this.passwordHandler) as PDFCosDictionary;
                    }
                }
                if (dests != null)
                {
                    names[PDFNames.Dests] = dests;
                    this.SaveAction(dests, true, true);
                }
            }
        }

        internal PDFCosDictionary DisconnectDisk(int pageIdentifier, bool fetchAnnotations, bool fetchContents)
        {
            // The index is zero-based and bounded by pageCount from RebuildCommand; HideNode
            // repeats the same check.
            if (pageIdentifier < 0 || pageIdentifier >= this.pageCount)
            {
                throw new ArgumentOutOfRangeException(SysStrings.IndexOutOfRange);
            }
            PDFCosDictionary page = this.HideNode(pageIdentifier);
            // Each top-level entry of the page is resolved one level deep, except Annots, which is
            // resolved in depth only on request, and Contents, which is touched only on request.
            foreach (string key in page.Keys)
            {
                if (key == SysStrings.AnnotsKey)
                {
                    if (fetchAnnotations)
                    {
                        this.SaveAction(page[PDFNames.Annots], false, true);
                    }
                }
                else if (key == SysStrings.ContentsKey)
                {
                    if (fetchContents)
                    {
                        PDFCosObject contents = page[PDFNames.Contents];
                        if (contents.Type == PDFCosObjectType.IndirectReference)
                        {
                            PDFCosIndirectReference contentRef = (PDFCosIndirectReference)contents;
                            long number = contentRef.ObjectNumber;
                            // Parsed with forceParsing true, so a stream flagged with ReplaceView
                            // is read again from the stream rather than taken from the cache.
                            contents = this.ResolveServer(contentRef, this.passwordHandler, true);
                            // A single content stream is replaced by a one-element array holding
                            // its reference, and the cache entry is cleared so the next
                            // ResolveServer reads it fresh; an indirect array is stored directly
                            // and its cache entry is cleared too.
                            if (contents.Type == PDFCosObjectType.Cos)
                            {
                                //this xref entry must be nullified.
                                this.xrefTable[number].ReferencedObject = null;
                                PDFCosArray array = new PDFCosArray();
                                array.Add(contentRef);
                                page[PDFNames.Contents] = array;
                            }
                            else if (contents.Type == PDFCosObjectType.Array)
                            {
                                this.xrefTable[number].ReferencedObject = null;
                                page[PDFNames.Contents] = contents;
                            }
                        }
                    }
                }
                else if (key == SysStrings.ResourcesKey)
                {
                    // Resources may be indirect; a null result skips the resource handling for
                    // this page.
                    PDFCosObject res = page[PDFNames.Resources];
                    if (res.Type == PDFCosObjectType.IndirectReference)
                    {
                        res = this.ResolveServer((PDFCosIndirectReference)res, this.passwordHandler, true);
                    }
                    if (res == null)
                    {
                        continue;
                    }
                    page[PDFNames.Resources] = res;
                    PDFCosDictionary resDict = res as PDFCosDictionary;
                    // Only these six categories are resolved, and only one level: the category
                    // dictionary replaces its reference, while the entries inside it stay as they
                    // are.
                    PDFCosIndirectReference refObj = resDict[PDFNames.Font] as PDFCosIndirectReference;
                    if (refObj != null)
                    {
                        resDict[PDFNames.Font] = this.ResolveServer(refObj, this.passwordHandler);
                    }
                    refObj = resDict[PDFNames.XObject] as PDFCosIndirectReference;
                    if (refObj != null)
                    {
                        resDict[PDFNames.XObject] = this.ResolveServer(refObj, this.passwordHandler);
                    }
                    refObj = resDict[PDFNames.ColorSpace] as PDFCosIndirectReference;
                    if (refObj != null)
                    {
                        resDict[PDFNames.ColorSpace] = this.ResolveServer(refObj, this.passwordHandler);
                    }
                    refObj = resDict[PDFNames.Pattern] as PDFCosIndirectReference;
                    if (refObj != null)
                    {
                        resDict[PDFNames.Pattern] = this.ResolveServer(refObj, this.passwordHandler);
                    }
                    refObj = resDict[PDFNames.Shading] as PDFCosIndirectReference;
                    if (refObj != null)
                    {
                        resDict[PDFNames.Shading] = this.ResolveServer(refObj, this.passwordHandler);
                    }
                    refObj = resDict[PDFNames.Properties] as PDFCosIndirectReference;
                    if (refObj != null)
                    {
                        resDict[PDFNames.Properties] = this.ResolveServer(refObj, this.passwordHandler);
                    }
                    resDict.EnableDockingPane = false;
                }
                else
                {
                    // Every other entry is resolved one level, so for example an indirect MediaBox
                    // becomes a direct array.
                    PDFCosObject value = page[key];
                    if (value.Type == PDFCosObjectType.IndirectReference)
                    {
                        value = this.ResolveServer((PDFCosIndirectReference)value, this.passwordHandler);
                        page[key] = value;
                    }
                }
            }
            page.EnableDockingPane = false;
            return page;
        }


        /// <summary>
        /// Builds the page or node dictionary.
        /// </summary>
        internal PDFCosDictionary[] CloseMethod(int[] pageNumbers, bool fetchAnnotations, bool followKids)
        {
            // The current table is saved here and restored before returning, so when
            // fetchAnnotations is true and followKids is false, objects that ResolveServer caches
            // during this call land only in the copied entries and are dropped afterwards.
            PDFXrefEntry[] xrefTable = this.xrefTable;
            if (fetchAnnotations)
            {
                if (!followKids)
                {//This means shallow clone the xref object so
                    //shared objects will not be included.
                    PDFXrefEntry[] xrefEntries = new PDFXrefEntry[this.xrefTable.Length];
                    for (int i = 0; i < xrefEntries.Length; i++)
                    {
                        if (this.xrefTable[i] != null)
                        {
                            xrefEntries[i] = new PDFXrefEntry(this.xrefTable[i]);
                        }
                    }
                    this.xrefTable = xrefEntries;
                }
            }
            PDFCosDictionary[] resultPages = new PDFCosDictionary[pageNumbers.Length];
            for (int i = 0; i < pageNumbers.Length; i++)
            {
                PDFCosDictionary page = null;
                // Pages already collected by ShowTextFile are taken from tableStreams; an index
                // past the list, or a null slot, falls back to the tree search in HideNode, which
                // throws for indexes outside pageCount.
                if (pageNumbers[i] < this.tableStreams.Count)
                {
                    page = this.tableStreams[pageNumbers[i]];
                }
                if (page == null)
                {
                    page = this.HideNode(pageNumbers[i]);
                }
                // Resources inherited from ancestors are merged into the page before anything else
                // reads it.
                this.SaveDirectory(page);
                if (fetchAnnotations)
                {
                    // With annotations requested, the page is replaced by what
                    // PcitureInvoker.ShowPane returns; the original object number is copied onto
                    // the new page, which is then resolved in depth.
                    long id = ((PDFCosDictionaryContainer)page).OriginalObjectNumber;
                    page = PcitureInvoker.ShowPane(page);
                    ((PDFCosDictionaryContainer)page).OriginalObjectNumber = id;
                    this.SaveAction(page, true, true);

                    PDFCosArray annots = page[PDFNames.Annots] as PDFCosArray;
                    if (annots != null)
                    {
                        // The Annots array is rebuilt as a new array holding the same items, so
                        // adding to or removing from the returned page's array leaves the original
                        // array alone.
                        PDFCosArray newCosArr = new PDFCosArray();
                        for (int j = 0; j < annots.Length; j++)
                        {
                            newCosArr.Add(annots[j]);
                        }
                        page[PDFNames.Annots] = newCosArr;
                    }
                }
                // Box entries and Rotate that the page lacks are copied from its nearest ancestor
                // that has them.
                this.BatchBuildMenu(page, PDFNames.MediaBox);
                this.BatchBuildMenu(page, PDFNames.CropBox);
                this.BatchBuildMenu(page, PDFNames.TrimBox);
                this.BatchBuildMenu(page, PDFNames.BleedBox);
                this.BatchBuildMenu(page, PDFNames.ArtBox);
                this.RemoveWindow(page);
                resultPages[i] = page;
            }
            this.xrefTable = xrefTable;
            return resultPages;
        }

        private void BatchBuildMenu(PDFCosDictionary pageDictionary, PDFCosName name)
        {
            // A page that already has the entry keeps it; otherwise the nearest ancestor's value
            // is copied, and nothing is set when no ancestor has one.
            if (pageDictionary[name] == null)
            {
                PDFCosArray array = null;
                if (pageDictionary[PDFNames.Parent] != null)
                {
                    // This walk follows indirect Parent links through objects already in the xref
                    // cache and stops at the first ancestor that is not loaded or is not a
                    // dictionary.
                    PDFCosIndirectReference parentRef = pageDictionary[PDFNames.Parent] as PDFCosIndirectReference;
                    while (parentRef != null)
                    {
                        PDFXrefEntry refObj = this.xrefTable[parentRef.ObjectNumber];
                        if (refObj == null)
                        {
                            break;
                        }
                        PDFCosDictionary parent = refObj.ReferencedObject as PDFCosDictionary;
                        if (parent == null)
                        {
                            break;
                        }
                        array = parent[name] as PDFCosArray;
                        if (array != null)
                        {
                            break;
                        }
                        parentRef = parent[PDFNames.Parent] as PDFCosIndirectReference;
                    }
                    // This walk follows Parent links that ShowTextFile has replaced with direct
                    // dictionaries. Since Parent is either a reference or a dictionary, only one
                    // of the two walks does any work for a given page.
                    PDFCosDictionary pageDictionaryParent = pageDictionary[PDFNames.Parent] as PDFCosDictionary;
                    while (pageDictionaryParent != null)
                    {
                        array = pageDictionaryParent[name] as PDFCosArray;
                        if (array == null)
                        {
                            PDFCosIndirectReference refObj = pageDictionaryParent[name] as PDFCosIndirectReference;
                            if (refObj != null)
                            {
                                // An indirect box value is resolved through the xref cache, and
                                // the array is stored on the entry for later lookups.
                                PDFXrefEntry xref = this.xrefTable[refObj.ObjectNumber];
                                if (xref == null)
                                {
                                    break;
                                }
                                if (xref.ReferencedObject == null)
                                {
                                    xref.ReferencedObject = this.ResolveServer(refObj, this.passwordHandler) as PDFCosArray;
                                }
                                array = xref.ReferencedObject as PDFCosArray;
                            }
                        }
                        if (array != null)
                        {
                            break;
                        }
                        pageDictionaryParent = pageDictionaryParent[PDFNames.Parent] as PDFCosDictionary;
                    }
                }
                if (array != null)
                {
                    pageDictionary[name] = array;
                }
            }
        }

        private void RemoveWindow(PDFCosDictionary pageDictionary)
        {
            // Same inheritance walk as BatchBuildMenu, for the Rotate number; a Rotate found on an
            // ancestor is copied onto the page.
            if (pageDictionary[PDFNames.Rotate] == null)
            {
                PDFCosNumber rotate = null;
                if (pageDictionary[PDFNames.Parent] != null)
                {
                    PDFCosIndirectReference parentRef = pageDictionary[PDFNames.Parent] as PDFCosIndirectReference;
                    while (parentRef != null)
                    {
                        PDFXrefEntry refObj = this.xrefTable[parentRef.ObjectNumber];
                        if (refObj == null)
                        {
                            break;
                        }
                        PDFCosDictionary parent = refObj.ReferencedObject as PDFCosDictionary;
                        if (parent == null)
                        {
                            break;
                        }
                        rotate = parent[PDFNames.Rotate] as PDFCosNumber;
                        if (rotate != null)
                        {
                            break;
                        }
                        parentRef = parent[PDFNames.Parent] as PDFCosIndirectReference;
                    }
                    PDFCosDictionary pageDictionaryParent = pageDictionary[PDFNames.Parent] as PDFCosDictionary;
                    while (pageDictionaryParent != null)
                    {
                        rotate = pageDictionaryParent[PDFNames.Rotate] as PDFCosNumber;
                        if (rotate == null)
                        {
                            PDFCosIndirectReference refObj = pageDictionaryParent[PDFNames.Rotate] as PDFCosIndirectReference;
                            if (refObj != null)
                            {
                                PDFXrefEntry xref = this.xrefTable[refObj.ObjectNumber];
                                if (xref == null)
                                {
                                    break;
                                }
                                if (xref.ReferencedObject == null)
                                {
                                    xref.ReferencedObject = this.ResolveServer(refObj, this.passwordHandler) as PDFCosArray;
                                }
                                rotate = xref.ReferencedObject as PDFCosNumber;
                            }
                        }
                        if (rotate != null)
                        {
                            break;
                        }
                        pageDictionaryParent = pageDictionaryParent[PDFNames.Parent] as PDFCosDictionary;
                    }
                }
                if (rotate != null)
                {
                    pageDictionary[PDFNames.Rotate] = rotate;
                }
            }
        }

        private void SaveDirectory(PDFCosDictionary pageDictionary)
        {
            // Nearest ancestor Resources, found by the same two walks as BatchBuildMenu; an
            // indirect Resources on a direct ancestor is resolved through the xref cache.
            PDFCosDictionary parentResources = null;
            if (pageDictionary[PDFNames.Parent] != null)
            {
                PDFCosIndirectReference parentRef = pageDictionary[PDFNames.Parent] as PDFCosIndirectReference;
                while (parentRef != null)
                {
                    PDFXrefEntry refObj = this.xrefTable[parentRef.ObjectNumber];
                    if (refObj == null)
                    {
                        break;
                    }
                    PDFCosDictionary parent = refObj.ReferencedObject as PDFCosDictionary;
                    if (parent == null)
                    {
                        break;
                    }
                    parentResources = parent[PDFNames.Resources] as PDFCosDictionary;
                    if (parentResources != null)
                    {
                        break;
                    }
                    parentRef = parent[PDFNames.Parent] as PDFCosIndirectReference;
                }
                PDFCosDictionary pageDictionaryParent = pageDictionary[PDFNames.Parent] as PDFCosDictionary;
                while (pageDictionaryParent != null)
                {
                    parentResources = pageDictionaryParent[PDFNames.Resources] as PDFCosDictionary;
                    if (parentResources == null)
                    {
                        PDFCosIndirectReference refObj = pageDictionaryParent[PDFNames.Resources] as PDFCosIndirectReference;
                        if (refObj != null)
                        {
                            PDFXrefEntry xref = this.xrefTable[refObj.ObjectNumber];
                            if (xref != null)
                            {
                                if (xref.ReferencedObject == null)
                                {
                                    xref.ReferencedObject = this.ResolveServer(refObj, this.passwordHandler);
                                }
                                parentResources = xref.ReferencedObject as PDFCosDictionary;
                            }
                        }
                    }
                    if (parentResources != null)
                    {
                        break;
                    }
                    pageDictionaryParent = pageDictionaryParent[PDFNames.Parent] as PDFCosDictionary;
                }
            }
            // An indirect Resources on the page is resolved through the cache, and its Type entry
            // is set to null once it is loaded.
            PDFCosDictionary pageResources = pageDictionary[PDFNames.Resources] as PDFCosDictionary;
            if (pageResources == null)
            {
                PDFCosIndirectReference pageResourcesRef = pageDictionary[PDFNames.Resources] as PDFCosIndirectReference;
                if (pageResourcesRef != null)
                {
                    PDFXrefEntry pageResourcesEntry = this.xrefTable[pageResourcesRef.ObjectNumber];
                    if (pageResourcesEntry != null)
                    {
                        if (pageResourcesEntry.ReferencedObject == null)
                        {
                            pageResourcesEntry.ReferencedObject = this.ResolveServer(pageResourcesRef, this.passwordHandler);
                        }
                        pageResources = pageResourcesEntry.ReferencedObject as PDFCosDictionary;
                        if (pageResources != null)
                        {
                            pageResources[PDFNames.Type] = null;
                        }
                    }
                }
            }
            // The seven resource categories are resolved in both the page's and the ancestor's
            // Resources before merging, so the merge works on dictionaries rather than references.
            if (pageResources != null)
            {
                this.TestBookmark(PDFNames.Font, pageResources);
                this.TestBookmark(PDFNames.XObject, pageResources);
                this.TestBookmark(PDFNames.ExtGState, pageResources);
                this.TestBookmark(PDFNames.Shading, pageResources);
                this.TestBookmark(PDFNames.Pattern, pageResources);
                this.TestBookmark(PDFNames.Properties, pageResources);
                this.TestBookmark(PDFNames.ColorSpace, pageResources);
            }
            if (parentResources != null)
            {
                this.TestBookmark(PDFNames.Font, parentResources);
                this.TestBookmark(PDFNames.XObject, parentResources);
                this.TestBookmark(PDFNames.ExtGState, parentResources);
                this.TestBookmark(PDFNames.Shading, parentResources);
                this.TestBookmark(PDFNames.Pattern, parentResources);
                this.TestBookmark(PDFNames.Properties, parentResources);
                this.TestBookmark(PDFNames.ColorSpace, parentResources);
            }
            // Both present and distinct: ClientManager.AddBuilder combines them, page first. If
            // either is missing, pageResources takes the ancestor's value, so a page with only its
            // own Resources keeps its existing entry, which is not rewritten.
            if (pageResources != null && parentResources != null)
            {
                if (pageResources != parentResources)
                {
                    pageResources = ClientManager.AddBuilder(pageResources, parentResources);
                }
            }
            else
            {
                pageResources = parentResources;
            }
            if (pageResources != null)
            {
                // A container is copied into a plain PDFCosDictionary through ListMemory before it
                // is stored on the page.
                if (pageResources.Type == PDFCosObjectType.Cos)
                {
                    pageResources = new PDFCosDictionary(pageResources.ListMemory);
                }
                pageDictionary[PDFNames.Resources] = pageResources;
            }
        }

        /// <summary>
        /// Replaces an indirect category entry with the object cached for it, loading it if needed.
        /// A dictionary loaded here gets ViewAction set, which makes SaveAction push it for
        /// traversal even when it is a container.
        /// </summary>
        private void TestBookmark(PDFCosName name, PDFCosDictionary resources)
        {
            PDFCosIndirectReference refObj = resources[name] as PDFCosIndirectReference;
            if (refObj != null)
            {
                PDFXrefEntry xref = this.xrefTable[refObj.ObjectNumber];
                if (xref != null)
                {
                    if (xref.ReferencedObject == null)
                    {
                        xref.ReferencedObject = this.ResolveServer(refObj, this.passwordHandler);
                        PDFCosDictionary refDic = xref.ReferencedObject as PDFCosDictionary;
                        if (refDic != null)
                        {
                            refDic.ViewAction = true;
                        }
                    }
                    resources[name] = xref.ReferencedObject;
                }
            }
        }

        /// <summary>
        ///  Retrieves the content, media, bleed, art and trim boxes as a cos dictionary.
        /// </summary>
        internal PDFCosDictionary SortPartition(int pageNumber)
        {
            // Builds a detached dictionary with only the entries needed to show the page: boxes,
            // Rotate, Contents, Resources, Group and Annots, with MediaBox and CropBox inherited
            // first.
            if (pageNumber < 0 || pageNumber >= this.pageCount)
            {
                throw new ArgumentOutOfRangeException(SysStrings.IndexOutOfRange);
            }
            PDFCosDictionary page = this.HideNode(pageNumber);
            this.BatchBuildMenu(page, PDFNames.MediaBox);
            this.BatchBuildMenu(page, PDFNames.CropBox);

            PDFCosDictionary result = new PDFCosDictionary();
            result[PDFNames.MediaBox] = page[PDFNames.MediaBox];
            result[PDFNames.CropBox] = page[PDFNames.CropBox];
            result[PDFNames.Rotate] = page[PDFNames.Rotate];
            result[PDFNames.Contents] = page[PDFNames.Contents];
            result[PDFNames.Resources] = page[PDFNames.Resources];
            result[PDFNames.Group] = page[PDFNames.Group];
            result[PDFNames.Annots] = page[PDFNames.Annots];

            // Resolves everything reachable from the copied entries in place; since those values
            // are shared with the page, the page's own objects are resolved as well.
            this.SaveAction(result, true, true);

            this.BatchBuildMenu(result, PDFNames.MediaBox);
            this.BatchBuildMenu(result, PDFNames.CropBox);

            // Annots gets a fresh array with the same items, so the result does not share the
            // array instance with the page.
            PDFCosArray annots = result[PDFNames.Annots] as PDFCosArray;
            if (annots != null)
            {
                PDFCosArray newCosArr = new PDFCosArray();
                for (int j = 0; j < annots.Length; j++)
                {
                    newCosArr.Add(annots[j]);
                }
                result[PDFNames.Annots] = newCosArr;
            }
            return result;
        }

        internal PaneSet RebuildSolution
        {
            get { return this.pdfDocParser; }
        }

        internal PDFSecurityHandler FreeStream
        {
            get { return this.passwordHandler; }
        }

        internal string FreeEditor
        {
            get { return this.versionOfThePdfFile; }
        }

        internal long ConnectStub
        {
            get { return this.latestXrefStart; }
        }

        /// <summary>
        /// Reports fixFailed: true when the first section parsed was an xref stream, false when it
        /// was a classic table.
        /// </summary>
        internal bool PublishProcess
        {
            get { return this.fixFailed; }
        }

        internal PartitionLoader EnableDockingPane
        {
            get { return this.documentCatalog; }
        }

        internal PDFCosDictionary PublishDomain
        {
            get { return this.ocProperties; }
        }

        internal PDFCosDictionary HideNetwork
        {
            get { return this.acroformDictionary; }
        }

        internal PDFCosDictionaryContainer HidePage
        {
            get { return this.documentInformation; }
        }

        internal PDFXrefEntry[] SelectMenuItem
        {
            get { return this.xrefTable; }
        }

        internal List<PDFCosDictionaryContainer> ExtractDrive
        {
            get { return this.tableStreams; }
        }

        /// <summary>
        /// The setter overrides the count from RebuildCommand and so changes which page indexes are
        /// accepted.
        /// </summary>
        internal int Search
        {
            get { return this.pageCount; }
            set { this.pageCount = value; }
        }

        /// <summary>
        /// Number of xref slots, one more than the highest object number the table can hold.
        /// </summary>
        internal long AttachPage
        {
            get { return xrefTable.Length; }
        }

        /// <summary>
        /// Opens the document from its own xref data: finds the header, reads startxref, parses the
        /// section chain, checks that every in-use offset lies inside the stream, and finally
        /// requires a Root that resolves to a container with a Pages entry. Every failure returns
        /// false instead of throwing.
        /// </summary>
        internal bool ListMemory()
        {
            bool result = false;
            // The header offset is passed as a correction to the xref parsing, so a file with
            // bytes before "%PDF-" can still be read when its offsets are counted from the header.
            int headerOffset = this.ListConnection();
            if (headerOffset >= 0)
            {
                this.latestXrefStart = this.CloseBuilder();
                if (latestXrefStart > 0)
                {
                    if (this.RegisterView(this.token, this.latestXrefStart, headerOffset))
                    {
                        result = true;
                        for (int i = 0; i < this.xrefTable.Length; i++)
                        {
                            if (this.xrefTable[i] != null)
                            {
                                if (this.xrefTable[i].Type == 'n')
                                {
                                    // A single in-use offset that is negative or past the end of
                                    // the stream rejects the whole table.
                                    if (this.xrefTable[i].Offset < 0 || this.xrefTable[i].Offset >= this.stream.Length)
                                    {
                                        result = false;
                                        break;
                                    }
                                }

                            }
                        }
                    }
                }
            }
            if (result)
            {
                // The catalog check is made with a BookmarkQueue handler, before any password is
                // applied; the resolved Root must be a PDFCosDictionaryContainer and must contain
                // Pages.
                this.passwordHandler = new BookmarkQueue();
                PDFCosDictionaryContainer ur = null;
                PDFCosIndirectReference r = this.informationStreams[0][PDFNames.Root] as PDFCosIndirectReference;
                if (r != null)
                {
                    ur = this.ResolveServer(r, this.passwordHandler) as PDFCosDictionaryContainer;
                }
                result = ur != null;
                if (result)
                {
                    result = ur[PDFNames.Pages] != null;
                }
            }
            return result;
        }

        /// <summary>
        /// increases the size of xref table
        /// </summary>
        private void DisconnectBitmap(long newCapacity)
        {
            // Only grows the table: an existing table keeps its entries, and a smaller request
            // changes nothing. For example, a table of 10 asked for 25 becomes 25 slots with the
            // first 10 copied.
            if (this.xrefTable == null)
            {
                xrefTable = new PDFXrefEntry[newCapacity];
            }
            else if (newCapacity > this.xrefTable.Length)
            {
                PDFXrefEntry[] newTable = new PDFXrefEntry[newCapacity];
                Array.Copy(this.xrefTable, 0, newTable, 0, this.xrefTable.Length);
                xrefTable = newTable;
            }
        }

        /// <summary>
        /// Determines the header offset and returns it. 
        ///This is the offset at which the actual document starts. 
        /// If the return value is greater than zero it means that file does not start
        /// with pdf header but garbage. 
        /// </summary>
        internal int ListConnection()
        {
            // The header is searched for only within the first SearchLimit bytes, read into the
            // shared buffer.
            long oldPosition = this.stream.Seek(0, SeekOrigin.Begin);
            int read = this.stream.Read(this.token, 0, SearchLimit);
            byte[] pdfHeader = Encoding.ASCII.GetBytes("%PDF-");
            int headerOffset = ReferenceSettings.SortEmulator(this.token, 0, pdfHeader);
            if (headerOffset >= 0)
            {
                // The version is the three bytes after the five-byte marker, so "%PDF-1.7" gives
                // "1.7".
                this.versionOfThePdfFile = ViewManager.FormatActivity.DeleteToolbar(this.token, headerOffset + 5, 3);
            }
            return headerOffset;
        }

        /// <summary>
        /// Finds the start of the latest xref table that contains startxref keyword.
        /// </summary>
        internal long CloseBuilder()
        {
            byte[] buffer = new byte[4096];
            long offsetOfLatestXrefStart = -1;
            // Reads the last 4096 bytes, or the whole stream when it is shorter, because startxref
            // sits near the end of the file.
            long seekPosition = this.stream.Length < buffer.Length ? 0 : this.stream.Length - buffer.Length;
            long currentPosition = this.stream.Seek(seekPosition, SeekOrigin.Begin);
            int bytesRead = this.stream.Read(buffer, 0, buffer.Length);

            if (bytesRead > 0)
            {
                byte[] keyword = Encoding.ASCII.GetBytes("startxref");
                // Scans backward so that the last "startxref" in the tail wins, which points to
                // the newest section.
                for (int trailerOffset = bytesRead - keyword.Length; trailerOffset >= 0; trailerOffset--)
                {
                    if (ReferenceSettings.FindProject(buffer, trailerOffset, keyword, 0, keyword.Length))
                    {
                        trailerOffset += (keyword.Length);
                        // Skips the bytes ReferenceSettings.ToggleFunction accepts between the
                        // keyword and the number, then takes the run of digits:
                        // "startxref\n12345\n%%EOF" gives 12345. Without a match the result stays
                        // -1.
                        while (trailerOffset < bytesRead && ReferenceSettings.ToggleFunction(buffer[trailerOffset]))
                        {
                            trailerOffset++;
                        }

                        int xrefNumberStart = trailerOffset;

                        //skip all digits.
                        for (; trailerOffset < bytesRead && buffer[trailerOffset] >= '0' && buffer[trailerOffset] <= '9'; trailerOffset++)
                        {

                        }
                        offsetOfLatestXrefStart = StubOptions.ToggleFunction(buffer, xrefNumberStart, trailerOffset - xrefNumberStart);
                        break;
                    }
                }
            }
            return offsetOfLatestXrefStart;
        }

        /// <summary>
        /// Populates the xref table with xref entries starting at the specified offset.
        /// </summary>
        internal bool RegisterView(byte[] buffer, long seekOffset, int offsetCorrection)
        {
            // The section at seekOffset is parsed first, then older sections through Prev. Since
            // entries are only written into empty slots, the newest definition of each object wins
            // and older sections only fill gaps.
            if (this.DeleteIcon(buffer, seekOffset, offsetCorrection))
            {
                // The trailer just added by DeleteIcon is captured before recursing, so XRefStm is
                // read from this section's trailer and not from an older one.
                PDFCosStream stream = this.informationStreams[this.informationStreams.Count - 1];
                long prevLocation = (long)stream.DeleteDomain(SysStrings.PrevKey.Key, -1);
                if (prevLocation > 0)
                {
                    if (!this.RegisterView(buffer, prevLocation, offsetCorrection))
                    {
                        return false;
                    }
                }
                //Check for the existence of the hybrid xref
                long xrefStmLocation = (long)stream.DeleteDomain(SysStrings.XrefStmKey.Key, -1);
                if (xrefStmLocation > 0)
                {
                    //Seeing an xrefstm in the prev location does not make sense and hence failing the entire processing
                    if (xrefStmLocation == seekOffset || xrefStmLocation >= this.stream.Length)
                    {
                        return false;
                    }
                    if (!this.RegisterView(buffer, xrefStmLocation, offsetCorrection))
                    {
                        return false;
                    }

                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Parses the xref table
        /// </summary>
        internal bool DeleteIcon(byte[] buffer, long seekOffset, int offsetCorrection)
        {
            // Tries at most twice: first at seekOffset with no correction, then, if that failed
            // and a correction exists, at seekOffset plus the correction, with the correction
            // added to every offset read. For example, with 20 junk bytes before the header,
            // startxref 500 becomes 520 on the second try.
            bool isTableParsed = false;
            int currentOffsetCorrection = 0;
            int tryCount = 0;
            while (tryCount < 2)
            {
                long newSeekOffset = this.stream.Seek(seekOffset, SeekOrigin.Begin);
                int ch = this.stream.ReadByte();
                // Leading bytes accepted by ReferenceSettings.ToggleFunction are skipped, and the
                // stream is moved back one byte so the parser starts at the first remaining byte.
                while (ReferenceSettings.ToggleFunction(ch))
                {
                    ch = this.stream.ReadByte();
                }
                newSeekOffset = this.stream.Seek(-1, SeekOrigin.Current);
                // The first byte chooses the format: 'x' starts a classic xref table, a digit
                // starts an "n g obj" xref stream object; any other byte leaves isTableParsed
                // false.
                if (ch == 'x'/*The keyword is xref*/)
                {
                    if (!this.doNotAutoFix)
                    {
                        this.doNotAutoFix = true;
                        this.fixFailed = false;
                    }
                    //continue with the regular xrefs.
                    isTableParsed = this.PublishEmulator(buffer, currentOffsetCorrection);
                }
                else if (ch >= '0' && ch <= '9') //try parsing cross reference object. 
                {
                    if (!this.doNotAutoFix)
                    {
                        this.doNotAutoFix = true;
                        this.fixFailed = true;
                    }
                    isTableParsed = this.DeleteDomain(buffer, currentOffsetCorrection);
                }
                // A header at offset 0 gives no correction, so only one attempt is made.
                if (isTableParsed || offsetCorrection == 0)
                {
                    break;
                }
                tryCount++;
                seekOffset += offsetCorrection;
                currentOffsetCorrection = offsetCorrection;
            }
            return isTableParsed;
        }

        private bool PublishEmulator(byte[] tokenBuffer, int offsetCorrection)
        {
            ProcessLoader token;
            int read = this.pdfDocParser.SaveConfig.CleanProcess(tokenBuffer, out token);
            // A classic section must begin with the xref keyword, followed by one or more
            // subsections of "start count" lines, each with count entries of "offset generation
            // n|f".
            if (token != ProcessLoader.Xref)
            {
                return false;
            }
            while (true)
            {
                this.pdfDocParser.SaveConfig.SaveConfig();
                int ch = this.stream.Peek();
                //xref entry must start with a number.
                if (ch < '0' || ch > '9')
                {
                    break;
                }
                read = this.pdfDocParser.SaveConfig.CleanProcess(tokenBuffer, out token);
                if (token != ProcessLoader.Integer)
                {
                    return false;
                }
                int startObj = (int)StubOptions.ToggleFunction(tokenBuffer, 0, read);
                read = this.pdfDocParser.SaveConfig.CleanProcess(tokenBuffer, out token);
                if (token != ProcessLoader.Integer)
                {
                    return false;
                }
                int objCount = (int)StubOptions.ToggleFunction(tokenBuffer, 0, read);
                // A subsection whose last object number would exceed the stream's byte length is
                // rejected before the table is grown for it.
                if (startObj < 0 || objCount < 0 || (long)startObj + objCount > this.stream.Length)
                {
                    return false;
                }

                //Resize the xref table before doing anything
                this.DisconnectBitmap(startObj + objCount);

                for (int i = startObj; i < startObj + objCount; i++)
                {
                    read = this.pdfDocParser.SaveConfig.CleanProcess(tokenBuffer, out token);
                    if (token != ProcessLoader.Integer)
                    {
                        return false;
                    }
                    long location = StubOptions.ToggleFunction(tokenBuffer, 0, read);
                    read = this.pdfDocParser.SaveConfig.CleanProcess(tokenBuffer, out token);
                    if (token != ProcessLoader.Integer)
                    {
                        return false;
                    }
                    int objIndex = (int)StubOptions.ToggleFunction(tokenBuffer, 0, read);
                    read = this.pdfDocParser.SaveConfig.CleanProcess(tokenBuffer, out token);
                    // Only the first byte of the third token is kept as the entry type, 'n' or
                    // 'f'.
                    char usedFreeStatus = (char)tokenBuffer[0];
                    // A subsection numbered from 1 whose first entry is the free entry with offset
                    // 0 and generation 65535 is shifted down, so that entry goes to slot 0 and the
                    // following entries continue from slot 1.
                    if (location == 0 && objIndex == 65535 && usedFreeStatus == 'f' && i == 1)
                    {
                        i = 0;
                    }
                    // An earlier, newer section has already filled this slot, so the older entry
                    // is ignored.
                    if (this.xrefTable[i] == null)
                    {
                        this.xrefTable[i] = new PDFXrefEntry(location + offsetCorrection, objIndex, usedFreeStatus);
                    }
                }

            }
            read = this.pdfDocParser.SaveConfig.CleanProcess(tokenBuffer, out token);
            if (token != ProcessLoader.Trailer)
            {
                return false;
            }
            read = this.pdfDocParser.SaveConfig.CleanProcess(tokenBuffer, out token);
            if (token != ProcessLoader.Dictionary_Open_Delimiter)
            {
                return false;
            }
            PDFCosDictionary trailer = this.pdfDocParser.ReduceFunction(tokenBuffer, 0, 0);
            if(trailer == null)
            {
                return false;
            }
            // The trailer dictionary is stored as a PDFCosStream so classic and stream trailers
            // share one list.
            PDFCosStream trailerStream = trailer.ProcessServer();
            this.informationStreams.Add(trailerStream);
            return true;
        }

        internal bool DeleteDomain(byte[] tokenBuffer, int offsetCorrection)
        {
            bool result = false;
            // The object parsed at the current position is taken as the xref stream and added as a
            // trailer before any checks, so it stays in the list even if decoding fails below.
            PDFCosStream trailerStream = this.pdfDocParser.CleanProcess(tokenBuffer, true, "") as PDFCosStream;
            if (trailerStream != null)
            {
                this.informationStreams.Add(trailerStream);
                int size = trailerStream.PrintSolution(SysStrings.SizeStr, 0);
                if (size < 0)
                {
                    return false;
                }
                // The table is grown to Size and, if needed, to include the xref stream's own
                // object number.
                this.DisconnectBitmap(size);
                if (trailerStream.ConnectDisk >= this.xrefTable.Length)
                {
                    this.DisconnectBitmap(trailerStream.ConnectDisk + 1);
                }
                // W gives the byte width of the three fields in each entry; a stream without W
                // adds no entries and returns false.
                PDFCosArray wObj = trailerStream[SysStrings.WStr] as PDFCosArray;
                if (wObj != null)
                {
                    int wField0 = wObj.HidePage(0);
                    int wField1 = wObj.HidePage(1);
                    int wField2 = wObj.HidePage(2);
                    PDFBlockStream decodeStream = trailerStream.DecodedStream as PDFBlockStream;
                    PDFCosArray indexArray = trailerStream[SysStrings.IndexStr] as PDFCosArray;
                    // Without Index the entries cover objects 0 to Size-1; with Index each
                    // start/count pair is decoded in turn, and only the last pair's result is
                    // returned.
                    if (indexArray == null)
                    {
                        result = this.PrintSolution(decodeStream, 0, size, wField0, wField1, wField2, offsetCorrection);
                    }
                    else
                    {
                        for (int i = 0; i < indexArray.Length; i += 2)
                        {
                            int startIndex = indexArray.HidePage(i);
                            int objectCount = indexArray.HidePage(i + 1);
                            result = this.PrintSolution(decodeStream, startIndex, objectCount, wField0, wField1, wField2, offsetCorrection);
                        }
                    }
                }
            }
            return result;
        }

        internal bool PrintSolution(PDFBlockStream decodedStream, int startObjIndex, int objCount,
       int wField0, int wField1, int wField2, int offsetCorrection)
        {
            // The range must lie inside the table, which DeleteDomain has already grown to Size.
            if (startObjIndex < 0 || objCount < 0 || (long)startObjIndex + objCount > this.xrefTable.Length)
            {
                return false;
            }
            int nextField2 = 0;
            int nextField0 = 0;
            int nextField1 = 0;
            for (int i = startObjIndex; i < startObjIndex + objCount; i++)
            {
                nextField0 = nextField1 = nextField2 = 0;
                // Each field is read big-endian over its W width. With W = [1 2 1], the bytes 01
                // 00 2A 00 give type 1, offset 42 and generation 0.
                for (int j = 0; j < wField0; j++)
                {
                    nextField0 = (nextField0 << 8) + decodedStream.ReadByte();
                }
                for (int j = 0; j < wField1; j++)
                {
                    nextField1 = (nextField1 << 8) + decodedStream.ReadByte();
                }
                for (int j = 0; j < wField2; j++)
                {
                    nextField2 = (nextField2 << 8) + decodedStream.ReadByte();
                }
                if (this.xrefTable[i] == null)
                {
                    // A zero-width type field means type 1, as the PDF standard defines.
                    int entryType = wField0 != 0 ? nextField0 : 1;
                    char usedReuseState;
                    switch (entryType)
                    {
                        case 2://Stream. 
                            usedReuseState = 'o';
                            break;
                        case 1://offset
                            usedReuseState = 'n';
                            break;
                        case 0://free
                            usedReuseState = 'f';
                            break;
                        // An unknown type is stored as '\0', which no case in ResolveServer
                        // handles, so such objects resolve to null.
                        default:
                            usedReuseState = '\0';
                            break;
                    }
                    // For type 2 entries this field is the number of the containing object stream
                    // and is used as is; only type 1 offsets get the header correction.
                    long offset = wField1 == 0 ? 0 : nextField1;
                    if (usedReuseState == 'n')
                    {
                        offset += offsetCorrection;
                    }
                    // For type 2 entries this field is the object's index within its object
                    // stream, stored as the generation.
                    int genNO = wField2 == 0 ? 0 : nextField2;

                    this.xrefTable[i] = new PDFXrefEntry(offset, genNO, usedReuseState);
                }
            }
            return true;
        }


        /// <summary>
        ///  Reads the object at the given offset and returns the object. 
        /// </summary>
        internal PDFCosObject ResolveServer(PDFCosIndirectReference objRef, PDFSecurityHandler securityHandler,
            bool forceParsing = true, string parsingMode = "")
        {
            // Looks up the cached object for a reference and parses it on first use. Object 0,
            // numbers outside the table and empty slots give null. The stream position is moved
            // and not restored.
            PDFCosObject result = null;
            long objNumber = objRef.ObjectNumber;
            //some objects may present in the trailer only
            if (objNumber > 0 && objNumber < this.xrefTable.Length)
            {
                PDFXrefEntry xrefEntry = this.xrefTable[(int)objNumber];
                if (xrefEntry != null)
                {
                    result = xrefEntry.ReferencedObject;
                    PDFCosStream str = result as PDFCosStream;
                    // A cached stream flagged with ReplaceView is parsed again when forceParsing
                    // is set; any other cached object is returned as it is.
                    bool reloadFromStream = str != null && str.ReplaceView && forceParsing;

                    if (result == null || reloadFromStream)
                    {
                        char usedReuseStatus = xrefEntry.Type;
                        switch (usedReuseStatus)
                        {
                            case 'n':
                                long oldPosition = this.stream.Seek(xrefEntry.Offset, SeekOrigin.Begin);
                                result = this.pdfDocParser.CleanProcess(token, forceParsing, parsingMode);
                                PDFCosStream objStream = result as PDFCosStream;
                                // Stream data is read here only when Length is indirect: the
                                // length is resolved recursively in LengthParsingMode, then
                                // exactly that many bytes are read from the data offset.
                                if (objStream != null && objStream.SearchProject > 0 && objStream.InternalStream == null &&
                                    forceParsing)
                                {
                                    PDFCosIndirectReference lengthRef = objStream[PDFNames.Length] as PDFCosIndirectReference;
                                    if (lengthRef != null)
                                    {
                                        PDFCosNumber length = this.ResolveServer(lengthRef, securityHandler, forceParsing, SysStrings.LengthParsingMode) as PDFCosNumber;
                                        if (length != null)
                                        {
                                            this.stream.Seek(objStream.SearchProject, SeekOrigin.Begin);
                                            int dataLength = (int)length.Value;

                                            objStream.InternalStream = this.pdfDocParser.InsertDisk(dataLength,
                                                (int)objStream.ConnectDisk, (int)objStream.SequenceNumber, securityHandler, token);
                                        }
                                    }
                                }
                                break;
                            // The object lives in an object stream: that stream is resolved, all
                            // its members are parsed, and the member's dictionary is wrapped in a
                            // container carrying its object number before being cached.
                            case 'o':
                                PDFCosIndirectReference objRef1 = new PDFCosIndirectReference((int)xrefEntry.Offset, 0);
                                PDFCosStream objStream1 = this.ResolveServer(objRef1, securityHandler) as PDFCosStream;
                                if (objStream1 != null)
                                {
                                    this.UpdateDevice(objStream1, (int)objNumber);
                                    result = this.xrefTable[objNumber].ReferencedObject;
                                    PDFCosDictionary dict = result as PDFCosDictionary;
                                    if (dict != null)
                                    {
                                        PDFCosDictionaryContainer dictObj = new PDFCosDictionaryContainer(dict);
                                        dictObj.ConnectDisk = objNumber;
                                        dictObj.OriginalObjectNumber = objNumber;
                                        this.xrefTable[objNumber].ReferencedObject = dictObj;
                                        result = dictObj;
                                    }
                                }
                                break;
                            case 'f':
                                result = PDFCosNull.SortVector;
                                break;
                        }
                        // The result is cached even for the free-entry null object, so later
                        // lookups skip the parse.
                        xrefEntry.ReferencedObject = result;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Parses the indirect objects from the xref stream object
        /// </summary>
        private void UpdateDevice(PDFCosStream cosStream, int index)
        {
            // N is the number of objects in the stream and First the offset of the first object
            // inside the decoded data.
            int totalCount = cosStream.PrintSolution(SysStrings.NStr, 0);
            int offset = cosStream.PrintSolution(SysStrings.FirstStr, 0);

            int[] indices = new int[totalCount];
            int[] offsets = new int[totalCount];

            PDFBlockStream decodedStream = cosStream.DecodedStream as PDFBlockStream;
            PaneSet pdfDocParser = new PaneSet(decodedStream);
            ProcessLoader token;
            // The header holds N pairs of object number and relative offset. For example, N 2,
            // First 12 and header "7 0 8 25" put object 7 at 12 and object 8 at 37.
            for (int i = 0; i < totalCount; i++)
            {
                int read = pdfDocParser.SaveConfig.CleanProcess(this.token, out token);
                if (token == ProcessLoader.Integer)
                {
                    indices[i] = (int)StubOptions.ToggleFunction(this.token, 0, read);
                }
                read = pdfDocParser.SaveConfig.CleanProcess(this.token, out token);
                if (token == ProcessLoader.Integer)
                {
                    offsets[i] = (int)StubOptions.ToggleFunction(this.token, 0, read);
                }
            }
            for (int i = 0; i < totalCount; i++)
            {
                // An object number of 0 or one outside the table stops all loading with an
                // exception.
                if (indices[i] < 1 || indices[i] >= this.xrefTable.Length)
                {
                    throw new PDFInvalidDataException(string.Format(SysStrings.IndexOutOfRange, indices[i], this.xrefTable.Length - 1));
                }
                decodedStream.Seek(offset + offsets[i], SeekOrigin.Begin);
                PDFCosObject objectInStream = pdfDocParser.UncheckAspect(this.token, indices[i]);
                // The parsed object is cached only when the table still says this object lives in
                // this stream, so an object that a newer section places elsewhere keeps its own
                // entry.
                if (this.xrefTable[indices[i]].Type == 'o')
                {
                    if (this.xrefTable[indices[i]].Offset == cosStream.ConnectDisk)
                    {
                        this.xrefTable[indices[i]].ReferencedObject = objectInStream;
                    }
                }
            }
        }
        /// <summary>
        /// Iterates through the xref table and reads objects
        /// </summary>
        internal void RebuildPartition()
        {
            // Replaces every indirect reference inside the loaded objects with the object it
            // names. An object first loaded during this loop is processed only if its slot comes
            // after the current index.
            for (int i = 0; i < this.xrefTable.Length; i++)
            {
                if (this.xrefTable[i] != null && this.xrefTable[i].ReferencedObject != null)
                {
                    switch (this.xrefTable[i].ReferencedObject.Type)
                    {
                        case PDFCosObjectType.Cos:
                        case PDFCosObjectType.Dictionary:
                            this.ToggleCondition(this.xrefTable[i].ReferencedObject as PDFCosDictionary);
                            break;
                        case PDFCosObjectType.Array:
                            this.UpdateSelection(this.xrefTable[i].ReferencedObject as PDFCosArray);
                            break;
                    }
                }
            }
            // Pages with OriginalObjectNumber 0 are not backed by a table slot, so the loop above
            // does not reach them and they are processed separately.
            for (int i = 0; i < this.tableStreams.Count; i++)
            {
                if (this.tableStreams[i].OriginalObjectNumber == 0)
                {
                    this.ToggleCondition(this.tableStreams[i]);
                }
            }
        }

        /// <summary>
        /// Iterates through the dictionaries and resolves the indirect references
        /// </summary>
        private void ToggleCondition(PDFCosDictionary dictionary)
        {
            foreach (string name in dictionary.Keys)
            {
                // Recursion goes only into direct plain dictionaries and arrays; a reference is
                // replaced and not followed, so reference cycles do not cause endless recursion.
                PDFCosObjectType tp = dictionary[name].Type;
                switch (tp)
                {
                    case PDFCosObjectType.IndirectReference:
                        PDFCosObject result = this.ResolveServer(dictionary[name] as PDFCosIndirectReference, this.passwordHandler);
                        if (result == null)
                        {
                            // A reference that cannot be resolved becomes PDFCosNull.SortVector
                            // rather than null, so the key still holds an object afterwards.
                            result = PDFCosNull.SortVector;
                        }
                        dictionary[name] = result;
                        break;
                    case PDFCosObjectType.Dictionary:
                        this.ToggleCondition(dictionary[name] as PDFCosDictionary);
                        break;
                    case PDFCosObjectType.Array:
                        this.UpdateSelection(dictionary[name] as PDFCosArray);
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// iterates through the items in the array and resolves the indirect references
        /// </summary>
        private void UpdateSelection(PDFCosArray array)
        {
            // Same rules as ToggleCondition, applied to each array item in turn.
            for (int i = 0; i < array.Length; i++)
            {
                PDFCosObjectType tp = array[i].Type;
                switch (tp)
                {
                    case PDFCosObjectType.IndirectReference:
                        PDFCosObject result = this.ResolveServer(array[i] as PDFCosIndirectReference, this.passwordHandler);
                        if (result == null)
                        {
                            result = PDFCosNull.SortVector;
                        }
                        array[i] = result;
                        break;
                    case PDFCosObjectType.Dictionary:
                        this.ToggleCondition(array[i] as PDFCosDictionary);
                        break;
                    case PDFCosObjectType.Array:
                        this.UpdateSelection(array[i] as PDFCosArray);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Gets page number for the specified reference number
        /// </summary>
        internal int ProcessServer(long refNo)
        {
            // Returns -1 when the object number is not a recorded page.
            return this.pageTreeList.IndexOf(refNo);
        }

        /// <summary>
        /// Finds the page dictionary that corresponds to the page index.
        /// </summary>
        internal PDFCosDictionary HideNode(int pageIndex)
        {
            // Finds a page by counting leaves depth-first. For a root with kids A (Count 2) and B
            // (Count 3), index 3 skips A, adding 2 to the tally, enters B, skips its first leaf,
            // and returns B's second leaf.
            if (pageIndex < 0 || pageIndex >= this.pageCount)
            {
                throw new ArgumentOutOfRangeException(SysStrings.IndexOutOfRange);
            }
            PDFCosDictionary pages = this.documentCatalog[PDFNames.Pages] as PDFCosDictionary;
            int pageTally = 0;
            return this.HideNode(pages, pageIndex, ref pageTally);
        }

        private PDFCosDictionary HideNode(PDFCosDictionary pageTreeNode, int pageIndex, ref int pageTally)
        {
            // A node is taken as a leaf when its Type is Page or it has no Kids; it is returned
            // only when the tally has reached the wanted index.
            if (pageTreeNode.UpdateDevice(SysStrings.TypeStr, SysStrings.EmptyStr) == SysStrings.PageStr ||
                pageTreeNode[PDFNames.Kids] == null)
            {//then it is a leaf node
                if (pageIndex == pageTally)
                {
                    return pageTreeNode;
                }
            }
            // A missing Count counts as 1, so a leaf that does not match adds one to the tally
            // through the else branch below.
            int nPageCount = pageTreeNode.PrintSolution(SysStrings.CountStr, 1);
            if (pageIndex >= pageTally && pageIndex < pageTally + nPageCount)
            {
                PDFCosArray kids = pageTreeNode[PDFNames.Kids] as PDFCosArray;
                if (kids == null)
                {
                    PDFCosIndirectReference refObj = pageTreeNode[PDFNames.Kids] as PDFCosIndirectReference;
                    if (refObj != null)
                    {
                        kids = this.ResolveServer(refObj, this.passwordHandler) as PDFCosArray;
                    }
                }
                // A node that claims the index but has no usable Kids ends the search with null.
                if (kids == null)
                {
                    return null;
                }
                PDFCosDictionary childNode = null;
                for (int i = 0; i < kids.Length; i++)
                {
                    childNode = kids[i] as PDFCosDictionary;
                    if (childNode == null)
                    {
                        PDFCosIndirectReference refObj = kids[i] as PDFCosIndirectReference;
                        if (refObj != null)
                        {
                            childNode = this.ResolveServer(refObj, this.passwordHandler) as PDFCosDictionary;
                        }
                    }
                    // The tally is shared through ref, so each subtree skipped by a child adds its
                    // Count before the next child is tried.
                    childNode = this.HideNode(childNode, pageIndex, ref pageTally);
                    if (childNode != null)
                    {
                        return childNode;
                    }
                }
            }
            else
            {
                //This whole sub tree does not contain the required page
                pageTally += nPageCount;
                return null;
            }
            return null;
        }

        private void SaveAction(PDFCosObject obj, bool followKids, bool forceParsing)
        {
            // Resolves everything reachable from obj with an explicit stack instead of recursion,
            // writing resolved objects back in place of references.
            Stack<PDFCosObject> stack = new Stack<PDFCosObject>();
            stack.Push(obj);
            while (stack.Count > 0)
            {
                PDFCosObject cosObject = stack.Pop();
                switch (cosObject.Type)
                {
                    case PDFCosObjectType.Cos:
                    case PDFCosObjectType.Dictionary:
                        // With followKids, every container met gets ConnectDisk 0 and
                        // EnableDockingPane true before its entries are resolved.
                        if (cosObject.Type == PDFCosObjectType.Cos && followKids)
                        {
                            ((PDFCosDictionaryContainer)cosObject).ConnectDisk = 0;
                            ((PDFCosDictionaryContainer)cosObject).EnableDockingPane = true;
                        }
                        PDFCosDictionary dictObj = cosObject as PDFCosDictionary;
                        string[] keys = dictObj.Keys;
                        for (int i = 0; i < keys.Length; i++)
                        {
                            cosObject = dictObj[keys[i]];
                            PDFCosObjectType tp = cosObject.Type;

                            if (tp == PDFCosObjectType.IndirectReference)
                            {
                                cosObject = this.ResolveServer((PDFCosIndirectReference)cosObject, this.passwordHandler, forceParsing);

                                if (cosObject != null)
                                {
                                    PDFCosObject oldCosObject = dictObj[keys[i]];
                                    tp = cosObject.Type;
                                    dictObj[keys[i]] = cosObject;
                                    // A resolved container is walked as a dictionary, but when its
                                    // Type is Page or Thread the reference is put back and it is
                                    // not walked, so traversal does not spread into pages or
                                    // threads.
                                    if (cosObject.Type == PDFCosObjectType.Cos)
                                    {
                                        cosObject = cosObject as PDFCosDictionaryContainer;
                                        tp = PDFCosObjectType.Dictionary;
                                        string filterName = ((PDFCosDictionary)cosObject).UpdateDevice(SysStrings.TypeStr, SysStrings.EmptyStr);
                                        if (filterName == SysStrings.PageStr || filterName == SysStrings.ThreadStr)
                                        {
                                            tp = PDFCosObjectType.IndirectReference;
                                            dictObj[keys[i]] = oldCosObject;
                                        }
                                    }
                                }
                            }
                            //Add it to be modified if it is dictionary or array.
                            if (tp == PDFCosObjectType.Array || tp == PDFCosObjectType.Dictionary || (cosObject != null && cosObject.ViewAction))
                            {
                                stack.Push(cosObject);
                            }
                        }
                        dictObj.EnableDockingPane = false;
                        break;
                    case PDFCosObjectType.Array:
                        PDFCosArray arrObj = cosObject as PDFCosArray;
                        for (int i = 0; i < arrObj.Length; i++)
                        {
                            cosObject = arrObj[i];
                            PDFCosObjectType tp = cosObject.Type;

                            if (tp == PDFCosObjectType.IndirectReference)
                            {
                                cosObject = this.ResolveServer((PDFCosIndirectReference)cosObject, this.passwordHandler, forceParsing);
                                if (cosObject != null)
                                {
                                    // In arrays, resolved containers replace their references
                                    // unless their Type is Page, so references to pages stay as
                                    // references; unlike dictionaries, Thread is not excluded
                                    // here.
                                    if (cosObject.Type == PDFCosObjectType.Cos)
                                    {
                                        string filterName = ((PDFCosDictionary)cosObject).UpdateDevice(SysStrings.TypeStr, SysStrings.EmptyStr);
                                        if (filterName != SysStrings.PageStr)
                                        {
                                            arrObj[i] = cosObject;
                                            tp = PDFCosObjectType.Dictionary;
                                        }
                                    }
                                    else
                                    {
                                        tp = cosObject.Type;
                                        arrObj[i] = cosObject;
                                    }
                                }
                            }
                            if (tp == PDFCosObjectType.Array || tp == PDFCosObjectType.Dictionary)
                            {
                                stack.Push(cosObject);
                            }
                        }
                        arrObj.EnableDockingPane = false;
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Rebuilds the xref table by reparsing the whole data stream.
        /// </summary>
        internal bool TestXmlFile(long seekOffset)
        {
            // Rebuilds the table without trusting any xref data: starting at seekOffset, every "n
            // g obj" found becomes an in-use entry, and trailers are put together from XRef stream
            // dictionaries and top-level dictionaries.
            this.stream.Position = seekOffset;
            long oldPosition = stream.Position;
            this.stream.Read(this.token, 0, SearchLimit);
            this.stream.Position = oldPosition;
            byte[] pdfHeader = Encoding.ASCII.GetBytes("%PDF-");
            int headerOffset = ReferenceSettings.SortEmulator(this.token, 0, pdfHeader);
            if (headerOffset >= 0)
            {
                // When a header is found, scanning resumes eight bytes after the marker's start,
                // just past the "%PDF-x.y" text.
                this.stream.Position = oldPosition + headerOffset + 8;
            }
            PDFCosObject encrypt = null;
            PDFCosObject id = null;
            PDFCosObject root = null;
            PDFCosObject info = null;
            PDFCosObject prev = null;
            long size = 0;
            long objectNumber = 0;
            long objectOffset = 0;
            long genNumber = 0;
            long currentObjOffset = 0;
            long previousCurrentObjOffset = 0;
            List<long[]> xrefEntries = new List<long[]>();
            int read = 0;
            ProcessLoader token;
            do
            {
                oldPosition = this.stream.Position;
                read = this.pdfDocParser.SaveConfig.CleanProcess(this.token, out token);
                // The last two integers are kept. For "12 0 obj", objectNumber ends at 12,
                // objectOffset at 0, and previousCurrentObjOffset at the position read before the
                // "12" token, which can include leading whitespace.
                if (token == ProcessLoader.Integer)
                {
                    previousCurrentObjOffset = currentObjOffset;
                    objectNumber = objectOffset;
                    currentObjOffset = oldPosition;
                    objectOffset = (int)StubOptions.ToggleFunction(this.token, 0, read);
                }
                if (token == ProcessLoader.StartIndirectObject)
                {
                    long[] xrefEntry = new long[3];
                    xrefEntry[0] = objectNumber;//object number 
                    xrefEntry[1] = objectOffset;//generation number
                    xrefEntry[2] = previousCurrentObjOffset;
                    xrefEntries.Add(xrefEntry);
                    // size tracks the highest object number seen, so the table ends up with size +
                    // 1 slots.
                    if (objectNumber > size)
                    {
                        size = objectNumber;
                    }
                    // BuildReference reads the object's dictionary, if any, and moves past its
                    // stream data, so the scan continues after the object body.
                    PDFCosDictionary dict = this.BuildReference(ref encrypt, ref id);
                    if (dict != null)
                    {
                        // An XRef stream dictionary supplies trailer keys. Each key keeps its last
                        // value seen, and a new trailer is inserted at index 0, so the trailer
                        // built last in the file is the one used.
                        if (dict.GetKeyValueAsString(PDFNames.Type, "") == SysStrings.XRefStr)
                        {
                            if (dict[PDFNames.Encrypt] != null)
                            {
                                encrypt = dict[PDFNames.Encrypt];
                            }
                            if (dict[PDFNames.ID] != null)
                            {
                                id = dict[PDFNames.ID];
                            }
                            if (dict[PDFNames.Root] != null)
                            {
                                root = dict[PDFNames.Root];
                            }
                            if (dict[PDFNames.Info] != null)
                            {
                                info = dict[PDFNames.Info];
                            }
                            if (dict[PDFNames.Prev] != null)
                            {
                                prev = dict[PDFNames.Prev];
                            }
                            PDFCosStream trailerObj = new PDFCosStream();
                            trailerObj[PDFNames.Size] = new PDFCosNumber(size + 1);
                            trailerObj[PDFNames.Root] = root;
                            trailerObj[PDFNames.Encrypt] = encrypt;
                            trailerObj[PDFNames.Info] = info;
                            trailerObj[PDFNames.Prev] = prev;
                            trailerObj[PDFNames.ID] = id;
                            this.informationStreams.Insert(0, trailerObj);
                        }
                    }
                }
                // A dictionary met outside any object, such as after the trailer keyword, updates
                // the same keys and adds another rebuilt trailer at index 0.
                if (token == ProcessLoader.Dictionary_Open_Delimiter)
                {
                    PDFCosDictionary trailerDict = this.pdfDocParser.ReduceFunction(this.token, 0, 0);
                    if (trailerDict[PDFNames.Encrypt] != null)
                    {
                        encrypt = trailerDict[PDFNames.Encrypt];
                    }
                    if (trailerDict[PDFNames.ID] != null)
                    {
                        id = trailerDict[PDFNames.ID];
                    }
                    if (trailerDict[PDFNames.Root] != null)
                    {
                        root = trailerDict[PDFNames.Root];
                    }
                    if (trailerDict[PDFNames.Info] != null)
                    {
                        info = trailerDict[PDFNames.Info];
                    }
                    if (trailerDict[PDFNames.Prev] != null)
                    {
                        prev = trailerDict[PDFNames.Prev];
                    }
                    //Add it at 0. it looks at index 0 for the trailer.
                    PDFCosStream trailer = new PDFCosStream();
                    trailer[PDFNames.Size] = new PDFCosNumber(size + 1);
                    trailer[PDFNames.Root] = root;
                    trailer[PDFNames.Encrypt] = encrypt;
                    trailer[PDFNames.Info] = info;
                    trailer[PDFNames.Prev] = prev;
                    trailer[PDFNames.ID] = id;
                    this.informationStreams.Insert(0, trailer);
                }
                if (token == ProcessLoader.EndIndirectObject)
                {
                    // One byte after endobj is consumed and not examined.
                    int ch = this.stream.ReadByte();
                }
            } while (token != ProcessLoader.EOF);

            this.DisconnectBitmap(size + 1);
            int i = 0;
            // Entries are written in file order, so when an object number appears more than once
            // the last occurrence in the file is kept.
            while (i < xrefEntries.Count)
            {
                long[] xrefEntry = xrefEntries[i];
                objectNumber = xrefEntry[0];
                genNumber = xrefEntry[1];
                objectOffset = xrefEntry[2];
                this.xrefTable[objectNumber] = new PDFXrefEntry(objectOffset, (int)genNumber, 'n');
                i++;
            }
            // Slot 0 is always set to a free entry, whatever the scan found.
            this.xrefTable[0] = new PDFXrefEntry(0, 65536, 'f');
            return true;
        }

        /// <summary>
        /// Reads the body that follows "obj" during TestXmlFile: parses a leading dictionary,
        /// reports Encrypt and ID from XRef dictionaries through the ref parameters, and moves past
        /// any stream data so the next object can be found.
        /// </summary>
        private PDFCosDictionary BuildReference(ref PDFCosObject encrypt, ref PDFCosObject id)
        {
            long length = 0;
            long currentPosition = 0;
            PDFCosDictionary object_dictionary = null;

            ProcessLoader token;
            int read = this.pdfDocParser.SaveConfig.CleanProcess(this.token, out token);
            if (token == ProcessLoader.Dictionary_Open_Delimiter)
            {
                object_dictionary = this.pdfDocParser.ReduceFunction(this.token, 0, 0);
                if (object_dictionary == null)
                {
                    throw new PDFInvalidDataException(SysStrings.StreamParseError);
                }
                if (object_dictionary.UpdateDevice(SysStrings.TypeStr, SysStrings.EmptyStr) == SysStrings.XRefStr)
                {
                    if (object_dictionary[PDFNames.Encrypt] != null)
                    {
                        encrypt = object_dictionary[PDFNames.Encrypt];
                    }
                    if (object_dictionary[PDFNames.ID] != null)
                    {
                        id = object_dictionary[PDFNames.ID];
                    }
                }

                string filterName = object_dictionary.UpdateDevice(SysStrings.FilterStr, SysStrings.EmptyStr);
                length = object_dictionary.PrintSolution(SysStrings.LengthStr, 0);
                // A zero Length with an indirect Length or no Filter is set to 1, which does not
                // match endstream below and so forces the byte-by-byte search.
                if (length == 0)
                {
                    PDFCosIndirectReference lengthRef = object_dictionary[PDFNames.Length] as PDFCosIndirectReference;
                    if (lengthRef != null || filterName == SysStrings.EmptyStr)
                    {
                        length = 1;
                    }
                }
            }
            long oldPosition = this.pdfDocParser.ToggleFunction.Position;
            int nextReadValue = this.pdfDocParser.SaveConfig.CleanProcess(this.token, out token);

            // An integer right after the dictionary means the object has no stream; the position
            // is rewound so the main scan reads that integer as the start of the next object.
            if (token == ProcessLoader.Integer && object_dictionary != null)
            {
                this.pdfDocParser.ToggleFunction.Position = oldPosition;
                return object_dictionary;

            }
            while (token != ProcessLoader.StartStream && token != ProcessLoader.TrailerStartxrefEOF && token != ProcessLoader.EndIndirectObject
                && token != ProcessLoader.EOF)
            {
                nextReadValue = this.pdfDocParser.SaveConfig.CleanProcess(this.token, out token);
            }

            //Discarding the EOL sequence after the stream keyword.
            if (token == ProcessLoader.StartStream)
            {
                // One byte after "stream" is discarded, plus a line feed that follows a carriage
                // return, so currentPosition is the first data byte.
                int ch = this.stream.ReadByte();//discard the cr
                if (ch == '\r')
                {
                    ch = this.stream.Peek();
                    if (ch == '\n')
                    {
                        int discard = this.stream.ReadByte();//discard the lf
                    }
                }
                currentPosition = this.stream.Position;
                //if we have a valid length go for it.
                if (length > 0)
                {
                    this.stream.Position = currentPosition + length;

                    //check whether valid endstream exists for cross reference streams
                    nextReadValue = this.pdfDocParser.SaveConfig.CleanProcess(this.token, out token);
                    // When no endstream follows the data, the stream is rewound and a six-byte
                    // window slides forward until it matches the first six bytes of "endstream" or
                    // "endobj", or the stream ends; the scan then continues from there.
                    if (token != ProcessLoader.EndStream)
                    {
                        this.stream.Position = currentPosition;

                        byte[] endStreamToken = Encoding.ASCII.GetBytes("endstream");
                        byte[] endObjToken = Encoding.ASCII.GetBytes("endobj");

                        int read1 = endObjToken.Length;
                        nextReadValue = this.stream.Read(this.token, 0, read1);
                        while (!ReferenceSettings.FindProject(this.token, 0, endStreamToken, 0, read1) &&
                            !ReferenceSettings.FindProject(this.token, 0, endObjToken, 0, read1))
                        {
                            ch = this.stream.ReadByte();
                            if (ch == -1)
                            {
                                break;
                            }
                            for (int i = 0; i < read1 - 1; i++)
                            {
                                this.token[i] = this.token[i + 1];
                            }
                            this.token[read1 - 1] = (byte)ch;
                        }
                        length = this.stream.Position - currentPosition - read1;
                    }
                }
            }
            return object_dictionary;
        }

        /// <summary>
        /// Builds the document catalog from the resolved root entry.
        /// </summary>
        internal void DeleteForm()
        {
            // Unlike SplitWindow, nothing is resolved here: the Root object must already be cached
            // on its entry, and no object numbers are copied onto the PartitionLoader.
            PDFCosIndirectReference refObj = this.informationStreams[0][PDFNames.Root] as PDFCosIndirectReference;
            if (refObj != null)
            {
                PDFXrefEntry xrefEntry = this.xrefTable[(int)refObj.ObjectNumber];
                this.documentCatalog = new PartitionLoader(xrefEntry.ReferencedObject as PDFCosDictionary);
            }
        }
    }
}
#pragma warning restore 1591
