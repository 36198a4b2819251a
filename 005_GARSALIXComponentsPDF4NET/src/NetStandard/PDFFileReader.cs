/*
 * Reads a PDF stream's cross-reference data and trailers, then resolves the object graph on
 * demand, caching each parsed object in a table indexed by object number. The normal path finds
 * the header and the final cross-reference offset (UncheckAddin), then walks every section linked
 * through /XRefStm and /Prev into that table. PublishIcon instead rebuilds the table by scanning
 * the whole stream for object headers. After that, IncreaseDirectory or InsertQueue installs a
 * security handler from the first trailer's /Encrypt entry, SaveEditor wraps the catalog, and
 * DisposeVector resolves the page tree root and page count, which the page, form, name-tree and
 * outline helpers rely on. Every lookup goes through RegisterWindow, which parses uncompressed,
 * object-stream and free entries and stores each result back into its entry, so later calls share
 * the same instances; all parsing shares one 5 MB scratch buffer and one stream position, so calls
 * on one instance must not overlap.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Exceptions;
using GARSALIX.Components.PDF4NET.Core.Security;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    /// <summary>
    /// Order of use matters: most members read the table filled by UncheckAddin or PublishIcon, the
    /// catalog set by SaveEditor, or the page count set by DisposeVector, and fail when called
    /// before those have run.
    /// </summary>
    internal class PDFFileReader
    {
        /// <summary>
        /// Buffered wrapper over the caller's stream; every method seeks it directly, so the reader
        /// and the parser built on it share one position.
        /// </summary>
        private BufferedReadStream activeManager;
        /// <summary>
        /// Scratch buffer reused by the header search, token parsing and stream reading; its
        /// contents are only meaningful until the next parse call.
        /// </summary>
        private readonly byte[] colorPosition = new byte[1024 * 1024 * 5];
        /// <summary>
        /// Object parser over the same buffered stream; its ResolveDisk is replaced by the security
        /// handler once IncreaseDirectory builds one.
        /// </summary>
        private StubToken parentSyncObject;
        /// <summary>
        /// Handler passed to every RegisterWindow call; it starts as a NetworkConverter and is
        /// replaced only when the first trailer has an /Encrypt entry.
        /// </summary>
        private PDFSecurityHandler currentHandler;
        /// <summary>
        /// The three bytes after the header signature, decoded by ReplaceAction and exposed through
        /// PublishDatabase.
        /// </summary>
        private string variableInstance;
        /// <summary>
        /// Offset found after the trailing keyword by PrintProject, where the first cross-reference
        /// section is parsed.
        /// </summary>
        private long parentUri;
        /// <summary>
        /// Set once the first section's form has been recorded, so valuesPosition reflects that
        /// first section only.
        /// </summary>
        private bool filterMap;
        /// <summary>
        /// True when the first section parsed began with a digit (stream form), false when it began
        /// with the keyword form; exposed as DisconnectConfig.
        /// </summary>
        private bool valuesPosition;
        /// <summary>
        /// Trailers in parse order; index 0 belongs to the section PrintProject located, or, after
        /// PublishIcon, to the last trailer met in the scan, and sections reached through /XRefStm
        /// and /Prev are appended after it.
        /// </summary>
        private List<PDFCosStream> lastCaption;
        /// <summary>
        /// Document catalog, set by SaveEditor or OpenBookmark and read by nearly every later
        /// method.
        /// </summary>
        private AssemblyInfo addressInitialized;
        /// <summary>
        /// Optional-content properties dictionary loaded by DisableLine.
        /// </summary>
        private PDFCosDictionary generatorHeader;
        /// <summary>
        /// Interactive form dictionary loaded by RemoveCondition.
        /// </summary>
        private PDFCosDictionary fontSet;
        /// <summary>
        /// Info dictionary from SplitSymbol; stays null unless the trailer links /Info indirectly.
        /// </summary>
        private PDFCosDictionaryContainer reason;
        /// <summary>
        /// Cross-reference table indexed by object number: 'n' entries hold a file offset, 'o'
        /// entries the number of the containing object stream, 'f' entries mark free numbers, and
        /// each entry caches its parsed object in ReferencedObject. A null slot is a number no
        /// section defined.
        /// </summary>
        private PDFXrefEntry[] containerToken;
        /// <summary>
        /// Leaf page objects in document order, filled by the page tree walks.
        /// </summary>
        private List<PDFCosObject> firstColor;
        /// <summary>
        /// Original object numbers of the leaf pages in document order, which ReduceCommand
        /// searches to map an object number to a page index.
        /// </summary>
        private List<long> wrapperHeader;
        /// <summary>
        /// Page count read from the root /Count by DisposeVector; every page-index check uses it as
        /// the upper bound.
        /// </summary>
        private int keywordsAvailable;
        /// <summary>
        /// Offsets of the sections on the current /XRefStm and /Prev recursion path, so a link back
        /// into that path can be detected.
        /// </summary>
        private readonly HashSet<long> sectionChain = new HashSet<long>();

        /// <summary>
        /// The wrapped stream is read lazily by later calls, so it has to stay open and seekable
        /// for as long as the reader is used.
        /// </summary>
        internal PDFFileReader(Stream activeManager)
        {
            this.activeManager = new BufferedReadStream(activeManager);
            this.parentSyncObject = new StubToken(this.activeManager);
            this.lastCaption = new List<PDFCosStream>();
            this.firstColor = new List<PDFCosObject>();
            this.wrapperHeader = new List<long>();
        }

        /// <summary>
        /// Builds the security handler from the first trailer and the given password. The /Encrypt
        /// dictionary is loaded while the handler is still a NetworkConverter, its nested
        /// references are resolved by ViewStub, and PDFStandardSecurityHandler.UnregisterPlugin
        /// then builds the handler from it. Without /Encrypt the NetworkConverter stays in place.
        /// </summary>
        internal void IncreaseDirectory(string activeManager)
        {
            // Throws before touching the table when no section produced a trailer, for example
            // when called before UncheckAddin or PublishIcon.
            if (this.lastCaption.Count == 0)
            {
                throw new PDFInvalidDataException("PDF file does not contain any trailer objects.");
            }

            PDFCosDictionary parentSyncObject = null;
            // NetworkConverter is the handler in effect while the /Encrypt dictionary itself is
            // read.
            this.currentHandler = new NetworkConverter();

            if (this.lastCaption[0]["/Encrypt"] is PDFCosIndirectReference variableInstance)
            {
                parentSyncObject = this.RegisterWindow(variableInstance, this.currentHandler) as PDFCosDictionary;
            }
            else
            {
                parentSyncObject = this.lastCaption[0]["/Encrypt"] as PDFCosDictionary;
            }

            if (parentSyncObject != null)
            {
                this.ViewStub(parentSyncObject, false, true);
                byte[] parentUri = null;

                // The first string of /ID is passed to the handler; when /ID is absent or not an
                // array, null is passed instead.
                if (this.lastCaption[0]["/ID"] is PDFCosArray filterMap)
                {
                    parentUri = (filterMap[0] as PDFCosString).BinaryValue;
                }

                this.currentHandler = PDFStandardSecurityHandler.UnregisterPlugin(parentSyncObject, parentUri, activeManager);
                // The parser keeps its own reference to the handler, so it has to be updated here
                // as well as the field.
                this.parentSyncObject.ResolveDisk = this.currentHandler;
            }
        }

        /// <summary>
        /// Checks a password with the standard security handler: mode 1 asks CloneMethod and mode 2
        /// asks UpdateTemplate, both with two values returned by ReduceIcon. Any other mode, a
        /// trailer without an indirect /Encrypt, or an /Encrypt that doesn't resolve to a container
        /// returns true. The handler built here is kept in currentHandler only; the parser's
        /// ResolveDisk is left as it was.
        /// </summary>
        internal bool InsertQueue(string activeManager, int parentSyncObject)
        {
            var parentUri = true;
            // Reset to NetworkConverter so the /Encrypt dictionary is read with it even when an
            // earlier call had installed another handler.
            this.currentHandler = new NetworkConverter();
            if (this.lastCaption[0]["/Encrypt"] is PDFCosIndirectReference value)
            {
                if (this.RegisterWindow(value, this.currentHandler) is PDFCosDictionaryContainer direcory)
                {
                    this.ViewStub(direcory, false, true);
                    var id = (this.lastCaption[0]["/ID"] as PDFCosArray)[0] as PDFCosString;
                    var userPassword = id.BinaryValue;
                    this.currentHandler = PDFStandardSecurityHandler.ReduceIcon(direcory, userPassword, activeManager, out var validatingShortText, out var validatingShortDateTime, out var validatingNonMultidimensionalArray, out var dataFilesCollection, out var decodedStreamRead);
                    switch (parentSyncObject)
                    {
                        case 1: parentUri = (this.currentHandler as PDFStandardSecurityHandler).CloneMethod(validatingShortText, validatingShortDateTime); break;
                        case 2: parentUri = (this.currentHandler as PDFStandardSecurityHandler).UpdateTemplate(validatingShortText, validatingShortDateTime); break;
                    }
                }
            }

            return parentUri;
        }

        /// <summary>
        /// Resolves the catalog from the first trailer's /Root and wraps it in an AssemblyInfo that
        /// keeps the container's number. Writing the wrapper into the table entry makes every later
        /// RegisterWindow for that number return the wrapper instead of the plain container. Throws
        /// when /Root is absent, is not a reference, or doesn't resolve to a container.
        /// </summary>
        internal void SaveEditor()
        {
            if (this.lastCaption[0][PDFNames.Root] is PDFCosIndirectReference activeManager)
            {
                if (this.RegisterWindow(activeManager, this.currentHandler) is PDFCosDictionaryContainer parentSyncObject)
                {
                    this.addressInitialized = new AssemblyInfo(parentSyncObject);
                    this.addressInitialized.ShowPath = parentSyncObject.ShowPath;
                    this.addressInitialized.OriginalObjectNumber = parentSyncObject.ShowPath;
                    this.containerToken[parentSyncObject.ShowPath].ReferencedObject = this.addressInitialized;
                }
                else
                {
                    throw new PDFInvalidDataException("Root object is missing in PDF file.");
                }
            }
            else
            {
                throw new PDFInvalidDataException("Root entry is missing in file trailer.");
            }
        }

        /// <summary>
        /// Loads the optional-content configuration: /OCProperties from the catalog, its /D
        /// dictionary, and the /ON, /OFF and /Locked arrays of /D. Each indirect link that resolves
        /// to the expected type is replaced in place by its object, so later readers see direct
        /// values; a link that resolves to another type stays a reference. /OCProperties itself is
        /// kept in generatorHeader and not written back into the catalog.
        /// </summary>
        internal void DisableLine()
        {
            this.generatorHeader = this.addressInitialized[PDFNames.OCProperties] as PDFCosDictionary;
            if (this.generatorHeader == null)
            {
                if (this.addressInitialized[PDFNames.OCProperties] is PDFCosIndirectReference activeManager)
                {
                    this.generatorHeader = this.RegisterWindow(activeManager, this.currentHandler) as PDFCosDictionary;
                }
            }

            if (this.generatorHeader != null)
            {
                var parentSyncObject = this.generatorHeader[PDFNames.D] as PDFCosDictionary;
                if (parentSyncObject == null)
                {
                    if (this.generatorHeader[PDFNames.D] is PDFCosIndirectReference variableInstance)
                    {
                        parentSyncObject = this.RegisterWindow(variableInstance, this.currentHandler) as PDFCosDictionary;
                        if (parentSyncObject != null)
                        {
                            this.generatorHeader[PDFNames.D] = parentSyncObject;
                        }
                    }
                }

                if (parentSyncObject != null)
                {
                    var parentUri = parentSyncObject[PDFNames.ON] as PDFCosArray;
                    if (parentUri == null)
                    {
                        if (parentSyncObject[PDFNames.ON] is PDFCosIndirectReference filterMap)
                        {
                            parentUri = this.RegisterWindow(filterMap, this.currentHandler) as PDFCosArray;
                            if (parentUri != null)
                            {
                                parentSyncObject[PDFNames.ON] = parentUri;
                            }
                        }
                    }

                    var valuesPosition = parentSyncObject[PDFNames.OFF] as PDFCosArray;
                    if (valuesPosition == null)
                    {
                        if (parentSyncObject[PDFNames.OFF] is PDFCosIndirectReference lastCaption)
                        {
                            valuesPosition = this.RegisterWindow(lastCaption, this.currentHandler) as PDFCosArray;
                            if (valuesPosition != null)
                            {
                                parentSyncObject[PDFNames.OFF] = valuesPosition;
                            }
                        }
                    }

                    var addressInitialized = parentSyncObject[PDFNames.Locked] as PDFCosArray;
                    if (addressInitialized == null)
                    {
                        if (parentSyncObject[PDFNames.Locked] is PDFCosIndirectReference keywordsAvailable)
                        {
                            addressInitialized = this.RegisterWindow(keywordsAvailable, this.currentHandler) as PDFCosArray;
                            if (addressInitialized != null)
                            {
                                parentSyncObject[PDFNames.Locked] = addressInitialized;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loads the form's default fonts: /AcroForm from the catalog, its /DR dictionary and the
        /// /Font dictionary of /DR, inlining /DR and /Font when they were references. ViewStub then
        /// resolves every reference nested under /Font with stream data requested, so font
        /// dictionaries and their descendants become direct objects.
        /// </summary>
        internal void RemoveCondition()
        {
            this.fontSet = this.addressInitialized[PDFNames.AcroForm] as PDFCosDictionary;

            if (this.fontSet == null)
            {
                if (this.addressInitialized[PDFNames.AcroForm] is PDFCosIndirectReference activeManager)
                {
                    this.fontSet = this.RegisterWindow(activeManager, this.currentHandler) as PDFCosDictionary;
                }
            }

            if (this.fontSet != null)
            {
                var parentSyncObject = this.fontSet[PDFNames.DR] as PDFCosDictionary;
                if (parentSyncObject == null)
                {
                    if (this.fontSet[PDFNames.DR] is PDFCosIndirectReference variableInstance)
                    {
                        parentSyncObject = this.RegisterWindow(variableInstance, this.currentHandler) as PDFCosDictionary;
                        if (parentSyncObject != null)
                        {
                            this.fontSet[PDFNames.DR] = parentSyncObject;
                        }
                    }
                }

                if (parentSyncObject != null)
                {
                    var parentUri = parentSyncObject[PDFNames.Font] as PDFCosDictionary;
                    if (parentUri == null)
                    {
                        if (parentSyncObject[PDFNames.Font] is PDFCosIndirectReference filterMap)
                        {
                            parentUri = this.RegisterWindow(filterMap, this.currentHandler) as PDFCosDictionary;
                            if (parentUri != null)
                            {
                                parentSyncObject[PDFNames.Font] = parentUri;
                            }
                        }
                    }

                    if (parentUri != null)
                    {
                        this.ViewStub(parentUri, false, true);
                    }
                }
            }
        }

        /// <summary>
        /// A direct /Info dictionary in the trailer is ignored here, as is one that doesn't resolve
        /// to a container, so ReduceIcon then returns null.
        /// </summary>
        internal void SplitSymbol()
        {
            if (this.lastCaption[0][PDFNames.Info] is PDFCosIndirectReference activeManager)
            {
                this.reason = this.RegisterWindow(activeManager, this.currentHandler) as PDFCosDictionaryContainer;
            }
        }

        /// <summary>
        /// Rebuilds the leaf page lists from the page tree root. TestTextFile runs first to inline
        /// intermediate nodes; any leaves it adds are discarded by the Clear, and DisposeReference
        /// then refills firstColor and wrapperHeader in document order. /Pages must already be a
        /// dictionary in the catalog, as DisposeVector leaves it.
        /// </summary>
        internal void RegisterMethod()
        {
            var parentSyncObject = this.addressInitialized[PDFNames.Pages] as PDFCosDictionary;
            this.TestTextFile(parentSyncObject);
            this.firstColor.Clear();
            this.DisposeReference(parentSyncObject);
        }

        /// <summary>
        /// Resolves the page tree root and reads the page count. A plain dictionary is wrapped in a
        /// PDFCosDictionaryContainer carrying the reference's object number, a container is used as
        /// is, and the result replaces /Pages in the catalog. An indirect /Count is inlined first
        /// so the integer read works; an absent /Count gives a page count of 0.
        /// </summary>
        internal PDFCosDictionary DisposeVector()
        {
            if (!(this.addressInitialized[PDFNames.Pages] is PDFCosIndirectReference activeManager))
            {
                throw new PDFInvalidDataException("Pages entry is missing in document catalog.");
            }

            PDFCosDictionaryContainer parentSyncObject = null;
            PDFCosObject variableInstance = this.RegisterWindow(activeManager, this.currentHandler);
            // Anything other than a dictionary or container, including a free entry's null object,
            // is rejected here.
            if (variableInstance == null || (variableInstance.Type != PDFCosObjectType.Dictionary && variableInstance.Type != PDFCosObjectType.Cos))
            {
                throw new PDFInvalidDataException("Pages object is missing in PDF file.");
            }

            if (variableInstance.Type == PDFCosObjectType.Dictionary)
            {
                parentSyncObject = new PDFCosDictionaryContainer(variableInstance as PDFCosDictionary);
                parentSyncObject.ShowPath = activeManager.ObjectNumber;
                parentSyncObject.OriginalObjectNumber = activeManager.ObjectNumber;
            }
            else
            {
                parentSyncObject = variableInstance as PDFCosDictionaryContainer;
            }

            // Later reads of /Pages from the catalog get the object rather than the reference;
            // RegisterMethod, BuildWindow and ShowPath cast it directly.
            this.addressInitialized[PDFNames.Pages] = parentSyncObject;

            if (parentSyncObject[PDFNames.Count] != null)
            {
                if (parentSyncObject[PDFNames.Count].Type == PDFCosObjectType.IndirectReference)
                {
                    PDFCosObject parentUri = this.RegisterWindow(parentSyncObject[PDFNames.Count] as PDFCosIndirectReference, this.currentHandler);
                    parentSyncObject[PDFNames.Count] = parentUri;
                }
            }

            this.keywordsAvailable = parentSyncObject.RegisterWindow("/Count", 0);
            return parentSyncObject;
        }

        /// <summary>
        /// Walks the page tree guarded by a temporary /Visited key, which is set on entry and
        /// handed to LoadNetwork on exit. When a node's /Kids length differs from its /Count, the
        /// kids are taken as intermediate nodes: each indirect kid is resolved, stored in the array
        /// and walked. When the lengths match, the kids are taken as leaves and appended to
        /// firstColor as found, references included. Example: /Count 3 with three kids appends all
        /// three; /Count 10 with two kids walks both.
        /// </summary>
        private void TestTextFile(PDFCosDictionary activeManager)
        {
            if (activeManager["/Visited"] == null)
            {
                // The key is set before any kid is visited, so a kid that links back to a node
                // still being walked returns at once instead of recursing forever.
                activeManager["/Visited"] = PDFCosNull.AttachPane;

                var parentSyncObject = activeManager[PDFNames.Kids] as PDFCosArray;
                if (parentSyncObject == null)
                {
                    if (activeManager[PDFNames.Kids] is PDFCosIndirectReference variableInstance)
                    {
                        parentSyncObject = this.RegisterWindow(variableInstance, this.currentHandler) as PDFCosArray;
                    }
                }

                var parentUri = activeManager.RegisterWindow("/Count", 0);
                if (parentSyncObject != null)
                {
                    if (parentSyncObject.Length != parentUri)
                    {
                        for (var filterMap = 0; filterMap < parentSyncObject.Length; filterMap++)
                        {
                            if (!(parentSyncObject[filterMap] is PDFCosIndirectReference valuesPosition)) continue;
                            var lastCaption = this.RegisterWindow(valuesPosition, this.currentHandler);
                            if (lastCaption == null) continue;
                            parentSyncObject[filterMap] = lastCaption;
                            this.TestTextFile(lastCaption as PDFCosDictionaryContainer);
                        }

                        parentSyncObject.UpdateTemplate = false;
                    }
                    else
                    {
                        for (var filterMap = 0; filterMap < parentSyncObject.Length; filterMap++)
                        {
                            this.firstColor.Add(parentSyncObject[filterMap]);
                        }
                    }
                }

                activeManager.LoadNetwork("/Visited");
                activeManager.UpdateTemplate = false;
            }
        }

        /// <summary>
        /// Second page tree walk, used to list the leaves. Each node's /Parent is inlined and each
        /// kid is resolved to a dictionary and walked; a node without /Kids is a leaf, appended to
        /// firstColor, with its original object number appended to wrapperHeader. The same /Visited
        /// guard as in TestTextFile applies.
        /// </summary>
        internal void DisposeReference(PDFCosDictionary activeManager)
        {
            if (activeManager["/Visited"] == null)
            {
                activeManager["/Visited"] = PDFCosNull.AttachPane;

                var parentSyncObject = activeManager[PDFNames.Kids] as PDFCosArray;
                if (parentSyncObject == null)
                {
                    if (activeManager[PDFNames.Kids] is PDFCosIndirectReference variableInstance)
                    {
                        parentSyncObject = this.RegisterWindow(variableInstance, this.currentHandler) as PDFCosArray;
                    }
                }

                var parentUri = activeManager[PDFNames.Parent] as PDFCosIndirectReference;
                if (parentUri != null)
                {
                    // Inlining /Parent here lets the /Count update loop below climb through
                    // dictionaries on later steps instead of resolving each reference again.
                    activeManager[PDFNames.Parent] = this.RegisterWindow(parentUri, this.currentHandler);
                }

                if (parentSyncObject != null)
                {
                    for (var filterMap = 0; filterMap < parentSyncObject.Length; filterMap++)
                    {
                        var valuesPosition = parentSyncObject[filterMap] as PDFCosDictionary;
                        if (valuesPosition == null)
                        {
                            if (parentSyncObject[filterMap] is PDFCosIndirectReference lastCaption)
                            {
                                valuesPosition = this.RegisterWindow(lastCaption, this.currentHandler) as PDFCosDictionary;
                            }
                        }

                        if (valuesPosition != null)
                        {
                            parentSyncObject[filterMap] = valuesPosition;
                            this.DisposeReference(valuesPosition as PDFCosDictionaryContainer);
                        }
                        else
                        {
                            // A kid that doesn't resolve to a dictionary is dropped, and the index
                            // steps back so the element that moved into its slot is visited next.
                            // Every node from this one up the /Parent chain then loses one from a
                            // non-zero /Count; for example, a node with /Count 5 under a root with
                            // /Count 12 becomes 4 and the root 11.
                            parentSyncObject.RemoveAt(filterMap);
                            filterMap--;
                            var addressInitialized = activeManager;
                            var keywordsAvailable = activeManager;
                            while (addressInitialized != null)
                            {
                                var fontSet = addressInitialized.RegisterWindow(PDFNames.Count, 0);
                                if (fontSet != 0)
                                {
                                    fontSet--;
                                    addressInitialized[PDFNames.Count] = new PDFCosNumber(fontSet);
                                }

                                // The parent may already be a dictionary (inlined at the start of
                                // this method) or still a reference, so both forms are followed;
                                // the climb ends at a node without /Parent.
                                keywordsAvailable = addressInitialized[PDFNames.Parent] as PDFCosDictionary;
                                if (keywordsAvailable == null)
                                {
                                    if (addressInitialized[PDFNames.Parent] is PDFCosIndirectReference reason)
                                    {
                                        keywordsAvailable = this.RegisterWindow(reason, this.currentHandler) as PDFCosDictionary;
                                    }
                                }

                                addressInitialized = keywordsAvailable;
                            }
                        }
                    }

                    parentSyncObject.UpdateTemplate = false;
                }
                else
                {
                    // A leaf has to be a PDFCosDictionaryContainer, since its OriginalObjectNumber
                    // is read for wrapperHeader.
                    this.firstColor.Add(activeManager);
                    this.wrapperHeader.Add((activeManager as PDFCosDictionaryContainer).OriginalObjectNumber);
                }

                activeManager.LoadNetwork("/Visited");
                activeManager.UpdateTemplate = false;
            }
        }

        /// <summary>
        /// Walks the page tree from the catalog's /Pages, handing each kid of the root to
        /// DisposeReference, so leaves are listed as in RegisterMethod but without the TestTextFile
        /// pass and without clearing firstColor first.
        /// </summary>
        internal void BuildWindow()
        {
            var parentSyncObject = this.addressInitialized[PDFNames.Pages] as PDFCosDictionary;
            this.BuildWindow(parentSyncObject);
        }

        /// <summary>
        /// A root without /Kids is recorded in wrapperHeader as the only page but is not added to
        /// firstColor. Unlike DisposeReference, root kids that fail to resolve stay in the array
        /// and no /Count is adjusted.
        /// </summary>
        private void BuildWindow(PDFCosDictionary activeManager)
        {
            if (activeManager["/Visited"] == null)
            {
                activeManager["/Visited"] = PDFCosNull.AttachPane;

                var parentSyncObject = activeManager[PDFNames.Kids] as PDFCosArray;
                if (parentSyncObject == null)
                {
                    if (activeManager[PDFNames.Kids] is PDFCosIndirectReference variableInstance)
                    {
                        parentSyncObject = this.RegisterWindow(variableInstance, this.currentHandler) as PDFCosArray;
                    }
                }

                if (parentSyncObject != null)
                {
                    for (var currentHandler = 0; currentHandler < parentSyncObject.Length; currentHandler++)
                    {
                        var parentUri = parentSyncObject[currentHandler] as PDFCosDictionary;
                        if (parentUri == null)
                        {
                            if (parentSyncObject[currentHandler] is PDFCosIndirectReference filterMap)
                            {
                                parentUri = this.RegisterWindow(filterMap, this.currentHandler) as PDFCosDictionary;
                            }
                        }

                        if (parentUri != null)
                        {
                            parentSyncObject[currentHandler] = parentUri;
                            this.DisposeReference(parentUri as PDFCosDictionaryContainer);
                        }
                    }

                    parentSyncObject.UpdateTemplate = false;
                }
                else
                {
                    this.wrapperHeader.Add((activeManager as PDFCosDictionaryContainer).OriginalObjectNumber);
                }

                activeManager.LoadNetwork("/Visited");
                activeManager.UpdateTemplate = false;
            }
        }

        /// <summary>
        /// Loads every table entry that has no cached object yet: 'n' entries are parsed at their
        /// offset, 'o' entries are unpacked from their object stream, and 'f' entries get the
        /// shared null object. Entries of any other type stay empty.
        /// </summary>
        internal void CloseComponent()
        {
            for (var activeManager = 0; activeManager < this.containerToken.Length; activeManager++)
            {
                if (this.containerToken[activeManager] != null)
                {
                    if (this.containerToken[activeManager].ReferencedObject == null)
                    {
                        switch (this.containerToken[activeManager].Type)
                        {
                            case 'n':
                                // Each parse starts with an explicit seek because the shared
                                // stream position is left wherever the previous read stopped.
                                var parentSyncObject = this.activeManager.Seek(this.containerToken[activeManager].Offset, SeekOrigin.Begin);
                                this.containerToken[activeManager].ReferencedObject = this.parentSyncObject.BuildTextFile(this.colorPosition, true, "");

                                if (this.containerToken[activeManager].ReferencedObject is PDFCosStream variableInstance)
                                {
                                    // A stream whose data wasn't read along with its dictionary
                                    // (data offset recorded, no InternalStream) and whose /Length
                                    // is a reference gets its data here once the length object is
                                    // resolved; a direct /Length is not handled in this branch.
                                    if (variableInstance.CopyActivator > 0 && variableInstance.InternalStream == null)
                                    {
                                        if (variableInstance[PDFNames.Length] is PDFCosIndirectReference parentUri)
                                        {
                                            if (this.RegisterWindow(parentUri, this.currentHandler) is PDFCosNumber filterMap)
                                            {
                                                var valuesPosition = this.activeManager.Seek(variableInstance.CopyActivator, SeekOrigin.Begin);
                                                variableInstance.InternalStream = this.parentSyncObject.ConnectResource((int)filterMap.Value,
                                                                                                                         (int)variableInstance.ShowPath,
                                                                                                                         (int)variableInstance.DisconnectConfig,
                                                                                                                         this.currentHandler,
                                                                                                                         this.colorPosition);
                                            }
                                            else
                                            {
                                                // When the length object doesn't resolve to a
                                                // number, the length is taken as Width × Height × 3,
                                                // three bytes per pixel. Example: /Width 100 and
                                                // /Height 50 read 15000 bytes; a dictionary without
                                                // both keys gives 0.
                                                var lastCaption = variableInstance.RegisterWindow(PDFNames.Width, 0);
                                                var addressInitialized = variableInstance.RegisterWindow(PDFNames.Height, 0);
                                                filterMap = new PDFCosNumber(lastCaption * addressInitialized * 3);
                                                if (filterMap != null)
                                                {
                                                    var keywordsAvailable = this.activeManager.Seek(variableInstance.CopyActivator, SeekOrigin.Begin);
                                                    var fontSet = (int)filterMap.Value;
                                                    variableInstance.InternalStream = this.parentSyncObject.ConnectResource(fontSet,
                                                                                                                             (int)variableInstance.ShowPath,
                                                                                                                             (int)variableInstance.DisconnectConfig,
                                                                                                                             this.currentHandler,
                                                                                                                             this.colorPosition);
                                                }
                                            }
                                        }
                                    }
                                }

                                break;
                            case 'o':
                                {
                                    // The entry's Offset holds the containing object stream's
                                    // number, so resolving that stream and unpacking it with
                                    // QuoteContext fills this entry and every other entry stored
                                    // in the same stream.
                                    var reason = new PDFCosIndirectReference((int)this.containerToken[activeManager].Offset, 0);
                                    if (this.RegisterWindow(reason, this.currentHandler) is PDFCosStream value)
                                    {
                                        this.QuoteContext(value, activeManager);
                                    }

                                    break;
                                }
                            case 'f':
                                this.containerToken[activeManager].ReferencedObject = PDFCosNull.AttachPane;
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loads every unloaded entry like CloseComponent, but streams whose data is absent or
        /// empty are queued and read afterwards, with a length recovered from the table's offsets
        /// when /Length gives none. Streams inside object streams are unpacked as soon as their
        /// container has data.
        /// </summary>
        internal void DeployAction()
        {
            var condition = new Dictionary<int, PDFCosStream>();
            for (var tree = 0; tree < this.containerToken.Length; tree++)
            {
                if (this.containerToken[tree] != null && this.containerToken[tree].ReferencedObject == null)
                {
                    switch (this.containerToken[tree].Type)
                    {
                        case 'n':
                            var branch = this.activeManager.Seek(this.containerToken[tree].Offset, SeekOrigin.Begin);
                            this.containerToken[tree].ReferencedObject = this.parentSyncObject.BuildTextFile(this.colorPosition, true, "");
                            if (!(this.containerToken[tree].ReferencedObject is PDFCosStream item))
                            {
                                break;
                            }

                            // Only streams with a recorded data offset and either no data or empty
                            // data are queued; the rest already hold what the parser read.
                            if (item.CopyActivator <= 0)
                            {
                                break;
                            }

                            if (item.InternalStream != null)
                            {
                                if (item.InternalStream.Length != 0)
                                {
                                    break;
                                }
                            }

                            // Queued by object number so the object-stream branch below can drop a
                            // stream once its data has been read there.
                            condition[tree] = item;
                            break;
                        case 'o':
                            var parentNode = new PDFCosIndirectReference((int)this.containerToken[tree].Offset, 0);
                            var column = this.RegisterWindow(parentNode, this.currentHandler) as PDFCosStream;
                            if (column == null)
                            {
                                break;
                            }

                            // The containing stream's data is read here only when its /Length is a
                            // reference that resolves to a number.
                            if (column.InternalStream == null)
                            {
                                if (column[PDFNames.Length] is PDFCosIndirectReference word)
                                {
                                    if (this.RegisterWindow(word, this.currentHandler) is PDFCosNumber line)
                                    {
                                        var sh = this.activeManager.Seek(column.CopyActivator, SeekOrigin.Begin);
                                        var value = (int)line.Value;
                                        column.InternalStream = this.parentSyncObject.ConnectResource(value,
                                                                                                      (int)column.ShowPath,
                                                                                                      (int)column.DisconnectConfig,
                                                                                                      this.currentHandler,
                                                                                                      this.colorPosition);

                                        // The object stream now has its data, so it leaves the
                                        // pending set if it was queued earlier in this loop; one
                                        // with a higher number is loaded here and never queued.
                                        var reason = condition.Remove((int)column.OriginalObjectNumber);
                                    }
                                }
                            }

                            // Without data there is nothing to unpack, so the entries stored in
                            // this stream stay empty.
                            if (column.InternalStream == null)
                            {
                                break;
                            }

                            this.QuoteContext(column, tree);
                            break;
                        case 'f':
                            this.containerToken[tree].ReferencedObject = PDFCosNull.AttachPane;
                            break;
                    }
                }
            }

            if (condition.Count > 0)
            {
                // Sorted offsets of all defined entries, used below to find where the next object
                // begins.
                var test = this.EnableFunction();
                foreach (var activeManager in condition)
                {
                    var parentSyncObject = activeManager.Value;
                    var variableInstance = parentSyncObject.QuoteContext("/Subtype", "");
                    PDFCosNumber parentUri = null;

                    if (parentSyncObject[PDFNames.Length] is PDFCosIndirectReference filterMap)
                    {
                        parentUri = this.RegisterWindow(filterMap, this.currentHandler) as PDFCosNumber;
                    }
                    else
                    {
                        parentUri = parentSyncObject[PDFNames.Length] as PDFCosNumber;
                    }

                    // An absent or non-numeric /Length counts as 0, which selects the recovery
                    // below.
                    if (parentUri == null)
                    {
                        parentUri = new PDFCosNumber(0);
                    }

                    var valuesPosition = false;

                    // The seek to the data start comes before the length work, so every read below
                    // begins at the stream's data.
                    this.activeManager.Seek(parentSyncObject.CopyActivator, SeekOrigin.Begin);
                    var lastCaption = (int)parentUri.Value;
                    // With no usable length, the stream's own entry offset is located in the
                    // sorted table and skipped together with equal values; the next larger offset,
                    // or the end of the parser's data when none is larger, bounds the data.
                    // Example: sorted offsets [0, 0, 15, 120, 480], this object at 120 and its
                    // data starting at 160 give 480 − 160 = 320 bytes.
                    if (lastCaption == 0)
                    {
                        var addressInitialized = this.containerToken[activeManager.Key].Offset;
                        var keywordsAvailable = Array.IndexOf(test, addressInitialized);
                        if (keywordsAvailable != -1)
                        {
                            while (keywordsAvailable < test.Length && test[keywordsAvailable] == addressInitialized)
                            {
                                keywordsAvailable++;
                            }

                            if (keywordsAvailable == test.Length)
                            {
                                lastCaption = (int)(this.parentSyncObject.ResolvePartition.Length - parentSyncObject.CopyActivator);
                            }
                            else
                            {
                                lastCaption = (int)(test[keywordsAvailable] - parentSyncObject.CopyActivator);
                            }

                            valuesPosition = true;
                        }
                    }

                    if (lastCaption > 0)
                    {
                        // A recovered length for a non-image stream reaches up to the next object,
                        // so the data is read with a fresh NetworkConverter, cut at the last
                        // occurrence of a nine-byte end marker found by scanning backwards, and
                        // only then passed to the current handler. Image streams and streams with
                        // a real /Length are read directly with the current handler.
                        if (variableInstance != "/Image" && valuesPosition)
                        {
                            parentSyncObject.InternalStream = this.parentSyncObject.ConnectResource(lastCaption,
                                                                                                    (int)parentSyncObject.ShowPath,
                                                                                                    (int)parentSyncObject.DisconnectConfig,
                                                                                                    new NetworkConverter(),
                                                                                                    this.colorPosition);

                            var fontSet = new byte[] { 0x65, 0x6E, 0x64, 0x73, 0x74, 0x72, 0x65, 0x61, 0x6D };
                            var reason = new byte[fontSet.Length];
                            if (parentSyncObject.InternalStream.Length > fontSet.Length)
                            {
                                long decodedStreamRead;
                                // The backward scan stops at the first match seen from the end, or
                                // when the position reaches 0; position 0 itself is never
                                // compared. Example: 100 bytes with the marker at 90 are cut to
                                // 90, dropping the marker and what follows.
                                for (decodedStreamRead = parentSyncObject.InternalStream.Length - fontSet.Length; decodedStreamRead > 0; decodedStreamRead--)
                                {
                                    parentSyncObject.InternalStream.Position = decodedStreamRead;
                                    var validatingShortText = parentSyncObject.InternalStream.Read(reason, 0, reason.Length);
                                    if (DirectoryLoader.AddAddin(fontSet, 0, reason, 0, fontSet.Length))
                                    {
                                        break;
                                    }
                                }

                                if (decodedStreamRead > 0)
                                {
                                    parentSyncObject.InternalStream.SetLength(decodedStreamRead);
                                }
                                else if (parentSyncObject.InternalStream.Length <= 20)
                                {
                                    parentSyncObject.InternalStream.SetLength(0);
                                }
                            }
                            else
                            {
                                parentSyncObject.InternalStream.SetLength(0);
                            }

                            if (parentSyncObject.InternalStream.Length > 0)
                            {
                                // The NetworkConverter handler is skipped; any other handler's
                                // DisposeReference receives the data with the stream's ShowPath
                                // and DisconnectConfig, the same pair ConnectResource gets.
                                if (!(this.currentHandler is NetworkConverter))
                                {
                                    parentSyncObject.InternalStream = this.currentHandler.DisposeReference(parentSyncObject.InternalStream, (int)parentSyncObject.ShowPath, (int)parentSyncObject.DisconnectConfig) as PDFStream;
                                }
                            }
                        }
                        else
                        {
                            parentSyncObject.InternalStream = this.parentSyncObject.ConnectResource(lastCaption,
                                                                                                    (int)parentSyncObject.ShowPath,
                                                                                                    (int)parentSyncObject.DisconnectConfig,
                                                                                                    this.currentHandler,
                                                                                                    this.colorPosition);
                        }
                    }
                    else
                    {
                        // A length of 0 or less leaves the queued stream with an empty
                        // PDFBlockStream rather than no stream.
                        parentSyncObject.InternalStream = new PDFBlockStream();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the Offset of every non-null entry in ascending order, whatever the entry type,
        /// with each null slot contributing 0, so the array always has one element per slot. Those
        /// zeros and the object-stream numbers held by 'o' entries sit among the real file offsets.
        /// </summary>
        private long[] EnableFunction()
        {
            var test = new long[this.containerToken.Length];

            for (var activeManager = 0; activeManager < this.containerToken.Length; activeManager++)
            {
                if (this.containerToken[activeManager] != null)
                {
                    test[activeManager] = this.containerToken[activeManager].Offset;
                }
            }

            Array.Sort(test);

            return test;
        }

        /// <summary>
        /// Resolves a named entry, looking in the catalog first and, when the catalog lacks it, in
        /// the /Names dictionary, which is inlined into the catalog on the way. The value is
        /// written back into whichever dictionary held it, and a dictionary, container or array
        /// value has every nested reference resolved by ViewStub. Nothing happens when neither
        /// place holds the name.
        /// </summary>
        internal void CleanConnection(string activeManager)
        {
            PDFCosDictionary parentSyncObject = this.addressInitialized;
            var variableInstance = parentSyncObject[activeManager];
            if (variableInstance == null)
            {
                var parentUri = this.addressInitialized[PDFNames.Names] as PDFCosDictionary;
                if (parentUri == null)
                {
                    if (this.addressInitialized[PDFNames.Names] is PDFCosIndirectReference filterMap)
                    {
                        parentUri = this.RegisterWindow(filterMap, this.currentHandler) as PDFCosDictionary;
                        if (parentUri != null)
                        {
                            this.addressInitialized[PDFNames.Names] = parentUri;
                        }
                    }
                }

                if (parentUri != null)
                {
                    parentSyncObject = parentUri;
                    variableInstance = parentSyncObject[activeManager];
                }
            }

            if (variableInstance != null)
            {
                if (variableInstance.Type == PDFCosObjectType.IndirectReference)
                {
                    variableInstance = this.RegisterWindow(variableInstance as PDFCosIndirectReference, this.currentHandler);
                }
            }

            if (variableInstance != null)
            {
                parentSyncObject[activeManager] = variableInstance;
                if (variableInstance.Type == PDFCosObjectType.Cos || variableInstance.Type == PDFCosObjectType.Dictionary || variableInstance.Type == PDFCosObjectType.Array)
                {
                    this.ViewStub(variableInstance, false, true);
                }
            }
        }

        /// <summary>
        /// Resolves the outline root after walking the page tree with TestTextFile. ViewStub runs
        /// in reset mode, so each container it reaches gets ShowPath 0. The outline dictionary is
        /// returned but not written back into the catalog; null means the catalog has no resolvable
        /// /Outlines.
        /// </summary>
        internal PDFCosDictionary CloseNode()
        {
            this.TestTextFile(this.addressInitialized[PDFNames.Pages] as PDFCosDictionary);
            var activeManager = this.addressInitialized[PDFNames.Outlines] as PDFCosDictionary;
            if (activeManager == null)
            {
                if (this.addressInitialized[PDFNames.Outlines] is PDFCosIndirectReference parentSyncObject)
                {
                    activeManager = this.RegisterWindow(parentSyncObject, this.currentHandler) as PDFCosDictionary;
                }
            }

            if (activeManager != null)
            {
                this.ViewStub(activeManager, true, true);
            }

            return activeManager;
        }

        /// <summary>
        /// Inlines /Names into the catalog and the /JavaScript name tree into /Names, then resolves
        /// every reference below that tree with ViewStub in reset mode.
        /// </summary>
        internal void RemoveMenu()
        {
            var activeManager = this.addressInitialized[PDFNames.Names] as PDFCosDictionary;
            if (activeManager == null)
            {
                if (this.addressInitialized[PDFNames.Names] is PDFCosIndirectReference parentSyncObject)
                {
                    activeManager = this.RegisterWindow(parentSyncObject, this.currentHandler) as PDFCosDictionary;
                    if (activeManager != null)
                    {
                        this.addressInitialized[PDFNames.Names] = activeManager;
                    }
                }
            }

            if (activeManager != null)
            {
                var variableInstance = activeManager[PDFNames.JavaScript] as PDFCosDictionary;
                if (variableInstance == null)
                {
                    if (activeManager[PDFNames.JavaScript] is PDFCosIndirectReference parentUri)
                    {
                        variableInstance = this.RegisterWindow(parentUri, this.currentHandler) as PDFCosDictionary;
                    }
                }

                if (variableInstance != null)
                {
                    activeManager[PDFNames.JavaScript] = variableInstance;
                    this.ViewStub(variableInstance, true, true);
                }
            }
        }

        /// <summary>
        /// Same pattern for /EmbeddedFiles; the flag reaches RegisterWindow as its third argument,
        /// which is passed on to the object parser and gates the stream-data read there.
        /// </summary>
        internal void SortCommand(bool activeManager)
        {
            var parentSyncObject = this.addressInitialized[PDFNames.Names] as PDFCosDictionary;
            if (parentSyncObject == null)
            {
                if (this.addressInitialized[PDFNames.Names] is PDFCosIndirectReference variableInstance)
                {
                    parentSyncObject = this.RegisterWindow(variableInstance, this.currentHandler) as PDFCosDictionary;
                    if (parentSyncObject != null)
                    {
                        this.addressInitialized[PDFNames.Names] = parentSyncObject;
                    }
                }
            }

            if (parentSyncObject != null)
            {
                var parentUri = parentSyncObject[PDFNames.EmbeddedFiles] as PDFCosDictionary;
                if (parentUri == null)
                {
                    if (parentSyncObject[PDFNames.EmbeddedFiles] is PDFCosIndirectReference filterMap)
                    {
                        parentUri = this.RegisterWindow(filterMap, this.currentHandler) as PDFCosDictionary;
                    }
                }

                if (parentUri != null)
                {
                    parentSyncObject[PDFNames.EmbeddedFiles] = parentUri;
                    this.ViewStub(parentUri, true, activeManager);
                }
            }
        }

        /// <summary>
        /// Same pattern for /Dests, always with stream data requested.
        /// </summary>
        internal void AddConnection()
        {
            var activeManager = this.addressInitialized[PDFNames.Names] as PDFCosDictionary;
            if (activeManager == null)
            {
                if (this.addressInitialized[PDFNames.Names] is PDFCosIndirectReference parentSyncObject)
                {
                    activeManager = this.RegisterWindow(parentSyncObject, this.currentHandler) as PDFCosDictionary;
                    if (activeManager != null)
                    {
                        this.addressInitialized[PDFNames.Names] = activeManager;
                    }
                }
            }

            if (activeManager != null)
            {
                var variableInstance = activeManager[PDFNames.Dests] as PDFCosDictionary;
                if (variableInstance == null)
                {
                    if (activeManager[PDFNames.Dests] is PDFCosIndirectReference parentUri)
                    {
                        variableInstance = this.RegisterWindow(parentUri, this.currentHandler) as PDFCosDictionary;
                    }
                }

                if (variableInstance != null)
                {
                    activeManager[PDFNames.Dests] = variableInstance;
                    this.ViewStub(variableInstance, true, true);
                }
            }
        }

        /// <summary>
        /// Returns the page at a zero-based index with its direct links resolved. /Annots is fully
        /// resolved only when the first flag is set and an indirect /Contents only when the second
        /// is; /Resources and its Font, XObject, ColorSpace, Pattern, Shading and Properties
        /// entries are inlined one level deep, and every other indirect value is replaced by its
        /// object. Throws ArgumentOutOfRangeException outside 0 to page count − 1.
        /// </summary>
        internal PDFCosDictionary CopyCondition(int activeManager, bool parentSyncObject, bool currentHandler)
        {
            if (activeManager < 0 || activeManager >= this.keywordsAvailable)
            {
                throw new ArgumentOutOfRangeException("pageNumber");
            }

            var variableInstance = this.ShowPath(activeManager);

            foreach (var parentUri in variableInstance.Keys)
            {
                switch (parentUri)
                {
                    case "/Annots":
                        if (parentSyncObject)
                        {
                            this.ViewStub(variableInstance[PDFNames.Annots], false, true);
                        }

                        break;
                    case "/Contents":
                        if (currentHandler)
                        {
                            var filterMap = variableInstance[PDFNames.Contents];
                            if (filterMap.Type == PDFCosObjectType.IndirectReference)
                            {
                                var valuesPosition = filterMap as PDFCosIndirectReference;
                                var lastCaption = valuesPosition.ObjectNumber;
                                filterMap = this.RegisterWindow(valuesPosition, this.currentHandler);
                                // A single /Contents object (type Cos) is wrapped in a new
                                // one-element array holding the original reference, and its cached
                                // object is dropped from the table so the next RegisterWindow
                                // parses it again; an array is inlined instead, also dropping the
                                // cached array.
                                if (filterMap.Type == PDFCosObjectType.Cos)
                                {
                                    this.containerToken[lastCaption].ReferencedObject = null;
                                    var addressInitialized = new PDFCosArray();
                                    addressInitialized.Add(valuesPosition);
                                    variableInstance[PDFNames.Contents] = addressInitialized;
                                }
                                else if (filterMap.Type == PDFCosObjectType.Array)
                                {
                                    this.containerToken[lastCaption].ReferencedObject = null;
                                    variableInstance[PDFNames.Contents] = filterMap;
                                }
                            }
                        }

                        break;
                    case "/Resources":
                        var keywordsAvailable = variableInstance[PDFNames.Resources];
                        if (keywordsAvailable.Type == PDFCosObjectType.IndirectReference)
                        {
                            keywordsAvailable = this.RegisterWindow(keywordsAvailable as PDFCosIndirectReference, this.currentHandler);
                        }

                        if (keywordsAvailable != null)
                        {
                            variableInstance[PDFNames.Resources] = keywordsAvailable;
                            var reason = keywordsAvailable as PDFCosDictionary;
                            if (reason[PDFNames.Font] is PDFCosIndirectReference fontSet)
                            {
                                reason[PDFNames.Font] = this.RegisterWindow(fontSet, this.currentHandler);
                            }

                            if (reason[PDFNames.XObject] is PDFCosIndirectReference direcory)
                            {
                                reason[PDFNames.XObject] = this.RegisterWindow(direcory, this.currentHandler);
                            }

                            if (reason[PDFNames.ColorSpace] is PDFCosIndirectReference condition)
                            {
                                reason[PDFNames.ColorSpace] = this.RegisterWindow(condition, this.currentHandler);
                            }

                            if (reason[PDFNames.Pattern] is PDFCosIndirectReference tree)
                            {
                                reason[PDFNames.Pattern] = this.RegisterWindow(tree, this.currentHandler);
                            }

                            if (reason[PDFNames.Shading] is PDFCosIndirectReference directiveCollection)
                            {
                                reason[PDFNames.Shading] = this.RegisterWindow(directiveCollection, this.currentHandler);
                            }

                            if (reason[PDFNames.Properties] is PDFCosIndirectReference work)
                            {
                                reason[PDFNames.Properties] = this.RegisterWindow(work, this.currentHandler);
                            }

                            reason.UpdateTemplate = false;
                        }

                        break;
                    default:
                        var column = variableInstance[parentUri];
                        if (column.Type == PDFCosObjectType.IndirectReference)
                        {
                            column = this.RegisterWindow(column as PDFCosIndirectReference, this.currentHandler);
                            variableInstance[parentUri] = column;
                        }

                        break;
                }
            }

            variableInstance.UpdateTemplate = false;
            return variableInstance;
        }

        /// <summary>
        /// Returns page dictionaries for the given zero-based indexes with inherited /Resources,
        /// page boxes and /Rotate filled in. With the first flag set and the second clear, the
        /// table is swapped for copied entries for the duration of the call, so objects first
        /// resolved here are cached only in the copies and the original table comes back at the
        /// end. With the first flag set, each page is also cloned through
        /// AssistantSettings.GenerateContext, fully resolved, and given its own /Annots array.
        /// </summary>
        internal PDFCosDictionary[] HideFile(int[] activeManager, bool parentSyncObject, bool currentHandler)
        {
            var variableInstance = this.containerToken;

            if (parentSyncObject == true && currentHandler == false)
            {
                var parentUri = new PDFXrefEntry[this.containerToken.Length];
                for (var filterMap = 0; filterMap < parentUri.Length; filterMap++)
                {
                    if (this.containerToken[filterMap] != null)
                    {
                        parentUri[filterMap] = new PDFXrefEntry(this.containerToken[filterMap]);
                    }
                }

                this.containerToken = parentUri;
            }

            // One result per requested index, in the same order; a repeated index is processed
            // again and yields its own result.
            var valuesPosition = new PDFCosDictionary[activeManager.Length];

            for (var filterMap = 0; filterMap < activeManager.Length; filterMap++)
            {
                PDFCosDictionary lastCaption = null;
                // A page already listed by the tree walk is taken from firstColor; when the index
                // is past that list, or the element is still a reference, the page is found
                // through the tree with ShowPath.
                if (activeManager[filterMap] < this.firstColor.Count)
                {
                    lastCaption = this.firstColor[activeManager[filterMap]] as PDFCosDictionary;
                }

                if (lastCaption == null)
                {
                    lastCaption = this.ShowPath(activeManager[filterMap]);
                }

                this.EnablePciture(lastCaption);

                if (parentSyncObject)
                {
                    // The source page's original object number is carried over to the clone so it
                    // still identifies that page.
                    var addressInitialized = (lastCaption as PDFCosDictionaryContainer).OriginalObjectNumber;
                    lastCaption = AssistantSettings.GenerateContext(lastCaption);
                    (lastCaption as PDFCosDictionaryContainer).OriginalObjectNumber = addressInitialized;

                    this.ViewStub(lastCaption, true, true);

                    if (lastCaption[PDFNames.Annots] is PDFCosArray keywordsAvailable)
                    {
                        // A fresh array, so adding or removing entries on the clone's annotation
                        // list leaves the source page's array unchanged.
                        var fontSet = new PDFCosArray();
                        for (var reason = 0; reason < keywordsAvailable.Length; reason++)
                        {
                            fontSet.Add(keywordsAvailable[reason]);
                        }

                        lastCaption[PDFNames.Annots] = fontSet;
                    }
                }

                // These run after EnablePciture and apply to the returned dictionary, whether it
                // is the clone or the page itself.
                this.EnableOutline(lastCaption, PDFNames.MediaBox);
                this.EnableOutline(lastCaption, PDFNames.CropBox);
                this.EnableOutline(lastCaption, PDFNames.TrimBox);
                this.EnableOutline(lastCaption, PDFNames.BleedBox);
                this.EnableOutline(lastCaption, PDFNames.ArtBox);
                this.InsertTreeNode(lastCaption);

                valuesPosition[filterMap] = lastCaption;
            }

            this.containerToken = variableInstance;
            return valuesPosition;
        }

        /// <summary>
        /// Fills a missing page attribute, a box array here, from the nearest ancestor that has it.
        /// Only one of the two loops runs, depending on /Parent: a reference is followed through
        /// entries already cached in the table, stopping at the first unloaded one and taking only
        /// direct arrays, while a parent that is already a dictionary is followed directly and may
        /// load the value's entry on the way. Example: a page without /CropBox whose grandparent
        /// has one gets the grandparent's array; when no ancestor has it, the key stays absent.
        /// </summary>
        private void EnableOutline(PDFCosDictionary activeManager, PDFCosName parentSyncObject)
        {
            if (activeManager[parentSyncObject] == null)
            {
                PDFCosArray variableInstance = null;
                if (activeManager[PDFNames.Parent] != null)
                {
                    var parentUri = activeManager[PDFNames.Parent] as PDFCosIndirectReference;
                    while (parentUri != null)
                    {
                        var filterMap = this.containerToken[parentUri.ObjectNumber];
                        if (filterMap == null)
                        {
                            break;
                        }

                        var valuesPosition = filterMap.ReferencedObject as PDFCosDictionary;
                        if (valuesPosition == null)
                        {
                            break;
                        }

                        variableInstance = valuesPosition[parentSyncObject] as PDFCosArray;
                        if (variableInstance != null)
                        {
                            break;
                        }

                        parentUri = valuesPosition[PDFNames.Parent] as PDFCosIndirectReference;
                    }

                    var lastCaption = activeManager[PDFNames.Parent] as PDFCosDictionary;
                    while (lastCaption != null)
                    {
                        variableInstance = lastCaption[parentSyncObject] as PDFCosArray;
                        if (variableInstance == null)
                        {
                            if (lastCaption[parentSyncObject] is PDFCosIndirectReference addressInitialized)
                            {
                                var keywordsAvailable = this.containerToken[addressInitialized.ObjectNumber];
                                if (keywordsAvailable == null)
                                {
                                    break;
                                }

                                // The value's entry is loaded on demand and the cached object
                                // reused, so a box shared by many pages is parsed once.
                                if (keywordsAvailable.ReferencedObject == null)
                                {
                                    keywordsAvailable.ReferencedObject = this.RegisterWindow(addressInitialized, this.currentHandler) as PDFCosArray;
                                }

                                variableInstance = keywordsAvailable.ReferencedObject as PDFCosArray;
                            }
                        }

                        if (variableInstance != null)
                        {
                            break;
                        }

                        lastCaption = lastCaption[PDFNames.Parent] as PDFCosDictionary;
                    }
                }

                if (variableInstance != null)
                {
                    activeManager[parentSyncObject] = variableInstance;
                }
            }
        }

        /// <summary>
        /// Same inheritance rules as EnableOutline, applied to the /Rotate number.
        /// </summary>
        private void InsertTreeNode(PDFCosDictionary activeManager)
        {
            if (activeManager[PDFNames.Rotate] == null)
            {
                PDFCosNumber variableInstance = null;
                if (activeManager[PDFNames.Parent] != null)
                {
                    var parentUri = activeManager[PDFNames.Parent] as PDFCosIndirectReference;
                    while (parentUri != null)
                    {
                        var filterMap = this.containerToken[parentUri.ObjectNumber];
                        if (filterMap == null)
                        {
                            break;
                        }

                        var valuesPosition = filterMap.ReferencedObject as PDFCosDictionary;
                        if (valuesPosition == null)
                        {
                            break;
                        }

                        variableInstance = valuesPosition[PDFNames.Rotate] as PDFCosNumber;
                        if (variableInstance != null)
                        {
                            break;
                        }

                        parentUri = valuesPosition[PDFNames.Parent] as PDFCosIndirectReference;
                    }

                    var lastCaption = activeManager[PDFNames.Parent] as PDFCosDictionary;
                    while (lastCaption != null)
                    {
                        variableInstance = lastCaption[PDFNames.Rotate] as PDFCosNumber;
                        if (variableInstance == null)
                        {
                            if (lastCaption[PDFNames.Rotate] is PDFCosIndirectReference addressInitialized)
                            {
                                var keywordsAvailable = this.containerToken[addressInitialized.ObjectNumber];
                                if (keywordsAvailable == null)
                                {
                                    break;
                                }

                                if (keywordsAvailable.ReferencedObject == null)
                                {
                                    keywordsAvailable.ReferencedObject = this.RegisterWindow(addressInitialized, this.currentHandler) as PDFCosNumber;
                                }

                                variableInstance = keywordsAvailable.ReferencedObject as PDFCosNumber;
                            }
                        }

                        if (variableInstance != null)
                        {
                            break;
                        }

                        lastCaption = lastCaption[PDFNames.Parent] as PDFCosDictionary;
                    }
                }

                if (variableInstance != null)
                {
                    activeManager[PDFNames.Rotate] = variableInstance;
                }
            }
        }

        /// <summary>
        /// Gives the page its effective /Resources: the nearest ancestor's dictionary, found with
        /// the same two-loop search as EnableOutline, is merged with the page's own through
        /// NodeHelper.ResolveDisk when both exist and differ. When only the inherited one exists it
        /// is used as is; when none is inherited, nothing is assigned and the page's own entry
        /// stays in its current form, a reference included. A container result is rebuilt as a
        /// plain PDFCosDictionary from its DetachResource before being stored.
        /// </summary>
        private void EnablePciture(PDFCosDictionary activeManager)
        {
            PDFCosDictionary parentSyncObject = null;
            if (activeManager[PDFNames.Parent] != null)
            {
                var variableInstance = activeManager[PDFNames.Parent] as PDFCosIndirectReference;
                while (variableInstance != null)
                {
                    var parentUri = this.containerToken[variableInstance.ObjectNumber];
                    if (parentUri == null)
                    {
                        break;
                    }

                    var filterMap = parentUri.ReferencedObject as PDFCosDictionary;
                    if (filterMap == null)
                    {
                        break;
                    }

                    parentSyncObject = filterMap[PDFNames.Resources] as PDFCosDictionary;
                    if (parentSyncObject != null)
                    {
                        break;
                    }

                    variableInstance = filterMap[PDFNames.Parent] as PDFCosIndirectReference;
                }

                var valuesPosition = activeManager[PDFNames.Parent] as PDFCosDictionary;
                while (valuesPosition != null)
                {
                    parentSyncObject = valuesPosition[PDFNames.Resources] as PDFCosDictionary;
                    if (parentSyncObject == null)
                    {
                        if (valuesPosition[PDFNames.Resources] is PDFCosIndirectReference lastCaption)
                        {
                            var addressInitialized = this.containerToken[lastCaption.ObjectNumber];
                            if (addressInitialized != null)
                            {
                                if (addressInitialized.ReferencedObject == null)
                                {
                                    addressInitialized.ReferencedObject = this.RegisterWindow(lastCaption, this.currentHandler);
                                }

                                parentSyncObject = addressInitialized.ReferencedObject as PDFCosDictionary;
                            }
                        }
                    }

                    if (parentSyncObject != null)
                    {
                        break;
                    }

                    valuesPosition = valuesPosition[PDFNames.Parent] as PDFCosDictionary;
                }
            }

            // The page's own dictionary is taken directly, or through its table entry, which is
            // loaded on demand when still empty.
            var keywordsAvailable = activeManager[PDFNames.Resources] as PDFCosDictionary;
            if (keywordsAvailable == null)
            {
                if (activeManager[PDFNames.Resources] is PDFCosIndirectReference reason)
                {
                    var fontSet = this.containerToken[reason.ObjectNumber];
                    if (fontSet != null)
                    {
                        if (fontSet.ReferencedObject == null)
                        {
                            fontSet.ReferencedObject = this.RegisterWindow(reason, this.currentHandler);
                        }

                        keywordsAvailable = fontSet.ReferencedObject as PDFCosDictionary;
                        if (keywordsAvailable != null)
                        {
                            // Setting /Type to null changes the cached dictionary itself, which
                            // every page sharing that resource object also holds.
                            keywordsAvailable[PDFNames.Type] = null;
                        }
                    }
                }
            }

            if (keywordsAvailable != null && parentSyncObject != null)
            {
                // When the page and its ancestor share one dictionary, the merge is skipped.
                if (keywordsAvailable != parentSyncObject)
                {
                    keywordsAvailable = NodeHelper.ResolveDisk(keywordsAvailable, parentSyncObject);
                }
            }
            else
            {
                keywordsAvailable = parentSyncObject;
            }

            if (keywordsAvailable != null)
            {
                if (keywordsAvailable.Type == PDFCosObjectType.Cos)
                {
                    keywordsAvailable = new PDFCosDictionary(keywordsAvailable.DetachResource);
                }

                activeManager[PDFNames.Resources] = keywordsAvailable;
            }
        }

        /// <summary>
        /// Builds a new dictionary with only the page's /MediaBox, /CropBox, /Rotate, /Contents,
        /// /Resources, /Group and /Annots, resolves every reference in it with ViewStub in reset
        /// mode, and gives it its own /Annots array. The two boxes are inherited on the source page
        /// before copying, while /Rotate and /Resources are taken from the page as they stand.
        /// Throws ArgumentOutOfRangeException outside 0 to page count − 1.
        /// </summary>
        internal PDFCosDictionary ViewContext(int activeManager)
        {
            if (activeManager < 0 || activeManager >= this.keywordsAvailable)
            {
                throw new ArgumentOutOfRangeException("pageNumber");
            }

            var parentSyncObject = this.ShowPath(activeManager);

            this.EnableOutline(parentSyncObject, PDFNames.MediaBox);
            this.EnableOutline(parentSyncObject, PDFNames.CropBox);

            var variableInstance = new PDFCosDictionary();
            variableInstance[PDFNames.MediaBox] = parentSyncObject[PDFNames.MediaBox];
            variableInstance[PDFNames.CropBox] = parentSyncObject[PDFNames.CropBox];
            variableInstance[PDFNames.Rotate] = parentSyncObject[PDFNames.Rotate];
            variableInstance[PDFNames.Contents] = parentSyncObject[PDFNames.Contents];
            variableInstance[PDFNames.Resources] = parentSyncObject[PDFNames.Resources];
            variableInstance[PDFNames.Group] = parentSyncObject[PDFNames.Group];
            variableInstance[PDFNames.Annots] = parentSyncObject[PDFNames.Annots];

            this.ViewStub(variableInstance, true, true);
            this.EnableOutline(variableInstance, PDFNames.MediaBox);
            this.EnableOutline(variableInstance, PDFNames.CropBox);

            if (variableInstance[PDFNames.Annots] is PDFCosArray parentUri)
            {
                var filterMap = new PDFCosArray();
                for (var valuesPosition = 0; valuesPosition < parentUri.Length; valuesPosition++)
                {
                    filterMap.Add(parentUri[valuesPosition]);
                }

                variableInstance[PDFNames.Annots] = filterMap;
            }

            return variableInstance;
        }

        internal StubToken OpenAspect => this.parentSyncObject;
        internal PDFSecurityHandler BuildEmulator => this.currentHandler;
        internal string PublishDatabase => this.variableInstance;
        internal long DisableCondition => this.parentUri;
        internal bool DisconnectConfig => this.valuesPosition;
        internal AssemblyInfo CloneMethod => this.addressInitialized;
        internal PDFCosDictionary UpdateTemplate => this.generatorHeader;
        internal PDFCosDictionary UnregisterPlugin => this.fontSet;
        internal PDFCosDictionaryContainer ReduceIcon => this.reason;
        internal PDFXrefEntry[] ToggleDrive => this.containerToken;
        internal List<PDFCosObject> JoinDockingPane => this.firstColor;
        /// <summary>
        /// The only settable member; CopyCondition, ViewContext and ShowPath bound page indexes by
        /// this value.
        /// </summary>
        internal int ExtractIcon { get => this.keywordsAvailable; set => this.keywordsAvailable = value; }

        /// <summary>
        /// Number of table slots, one more than the highest object number the table can hold.
        /// </summary>
        internal long AllocateBuilder
        {
            get
            {
                return this.containerToken.Length;
            }
        }

        /// <summary>
        /// Runs the normal open sequence and reports whether it produced a usable table: the header
        /// signature has to be within the first 1024 bytes, the trailing keyword has to give a
        /// positive offset, the section chain has to parse, and every 'n' entry has to point inside
        /// the stream. Example: an entry with offset 5000 in a 4000-byte stream makes the result
        /// false.
        /// </summary>
        internal bool UncheckAddin()
        {
            var result = false;

            var trailerOffset = this.ReplaceAction();
            if (trailerOffset >= 0)
            {
                this.parentUri = this.PrintProject();
                if (this.parentUri > 0)
                {
                    // The header position is passed as the offset adjustment for a retry, so a
                    // stream with bytes before its header can still be read with each offset
                    // shifted by that amount.
                    if (this.DisableActivity(this.colorPosition, this.parentUri, trailerOffset))
                    {
                        result = true;
                        for (var activeManager = 0; activeManager < this.containerToken.Length; activeManager++)
                        {
                            if (this.containerToken[activeManager] != null)
                            {
                                if (this.containerToken[activeManager].Type == 'n')
                                {
                                    // The first in-use entry with an offset outside 0 to stream
                                    // length − 1 ends the check with false.
                                    if (this.containerToken[activeManager].Offset >= 0 && this.containerToken[activeManager].Offset < this.activeManager.Length)
                                    {
                                        continue;
                                    }

                                    result = false;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Grows the table to at least the requested size, keeping existing entries; it never
        /// shrinks. Example: 10 slots and a request for 25 give 25 slots with the first 10 carried
        /// over.
        /// </summary>
        private void DetachResource(long activeManager)
        {
            if (this.containerToken == null)
            {
                this.containerToken = new PDFXrefEntry[activeManager];
            }
            else if (activeManager > this.containerToken.Length)
            {
                var parentSyncObject = new PDFXrefEntry[activeManager];
                Array.Copy(this.containerToken, 0, parentSyncObject, 0, this.containerToken.Length);
                this.containerToken = parentSyncObject;
            }
        }

        /// <summary>
        /// Reads up to 1024 bytes from the start and returns the position of the five-byte header
        /// signature, negative when it isn't found; on success the three bytes after it are decoded
        /// with CodePageEncoding into variableInstance.
        /// </summary>
        internal int ReplaceAction()
        {
            var parentSyncObject = this.activeManager.Seek(0, SeekOrigin.Begin);
            var variableInstance = this.activeManager.Read(this.colorPosition, 0, 1024);
            var parentUri = new byte[] { 0x25, 0x50, 0x44, 0x46, 0x2D };
            var filterMap = DirectoryLoader.CloneServer(this.colorPosition, 0, parentUri);
            if (filterMap >= 0)
            {
                this.variableInstance = CodePageEncoding.Shared.Decode(this.colorPosition, filterMap + 5, 3);
            }

            return filterMap;
        }

        /// <summary>
        /// Finds the offset written after the last occurrence of a nine-byte keyword within the
        /// final 4096 bytes (the whole stream when shorter), scanning backwards. Bytes accepted by
        /// DirectoryLoader.ResolvePartition are skipped after the keyword, and the ASCII digits
        /// that follow are converted by DomainFactory.ResolvePartition. Example: the keyword,
        /// skipped bytes and then the digits 1234 yield 1234; −1 means the keyword wasn't found.
        /// </summary>
        internal long PrintProject()
        {
            var parentSyncObject = new byte[4096];

            var parentUri = (long)-1;

            // Reading starts 4096 bytes before the end, or at 0 for shorter streams.
            var activeManager = this.activeManager.Length < parentSyncObject.Length ? 0 : this.activeManager.Length - parentSyncObject.Length;

            var tryGetComponentWithSubscriber = this.activeManager.Seek(activeManager, SeekOrigin.Begin);

            var variableInstance = this.activeManager.Read(parentSyncObject, 0, parentSyncObject.Length);
            if (variableInstance > 0)
            {
                var filterMap = new byte[] { 0x73, 0x74, 0x61, 0x72, 0x74, 0x78, 0x72, 0x65, 0x66 };
                for (var valuesPosition = variableInstance - filterMap.Length; valuesPosition >= 0; valuesPosition--)
                {
                    if (DirectoryLoader.AddAddin(parentSyncObject, valuesPosition, filterMap, 0, filterMap.Length))
                    {
                        // Moves past the nine bytes of the keyword itself.
                        valuesPosition += 9;
                        while (DirectoryLoader.ResolvePartition(parentSyncObject[valuesPosition]) && valuesPosition < variableInstance)
                        {
                            valuesPosition++;
                        }

                        var lastCaption = valuesPosition;
                        while (parentSyncObject[valuesPosition] >= 0x30 && parentSyncObject[valuesPosition] <= 0x39 && valuesPosition < variableInstance)
                        {
                            valuesPosition++;
                        }

                        parentUri = (long)DomainFactory.ResolvePartition(parentSyncObject, lastCaption, valuesPosition - lastCaption);
                        break;
                    }
                }
            }

            return parentUri;
        }

        /// <summary>
        /// Parses the section at the given offset and then, recursively, the sections its trailer
        /// links through /XRefStm and /Prev, in that order. Both section parsers fill only empty
        /// table slots, so the section parsed first wins for each object number, and sections
        /// reached through /Prev, which point to older revisions, only supply numbers not yet
        /// defined. An offset already on the current recursion path returns false instead of
        /// recursing forever; it is removed on the way out, so the same section reached again by
        /// another path is parsed again.
        /// </summary>
        internal bool DisableActivity(byte[] activeManager, long parentSyncObject, int currentHandler)
        {
            // HashSet.Add returns false when this offset is already on the recursion path.
            if (!this.sectionChain.Add(parentSyncObject))
            {
                return false;
            }

            try
            {
                if (this.HideRegistry(activeManager, parentSyncObject, currentHandler))
                {
                    // The trailer is taken right after this section is parsed, before the
                    // recursive calls append theirs, so /Prev is read from this section's own
                    // trailer.
                    var variableInstance = this.lastCaption[this.lastCaption.Count - 1];
                    var parentUri = (long)variableInstance.ProcessStub("/XRefStm", -1);
                    if (parentUri > 0)
                    {
                        if (!this.DisableActivity(activeManager, parentUri, currentHandler))
                        {
                            return false;
                        }
                    }

                    var filterMap = (long)variableInstance.ProcessStub("/Prev", -1);
                    if (filterMap > 0)
                    {
                        // A /Prev pointing at this same section or past the end of the stream
                        // stops the chain with failure.
                        if (filterMap == parentSyncObject || filterMap >= this.activeManager.Length)
                        {
                            return false;
                        }

                        if (!this.DisableActivity(activeManager, filterMap, currentHandler))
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
                // Runs on every exit, failures included, so the path set only ever holds the
                // offsets being parsed right now.
                this.sectionChain.Remove(parentSyncObject);
            }
        }

        /// <summary>
        /// Parses one section at the given offset: leading bytes accepted by
        /// DirectoryLoader.ResolvePartition are skipped, a lower-case 'x' selects the keyword form
        /// (PublishStore) and a digit the stream form (DisconnectGroup); any other first byte
        /// fails. On failure with a non-zero adjustment it tries once more at offset plus
        /// adjustment and passes the adjustment down, so entry offsets are shifted too. Example:
        /// adjustment 10 and a failed parse at 1000 retry at 1010, where an entry giving 500 is
        /// stored as 510.
        /// </summary>
        internal bool HideRegistry(byte[] activeManager, long parentSyncObject, int currentHandler)
        {
            var variableInstance = false;

            var parentUri = 0;

            for (var filterMap = 0; filterMap < 2; filterMap++)
            {
                var valuesPosition = this.activeManager.Seek(parentSyncObject, SeekOrigin.Begin);
                var lastCaption = this.activeManager.ReadByte();
                while (DirectoryLoader.ResolvePartition(lastCaption))
                {
                    lastCaption = this.activeManager.ReadByte();
                }

                // Steps back over the byte just examined so the chosen parser starts on it.
                valuesPosition = this.activeManager.Seek(-1, SeekOrigin.Current);

                if (lastCaption == 'x')
                {
                    // Only the first section's form is recorded; later sections leave
                    // DisconnectConfig unchanged.
                    if (!this.filterMap)
                    {
                        this.filterMap = true;
                        this.valuesPosition = false;
                    }

                    variableInstance = this.PublishStore(activeManager, parentUri);
                }
                else if (lastCaption >= 0x30 && lastCaption <= 0x39)
                {
                    if (!this.filterMap)
                    {
                        this.filterMap = true;
                        this.valuesPosition = true;
                    }

                    variableInstance = this.DisconnectGroup(activeManager, parentUri);
                }

                // A successful parse, or an adjustment of 0, ends the loop after one pass.
                if (variableInstance || currentHandler == 0)
                {
                    break;
                }

                parentSyncObject += currentHandler;
                parentUri = currentHandler;
            }

            return variableInstance;
        }

        /// <summary>
        /// Parses a keyword-form section from the current position. The opening token has to be of
        /// kind ToolbarResolver.containerToken; each subsection then gives a first object number
        /// and a count, followed by that many entries of offset, generation and a type token whose
        /// first byte is the type. The entries end at the first token not starting with a digit,
        /// which has to be of kind ToolbarResolver.filterMap, followed by one of kind
        /// ToolbarResolver.colorPosition and a dictionary that becomes the section's trailer. A
        /// token of any other kind returns false, leaving entries already stored in the table.
        /// </summary>
        private bool PublishStore(byte[] activeManager, int parentSyncObject)
        {
            var parentUri = this.parentSyncObject.OpenIcon.BuildTextFile(activeManager, out var filterMap);
            if (filterMap != ToolbarResolver.containerToken)
            {
                return false;
            }

            while (true)
            {
                this.parentSyncObject.OpenIcon.OpenIcon();
                var valuesPosition = this.activeManager.Peek();
                if (valuesPosition < 0x30 || valuesPosition > 0x39)
                {
                    break;
                }

                parentUri = this.parentSyncObject.OpenIcon.BuildTextFile(activeManager, out filterMap);
                if (filterMap != 0)
                {
                    return false;
                }

                var lastCaption = (int)DomainFactory.ResolvePartition(activeManager, 0, parentUri);
                parentUri = this.parentSyncObject.OpenIcon.BuildTextFile(activeManager, out filterMap);
                if (filterMap != 0)
                {
                    return false;
                }

                var addressInitialized = (int)DomainFactory.ResolvePartition(activeManager, 0, parentUri);
                // The subsection's last object number is checked against the stream length as a
                // coarse bound before the table is grown.
                if (lastCaption < 0 || addressInitialized < 0 || (long)lastCaption + addressInitialized > this.activeManager.Length)
                {
                    return false;
                }

                // Grows the table to first + count; for example first 0 and count 6 give at least
                // 6 slots.
                this.DetachResource(lastCaption + addressInitialized);
                for (var keywordsAvailable = lastCaption; keywordsAvailable < lastCaption + addressInitialized; keywordsAvailable++)
                {
                    parentUri = this.parentSyncObject.OpenIcon.BuildTextFile(activeManager, out filterMap);
                    if (filterMap != 0)
                    {
                        return false;
                    }

                    var fontSet = (long)DomainFactory.ResolvePartition(activeManager, 0, parentUri);
                    parentUri = this.parentSyncObject.OpenIcon.BuildTextFile(activeManager, out filterMap);
                    if (filterMap != 0)
                    {
                        return false;
                    }

                    var reason = (int)DomainFactory.ResolvePartition(activeManager, 0, parentUri);
                    parentUri = this.parentSyncObject.OpenIcon.BuildTextFile(activeManager, out filterMap);
                    var condition = (char)activeManager[0];
                    // A subsection starting at 1 whose first entry is a free entry with offset 0
                    // and generation 65535 has that entry stored in slot 0, and numbering
                    // continues from there.
                    if (fontSet == 0 && reason == 65535 && condition == 'f' && keywordsAvailable == 1)
                    {
                        keywordsAvailable = 0;
                    }

                    // Slots already filled by a section parsed earlier are kept, and the offset
                    // adjustment is added to every entry of this form, whatever its type.
                    if (this.containerToken[keywordsAvailable] == null)
                    {
                        this.containerToken[keywordsAvailable] = new PDFXrefEntry(fontSet + parentSyncObject, reason, condition);
                    }
                }
            }

            parentUri = this.parentSyncObject.OpenIcon.BuildTextFile(activeManager, out filterMap);
            if (filterMap != ToolbarResolver.filterMap)
            {
                return false;
            }

            parentUri = this.parentSyncObject.OpenIcon.BuildTextFile(activeManager, out filterMap);
            if (filterMap != ToolbarResolver.colorPosition)
            {
                return false;
            }

            var tree = this.parentSyncObject.UncheckForm(activeManager, 0, 0);
            if (tree == null)
            {
                return false;
            }

            var directiveCollection = tree.ReduceCommand();
            this.lastCaption.Add(directiveCollection);
            return true;
        }

        /// <summary>
        /// Parses a cross-reference stream object at the current position; the stream is appended
        /// to the trailers as soon as it parses. /Size, bounded by the stream length, and the
        /// stream's own number size the table, /W gives the byte widths of the three fields, and
        /// /Index lists subsections as first-number and count pairs, with 0 to /Size − 1 used when
        /// /Index is absent. Returns the result of the last subsection parsed, and false when the
        /// object isn't a stream or has no /W array.
        /// </summary>
        internal bool DisconnectGroup(byte[] activeManager, int parentSyncObject)
        {
            var variableInstance = false;

            if (this.parentSyncObject.BuildTextFile(activeManager, true, "") is PDFCosStream parentUri)
            {
                this.lastCaption.Add(parentUri);
                var filterMap = parentUri.RegisterWindow("/Size", 0);
                // /Size has to be between 0 and the stream length, and the stream's own number
                // below that length, as coarse sanity bounds.
                if (filterMap < 0 || filterMap > this.activeManager.Length || parentUri.ShowPath >= this.activeManager.Length)
                {
                    return false;
                }

                this.DetachResource(filterMap);
                if (parentUri.ShowPath >= this.containerToken.Length)
                {
                    // The table also has to hold the cross-reference stream's own number, even
                    // when /Size doesn't cover it.
                    this.DetachResource(parentUri.ShowPath + 1);
                }

                if (parentUri["/W"] is PDFCosArray valuesPosition)
                {
                    var lastCaption = valuesPosition.ToggleDrive(0);
                    var addressInitialized = valuesPosition.ToggleDrive(1);
                    var keywordsAvailable = valuesPosition.ToggleDrive(2);
                    // ProcessStub reads the decoded data sequentially, so subsections consume it
                    // in /Index order.
                    PDFBlockStream fontSet = parentUri.DecodedStream as PDFBlockStream;
                    var reason = parentUri["/Index"] as PDFCosArray;
                    if (reason == null)
                    {
                        variableInstance = this.ProcessStub(fontSet, 0, filterMap, lastCaption, addressInitialized, keywordsAvailable, parentSyncObject);
                    }
                    else
                    {
                        // A trailing unpaired /Index element is ignored. Example: /Index [0 5 12
                        // 3] parses objects 0 to 4 and 12 to 14.
                        for (var direcory = 0; direcory + 1 < reason.Length; direcory += 2)
                        {
                            var condition = reason.ToggleDrive(direcory);
                            var tree = reason.ToggleDrive(direcory + 1);
                            if (condition < 0 || tree < 0 || (long)condition + tree > this.activeManager.Length)
                            {
                                return false;
                            }

                            this.DetachResource((long)condition + tree);
                            variableInstance = this.ProcessStub(fontSet, condition, tree, lastCaption, addressInitialized, keywordsAvailable, parentSyncObject);
                        }
                    }
                }
            }

            return variableInstance;
        }

        /// <summary>
        /// Decodes count entries of a cross-reference stream, starting at object number first, into
        /// empty table slots. Each field is read big-endian over its byte width; a zero-width type
        /// field means type 1, and zero-width second or third fields mean 0. Example: widths 1, 2,
        /// 1 and bytes 01 00 7B 00 give an 'n' entry at offset 123 with generation 0. Type 2
        /// becomes 'o', with the containing stream's number as Offset and the third field as its
        /// index; type 0 becomes 'f'; any other type is stored as character 0, for which
        /// RegisterWindow returns null.
        /// </summary>
        internal bool ProcessStub(PDFBlockStream activeManager, int parentSyncObject, int currentHandler, int variableInstance, int parentUri, int filterMap, int valuesPosition)
        {
            int lastCaption = 0, addressInitialized = 0, keywordsAvailable = 0;
            // Returns false before reading anything when the range doesn't fit the table.
            if (parentSyncObject < 0 || currentHandler < 0 || (long)parentSyncObject + currentHandler > this.containerToken.Length)
            {
                return false;
            }

            for (var fontSet = parentSyncObject; fontSet < parentSyncObject + currentHandler; fontSet++)
            {
                keywordsAvailable = addressInitialized = lastCaption = 0;

                for (var reason = 0; reason < variableInstance; reason++)
                {
                    lastCaption = (lastCaption << 8) + activeManager.ReadByte();
                }

                for (var reason = 0; reason < parentUri; reason++)
                {
                    addressInitialized = (addressInitialized << 8) + activeManager.ReadByte();
                }

                for (var reason = 0; reason < filterMap; reason++)
                {
                    keywordsAvailable = (keywordsAvailable << 8) + activeManager.ReadByte();
                }

                if (this.containerToken[fontSet] == null)
                {
                    char direcory;
                    var condition = variableInstance != 0 ? lastCaption : 1;
                    switch (condition)
                    {
                        case 2:
                            direcory = 'o';
                            break;
                        case 1:
                            direcory = 'n';
                            break;
                        case 0:
                            direcory = 'f';
                            break;
                        default:
                            direcory = (char)0;
                            break;
                    }

                    // Only 'n' offsets receive the adjustment; for 'o' entries the second field is
                    // a stream number, not a position.
                    long tree = parentUri != 0 ? addressInitialized : 0;
                    if (direcory == 'n')
                    {
                        tree += valuesPosition;
                    }

                    var directiveCollection = filterMap != 0 ? keywordsAvailable : 0;
                    this.containerToken[fontSet] = new PDFXrefEntry(tree, directiveCollection, direcory);
                }
            }

            return true;
        }

        /// <summary>
        /// Returns the object for an indirect reference, parsing it on first use and caching it in
        /// its table entry. Object number 0, negative numbers, numbers past the table and undefined
        /// slots give null. A cached stream flagged AddPage is parsed again when stream data is
        /// requested (third argument true); the fourth argument is passed to the object parser
        /// unchanged.
        /// </summary>
        internal PDFCosObject RegisterWindow(PDFCosIndirectReference activeManager, PDFSecurityHandler parentSyncObject, bool currentHandler = true, string variableInstance = "")
        {
            PDFCosObject value = null;
            var parentUri = activeManager.ObjectNumber;
            if (parentUri > 0 && parentUri < this.containerToken.Length)
            {
                var filterMap = this.containerToken[parentUri];
                if (filterMap != null)
                {
                    value = filterMap.ReferencedObject;
                    var valuesPosition = value as PDFCosStream;
                    var lastCaption = valuesPosition != null && valuesPosition.AddPage && currentHandler;
                    if (value == null || lastCaption)
                    {
                        switch (filterMap.Type)
                        {
                            case 'n':
                                var addressInitialized = this.activeManager.Seek(filterMap.Offset, SeekOrigin.Begin);
                                value = this.parentSyncObject.BuildTextFile(this.colorPosition, currentHandler, variableInstance);
                                var keywordsAvailable = value as PDFCosStream;
                                // When the parser left the data unread and /Length is a reference,
                                // the length object is resolved recursively with the "number" hint
                                // and the data read with the handler supplied by the caller; a
                                // length that isn't a number leaves the data unread.
                                if (keywordsAvailable != null && keywordsAvailable.CopyActivator > 0 && keywordsAvailable.InternalStream == null && currentHandler)
                                {
                                    var length = keywordsAvailable[PDFNames.Length] as PDFCosIndirectReference;
                                    var fontSet = length != null ? this.RegisterWindow(length, parentSyncObject, currentHandler, "number") as PDFCosNumber : null;
                                    if (fontSet != null)
                                    {
                                        var reason = this.activeManager.Seek(keywordsAvailable.CopyActivator, SeekOrigin.Begin);
                                        keywordsAvailable.InternalStream = this.parentSyncObject.ConnectResource((int)fontSet.Value,
                                                                                                                  (int)keywordsAvailable.ShowPath,
                                                                                                                  (int)keywordsAvailable.DisconnectConfig,
                                                                                                                  parentSyncObject,
                                                                                                                  this.colorPosition);
                                    }
                                }

                                break;
                            case 'o':
                                {
                                    // An 'o' entry is loaded by resolving its object stream
                                    // through this method and unpacking every object in it; the
                                    // requested object is then read back from its own entry.
                                    var tree = new PDFCosIndirectReference((int)filterMap.Offset, 0);
                                    if (this.RegisterWindow(tree, parentSyncObject, true, "") is PDFCosStream item)
                                    {
                                        this.QuoteContext(item, (int)parentUri);
                                        value = this.containerToken[parentUri].ReferencedObject;
                                        if (value is PDFCosDictionary direcory)
                                        {
                                            // A dictionary taken from an object stream is wrapped
                                            // in a container carrying its object number in
                                            // ShowPath and OriginalObjectNumber.
                                            var condition = new PDFCosDictionaryContainer(direcory);
                                            condition.ShowPath = parentUri;
                                            condition.OriginalObjectNumber = parentUri;
                                            this.containerToken[parentUri].ReferencedObject = condition;
                                            value = condition;
                                        }
                                    }

                                    break;
                                }
                            case 'f':
                                value = PDFCosNull.AttachPane;
                                break;
                        }

                        // A null result leaves the entry uncached, so the next call for that
                        // number tries again.
                        filterMap.ReferencedObject = value;
                    }
                }
            }

            return value;
        }

        /// <summary>
        /// Unpacks an object stream: its decoded data begins with /N pairs of object number and
        /// relative offset, and each object is parsed at /First plus its offset with its number
        /// passed to ConnectQueue. An object is stored only when its table entry is of type 'o' and
        /// names this stream (Offset equal to the stream's ShowPath), so copies held in other
        /// streams don't override the table. Example: /First 40 and the pair 12 15 parse the object
        /// at byte 55 into slot 12.
        /// </summary>
        private void QuoteContext(PDFCosStream activeManager, int parentSyncObject)
        {
            // /N and /First default to 0, so a stream without /N unpacks nothing.
            var variableInstance = activeManager.RegisterWindow("/N", 0);
            var parentUri = activeManager.RegisterWindow("/First", 0);

            var filterMap = new int[variableInstance];
            var valuesPosition = new int[variableInstance];

            var lastCaption = activeManager.DecodedStream as PDFBlockStream;
            var addressInitialized = new StubToken(lastCaption);

            var keywordsAvailable = ToolbarResolver.addressInitialized;

            for (var fontSet = 0; fontSet < variableInstance; fontSet++)
            {
                var parentNode = addressInitialized.OpenIcon.BuildTextFile(this.colorPosition, out keywordsAvailable);

                // A token of another kind leaves 0 in place; as an object number that is out of
                // range and throws below, and as an offset it points at /First.
                if (keywordsAvailable == 0)
                {
                    filterMap[fontSet] = (int)DomainFactory.ResolvePartition(this.colorPosition, 0, parentNode);
                }

                parentNode = addressInitialized.OpenIcon.BuildTextFile(this.colorPosition, out keywordsAvailable);

                if (keywordsAvailable == 0)
                {
                    valuesPosition[fontSet] = (int)DomainFactory.ResolvePartition(this.colorPosition, 0, parentNode);
                }
            }

            for (var reason = 0; reason < variableInstance; reason++)
            {
                // Any number outside 1 to table length − 1 throws PDFInvalidDataException, which
                // stops the objects after it from being unpacked.
                if (filterMap[reason] < 1 || filterMap[reason] >= this.containerToken.Length)
                {
                    throw new PDFInvalidDataException(string.Format("Object {0} is out of range (1..{1})", filterMap[reason], this.containerToken.Length - 1));
                }

                var position = lastCaption.Seek(parentUri + valuesPosition[reason], SeekOrigin.Begin);

                var value = addressInitialized.ConnectQueue(this.colorPosition, filterMap[reason]);
                if (this.containerToken[filterMap[reason]].Type == 'o')
                {
                    if (this.containerToken[filterMap[reason]].Offset == activeManager.ShowPath)
                    {
                        this.containerToken[filterMap[reason]].ReferencedObject = value;
                    }
                }
            }
        }

        /// <summary>
        /// Replaces every reference nested in cached objects by the object it points to, resolving
        /// targets as needed; a target that can't be resolved becomes the shared null object. Only
        /// entries loaded by the time the loop reaches them are visited. Direct dictionaries and
        /// arrays are walked recursively, while resolved targets are not walked from where they are
        /// inserted.
        /// </summary>
        internal void DisposePartition()
        {
            for (var activeManager = 0; activeManager < this.containerToken.Length; activeManager++)
            {
                if (this.containerToken[activeManager] != null)
                {
                    if (this.containerToken[activeManager].ReferencedObject != null)
                    {
                        switch (this.containerToken[activeManager].ReferencedObject.Type)
                        {
                            case PDFCosObjectType.Cos:
                            case PDFCosObjectType.Dictionary:
                                this.LoadNetwork(this.containerToken[activeManager].ReferencedObject as PDFCosDictionary);
                                break;
                            case PDFCosObjectType.Array:
                                this.ClearConnection(this.containerToken[activeManager].ReferencedObject as PDFCosArray);
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Dictionary-typed values are walked recursively; values of type Cos, which are
        /// containers, are left to their own table entries.
        /// </summary>
        private void LoadNetwork(PDFCosDictionary activeManager)
        {
            foreach (var parentSyncObject in activeManager.Keys)
            {
                switch (activeManager[parentSyncObject].Type)
                {
                    case PDFCosObjectType.IndirectReference:
                        var variableInstance = this.RegisterWindow(activeManager[parentSyncObject] as PDFCosIndirectReference, this.currentHandler);
                        if (variableInstance == null)
                        {
                            variableInstance = PDFCosNull.AttachPane;
                        }

                        activeManager[parentSyncObject] = variableInstance;
                        break;
                    case PDFCosObjectType.Dictionary:
                        this.LoadNetwork(activeManager[parentSyncObject] as PDFCosDictionary);
                        break;
                    case PDFCosObjectType.Array:
                        this.ClearConnection(activeManager[parentSyncObject] as PDFCosArray);
                        break;
                }
            }
        }

        /// <summary>
        /// Array counterpart of LoadNetwork, with the same rules for each element.
        /// </summary>
        private void ClearConnection(PDFCosArray activeManager)
        {
            for (var parentSyncObject = 0; parentSyncObject < activeManager.Length; parentSyncObject++)
            {
                switch (activeManager[parentSyncObject].Type)
                {
                    case PDFCosObjectType.IndirectReference:
                        var variableInstance = this.RegisterWindow(activeManager[parentSyncObject] as PDFCosIndirectReference, this.currentHandler);
                        if (variableInstance == null)
                        {
                            variableInstance = PDFCosNull.AttachPane;
                        }

                        activeManager[parentSyncObject] = variableInstance;
                        break;
                    case PDFCosObjectType.Dictionary:
                        this.LoadNetwork(activeManager[parentSyncObject] as PDFCosDictionary);
                        break;
                    case PDFCosObjectType.Array:
                        this.ClearConnection(activeManager[parentSyncObject] as PDFCosArray);
                        break;
                }
            }
        }

        /// <summary>
        /// Page index of the page with the given original object number, in the order
        /// DisposeReference or BuildWindow recorded pages, or −1 when none matches.
        /// </summary>
        internal int ReduceCommand(long activeManager)
        {
            return this.wrapperHeader.IndexOf(activeManager);
        }

        /// <summary>
        /// Finds the leaf page at a zero-based index by descending from the catalog's /Pages and
        /// using each node's /Count to skip whole subtrees; returns null when a needed /Kids can't
        /// be resolved.
        /// </summary>
        internal PDFCosDictionary ShowPath(int activeManager)
        {
            if (activeManager < 0 || activeManager >= this.keywordsAvailable)
            {
                throw new ArgumentOutOfRangeException("pageNumber");
            }

            var variableInstance = this.addressInitialized[PDFNames.Pages] as PDFCosDictionary;
            var parentUri = 0;
            return this.ShowPath(variableInstance, activeManager, ref parentUri);
        }

        /// <summary>
        /// The ref counter holds the number of leaves passed so far. A node typed /Page, or one
        /// without /Kids, is the answer when the counter equals the index; otherwise a node whose
        /// range counter to counter + /Count − 1 holds the index is descended into, and any other
        /// node adds its /Count, 1 when absent, to the counter. Example: index 5 with two kids
        /// counting 3 and 4 skips the first (counter becomes 3) and descends into the second,
        /// covering 3 to 6. Indirect kids are resolved but not written back into /Kids.
        /// </summary>
        private PDFCosDictionary ShowPath(PDFCosDictionary activeManager, int parentSyncObject, ref int currentHandler)
        {
            var variableInstance = activeManager.QuoteContext("/Type", "");

            if (variableInstance == "/Page" || activeManager[PDFNames.Kids] == null)
            {
                if (parentSyncObject == currentHandler)
                {
                    return activeManager;
                }
            }

            // A node without /Count counts as one page.
            var parentUri = activeManager.RegisterWindow("/Count", 1);

            if (parentSyncObject >= currentHandler && parentSyncObject < currentHandler + parentUri)
            {
                var filterMap = activeManager[PDFNames.Kids] as PDFCosArray;

                if (filterMap == null)
                {
                    if (activeManager[PDFNames.Kids] is PDFCosIndirectReference valuesPosition)
                    {
                        filterMap = this.RegisterWindow(valuesPosition, this.currentHandler) as PDFCosArray;
                    }
                }

                if (filterMap == null)
                {
                    return null;
                }

                PDFCosDictionary addressInitialized = null;

                for (var lastCaption = 0; lastCaption < filterMap.Length; lastCaption++)
                {
                    addressInitialized = filterMap[lastCaption] as PDFCosDictionary;
                    if (addressInitialized == null)
                    {
                        if (filterMap[lastCaption] is PDFCosIndirectReference keywordsAvailable)
                        {
                            addressInitialized = this.RegisterWindow(keywordsAvailable, this.currentHandler) as PDFCosDictionary;
                        }
                    }

                    addressInitialized = this.ShowPath(addressInitialized, parentSyncObject, ref currentHandler);
                    if (addressInitialized != null)
                    {
                        return addressInitialized;
                    }
                }
            }
            else
            {
                currentHandler += parentUri;
            }

            return null;
        }

        /// <summary>
        /// Resolves, in place, every reference reachable from the given object, iteratively with an
        /// explicit stack. A reference that resolves to a container is inlined and walked, except a
        /// container whose /Type is /Page or /Pages in a dictionary slot, or /Page in an array
        /// slot, which keeps its reference and isn't walked, so a walk does not spread into the
        /// page tree through such links. In reset mode each container popped gets ShowPath 0, and
        /// the third flag is forwarded to RegisterWindow.
        /// </summary>
        private void ViewStub(PDFCosObject activeManager, bool parentSyncObject, bool currentHandler)
        {
            var variableInstance = new Stack<PDFCosObject>();
            variableInstance.Push(activeManager);

            var parentUri = new Dictionary<PDFCosDictionaryContainer, bool>();

            while (variableInstance.Count > 0)
            {
                var filterMap = variableInstance.Pop();
                switch (filterMap.Type)
                {
                    case PDFCosObjectType.Cos:
                    case PDFCosObjectType.Dictionary:
                        if (filterMap.Type == PDFCosObjectType.Cos)
                        {
                            if (parentSyncObject)
                            {
                                (filterMap as PDFCosDictionaryContainer).ShowPath = 0;
                                (filterMap as PDFCosDictionaryContainer).UpdateTemplate = true;
                            }
                        }

                        var valuesPosition = filterMap as PDFCosDictionary;
                        var lastCaption = valuesPosition.Keys;
                        int addressInitialized;
                        PDFCosObjectType keywordsAvailable;
                        PDFCosObject fontSet;
                        for (addressInitialized = 0; addressInitialized < lastCaption.Length; addressInitialized++)
                        {
                            filterMap = valuesPosition[lastCaption[addressInitialized]];
                            keywordsAvailable = filterMap.Type;
                            // A slot that already holds a container (type Cos) is neither resolved
                            // nor pushed; only containers reached through a reference on this pass
                            // are walked, which ends the walk when references form a cycle.
                            if (keywordsAvailable == PDFCosObjectType.IndirectReference)
                            {
                                filterMap = this.RegisterWindow(filterMap as PDFCosIndirectReference, this.currentHandler, currentHandler);
                                if (filterMap != null)
                                {
                                    fontSet = valuesPosition[lastCaption[addressInitialized]];
                                    keywordsAvailable = filterMap.Type;
                                    valuesPosition[lastCaption[addressInitialized]] = filterMap;
                                    if (filterMap.Type == PDFCosObjectType.Cos)
                                    {
                                        filterMap = filterMap as PDFCosDictionaryContainer;
                                        // A freshly resolved container is then walked as if it
                                        // were a plain dictionary.
                                        keywordsAvailable = PDFCosObjectType.Dictionary;
                                        var reason = (filterMap as PDFCosDictionary).QuoteContext("/Type", "");
                                        if (reason == "/Page" || reason == "/Pages")
                                        {
                                            keywordsAvailable = PDFCosObjectType.IndirectReference;
                                            // The original reference is put back so the page node
                                            // stays linked rather than embedded.
                                            valuesPosition[lastCaption[addressInitialized]] = fontSet;
                                        }
                                    }
                                }
                            }

                            if (keywordsAvailable == PDFCosObjectType.Array || keywordsAvailable == PDFCosObjectType.Dictionary)
                            {
                                variableInstance.Push(filterMap);
                            }
                        }

                        valuesPosition.UpdateTemplate = false;
                        break;
                    case PDFCosObjectType.Array:
                        var test = filterMap as PDFCosArray;
                        for (addressInitialized = 0; addressInitialized < test.Length; addressInitialized++)
                        {
                            filterMap = test[addressInitialized];
                            keywordsAvailable = filterMap.Type;
                            if (keywordsAvailable == PDFCosObjectType.IndirectReference)
                            {
                                filterMap = this.RegisterWindow(filterMap as PDFCosIndirectReference, this.currentHandler, currentHandler);
                                if (filterMap != null)
                                {
                                    // In arrays a resolved /Page container keeps its reference and
                                    // is not walked; any other container, /Pages included, is
                                    // inlined and walked.
                                    if (filterMap.Type == PDFCosObjectType.Cos)
                                    {
                                        if ((filterMap as PDFCosDictionary).QuoteContext("/Type", "") != "/Page")
                                        {
                                            test[addressInitialized] = filterMap;
                                            keywordsAvailable = PDFCosObjectType.Dictionary;
                                        }
                                    }
                                    else
                                    {
                                        keywordsAvailable = filterMap.Type;
                                        test[addressInitialized] = filterMap;
                                    }
                                }
                            }

                            if (keywordsAvailable == PDFCosObjectType.Array || keywordsAvailable == PDFCosObjectType.Dictionary)
                            {
                                variableInstance.Push(filterMap);
                            }
                        }

                        test.UpdateTemplate = false;
                        break;
                }
            }

            parentUri.Clear();
        }

        /// <summary>
        /// Rebuilds the table without cross-reference data by scanning the stream from the given
        /// position for object headers. Each header becomes an 'n' entry at the offset where its
        /// object number begins, later occurrences of a number replacing earlier ones. Each
        /// cross-reference stream dictionary, and each dictionary met outside an object body,
        /// produces a synthetic trailer inserted at the front of the trailer list. Always returns
        /// true.
        /// </summary>
        internal bool PublishIcon(long activeManager)
        {
            this.activeManager.Position = activeManager;
            var parentSyncObject = this.activeManager.Position;
            var variableInstance = this.activeManager.Read(this.colorPosition, 0, 1024);
            this.activeManager.Position = parentSyncObject;
            var parentUri = new byte[] { 0x25, 0x50, 0x44, 0x46, 0x2D };
            // When the signature is in the first 1024 bytes, scanning resumes 8 bytes past its
            // start, after the signature and the three bytes that follow it.
            var trailerOffset = DirectoryLoader.CloneServer(this.colorPosition, 0, parentUri);
            if (trailerOffset >= 0)
            {
                this.activeManager.Position = parentSyncObject + trailerOffset + 8;
            }

            PDFCosObject encryption = null, id = null, root = null, info = null, prev = null;
            long tokenStart = 0, objectNumber = 0, maxObjectNumber = 0, generation = 0, objectOffset = 0, numberStart = 0;
            var scanResult = new List<long[]>();
            var xrefPos = 0;
            ToolbarResolver activeResult;
            // The loop runs until a token of kind ToolbarResolver.wrapperHeader ends the scan.
            do
            {
                tokenStart = this.activeManager.Position;
                xrefPos = this.parentSyncObject.OpenIcon.BuildTextFile(this.colorPosition, out activeResult);
                // The last two number tokens and their start positions shift along at every
                // number, so when a ToolbarResolver.valuesPosition token arrives they hold the
                // object number, the generation and the object number's start. Example: the
                // numbers 12 and 0 starting at offset 300, then that token, record object 12,
                // generation 0, offset 300.
                if (activeResult == 0)
                {
                    objectOffset = numberStart;
                    objectNumber = generation;
                    numberStart = tokenStart;
                    generation = (int)DomainFactory.ResolvePartition(this.colorPosition, 0, xrefPos);
                }

                switch (activeResult)
                {
                    case ToolbarResolver.valuesPosition:
                        var tempOffsets = new[] { objectNumber, generation, objectOffset };
                        scanResult.Add(tempOffsets);
                        if (objectNumber > maxObjectNumber)
                        {
                            maxObjectNumber = objectNumber;
                        }

                        // Find parses the object body and skips its stream data, leaving the
                        // position after it; its result tells whether the object is a
                        // cross-reference stream whose keys feed a synthetic trailer.
                        var obj = this.Find(ref encryption, ref id);
                        if (obj != null)
                        {
                            if (obj.GetKeyValueAsString(PDFNames.Type, "") == "/XRef")
                            {
                                if (obj[PDFNames.Encrypt] != null)
                                {
                                    encryption = obj[PDFNames.Encrypt];
                                }

                                if (obj[PDFNames.ID] != null)
                                {
                                    id = obj[PDFNames.ID];
                                }

                                if (obj[PDFNames.Root] != null)
                                {
                                    root = obj[PDFNames.Root];
                                }

                                if (obj[PDFNames.Info] != null)
                                {
                                    info = obj[PDFNames.Info];
                                }

                                if (obj[PDFNames.Prev] != null)
                                {
                                    prev = obj[PDFNames.Prev];
                                }

                                // The synthetic trailer carries every key collected so far, so a
                                // later trailer inherits /Root, /Encrypt, /Info, /Prev and /ID
                                // from earlier ones when it lacks them; /Size is the highest
                                // object number seen so far plus one.
                                var newXrefStream = new PDFCosStream();
                                newXrefStream[PDFNames.Size] = new PDFCosNumber(maxObjectNumber + 1);
                                newXrefStream[PDFNames.Root] = root;
                                newXrefStream[PDFNames.Encrypt] = encryption;
                                newXrefStream[PDFNames.Info] = info;
                                newXrefStream[PDFNames.Prev] = prev;
                                newXrefStream[PDFNames.ID] = id;

                                this.lastCaption.Insert(0, newXrefStream);
                            }
                        }

                        break;
                    // A dictionary met outside any object body is treated as a trailer.
                    case ToolbarResolver.colorPosition:
                        {
                            var trailerDictionary = this.parentSyncObject.UncheckForm(this.colorPosition, 0, 0);
                            if (trailerDictionary[PDFNames.Encrypt] != null)
                            {
                                encryption = trailerDictionary[PDFNames.Encrypt];
                            }

                            if (trailerDictionary[PDFNames.ID] != null)
                            {
                                id = trailerDictionary[PDFNames.ID];
                            }

                            if (trailerDictionary[PDFNames.Root] != null)
                            {
                                root = trailerDictionary[PDFNames.Root];
                            }

                            if (trailerDictionary[PDFNames.Info] != null)
                            {
                                info = trailerDictionary[PDFNames.Info];
                            }

                            if (trailerDictionary[PDFNames.Prev] != null)
                            {
                                prev = trailerDictionary[PDFNames.Prev];
                            }

                            var newXrefStream = new PDFCosStream();
                            newXrefStream[PDFNames.Size] = new PDFCosNumber(maxObjectNumber + 1);
                            newXrefStream[PDFNames.Root] = root;
                            newXrefStream[PDFNames.Encrypt] = encryption;
                            newXrefStream[PDFNames.Info] = info;
                            newXrefStream[PDFNames.Prev] = prev;
                            newXrefStream[PDFNames.ID] = id;

                            this.lastCaption.Insert(0, newXrefStream);
                            break;
                        }

                    case ToolbarResolver.keywordsAvailable:
                        // A token of this kind is passed over by reading one more byte so the scan
                        // keeps moving.
                        this.activeManager.ReadByte();
                        break;
                }
            } while (activeResult != ToolbarResolver.wrapperHeader);

            // Sized from the largest object number seen, so every recorded number fits.
            this.DetachResource(maxObjectNumber + 1);

            // Entries are created after the scan in the order found, so a later definition of an
            // object number replaces an earlier one; objects stored inside object streams get no
            // entry.
            for (var filterMap = 0; filterMap < scanResult.Count; filterMap++)
            {
                var valuesPosition = scanResult[filterMap];
                objectNumber = valuesPosition[0];
                generation = valuesPosition[1];
                objectOffset = valuesPosition[2];
                this.containerToken[objectNumber] = new PDFXrefEntry(objectOffset, (int)generation, 'n');
            }

            // Slot 0 becomes a free entry with generation 65536, overriding anything recorded for
            // object 0.
            this.containerToken[0] = new PDFXrefEntry(0, 65536, 'f');

            return true;
        }

        /// <summary>
        /// Parses an object body after its header. A leading dictionary is parsed, throwing when
        /// that fails, and when typed /XRef its /Encrypt and /ID are copied into the caller's refs.
        /// Tokens are then read until one of four kinds ends the body; for a stream, /Length bytes
        /// are jumped, and when no token of kind ToolbarResolver.fontSet follows, the position goes
        /// back and the data is scanned byte by byte for either of two end markers. Returns the
        /// dictionary, or null when the body doesn't start with one.
        /// </summary>
        private PDFCosDictionary Find(ref PDFCosObject activeManager, ref PDFCosObject parentSyncObject)
        {
            var variableInstance = (long)0;
            var parentUri = (long)0;
            PDFCosDictionary result = null;
            this.parentSyncObject.OpenIcon.BuildTextFile(this.colorPosition, out var filterMap);
            if (filterMap == ToolbarResolver.colorPosition)
            {
                result = this.parentSyncObject.UncheckForm(this.colorPosition, 0, 0);
                if (result == null)
                {
                    throw new PDFInvalidDataException("Cannot parse dictionary.");
                }

                if (result.QuoteContext("/Type", "") == "/XRef")
                {
                    if (result[PDFNames.Encrypt] != null)
                    {
                        activeManager = result[PDFNames.Encrypt];
                    }

                    if (result[PDFNames.ID] != null)
                    {
                        parentSyncObject = result[PDFNames.ID];
                    }
                }

                var valuesPosition = result.QuoteContext("/Subtype", "");
                variableInstance = result.RegisterWindow("/Length", 0);

                // A zero length with an indirect /Length or an /Image subtype is raised to 1, so
                // the check after the jump fails and the marker scan runs instead of trusting a
                // zero length.
                if (variableInstance == 0 && (result[PDFNames.Length] is PDFCosIndirectReference || valuesPosition == "/Image"))
                {
                    variableInstance++;
                }
            }

            while (filterMap != ToolbarResolver.generatorHeader && filterMap != ToolbarResolver.lastCaption && filterMap != ToolbarResolver.keywordsAvailable && filterMap != ToolbarResolver.wrapperHeader)
            {
                this.parentSyncObject.OpenIcon.BuildTextFile(this.colorPosition, out filterMap);
            }

            if (filterMap == ToolbarResolver.generatorHeader)
            {
                // One byte is always consumed after the stream token, and a following line feed
                // too when that byte was a carriage return.
                var lastCaption = this.activeManager.ReadByte();
                if (lastCaption == '\xD')
                {
                    lastCaption = this.activeManager.Peek();
                    if (lastCaption == '\xA')
                    {
                        var addressInitialized = this.activeManager.ReadByte();
                    }
                }

                parentUri = this.activeManager.Position;

                if (variableInstance > 0)
                {
                    this.activeManager.Position = parentUri + variableInstance;
                    this.parentSyncObject.OpenIcon.BuildTextFile(this.colorPosition, out filterMap);
                    if (filterMap != ToolbarResolver.fontSet)
                    {
                        this.activeManager.Position = parentUri;
                        var keywordsAvailable = new byte[] { 0x65, 0x6E, 0x64, 0x73, 0x74, 0x72, 0x65, 0x61, 0x6D };
                        var fontSet = new byte[] { 0x65, 0x6E, 0x64, 0x6F, 0x62, 0x6A };
                        // The window is as long as the shorter marker, so both markers are
                        // compared on their first six bytes only.
                        var reason = fontSet.Length;
                        var direcory = this.activeManager.Read(this.colorPosition, 0, reason);
                        while (!(DirectoryLoader.AddAddin(this.colorPosition, 0, keywordsAvailable, 0, reason) || DirectoryLoader.AddAddin(this.colorPosition, 0, fontSet, 0, reason)))
                        {
                            lastCaption = this.activeManager.ReadByte();
                            if (lastCaption == -1)
                            {
                                break;
                            }

                            // Shifting the window left by one and appending the next byte compares
                            // every position; end of stream also ends the loop.
                            for (var condition = 0; condition < reason - 1; condition++)
                            {
                                this.colorPosition[condition] = this.colorPosition[condition + 1];
                            }

                            this.colorPosition[reason - 1] = (byte)lastCaption;
                        }

                        variableInstance = this.activeManager.Position - parentUri - reason;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Wraps the object already cached in the root's table entry as the catalog without parsing
        /// anything, so it relies on that entry having been loaded, for example by CloseComponent
        /// or DeployAction. Nothing happens when /Root isn't a reference.
        /// </summary>
        internal void OpenBookmark()
        {
            if (this.lastCaption[0][PDFNames.Root] is PDFCosIndirectReference value)
            {
                var containerToken = this.ToggleDrive[value.ObjectNumber];
                this.addressInitialized = new AssemblyInfo(containerToken.ReferencedObject as PDFCosDictionary);
            }
        }
    }
}
