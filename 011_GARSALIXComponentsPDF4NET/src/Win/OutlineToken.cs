/*
 * Reads a PDF document from a stream. It locates the cross-reference data through the startxref
 * offset and the Prev and XRefStm chain, or rebuilds that data by scanning the file for object
 * headers. It keeps one entry per object number, and each entry also caches the parsed object, so
 * ChangeOptions can resolve an indirect reference on demand. Higher-level methods load the
 * catalog, security handler, page tree, optional content, form, names and outline data by
 * resolving references and writing the results back into their parent dictionaries. Calls depend
 * on order: the first trailer, the catalog and the page count that DetachIcon, SaveOptions and
 * ConnectQueue store are read by later methods. All reads share one positioned stream and one
 * scratch buffer.
 */
namespace GARSALIX.Components.PDF4NET.Win {
    using System;
    using System.Collections.Generic;
    using GARSALIX.Components.PDF4NET.Core;
    using GARSALIX.Components.PDF4NET.Core.Cos;
    using GARSALIX.Components.PDF4NET.Core.Exceptions;
    using GARSALIX.Components.PDF4NET.Core.Security;

    /// <summary>
    /// Methods that read from the file seek the shared StreamHelper before reading, so no method
    /// relies on where an earlier call left the position, except the token loops that continue from
    /// their own last read.
    /// </summary>
    internal class OutlineToken {
        /// <summary>
        /// Wraps the caller's stream; every seek and read goes through it, and its Length bounds
        /// object counts in IsValidObjectRange and entry offsets in DetachIcon.
        /// </summary>
        private StreamHelper cancelToken;
        /// <summary>
        /// Object parser over the same StreamHelper: its PrintDatabase member returns one token at
        /// a time, BuildImage parses a whole object at the current position, and BuildMenu hands it
        /// the security handler through SortIcon.
        /// </summary>
        private DialogSite firstWrapper;
        /// <summary>
        /// Security handler passed to every ChangeOptions call; it starts as a SolutionEditor
        /// before the Encrypt dictionary is read and is replaced by the handler the standard
        /// security factory returns.
        /// </summary>
        private PDFSecurityHandler containerSet;
        /// <summary>
        /// Three bytes that follow the header signature, read by SplitTextFile and exposed through
        /// DetachControl.
        /// </summary>
        private string reasonInstance;
        /// <summary>
        /// Offset found after startxref by ProcessTextFile; -1 when none was found.
        /// </summary>
        private long messageToken;
        /// <summary>
        /// Set to true by DeployRegistry once a cross-reference stream, rather than a classic
        /// table, has been parsed; exposed through ReplaceFunction.
        /// </summary>
        private bool activeSyncObject;
        /// <summary>
        /// One trailer per cross-reference section. ChangeFile appends in parse order, so index 0
        /// is the section startxref points to; DetachTreeNode inserts at 0, so there index 0 is the
        /// last trailer the scan found. Every read of Root, Encrypt, ID and Info uses index 0.
        /// </summary>
        private List<PDFCosStream> pathList;
        /// <summary>
        /// Catalog wrapper set by SaveOptions or JoinSolution; nearly every document-level method
        /// dereferences it, so one of those two has to run first.
        /// </summary>
        private NodeLayout childData;
        /// <summary>
        /// Optional content dictionary kept by CheckPartition; the catalog itself still holds
        /// whatever OCProperties value it had.
        /// </summary>
        private PDFCosDictionary address;
        /// <summary>
        /// Form dictionary kept by ViewAssistant; as with address, it is not written back into the
        /// catalog.
        /// </summary>
        private PDFCosDictionary activeData;
        private PDFCosDictionaryContainer timerCache;
        /// <summary>
        /// Cross-reference table indexed by object number. RebuildControl holds the entry type ('n'
        /// for an object at byte offset PrintDatabase, 'o' for an object inside the object stream
        /// numbered PrintDatabase, 'f' for free), and ReduceWindow caches the parsed object. Slots
        /// that no section lists stay null, and ProcessImage only ever grows the array.
        /// </summary>
        private MenuItemType[] valuesLength;
        /// <summary>
        /// Page objects gathered by the page tree walks; ViewNetwork clears it between
        /// ConnectEmulator and ReduceMenu, so afterwards it holds the leaf pages in tree order.
        /// </summary>
        private List<PDFCosObject> currentVersion;
        /// <summary>
        /// Original object numbers of leaf page nodes in the order ReduceMenu and UncheckBuilder
        /// reach them; SearchMenu maps an object number back to its position here.
        /// </summary>
        private List<long> firstNode;
        /// <summary>
        /// Page count taken from the root Pages Count by ConnectQueue; every page-index method
        /// rejects indices outside 0 to wrapperSet - 1, so with the default 0 they all throw until
        /// ConnectQueue has run.
        /// </summary>
        private int wrapperSet;
        /// <summary>
        /// Offsets of sections already parsed; ChangeFile adds each offset before parsing, so a
        /// Prev or XRefStm chain that points back to a visited offset stops instead of recursing
        /// forever.
        /// </summary>
        private HashSet<long> readXrefOffsets = new HashSet<long>();

        /// <summary>
        /// The helper and the parser share one underlying stream. valuesLength stays null until the
        /// first section is parsed, so ChangeOptions cannot be used before that.
        /// </summary>
        internal OutlineToken(System.IO.Stream cancelToken) {
            this.cancelToken = new StreamHelper(cancelToken);
            this.firstWrapper = new DialogSite(this.cancelToken);
            this.pathList = new List<PDFCosStream>();
            this.currentVersion = new List<PDFCosObject>();
            this.firstNode = new List<long>();
        }

        /// <summary>
        /// One megabyte scratch buffer reused for the header, token text and object parsing by
        /// nearly every method; callers read a token's value out of it right after each BuildImage,
        /// before the next read overwrites it.
        /// </summary>
        private byte[] valuesCache =
            new byte[1048576];

        /// <summary>
        /// Sets up decryption for the given password. The Encrypt dictionary is resolved while the
        /// default SolutionEditor handler is active, and CleanDisk then replaces the references
        /// inside it. The first string of the trailer ID array is used as the document ID, or null
        /// when there is no ID array. The resulting handler is stored in containerSet and given to
        /// the parser, so later object reads use it. Without an Encrypt reference, the default
        /// handler stays in place.
        /// </summary>
        internal void BuildMenu(string cancelToken) 
        {
            this.containerSet = new SolutionEditor();

            // Requires a parsed trailer at pathList[0]; an empty pathList throws here.
            PDFCosIndirectReference ref1 =
                this.pathList[0][PDFNames.Encrypt] as PDFCosIndirectReference;

            if (ref1 != null) {
                PDFCosDictionaryContainer container =
                    this.ChangeOptions(ref1, this.containerSet) as PDFCosDictionaryContainer;

                if (container != null) {
                    this.CleanDisk(container, false);
                    byte[] password = null;

                    PDFCosArray arr =
                        this.pathList[0][PDFNames.ID] as PDFCosArray;

                    // Only the first element of the ID array is used.
                    if (arr != null)
                        password = (arr[0] as PDFCosString).BinaryValue;

                    this.containerSet =
                        PDFStandardSecurityHandler.ViewEmulator(
                            container, password, cancelToken
                        );

                    // From here on, BuildImage and ReplaceComponent calls made by the parser see
                    // this handler.
                    this.firstWrapper.SortIcon = this.containerSet;
                }
            }
        }

        /// <summary>
        /// Reads the Encrypt data like BuildMenu, but through UncheckVector, which also returns the
        /// file key and the O, U, OE and UE values. The second argument picks the check that runs
        /// on the standard handler: 1 calls AllocateServer and 2 calls SplitClient, both with the
        /// file key and the O value. Any other value, or a document with no Encrypt reference or
        /// dictionary, returns true. The handler is kept in containerSet but is not assigned to the
        /// parser's SortIcon here.
        /// </summary>
        internal bool ResolveSelection(string cancelToken, int firstWrapper)
        {
            // Stays true unless one of the two numbered checks returns false.
            bool containerSet = true;

            this.containerSet = new SolutionEditor();

            var ref1 =
                this.pathList[0][PDFNames.Encrypt] as PDFCosIndirectReference;

            if (ref1 != null)
            {
                var container =
                    this.ChangeOptions(ref1, this.containerSet) as PDFCosDictionaryContainer;

                if (container != null)
                {
                    this.CleanDisk(container, false);
                    
                    var password =
                        ((this.pathList[0][PDFNames.ID] as PDFCosArray)[0] as PDFCosString
                        ).BinaryValue;

                    byte[] fileKey;
                    byte[] oValue;
                    byte[] uValue;
                    byte[] oeValue;
                    byte[] ueValue;

                    this.containerSet =
                        PDFStandardSecurityHandler.UncheckVector(
                            container, password, cancelToken,
                            out fileKey, out oValue,
                            out uValue, out oeValue,
                            out ueValue
                        );

                    switch (firstWrapper)
                    {
                        case 1:
                            containerSet =
                                (this.containerSet as PDFStandardSecurityHandler).
                                    AllocateServer(fileKey, oValue);
                            break;
                        case 2:
                            containerSet =
                                (this.containerSet as PDFStandardSecurityHandler).
                                    SplitClient(fileKey, oValue);
                            break;
                    }
                }
            }
            return containerSet;
        }
        
        /// <summary>
        /// Loads the catalog through the trailer's Root reference. It throws
        /// PDFInvalidDataException when there is no Root reference or when the reference does not
        /// resolve to a container. The catalog is then wrapped in a NodeLayout and written into its
        /// own cross-reference slot, so later resolutions of the Root reference return the
        /// NodeLayout instead of the plain container.
        /// </summary>
        internal void SaveOptions() {
            PDFCosIndirectReference ref1
                = this.pathList[0][PDFNames.Root] as PDFCosIndirectReference;

            if (ref1 == null)
                throw new PDFInvalidDataException(
                        "Missing 'Root' in 'pathList[0]'.");

            // ChangeOptions wraps plain dictionaries into containers itself only for 'o' entries;
            // for 'n' entries the parser's result has to be a container already, or the cast
            // yields null and the method throws.
            PDFCosDictionaryContainer container = this.ChangeOptions(ref1, this.containerSet)
                as PDFCosDictionaryContainer;

            if (container == null)
                throw new PDFInvalidDataException(
                            "Unable to get the 'Catalog' dictionary."
                        );

            this.childData = new NodeLayout(container);

            // The wrapper takes over the container's object number in both fields, and that number
            // is also the slot index used below.
            this.childData.SearchView = container.SearchView;

            this.childData.OriginalObjectNumber = container.SearchView;
            // Replaces the cached object in the table, so every later lookup of the catalog's
            // object number returns childData.
            this.valuesLength[container.SearchView].ReduceWindow = this.childData;
        }

        /// <summary>
        /// Loads the optional content configuration: OCProperties, then its default configuration
        /// D, then the ON, OFF and Locked arrays. Each level accepts either a direct value or an
        /// indirect reference. Resolved D, ON, OFF and Locked values replace their references in
        /// the parent dictionary, while OCProperties is only stored in the address field. A
        /// reference that resolves to the wrong type leaves the original reference in place.
        /// </summary>
        internal void CheckPartition() {
            this.address = this.childData[PDFNames.OCProperties] as PDFCosDictionary;

            if (this.address == null) {
                var ref1 = this.childData[PDFNames.OCProperties] as PDFCosIndirectReference;

                if (ref1 != null) {
                    this.address = this.ChangeOptions(ref1, this.containerSet) as
                        PDFCosDictionary;
                }
            }

            if (this.address != null) {
                PDFCosDictionary defaultConfig
                    = this.address[PDFNames.D] as PDFCosDictionary;

                if (defaultConfig == null) {
                    PDFCosIndirectReference ref1
                        = this.address[PDFNames.D] as PDFCosIndirectReference;

                    if (ref1 != null) {
                        defaultConfig = this.ChangeOptions(ref1, this.containerSet) as
                            PDFCosDictionary;

                        // Writing the resolved dictionary back means later readers of address[D]
                        // get the dictionary and not a reference.
                        if (defaultConfig != null)
                            this.address[PDFNames.D] = defaultConfig;
                    }
                }

                // ON, OFF and Locked are handled the same way, one after the other; a missing key
                // leaves the corresponding variable null and nothing is written.
                if (defaultConfig != null) {
                    PDFCosArray onCfg = defaultConfig[PDFNames.ON] as PDFCosArray;

                    if (onCfg == null) {
                        PDFCosIndirectReference ref1 = defaultConfig[PDFNames.ON]
                            as PDFCosIndirectReference;

                        if (ref1 != null) {
                            onCfg = this.ChangeOptions(ref1, this.containerSet) as
                                PDFCosArray;

                            if (onCfg != null)
                                defaultConfig[PDFNames.ON] = onCfg;
                        }
                    }

                    PDFCosArray offCfg = defaultConfig[PDFNames.OFF] as PDFCosArray;

                    if (offCfg == null) {
                        PDFCosIndirectReference ref1 = defaultConfig[PDFNames.OFF]
                            as PDFCosIndirectReference;

                        if (ref1 != null) {
                            offCfg = this.ChangeOptions(ref1, this.containerSet) as
                                PDFCosArray;

                            if (offCfg != null)
                                defaultConfig[PDFNames.OFF] = offCfg;
                        }
                    }

                    PDFCosArray lockedCfg = defaultConfig[PDFNames.Locked] as PDFCosArray;

                    if (lockedCfg == null) {
                        PDFCosIndirectReference ref1 = defaultConfig[PDFNames.Locked]
                            as PDFCosIndirectReference;

                        if (ref1 != null) {
                            lockedCfg = this.ChangeOptions(ref1, this.containerSet) as
                                PDFCosArray;

                            if (lockedCfg != null)
                                defaultConfig[PDFNames.Locked] = lockedCfg;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loads the form dictionary and its default resources. AcroForm and DR may each be direct
        /// or referenced; a resolved DR is written back into the form dictionary. When a Font
        /// dictionary is found, CleanDisk resolves every reference beneath it, except references to
        /// Page or Pages objects, without resetting container numbers.
        /// </summary>
        internal void ViewAssistant() {
            this.activeData = this.childData[PDFNames.AcroForm] as PDFCosDictionary;

            if (this.activeData == null) {
                var ref1 = this.childData[PDFNames.AcroForm] as PDFCosIndirectReference;

                if (ref1 != null) {
                    this.activeData = this.ChangeOptions(ref1, this.containerSet) as
                        PDFCosDictionary;
                }
            }

            if (this.activeData != null) {
                PDFCosDictionary acroFormResources = this.activeData[PDFNames.DR]
                    as PDFCosDictionary;

                if (acroFormResources == null) {
                    PDFCosIndirectReference ref1 = this.activeData[PDFNames.DR]
                        as PDFCosIndirectReference;

                    if (ref1 != null) {
                        acroFormResources = this.ChangeOptions(ref1, this.containerSet) as
                            PDFCosDictionary;

                        if (acroFormResources != null)
                            this.activeData[PDFNames.DR] = acroFormResources;
                    }
                }
                if (acroFormResources != null) {
                    PDFCosDictionary fontItems = acroFormResources[PDFNames.Font]
                        as PDFCosDictionary;

                    if (fontItems == null) {
                        PDFCosIndirectReference ref1 = acroFormResources[PDFNames.Font]
                            as PDFCosIndirectReference;

                        if (ref1 != null) {
                            fontItems = this.ChangeOptions(ref1, this.containerSet) as
                                PDFCosDictionary;

                            if (fontItems != null)
                                acroFormResources[PDFNames.Font] = fontItems;
                        }
                    }
                    // The false argument keeps SearchView and the other container flags of the
                    // resolved font objects unchanged.
                    if (fontItems != null)
                        this.CleanDisk(fontItems, false);
                }
            }
        }

        /// <summary>
        /// Loads the document information dictionary from the first trailer's Info reference.
        /// timerCache stays null if there is no reference or if it does not resolve to a container.
        /// </summary>
        internal void CloseProject() {
            PDFCosIndirectReference infoRef
                = this.pathList[0][PDFNames.Info] as PDFCosIndirectReference;

            if (infoRef != null)
                this.timerCache = this.ChangeOptions(infoRef, this.containerSet)
                    as PDFCosDictionaryContainer;
        }

        /// <summary>
        /// Rebuilds the page list. ConnectEmulator runs first: it resolves kids wherever a Kids
        /// length disagrees with Count, and it adds kids to currentVersion wherever the two agree.
        /// The list is then cleared, so only the leaf pages ReduceMenu adds remain. The catalog's
        /// Pages entry has to be a dictionary already, which ConnectQueue ensures; a reference
        /// there makes pagesDic null.
        /// </summary>
        internal void ViewNetwork() {
            PDFCosDictionary pagesDic = this.childData[PDFNames.Pages] as PDFCosDictionary;
            this.ConnectEmulator(pagesDic);
            this.currentVersion.Clear();
            this.ReduceMenu(pagesDic);
        }

        /// <summary>
        /// Resolves the root of the page tree and sets the page count. It throws
        /// PDFInvalidDataException when the catalog's Pages entry is not an indirect reference or
        /// does not resolve to a dictionary or container. A plain dictionary is wrapped in a
        /// container that carries the reference's object number. The container replaces the
        /// reference in the catalog, and Count, even when stored as a reference, becomes the page
        /// count. For example, Count 12 allows page indices 0 to 11 in the other methods.
        /// </summary>
        internal PDFCosDictionary ConnectQueue() {
            PDFCosIndirectReference ref1 = this.childData[PDFNames.Pages] as PDFCosIndirectReference;

            if (ref1 == null)
                throw new PDFInvalidDataException(
                        "Missing 'Pages' in 'Catalog'.");

            PDFCosDictionaryContainer container = null;
            PDFCosObject rootPagesObject = this.ChangeOptions(ref1, this.containerSet);

            // Type Cos marks a PDFCosDictionaryContainer, which already carries an object number;
            // a plain Dictionary needs wrapping below.
            if (rootPagesObject == null || (rootPagesObject.Type != PDFCosObjectType.Dictionary &&
                rootPagesObject.Type != PDFCosObjectType.Cos))
                throw new PDFInvalidDataException(
                    "Unable to get the 'Pages' in 'Catalog'."
                );

            if (rootPagesObject.Type == PDFCosObjectType.Dictionary) {
                container = new PDFCosDictionaryContainer(
                        rootPagesObject as PDFCosDictionary);
                container.SearchView = ref1.ObjectNumber;

                container.OriginalObjectNumber = ref1.ObjectNumber;
            } else container = rootPagesObject as PDFCosDictionaryContainer;
            // After this, the catalog's Pages value is the container itself, which ViewNetwork,
            // UncheckBuilder, HideVector and SearchView cast directly.
            this.childData[PDFNames.Pages] = container;

            // A Count held as a reference is replaced by the resolved number so CloneOptions can
            // read it; a missing Count gives 0 pages.
            if (container[PDFNames.Count] != null) {
                if (container[PDFNames.Count].Type == PDFCosObjectType.IndirectReference) {
                    PDFCosObject countObject = this.ChangeOptions(
                            container[PDFNames.Count] as PDFCosIndirectReference,
                        this.containerSet
                        );
                    container[PDFNames.Count] = countObject;
                }
            }
            this.wrapperSet = container.CloneOptions(PDFNames.Count, 0);

            return container;
        }

        /// <summary>
        /// Walks the page tree and decides whether each node's kids need resolving. The NodeStack
        /// key serves as an in-progress marker: it is set to the null object on entry, and a node
        /// that already carries it returns at once, so a Kids cycle back to an ancestor does not
        /// recurse forever. Kids may be direct or an indirect reference; a resolved Kids reference
        /// is not written back into the node.
        /// </summary>
        private void ConnectEmulator(PDFCosDictionary cancelToken) {
            if (cancelToken[PDFNames.NodeStack] != null)
                return;
            
            cancelToken[PDFNames.NodeStack] = PDFCosNull.CopyAssembly;

            PDFCosArray kidsArray = cancelToken[PDFNames.Kids] as PDFCosArray;

            if (kidsArray == null) {
                PDFCosIndirectReference ref1 = cancelToken[PDFNames.Kids]
                    as PDFCosIndirectReference;

                if (ref1 != null) {
                    kidsArray = this.ChangeOptions(ref1, this.containerSet) as
                        PDFCosArray;
                }
            }

            // Count is compared with the number of kids. For example, Count 3 with 3 kids adds the
            // kids, possibly still references, straight to currentVersion. Count 5 with 2 kids
            // resolves each referenced kid, writes it into the array and walks it.
            var count = cancelToken.CloneOptions(PDFNames.Count, 0);

            if (kidsArray != null) {
                if (kidsArray.Length != count) {
                    for (int i = 0; i < kidsArray.Length; i++) {
                        PDFCosIndirectReference ref1 = kidsArray[i] as PDFCosIndirectReference;

                        if (ref1 != null) {
                            PDFCosObject pageObj = this.ChangeOptions(ref1, this.containerSet);

                            if (pageObj != null) {
                                kidsArray[i] = pageObj;
                                this.ConnectEmulator(pageObj as PDFCosDictionaryContainer);
                            }
                        }
                    }
                    // Each visited array and node has its JoinActivity flag cleared before the
                    // walk leaves it.
                    kidsArray.JoinActivity = false;
                } else {
                    for (int i = 0; i < kidsArray.Length; i++)
                        this.currentVersion.Add(kidsArray[i]);
                }
            }

            // The marker is taken off again before returning, so a later walk such as ReduceMenu
            // or UncheckBuilder can visit this node.
            cancelToken.SplitTextFile(PDFNames.NodeStack);
            cancelToken.JoinActivity = false;
        }

        /// <summary>
        /// Full page tree walk with the same NodeStack cycle marker as ConnectEmulator. It resolves
        /// the node's Parent reference and each kid, and it recurses into kids that resolve to
        /// dictionaries. Kids that cannot be resolved are removed, and Count is reduced on this
        /// node and every ancestor. A node without a usable Kids array is a leaf: it is appended to
        /// currentVersion and its original object number to firstNode.
        /// </summary>
        private void ReduceMenu(PDFCosDictionary cancelToken) {
            if (cancelToken[PDFNames.NodeStack] != null)
                return;
            
            cancelToken[PDFNames.NodeStack] = PDFCosNull.CopyAssembly;

            PDFCosArray kidsColl = cancelToken[PDFNames.Kids] as PDFCosArray;

            if (kidsColl == null) {
                PDFCosIndirectReference ref1 = cancelToken[PDFNames.Kids]
                    as PDFCosIndirectReference;

                if (ref1 != null) {
                    kidsColl = this.ChangeOptions(ref1, this.containerSet) as
                        PDFCosArray;
                }
            }

            PDFCosIndirectReference parentRef
                = cancelToken[PDFNames.Parent] as PDFCosIndirectReference;

            // Replacing the Parent reference with the resolved object lets LoadLine, EnableConfig
            // and PublishDomain later walk upwards through dictionaries instead of through cached
            // table entries.
            if (parentRef != null) {
                cancelToken[PDFNames.Parent] =
                    this.ChangeOptions(parentRef, this.containerSet);
            }

            if (kidsColl != null) {
                for (int i = 0; i < kidsColl.Length; i++) {
                    PDFCosDictionary kid =
                        kidsColl[i] as PDFCosDictionary;

                    if (kid == null) {
                        var ref1
                            = kidsColl[i] as PDFCosIndirectReference;

                        if (ref1 != null) {
                            kid = this.ChangeOptions(ref1, this.containerSet) as
                                PDFCosDictionary;
                        }
                    }
                    if (kid != null) {
                        // The resolved kid replaces its reference in the array before the
                        // recursion, so the tree holds objects from here on.
                        kidsColl[i] = kid;
                        this.ReduceMenu(kid as PDFCosDictionaryContainer);
                    } else {
                        // i is decremented after RemoveAt so the kid that slides into position i
                        // is not skipped.
                        kidsColl.RemoveAt(i);
                        i--;
                        PDFCosDictionary current = cancelToken;
                        PDFCosDictionary parent = cancelToken;

                        // Lowers Count by one on this node and on each ancestor, reached through
                        // Parent as a dictionary or a resolvable reference. For example, a node
                        // with Count 4 under a root with Count 10 ends with 3 and 9. A Count of 0
                        // is left as it is.
                        while (current != null) {
                            int count = current.CloneOptions(PDFNames.Count, 0);
                            if (count != 0) {
                                --count;
                                current[PDFNames.Count] = new PDFCosNumber(count);
                            }

                            parent = current[PDFNames.Parent] as PDFCosDictionary;

                            if (parent == null) {
                                var ref1
                                    = current[PDFNames.Parent] as PDFCosIndirectReference;

                                if (ref1 != null) {
                                    parent = this.ChangeOptions(ref1, this.containerSet) as
                                        PDFCosDictionary;
                                }
                            }
                            current = parent;
                        }
                    }
                }
                kidsColl.JoinActivity = false;
            } else {
                // Leaf pages are recorded in the order the walk meets them, which is document
                // order; the object number lets SearchMenu turn a page object number back into a
                // page index.
                this.currentVersion.Add(
                    cancelToken as PDFCosDictionaryContainer);
                this.firstNode.Add((cancelToken as PDFCosDictionaryContainer).OriginalObjectNumber);
            }

            cancelToken.SplitTextFile(PDFNames.NodeStack);
            cancelToken.JoinActivity = false;
        }

        /// <summary>
        /// Walks the page tree from the catalog's Pages dictionary, which ConnectQueue must already
        /// have put in place of the reference.
        /// </summary>
        internal void UncheckBuilder() {
            PDFCosDictionary pagesDic = this.childData[PDFNames.Pages] as PDFCosDictionary;
            this.UncheckBuilder(pagesDic);
        }

        /// <summary>
        /// Variant of ReduceMenu for the root node only. It resolves Kids and kid references and
        /// hands each resolved kid to ReduceMenu. It does not resolve the root's Parent or remove
        /// unresolvable kids, and for a root without Kids it only records the object number in
        /// firstNode.
        /// </summary>
        private void UncheckBuilder(PDFCosDictionary cancelToken) {
            if (cancelToken[PDFNames.NodeStack] != null)
                return;
            
            cancelToken[PDFNames.NodeStack] = PDFCosNull.CopyAssembly;

            PDFCosArray kidsArr = cancelToken[PDFNames.Kids] as PDFCosArray;

            if (kidsArr == null) {
                PDFCosIndirectReference ref1 = cancelToken[PDFNames.Kids]
                    as PDFCosIndirectReference;

                if (ref1 != null) {
                    kidsArr = this.ChangeOptions(ref1, this.containerSet) as
                        PDFCosArray;
                }
            }

            if (kidsArr != null) {
                for (int i = 0; i < kidsArr.Length; i++) {
                    PDFCosDictionary kidDic = kidsArr[i] as PDFCosDictionary;

                    if (kidDic == null) {
                        PDFCosIndirectReference ref1 = kidsArr[i] as PDFCosIndirectReference;

                        if (ref1 != null) {
                            kidDic = this.ChangeOptions(ref1, this.containerSet) as
                                PDFCosDictionary;
                        }
                    }

                    // Kids that cannot be resolved are left in the array unchanged, unlike in
                    // ReduceMenu.
                    if (kidDic != null) {
                        kidsArr[i] = kidDic;
                        this.ReduceMenu(kidDic as PDFCosDictionaryContainer);
                    }
                }
                kidsArr.JoinActivity = false;
            } else {
                this.firstNode.Add((cancelToken as PDFCosDictionaryContainer).OriginalObjectNumber);
            }

            cancelToken.SplitTextFile(PDFNames.NodeStack);
            cancelToken.JoinActivity = false;
        }

        /// <summary>
        /// Loads every object not yet cached, in object number order. For 'n' entries the object is
        /// parsed at its offset. A stream that has a data offset in JoinSolution but no
        /// InternalStream yet has its data read when its Length is a reference. If that reference
        /// cannot be resolved, the length is taken as Width times Height times 3, so a 200 by 100
        /// image gives 60000 bytes. For 'o' entries the containing object stream is resolved and
        /// CloneEditor fills every object in it. Free entries get the null object.
        /// </summary>
        internal void RebuildRegistry() {
            for (int i = 0; i < this.valuesLength.Length; i++) {
                if (this.valuesLength[i] != null) {
                    if (this.valuesLength[i].ReduceWindow == null) {
                        switch (this.valuesLength[i].RebuildControl) {
                            case 'n':
                                // Each 'n' object is parsed from its own offset, so the order of
                                // entries in the file does not matter.
                                long newPosition = this.cancelToken.Seek(
                                        this.valuesLength[i].PrintDatabase,
                                    System.IO.SeekOrigin.Begin
                                        );
                                this.valuesLength[i].ReduceWindow = this.firstWrapper.BuildImage(
                                    this.valuesCache, true
                                    );

                                PDFCosStream stream = this.valuesLength[i].ReduceWindow as
                                    PDFCosStream;

                                if (stream != null && stream.JoinSolution > 0 &&
                                    stream.InternalStream == null) {
                                    PDFCosIndirectReference lengthRef = stream[PDFNames.Length]
                                        as PDFCosIndirectReference;

                                    if (lengthRef != null) {
                                        PDFCosNumber lengthObj = this.ChangeOptions(
                                                lengthRef,
                                            this.containerSet
                                            ) as PDFCosNumber;

                                        if (lengthObj == null) {
                                            int width = stream.CloneOptions(PDFNames.Width, 0);
                                            int height = stream.CloneOptions(PDFNames.Height, 0);
                                            lengthObj = new PDFCosNumber(width * height * 3);
                                        }

                                        if (lengthObj != null) {
                                            newPosition = this.cancelToken.Seek(
                                                    stream.JoinSolution,
                                                System.IO.SeekOrigin.Begin
                                                );
                                            // The data is read from the stream's data offset with
                                            // the length found above, the stream's SearchView and
                                            // EnableConfig numbers, and the current security
                                            // handler.
                                            stream.InternalStream
                                                = this.firstWrapper.ReplaceComponent((int)lengthObj.Value,
                                                            (int)stream.SearchView,
                                                            (int)stream.EnableConfig,
                                                            this.containerSet,
                                                            this.valuesCache);
                                        }
                                    }
                                }
                                break;
                            case 'o':
                                // For 'o' entries PrintDatabase is the object number of the
                                // containing object stream, looked up with generation 0.
                                PDFCosIndirectReference ref1 = new PDFCosIndirectReference(
                                    (int)this.valuesLength[i].PrintDatabase, 0
                                    );
                                PDFCosStream compStm
                                    = this.ChangeOptions(ref1, this.containerSet) as
                                            PDFCosStream;
                                if (compStm != null)
                                this.CloneEditor(compStm, i);
                                break;
                            case 'f':
                                // Free entries get the shared null object, so ChangeOptions
                                // returns that and not null for them.
                                this.valuesLength[i].ReduceWindow = PDFCosNull.CopyAssembly;
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Looks up a named catalog entry, for example a key such as PageLabels. If the catalog
        /// lacks the key, the Names dictionary is searched, and a resolved Names reference is
        /// cached back into the catalog. A found reference is resolved and written back into
        /// whichever dictionary held the key. Containers, dictionaries and arrays then have their
        /// nested references resolved by CleanDisk, with page references kept.
        /// </summary>
        internal void HidePackage(string cancelToken) {
            PDFCosDictionary parent = this.childData;
            PDFCosObject valueObj = parent[cancelToken];

            if (valueObj == null) {
                PDFCosDictionary dests
                    = parent[PDFNames.Names] as PDFCosDictionary;

                if (dests == null) {
                    PDFCosIndirectReference ref1 = this.childData[PDFNames.Names]
                        as PDFCosIndirectReference;

                    if (ref1 != null) {
                        dests = this.ChangeOptions(ref1, this.containerSet) as PDFCosDictionary;

                        if (dests != null)
                            this.childData[PDFNames.Names] = dests;
                    }
                }

                if (dests != null) {
                    parent = dests;
                    // From here on, parent is the dictionary where the key was found, so the write
                    // below goes back to the same place.
                    valueObj = parent[cancelToken];
                }
            }

            if (valueObj != null && valueObj.Type == PDFCosObjectType.IndirectReference)
                valueObj = this.ChangeOptions(
                        valueObj as PDFCosIndirectReference,
                    this.containerSet
                    );

            if (valueObj != null) {
                parent[cancelToken] = valueObj;
                if ((valueObj.Type == PDFCosObjectType.Cos) ||
                    (valueObj.Type == PDFCosObjectType.Dictionary) ||
                    (valueObj.Type == PDFCosObjectType.Array)) {
                    this.CleanDisk(valueObj, false);
                }
            }
        }

        /// <summary>
        /// Runs ConnectEmulator over the page tree, then resolves the Outlines dictionary and every
        /// reference beneath it, resetting SearchView to 0 on each resolved container. Page and
        /// Pages references inside the outline stay references. The outline root is returned but
        /// not written into the catalog; the method returns null when there is none.
        /// </summary>
        internal PDFCosDictionary HideVector() {
            this.ConnectEmulator(this.childData[PDFNames.Pages] as PDFCosDictionary);
            PDFCosDictionary outLines
                = this.childData[PDFNames.Outlines] as PDFCosDictionary;

            if (outLines == null) {
                PDFCosIndirectReference ref1 = this.childData[PDFNames.Outlines]
                    as PDFCosIndirectReference;

                if (ref1 != null) {
                    outLines = this.ChangeOptions(ref1, this.containerSet) as PDFCosDictionary;
                }
            }

            if (outLines != null)
                this.CleanDisk(outLines, true);

            return outLines;
        }

        /// <summary>
        /// Resolves the JavaScript name tree: Names is resolved and cached in the catalog, then the
        /// JavaScript entry is resolved, written into Names and cleaned with container numbers
        /// reset. References to Page or Pages objects inside the tree are left as references.
        /// </summary>
        internal void SortActivator() {
            PDFCosDictionary names = this.childData[PDFNames.Names] as PDFCosDictionary;

            if (names == null) {
                PDFCosIndirectReference ref1 = this.childData[PDFNames.Names]
                    as PDFCosIndirectReference;

                if (ref1 != null) {
                    names = this.ChangeOptions(ref1, this.containerSet) as PDFCosDictionary;

                    if (names != null)
                        this.childData[PDFNames.Names] = names;
                }
            }

            if (names != null) {
                PDFCosDictionary dest1
                    = names[PDFNames.JavaScript] as PDFCosDictionary;

                if (dest1 == null) {
                    PDFCosIndirectReference ref1 = names[PDFNames.JavaScript]
                        as PDFCosIndirectReference;

                    if (ref1 != null) {
                        dest1 = this.ChangeOptions(ref1, this.containerSet) as PDFCosDictionary;
                    }
                }

                if (dest1 != null) {
                    names[PDFNames.JavaScript] = dest1;
                    this.CleanDisk(dest1, true);
                }
            }
        }

        /// <summary>
        /// Same steps as SortActivator for the EmbeddedFiles name tree.
        /// </summary>
        internal void GenerateClient() {
            PDFCosDictionary names = this.childData[PDFNames.Names] as PDFCosDictionary;

            if (names == null) {
                PDFCosIndirectReference ref1 = this.childData[PDFNames.Names]
                    as PDFCosIndirectReference;

                if (ref1 != null) {
                    names
                        = this.ChangeOptions(ref1, this.containerSet) as PDFCosDictionary;

                    if (names != null)
                        this.childData[PDFNames.Names] = names;
                }
            }

            if (names != null) {
                PDFCosDictionary dest1
                    = names[PDFNames.EmbeddedFiles] as PDFCosDictionary;

                if (dest1 == null) {
                    PDFCosIndirectReference ref1 = names[PDFNames.EmbeddedFiles]
                        as PDFCosIndirectReference;

                    if (ref1 != null) {
                        dest1 = this.ChangeOptions(ref1, this.containerSet) as PDFCosDictionary;
                    }
                }

                if (dest1 != null) {
                    names[PDFNames.EmbeddedFiles] = dest1;
                    this.CleanDisk(dest1, true);
                }
            }
        }

        /// <summary>
        /// Same steps as SortActivator for the Dests name tree; page references inside destinations
        /// stay references, so no page objects are loaded through the tree.
        /// </summary>
        internal void ChangeForm() {
            PDFCosDictionary names = this.childData[PDFNames.Names] as PDFCosDictionary;

            if (names == null) {
                PDFCosIndirectReference ref1 = this.childData[PDFNames.Names]
                    as PDFCosIndirectReference;

                if (ref1 != null) {
                    names = this.ChangeOptions(ref1, this.containerSet) as PDFCosDictionary;

                    if (names != null)
                        this.childData[PDFNames.Names] = names;
                }
            }

            if (names != null) {
                PDFCosDictionary dest1
                    = names[PDFNames.Dests] as PDFCosDictionary;

                if (dest1 == null) {
                    PDFCosIndirectReference ref1 = names[PDFNames.Dests]
                        as PDFCosIndirectReference;

                    if (ref1 != null) {
                        dest1 = this.ChangeOptions(
                                ref1, this.containerSet
                                ) as PDFCosDictionary;
                    }
                }

                if (dest1 != null) {
                    names[PDFNames.Dests] = dest1;
                    this.CleanDisk(dest1, true);
                }
            }
        }

        /// <summary>
        /// Returns the page dictionary at the given index with its direct entries resolved. The two
        /// flags choose whether Annots are fully resolved and whether a single Contents reference
        /// is turned into an array. It throws ArgumentOutOfRangeException outside 0 to page count -
        /// 1, so ConnectQueue must have run.
        /// </summary>
        internal PDFCosDictionary ListIcon(int cancelToken, bool firstWrapper,
            bool containerSet)
        { 
            if (cancelToken < 0 || cancelToken >= this.wrapperSet)
                throw new ArgumentOutOfRangeException(
                        nameof(cancelToken)
                        );

            PDFCosDictionary pageDic = this.SearchView(cancelToken);

            // Keys is a string array, as CleanDisk also uses it, so assigning to pageDic inside
            // the loop does not disturb this enumeration.
            foreach (string key in pageDic.Keys) {
                switch (key) {
                case "Annots":
                    // With firstWrapper true, every reference beneath Annots is resolved, except
                    // references to pages.
                    if (firstWrapper)
                        this.CleanDisk(pageDic[PDFNames.Annots], false);
                    break;
                case "Contents":
                    // When containerSet is true and Contents is a single reference to a container,
                    // that object's cached entry is dropped. Contents then becomes a one-element
                    // array holding the same reference, so the content is always an array and the
                    // next resolution re-reads it from the file. A Contents value that resolves to
                    // an array is left as it is.
                    if (containerSet) {
                        PDFCosObject annotsObj2 = pageDic[PDFNames.Contents];
                        if (annotsObj2.Type == PDFCosObjectType.IndirectReference) {
                            PDFCosIndirectReference ref1 =
                                annotsObj2 as PDFCosIndirectReference;
                            long index = ref1.ObjectNumber;
                            annotsObj2 = this.ChangeOptions(ref1, this.containerSet);

                            if (annotsObj2.Type == PDFCosObjectType.Cos) {
                                this.valuesLength[index].ReduceWindow = null;
                                PDFCosArray contentsArray = new PDFCosArray();
                                contentsArray.Add(ref1);
                                pageDic[PDFNames.Contents]
                                    = contentsArray;
                            }
                        }
                    }
                    break;
                // Resources, direct or referenced, is resolved and written back. Then the Font,
                // XObject, ColorSpace, Pattern, Shading and Properties sub-dictionaries are
                // resolved one level; entries inside them stay references.
                case "Resources":
                    PDFCosObject resourcesObj = pageDic[PDFNames.Resources];
                    if (resourcesObj.Type == PDFCosObjectType.IndirectReference)
                        resourcesObj = this.ChangeOptions(
                                resourcesObj as PDFCosIndirectReference,
                            this.containerSet
                            );
                    // continue moves to the next key of the foreach, so an unresolvable Resources
                    // reference is left in the page as a reference.
                    if (resourcesObj == null)
                        continue;
                    pageDic[PDFNames.Resources] = resourcesObj;
                    PDFCosDictionary resourcesDic =
                             resourcesObj as PDFCosDictionary;
                    PDFCosIndirectReference fontRef
                        = resourcesDic[PDFNames.Font] as PDFCosIndirectReference;

                    if (fontRef != null)
                        resourcesDic[PDFNames.Font] = this.ChangeOptions(fontRef, this.containerSet);

                    PDFCosIndirectReference xObjRef
                        = resourcesDic[PDFNames.XObject] as PDFCosIndirectReference;

                    if (xObjRef != null)
                        resourcesDic[PDFNames.XObject] = this.ChangeOptions(xObjRef, this.containerSet);

                    PDFCosIndirectReference colorSpaceRef
                        = resourcesDic[PDFNames.ColorSpace] as PDFCosIndirectReference;

                    if (colorSpaceRef != null)
                        resourcesDic[PDFNames.ColorSpace] = this.ChangeOptions(
                                colorSpaceRef, this.containerSet
                                );

                    PDFCosIndirectReference patternRef
                        = resourcesDic[PDFNames.Pattern] as PDFCosIndirectReference;

                    if (patternRef != null)
                        resourcesDic[PDFNames.Pattern] = this.ChangeOptions(
                                patternRef, this.containerSet
                                );

                    PDFCosIndirectReference shadingRef
                        = resourcesDic[PDFNames.Shading] as PDFCosIndirectReference;

                    if (shadingRef != null)
                        resourcesDic[PDFNames.Shading] = this.ChangeOptions(
                                shadingRef, this.containerSet
                                );

                    PDFCosIndirectReference propertiesRef
                        = resourcesDic[PDFNames.Properties] as PDFCosIndirectReference;

                    if (propertiesRef != null)
                        resourcesDic[PDFNames.Properties] = this.ChangeOptions(
                                propertiesRef, this.containerSet
                                );

                    resourcesDic.JoinActivity = false;
                    break;
                // Every other key whose value is a reference is resolved one level and written
                // back.
                default:
                    PDFCosObject pageObj = pageDic[key];

                    if (pageObj.Type == PDFCosObjectType.IndirectReference) {
                        pageObj = this.ChangeOptions(
                                pageObj as PDFCosIndirectReference,
                            this.containerSet
                                );
                        pageDic[key] = pageObj;
                    }
                    break;
                }
            }

            pageDic.JoinActivity = false;

            return pageDic;
        }

        /// <summary>
        /// Returns the page at the given index with inherited Resources, page boxes and Rotate
        /// filled in. It throws for indices outside 0 to page count - 1. With firstWrapper true the
        /// page is duplicated through IncreaseForm, and its nested references are resolved except
        /// those to pages. When firstWrapper is set and containerSet is not, the table is replaced
        /// for the call by an array of new entry objects built from the old ones, and the original
        /// array is put back before returning.
        /// </summary>
        internal PDFCosDictionary DisconnectImage(int cancelToken, bool firstWrapper, bool containerSet) {
            if (cancelToken < 0 || cancelToken >= this.wrapperSet)
                throw new ArgumentOutOfRangeException(
                        nameof(cancelToken)
                        );

            MenuItemType[] backup = this.valuesLength;

            // Objects resolved during this call are recorded in the new entry objects, and the old
            // entries are left as they were once the original array is restored.
            if (firstWrapper && !containerSet) {
                MenuItemType[] NewValues = new MenuItemType[this.valuesLength.Length];
                for (int i = 0; i < NewValues.Length; i++) {
                    if (this.valuesLength[i] != null)
                        NewValues[i] = new MenuItemType(this.valuesLength[i]);
                }
                this.valuesLength = NewValues;
            }
            var pageDic = this.SearchView(cancelToken);
            // Resources is inherited before the copy is made, so a duplicated page also carries
            // the inherited value.
            this.PublishDomain(pageDic);

            if (firstWrapper) {
                // The original object number is read before IncreaseForm and written onto the new
                // dictionary, so the copy still maps back to its source object.
                long orgNumber = (pageDic as PDFCosDictionaryContainer).OriginalObjectNumber;
                pageDic = DeploymentHelper.IncreaseForm(pageDic);
                (pageDic as PDFCosDictionaryContainer).OriginalObjectNumber = orgNumber;
                this.CleanDisk(pageDic, true);

                // The Annots array is rebuilt with the same elements, so adding or removing
                // annotations on the returned page does not touch the source page's array object.
                PDFCosArray annotsArr = pageDic[PDFNames.Annots] as PDFCosArray;

                if (annotsArr != null) {
                    PDFCosArray newAnnots = new PDFCosArray();
                    for (int i = 0; i < annotsArr.Length; i++)
                        newAnnots.Add(annotsArr[i]);
                    pageDic[PDFNames.Annots] = newAnnots;
                }
            }
            // Each box is inherited on its own, so a page can take MediaBox from one ancestor and
            // CropBox from another.
            this.LoadLine(pageDic, PDFNames.MediaBox);
            this.LoadLine(pageDic, PDFNames.CropBox);
            this.LoadLine(pageDic, PDFNames.TrimBox);
            this.LoadLine(pageDic, PDFNames.BleedBox);
            this.LoadLine(pageDic, PDFNames.ArtBox);
            this.EnableConfig(pageDic);

            this.valuesLength = backup;

            return pageDic;
        }

        /// <summary>
        /// Fills a missing page box from the nearest ancestor that has it. If Parent is still a
        /// reference, ancestors are reached through cached table entries only, and the walk stops
        /// at the first ancestor not yet loaded. If Parent is already a dictionary, as ReduceMenu
        /// leaves it, the walk goes up through dictionaries, and a box stored as a reference is
        /// resolved and cached. Only one of the two loops can run. For example, a page without
        /// MediaBox whose parent Pages has one gets that array.
        /// </summary>
        private void LoadLine(PDFCosDictionary cancelToken, PDFCosName firstWrapper) {
            if (cancelToken[firstWrapper] == null) {
                PDFCosArray boxArray = null;

                if (cancelToken[PDFNames.Parent] != null) {
                    PDFCosIndirectReference ref1 = cancelToken[PDFNames.Parent]
                        as PDFCosIndirectReference;
                    while (ref1 != null) {
                        // SplitClient is the table itself, so this reads the cached parent without
                        // loading it.
                        MenuItemType parentMd = this.SplitClient[ref1.ObjectNumber];

                        if (parentMd == null)
                            break;

                        PDFCosDictionary parentDic = parentMd.ReduceWindow as
                            PDFCosDictionary;

                        if (parentDic == null)
                            break;

                        boxArray = parentDic[firstWrapper] as PDFCosArray;

                        if (boxArray != null)
                            break;

                        ref1 = parentDic[PDFNames.Parent] as PDFCosIndirectReference;
                    }

                    PDFCosDictionary parent = cancelToken[PDFNames.Parent] as PDFCosDictionary;
                    while (parent != null) {
                        boxArray = parent[firstWrapper] as PDFCosArray;

                        if (boxArray == null) {
                            PDFCosIndirectReference ref1 = parent[firstWrapper] as
                                PDFCosIndirectReference;

                            if (ref1 != null) {
                                MenuItemType parentMd = this.SplitClient[ref1.ObjectNumber];

                                if (parentMd == null)
                                    break;

                                // A box held by reference is loaded once and kept in its table
                                // entry for later lookups.
                                if (parentMd.ReduceWindow == null)
                                    parentMd.ReduceWindow = this.ChangeOptions(ref1, this.containerSet) as PDFCosArray;

                                boxArray = parentMd.ReduceWindow as PDFCosArray;
                            }
                        }

                        if (boxArray != null)
                            break;

                        parent = parent[PDFNames.Parent] as PDFCosDictionary;
                    }
                }
                // If no ancestor has the box, the page is left without the key.
                if (boxArray != null)
                    cancelToken[firstWrapper] = boxArray;
            }
        }

        /// <summary>
        /// Fills a missing Rotate from the nearest ancestor, with the same two walks as LoadLine
        /// but accepting only numbers; a page with no Rotate anywhere up the tree is left without
        /// the key.
        /// </summary>
        private void EnableConfig(PDFCosDictionary cancelToken) {
            if (cancelToken[PDFNames.Rotate] == null) {
                PDFCosNumber rotateObj = null;

                if (cancelToken[PDFNames.Parent] != null) {
                    PDFCosIndirectReference ref1 = cancelToken[PDFNames.Parent]
                        as PDFCosIndirectReference;
                    while (ref1 != null) {
                        MenuItemType parentMd = this.SplitClient[ref1.ObjectNumber];

                        if (parentMd == null)
                            break;

                        PDFCosDictionary parentDic = parentMd.ReduceWindow as
                            PDFCosDictionary;

                        if (parentDic == null)
                            break;

                        rotateObj = parentDic[PDFNames.Rotate] as PDFCosNumber;

                        if (rotateObj != null)
                            break;

                        ref1 = parentDic[PDFNames.Parent] as PDFCosIndirectReference;
                    }

                    PDFCosDictionary parent = cancelToken[PDFNames.Parent] as PDFCosDictionary;
                    while (parent != null) {
                        rotateObj = parent[PDFNames.Rotate] as PDFCosNumber;

                        if (rotateObj == null) {
                            PDFCosIndirectReference ref1 = parent[PDFNames.Rotate]
                                as PDFCosIndirectReference;

                            if (ref1 != null) {
                                MenuItemType parentMd = this.SplitClient[ref1.ObjectNumber];

                                if (parentMd == null)
                                    break;

                                if (parentMd.ReduceWindow == null)
                                    parentMd.ReduceWindow = this.ChangeOptions(ref1, this.containerSet) as PDFCosNumber;

                                rotateObj = parentMd.ReduceWindow as PDFCosNumber;
                            }
                        }

                        if (rotateObj != null)
                            break;

                        parent = parent[PDFNames.Parent] as PDFCosDictionary;
                    }
                }
                if (rotateObj != null)
                    cancelToken[PDFNames.Rotate] = rotateObj;
            }
        }

        /// <summary>
        /// Fills missing Resources from the nearest ancestor, with the same two walks as LoadLine.
        /// In the dictionary walk, an ancestor's Resources stored as a reference is copied to the
        /// page as that reference, unresolved, and the walk stops there; ListIcon is one place that
        /// resolves it later.
        /// </summary>
        private void PublishDomain(PDFCosDictionary cancelToken) {
            if (cancelToken[PDFNames.Resources] == null) {
                PDFCosDictionary resources = null;

                if (cancelToken[PDFNames.Parent] != null) {
                    PDFCosIndirectReference ref1 = cancelToken[PDFNames.Parent]
                        as PDFCosIndirectReference;
                    while (ref1 != null) {
                        MenuItemType parentMd = this.SplitClient[ref1.ObjectNumber];

                        if (parentMd == null)
                            break;

                        PDFCosDictionary parentDic = parentMd.ReduceWindow as
                            PDFCosDictionary;

                        if (parentDic == null)
                            break;

                        resources = parentDic[PDFNames.Resources] as PDFCosDictionary;

                        if (resources != null)
                            break;

                        ref1 = parentDic[PDFNames.Parent] as PDFCosIndirectReference;
                    }

                    PDFCosDictionary parent = cancelToken[PDFNames.Parent] as PDFCosDictionary;
                    while (parent != null) {
                        resources = parent[PDFNames.Resources] as PDFCosDictionary;

                        if (resources == null) {
                            PDFCosIndirectReference ref1 = parent[PDFNames.Resources] as
                                PDFCosIndirectReference;

                            if (ref1 != null) {
                                cancelToken[PDFNames.Resources] = ref1;
                                break;
                            }
                        }

                        if (resources != null)
                            break;

                        parent = parent[PDFNames.Parent] as PDFCosDictionary;
                    }
                }
                if (resources != null)
                    cancelToken[PDFNames.Resources] = resources;
            }
        }

        /// <summary>
        /// Builds a new page dictionary from six entries of the page at the given index, after
        /// MediaBox and CropBox have been inherited. Rotate is copied only if the page itself has
        /// it. It throws for indices outside 0 to page count - 1. CleanDisk then resolves
        /// references in the new dictionary with container numbers reset, keeping page references
        /// as references.
        /// </summary>
        internal PDFCosDictionary JoinActivity(int cancelToken) {
            if (cancelToken < 0 || cancelToken >= this.wrapperSet)
                throw new ArgumentOutOfRangeException(
                        nameof(cancelToken)
                        );

            PDFCosDictionary pageDic = this.SearchView(cancelToken);

            this.LoadLine(pageDic, PDFNames.MediaBox);
            this.LoadLine(pageDic, PDFNames.CropBox);

            PDFCosDictionary newPageDic = new PDFCosDictionary();

            newPageDic[PDFNames.MediaBox] = pageDic[PDFNames.MediaBox];
            newPageDic[PDFNames.CropBox] = pageDic[PDFNames.CropBox];
            newPageDic[PDFNames.Rotate] = pageDic[PDFNames.Rotate];
            newPageDic[PDFNames.Contents] = pageDic[PDFNames.Contents];
            newPageDic[PDFNames.Resources] = pageDic[PDFNames.Resources];
            newPageDic[PDFNames.Group] = pageDic[PDFNames.Group];

            this.CleanDisk(newPageDic, true);

            this.LoadLine(newPageDic, PDFNames.MediaBox);
            this.LoadLine(newPageDic, PDFNames.CropBox);

            return newPageDic;
        }

        internal DialogSite IncreaseProcess {
            get { return this.firstWrapper; }
        }

        internal PDFSecurityHandler QuoteDeployment {
            get { return this.containerSet; }
        }

        internal string DetachControl {
            get { return this.reasonInstance; }
        }

        internal long RegisterAssembly {
            get { return this.messageToken; }
        }

        internal bool ReplaceFunction {
            get { return this.activeSyncObject; }
        }

        internal NodeLayout ClearDevice {
            get { return this.childData; }
        }

        internal PDFCosDictionary LoadMemory {
            get { return this.address; }
        }

        internal PDFCosDictionary InsertNode {
            get { return this.activeData; }
        }

        internal PDFCosDictionaryContainer AllocateServer {
            get { return this.timerCache; }
        }

        /// <summary>
        /// The table array itself; writing into an entry here changes what ChangeOptions returns
        /// for that object number.
        /// </summary>
        internal MenuItemType[] SplitClient {
            get { return this.valuesLength; }
        }

        internal List<PDFCosObject> ViewEmulator {
            get { return this.currentVersion; }
        }

        internal int UncheckVector {
            get { return this.wrapperSet; }
        }

        /// <summary>
        /// Highest object number any parsed section allows, plus one.
        /// </summary>
        internal long CloneOptions {
            get { return this.valuesLength.Length; }
        }

        /// <summary>
        /// Loads the cross-reference data of a well-formed file: header check, the startxref
        /// offset, then the whole section chain through ChangeFile. It returns false when the
        /// header is missing, no offset is found or it is 0, a section fails to parse, or any 'n'
        /// entry points outside the stream. For example, an 'n' entry at offset 5000 in a 4000-byte
        /// file gives false, even though the table stays filled.
        /// </summary>
        internal bool DetachIcon() {
            bool result = false;

            if (this.SplitTextFile()) {
                this.messageToken = this.ProcessTextFile();

                // ProcessTextFile returns -1 when nothing was found, and an offset of 0 is treated
                // the same way.
                if (this.messageToken > 0) {
                    if (this.ChangeFile(this.valuesCache, this.messageToken)) {
                        result = true;

                        for (int i = 0; i < this.valuesLength.Length; i++) {
                            if (this.valuesLength[i] != null) {
                                if (this.valuesLength[i].RebuildControl == 'n') {
                                    if (this.valuesLength[i].PrintDatabase < 0 ||
                                        this.valuesLength[i].PrintDatabase >=
                                        this.cancelToken.Length) {
                                        result = false;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Grows the table to at least the given size, keeping every existing entry; it never
        /// shrinks. For example, a 10-slot table asked for 8 is left alone, and asked for 15 it
        /// becomes a 15-slot array with the first 10 entries copied.
        /// </summary>
        private void ProcessImage(long cancelToken) {
            if (this.valuesLength == null) {
                this.valuesLength = new MenuItemType[cancelToken];
            } else if (cancelToken > this.valuesLength.Length) {
                MenuItemType[]
                        tempContentObj = new MenuItemType[cancelToken];
                Array.Copy(this.valuesLength, 0, tempContentObj, 0,
                    this.valuesLength.Length);
                this.valuesLength = tempContentObj;
            }
        }

        /// <summary>
        /// Reads up to the first 1024 bytes into the shared buffer and searches them for the header
        /// signature. If the signature is found at any position, the three bytes after it are
        /// stored as text in reasonInstance. Leading bytes before the signature are therefore
        /// tolerated. It returns whether the signature was found.
        /// </summary>
        internal bool SplitTextFile() {
            long newPosition = this.cancelToken.Seek(0, System.IO.SeekOrigin.Begin);
            int lineCount = this.cancelToken.Read(this.valuesCache, 0,
                1024
            );
            // Five-byte header signature searched for by position; its length is why the text is
            // read at pos + 5.
            var sPdfPattern = new byte[]
                { 0x25, 0x50, 0x44, 0x46, 0x2D };

            int pos = MethodProvider.IncreaseForm(this.valuesCache, 0, sPdfPattern);

            if (pos >= 0) {
                this.reasonInstance
                    = TextFileInvoker.OpenPane.HideMenu(this.valuesCache, pos + 5, 3);
            }
            return pos >= 0;
        }

        /// <summary>
        /// Finds the offset written after the last startxref keyword. It reads the final 4096
        /// bytes, or the whole file when it is shorter, and scans backwards so the last occurrence
        /// wins. Line-ending bytes that UpdateLine accepts are skipped, and the run of digits is
        /// converted with RegisterPath. For example, a tail ending in startxref, a newline and 1234
        /// gives 1234. It returns -1 when the keyword is not found.
        /// </summary>
        internal long ProcessTextFile() {
            byte[] trailerBytes = new byte[4096];
            long trailerPosition = -1;
            long startPosition = this.cancelToken.Length < trailerBytes.Length ?
                0 : this.cancelToken.Length - trailerBytes.Length;

            long newPosition = this.cancelToken.Seek(
                        startPosition,
                System.IO.SeekOrigin.Begin
                    );
            int n = this.cancelToken.Read(trailerBytes, 0,
                trailerBytes.Length);

            if (n > 0) {
                byte[] sStartxref = new byte[] {
                                    (byte)'s', (byte)'t', (byte)'a',
                                    (byte)'r', (byte)'t', (byte)'x',
                                    (byte)'r', (byte)'e', (byte)'f'};

                // The scan starts nine bytes before the end of the data so the full keyword fits
                // at every position tried.
                for (int i = n - sStartxref.Length; i >= 0; i--) {
                    if (MethodProvider.EnableReference(trailerBytes,
                        i, sStartxref, 0, sStartxref.Length)) {
                        i += 9; // skip 'startxref'

                        // skip line endings
                        while (MethodProvider.UpdateLine(trailerBytes[i]) &&
                            i < n)
                            i++;

                        // until start of the number
                        int start = i;

                        // until the number ends (not digit)
                        while ((trailerBytes[i] >= (byte)'0') &&
                            (trailerBytes[i] <= (byte)'9') && i < n) i++;

                        // get trailer position
                        trailerPosition = ConditionSet.RegisterPath(trailerBytes,
                                start, i - start);

                        break;
                    }
                }
            }
            return trailerPosition;
        }

        /// <summary>
        /// Parses the section at the given offset, then recursively the section named by Prev and
        /// the one named by XRefStm. Because the startxref section is parsed first and older
        /// sections only fill empty slots, newer entries win. For example, if the newest section
        /// lists object 7 at 900 and its Prev section lists it at 300, the slot keeps 900. An
        /// offset seen before returns true at once.
        /// </summary>
        internal bool ChangeFile(byte[] cancelToken, long firstWrapper) {
            if (!this.readXrefOffsets.Add(firstWrapper))
                return true;
            if (this.BuildMenuItem(cancelToken, firstWrapper)) {
                // The section just parsed appended its trailer last, so this is its own trailer;
                // it is captured before the recursive calls append more.
                PDFCosStream trailer
                    = this.pathList[this.pathList.Count - 1];

                // A missing Prev defaults to -1, and both -1 and 0 end the chain.
                long prev
                    = (long)trailer.UncheckVector(PDFNames.Prev, -1);

                if (prev > 0) {
                    if (!this.ChangeFile(cancelToken, prev))
                        return false;
                }
                // XRefStm, when present, names a cross-reference stream that supplements a classic
                // table and is parsed after the Prev chain.
                long xRefStm
                    = (long)trailer.UncheckVector(PDFNames.XRefStm, -1);

                if (xRefStm > 0) {
                    if (!this.ChangeFile(cancelToken, xRefStm))
                        return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Decides the section format at the given offset. Line-ending bytes are skipped; a leading
        /// 'x' selects the classic table parser and a digit selects the cross-reference stream
        /// parser, which starts with an object header. Any other byte, including the end of the
        /// stream (-1), returns false.
        /// </summary>
        internal bool BuildMenuItem(byte[] cancelToken, long firstWrapper) {
            bool result = false;

            long newPosition =
                this.cancelToken.Seek(firstWrapper, System.IO.SeekOrigin.Begin);
            int nextChar = this.cancelToken.ReadByte();

            while (MethodProvider.UpdateLine(nextChar))
                nextChar = this.cancelToken.ReadByte();

            // Steps back one byte so the chosen parser starts on the character that was just
            // examined.
            newPosition = this.cancelToken.Seek(-1, System.IO.SeekOrigin.Current);

            if (nextChar == 'x')
                result = this.ReplaceCondition(cancelToken);
            else if ((nextChar >= (int)'0') && (nextChar <= (int)'9'))
                result = this.DeployRegistry(cancelToken);
            return result;
        }

        /// <summary>
        /// Parses a classic cross-reference table at the current position. The first line must
        /// contain the table keyword. Each subsection header gives a first object number and a
        /// count, and each entry gives an offset, a generation and a one-letter type. After the
        /// entries, the parser expects the trailer keyword token and a dictionary, and it appends
        /// that dictionary to pathList as a PDFCosStream. Any malformed number, an invalid range or
        /// a missing trailer returns false.
        /// </summary>
        private bool ReplaceCondition(byte[] cancelToken) {
            var sXref = new byte[] {
                                (byte)'x', (byte)'r',
                                (byte)'e', (byte)'f' };
            long idLength = this.cancelToken.SplitForm(cancelToken);

            if (MethodProvider.IncreaseForm(cancelToken, 0, sXref) == -1)
                return false;

            // Each pass reads one subsection; the loop ends when the next byte Peek sees is not a
            // digit, normally at the trailer keyword.
            while (true) {
                this.firstWrapper.PrintDatabase.PrintDatabase();

                int nextChar = this.cancelToken.Peek();

                if (nextChar < (int)'0' || nextChar > (int)'9')
                    break;

                int line = this.firstWrapper.PrintDatabase.BuildImage(
                    cancelToken, out SymbolStream par);

                if (par != SymbolStream.Value)
                    return false;
                long offsetValue = ConditionSet.RegisterPath(
                    cancelToken, 0, line);

                line = this.firstWrapper.PrintDatabase.BuildImage(
                    cancelToken, out par);

                if (par != SymbolStream.Value)
                    return false;
                long countValue = ConditionSet.RegisterPath(
                    cancelToken, 0, line);

                // A header with negative values, an end beyond int.MaxValue or a count larger than
                // the file length rejects the whole section.
                if (!this.IsValidObjectRange(offsetValue, countValue))
                    return false;

                int offset = (int)offsetValue;
                int count = (int)countValue;

                // For example, a header of 5 and 3 describes objects 5, 6 and 7, so the table
                // grows to at least 8 slots.
                this.ProcessImage(offset + count);

                for (int i = offset; i < offset + count; i++) {
                    line = this.firstWrapper.PrintDatabase.BuildImage(
                        cancelToken, out par);

                    if (par != SymbolStream.Value)
                        return false;
                    long position = ConditionSet.RegisterPath(cancelToken, 0, line);
                    line = this.firstWrapper.PrintDatabase.BuildImage(
                        cancelToken, out par);

                    if (par != SymbolStream.Value)
                        return false;
                    int genNum = (int)ConditionSet.RegisterPath(
                        cancelToken, 0, line);
                    line = this.firstWrapper.PrintDatabase.BuildImage(
                        cancelToken, out par);
                    // The type is the first byte of the third token; that token's kind is not
                    // checked.
                    char type = (char)cancelToken[0];
                    // A first entry at number 1 with offset 0, generation 65535 and type 'f' sets
                    // i back to 0, so it becomes entry 0 and numbering continues from 1.
                    if (position == 0 && genNum == 65535 && type == 'f' &&
                        i == 1) i = 0;
                    // Only empty slots are filled, which is how entries from newer sections,
                    // parsed first, override older ones.
                    if (this.valuesLength[i] == null)
                        this.valuesLength[i] = new MenuItemType(
                            position, genNum, type);
                }
            }

            // The token kind activeSyncObject has to follow the entries, then dataHandle, which
            // introduces the trailer dictionary read by ReduceWindow.
            int line1 = this.firstWrapper.PrintDatabase.BuildImage(cancelToken, out SymbolStream lexemType);

            if (lexemType != SymbolStream.activeSyncObject)
                return false;

            line1 = this.firstWrapper.PrintDatabase.BuildImage(cancelToken, out lexemType);

            if (lexemType != SymbolStream.dataHandle)
                return false;

            PDFCosDictionary dic = this.firstWrapper.ReduceWindow(cancelToken, 0, 0);

            if (dic == null)
                return false;

            PDFCosStream stm = dic.ChangeFile();

            this.pathList.Add(stm);

            return true;
        }

        /// <summary>
        /// Parses a cross-reference stream object at the current position, loading its data. It
        /// sets the activeSyncObject flag and appends the stream to pathList before validating
        /// Size. The table is grown to hold Size entries and the stream's own object number.
        /// Entries are then decoded with the three W widths, either for 0 to Size - 1 or for each
        /// start and count pair in Index. The result is false when the object is not a stream, W is
        /// missing or any range is invalid; with Index, it is the result of the last subsection.
        /// </summary>
        internal bool DeployRegistry(byte[] cancelToken) {
            bool result = false;
            PDFCosStream xRefStm = this.firstWrapper.BuildImage(cancelToken, true) as
                PDFCosStream;

            if (xRefStm != null) {
                this.activeSyncObject = true;
                this.pathList.Add(xRefStm);
                int size = xRefStm.CloneOptions(PDFNames.Size, 0);

                if (!this.IsValidObjectRange(0, size))
                    return false;

                this.ProcessImage(size);

                // The stream's own object number can lie beyond Size, so the table is grown to
                // include it as well.
                if (xRefStm.SearchView >= this.valuesLength.Length) {
                    if (!this.IsValidObjectRange(xRefStm.SearchView, 1))
                        return false;
                    this.ProcessImage(xRefStm.SearchView + 1);
                }

                PDFCosArray widths = xRefStm[PDFNames.W] as PDFCosArray;

                if (widths != null) {
                    // The three widths are the byte counts of the type, position and generation
                    // fields of every entry.
                    int w1 = widths.DetachControl(0);
                    int w2 = widths.DetachControl(1);
                    int w3 = widths.DetachControl(2);

                    PDFBlockStream stream = xRefStm.DecodedStream as PDFBlockStream;
                    PDFCosArray index = xRefStm[PDFNames.Index] as PDFCosArray;

                    if (index == null) {
                        result = this.JoinDockingPane(stream, 0, size, w1, w2, w3);
                    } else {
                        // Index holds start and count pairs. For example, 0 5 20 3 decodes objects
                        // 0 to 4 and then 20 to 22, read one after another from the decoded data.
                        for (int i = 0; i < index.Length; i += 2) {
                            int start = index.DetachControl(i);
                            int count = index.DetachControl(i + 1);

                            if (!this.IsValidObjectRange(start, count))
                                return false;

                            this.ProcessImage((long)start + count);
                            result = this.JoinDockingPane(stream, start, count, w1, w2, w3);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Accepts a start and count only when neither is negative and their end fits in an int and
        /// does not exceed the file length in bytes. For example, start 100 and count 50 against a
        /// 120-byte file gives false.
        /// </summary>
        private bool IsValidObjectRange(long start, long count) {
            if (start < 0 || count < 0)
                return false;

            long end = start + count;

            return end <= int.MaxValue && end <= this.cancelToken.Length;
        }

        /// <summary>
        /// Decodes the given number of binary entries from a cross-reference stream, starting at
        /// the given object number. Each field is read big-endian with the given byte width. For
        /// example, widths 1, 2 and 1 with bytes 01 00 1F 00 give type 1, position 31 and
        /// generation 0, stored as an 'n' entry at offset 31. For type 2 the position field is the
        /// object stream number and the generation field is the index inside it. It always returns
        /// true.
        /// </summary>
        internal bool JoinDockingPane(PDFBlockStream cancelToken, int firstWrapper, int containerSet, int reasonInstance, int messageToken,
            int activeSyncObject)
        {
            int t;
            int type = 0;
            int position = 0;
            int genNum = 0;

            for (int i = firstWrapper; i < firstWrapper + containerSet; i++) {
                // All three fields are cleared per entry, so a zero-width field contributes
                // nothing.
                genNum = position = type = 0;

                for (t = 0; t < reasonInstance; t++)
                    type = (type << 8) + cancelToken.ReadByte();

                for (t = 0; t < messageToken; t++)
                    position = (position << 8) + cancelToken.ReadByte();

                for (t = 0; t < activeSyncObject; t++)
                    genNum = (genNum << 8) + cancelToken.ReadByte();

                // The bytes are read even when the slot is already filled, so the stream stays
                // aligned with the next entry.
                if (this.valuesLength[i] == null) {
                    // A type field of zero width means every entry in this stream is type 1.
                    int typefield = reasonInstance == 0 ? 1 : type;

                    char typeChar;

                    switch (typefield) {
                        case 0: typeChar = 'f'; break;
                        case 1: typeChar = 'n'; break;
                        case 2: typeChar = 'o'; break;
                        // Unknown type values get character 0, which ChangeOptions does not
                        // handle, so such objects resolve to null.
                        default: typeChar = (char)0; break;
                    }

                    long posfield = messageToken == 0 ? 0 : position;
                    int genfield = activeSyncObject == 0 ? 0 : genNum;

                    this.valuesLength[i] = new MenuItemType(posfield, genfield, typeChar);
                }
            }

            return true;
        }

        /// <summary>
        /// Resolves an indirect reference through the table and caches the result in the entry.
        /// Object 0, numbers beyond the table and empty slots give null. A cached object is
        /// returned, unless it is a stream whose CleanDisk flag is set and containerSet is true.
        /// 'n' entries are parsed at their offset, 'o' entries are extracted from their object
        /// stream, and free entries give the null object. The third argument controls whether
        /// stream data is loaded.
        /// </summary>
        internal PDFCosObject ChangeOptions(PDFCosIndirectReference cancelToken, PDFSecurityHandler firstWrapper, bool containerSet = true) {
            PDFCosObject result = null;

            long objNum = cancelToken.ObjectNumber;

            // Only the table size bounds the number; the reference's generation is not compared
            // with the entry.
            if ((objNum <= 0) || (objNum >= this.valuesLength.Length))
                return result;

            MenuItemType md = this.valuesLength[objNum];

            if (md == null)
                return result;

            result = md.ReduceWindow;

            PDFCosStream stream = result as PDFCosStream;

            // A cached stream flagged by CleanDisk is parsed again when data is requested, instead
            // of being returned from the cache.
            bool reRead = (stream != null &&
                                stream.CleanDisk) && containerSet;

            if (result != null && !reRead)
                return result;

            switch (md.RebuildControl) {
                case 'n':
                    long newPosition =
                        this.cancelToken.Seek(md.PrintDatabase, System.IO.SeekOrigin.Begin);

                    result = this.firstWrapper.BuildImage(this.valuesCache, containerSet);

                    PDFCosStream containerObj2 = result as PDFCosStream;

                    // Stream data is read here only when Length is an indirect reference; that
                    // length is resolved by a nested call to this method, which seeks elsewhere,
                    // so the data offset is sought again afterwards.
                    if (containerObj2 != null && containerObj2.JoinSolution > 0 &&
                        containerObj2.InternalStream == null
                        && containerSet) {
                        PDFCosIndirectReference ref1 = containerObj2[PDFNames.Length] as
                            PDFCosIndirectReference;

                        if (ref1 != null) {
                            PDFCosNumber lengthObj = this.ChangeOptions(ref1,
                                firstWrapper, true) as PDFCosNumber;

                            if (lengthObj != null) {
                                newPosition = this.cancelToken.Seek(
                                    containerObj2.JoinSolution, System.IO.SeekOrigin.Begin);

                                containerObj2.InternalStream
                                    = this.firstWrapper.ReplaceComponent((int)lengthObj.Value,
                                    (int)containerObj2.SearchView,
                                    (int)containerObj2.EnableConfig, firstWrapper, this.valuesCache);
                            }
                        }
                    }
                    break;
                // The containing stream is resolved first, then CloneEditor fills every object it
                // holds. For example, if object 12 lives in object stream 40, resolving 12 loads
                // 40 and caches all of 40's members, and 12 is then read back from its own slot.
                case 'o':
                    PDFCosIndirectReference ref2 = new PDFCosIndirectReference(
                                        (int)md.PrintDatabase, 0);

                    PDFCosStream comp = this.ChangeOptions(
                                        ref2, firstWrapper, true) as PDFCosStream;

                    if (comp != null) {
                        this.CloneEditor(comp, (int)objNum);
                        result = this.valuesLength[objNum].ReduceWindow;
                        PDFCosDictionary dic = result as PDFCosDictionary;

                        // A plain dictionary from an object stream is wrapped so it carries its
                        // object number, like containers parsed from 'n' offsets.
                        if (dic != null) {
                            PDFCosDictionaryContainer container
                                = new PDFCosDictionaryContainer(dic);
                            container.SearchView = objNum;
                            container.OriginalObjectNumber = objNum;
                            this.valuesLength[objNum].ReduceWindow = container;
                            result = container;
                        }
                    }
                    break;
                case 'f':
                    result = PDFCosNull.CopyAssembly;
                    break;
            }

            // The result is cached even when it is null or the null object, so later lookups
            // return it without reading the file again.
            md.ReduceWindow = result;

            return result;
        }

        /// <summary>
        /// Extracts objects from a decoded object stream. The header holds N pairs of object number
        /// and relative offset, and each object is parsed at First plus its offset. A parsed object
        /// is stored only if its table entry says it lives in this stream, and it then replaces
        /// anything already cached there. For example, N 2, First 10 and a header of 4 0 9 15 put
        /// object 4 at decoded byte 10 and object 9 at byte 25.
        /// </summary>
        private void CloneEditor(PDFCosStream cancelToken, int firstWrapper) {
            int length = cancelToken.CloneOptions(PDFNames.N, 0);
            int first = cancelToken.CloneOptions(PDFNames.First, 0);

            var objects = new int[length];
            var offsets = new int[length];
            var streamData = cancelToken.DecodedStream as PDFBlockStream;
            var parser = new DialogSite(
                        streamData
                            );
            SymbolStream type = SymbolStream.address;

            for (int i = 0; i < length; i++) {
                // A pair token that is not a number leaves 0 in the array, and that 0 then fails
                // the range check below.
                int line = parser.PrintDatabase.BuildImage(this.valuesCache, out type);

                if (type == SymbolStream.Value)
                    objects[i] = (int)ConditionSet.RegisterPath(this.valuesCache, 0, line);

                line = parser.PrintDatabase.BuildImage(this.valuesCache, out type);

                if (type == SymbolStream.Value)
                    offsets[i] = (int)ConditionSet.RegisterPath(this.valuesCache, 0, line);
            }

            for (int i = 0; i < length; i++) {
                // An object number outside 1 to table length - 1 throws PDFInvalidDataException.
                if (objects[i] < 1 || objects[i] >= this.valuesLength.Length)
                    throw new PDFInvalidDataException(
                        string.Format(
                            "Invalid object number ({0}) found in compressed stream. Valid number must be between 1 and {1}.",
                            objects[i], this.valuesLength.Length - 1
                            ));

                long dummy = streamData.Seek(first + offsets[i], System.IO.SeekOrigin.Begin);
                PDFCosObject obj = parser.HideMenu(this.valuesCache, objects[i]);

                if (this.valuesLength[objects[i]].RebuildControl == 'o') {
                    // The stream's SearchView is its own object number; comparing it with the
                    // entry's stream number keeps a stale copy of the object in an older object
                    // stream from overwriting the current one.
                    if (this.valuesLength[objects[i]].PrintDatabase == cancelToken.SearchView)
                        this.valuesLength[objects[i]].ReduceWindow = obj;
                }
            }
        }

        /// <summary>
        /// Replaces nested references in every cached dictionary, container or array with the
        /// resolved objects, or with the null object when a reference cannot be resolved. Objects
        /// resolved along the way are stored in their own slots, and the loop processes them when
        /// it reaches those slots. Unlike CleanDisk, this also resolves references to pages.
        /// </summary>
        internal void SearchRegistry() {
            for (int i = 0; i < this.valuesLength.Length; i++) {
                if (this.valuesLength[i] != null) {
                    if (this.valuesLength[i].ReduceWindow != null) {
                        switch (this.valuesLength[i].ReduceWindow.Type) {
                            case PDFCosObjectType.Cos:
                            case PDFCosObjectType.Dictionary:
                                this.NavigateFunction(this.valuesLength[i].ReduceWindow as
                                    PDFCosDictionary);
                                break;
                            case PDFCosObjectType.Array:
                                this.CopyAssembly(this.valuesLength[i].ReduceWindow as PDFCosArray);
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resolves references in a dictionary and recurses into nested plain dictionaries and
        /// arrays. A resolved object is not walked here, and neither is a nested value of type Cos;
        /// those are processed when SearchRegistry reaches their own table slots.
        /// </summary>
        private void NavigateFunction(PDFCosDictionary cancelToken) {
            foreach (string key in cancelToken.Keys) {
                switch (cancelToken[key].Type) {
                    case PDFCosObjectType.IndirectReference:
                        PDFCosObject obj = this.ChangeOptions(
                                cancelToken[key] as PDFCosIndirectReference,
                            this.containerSet,
                            true
                            );

                        if (obj == null)
                            obj = PDFCosNull.CopyAssembly;

                        cancelToken[key] = obj;
                        break;
                    case PDFCosObjectType.Dictionary:
                        this.NavigateFunction(cancelToken[key]
                            as PDFCosDictionary);
                        break;
                    case PDFCosObjectType.Array:
                        this.CopyAssembly(cancelToken[key]
                            as PDFCosArray);
                        break;
                }
            }
        }

        /// <summary>
        /// Array counterpart of NavigateFunction with the same rules.
        /// </summary>
        private void CopyAssembly(PDFCosArray cancelToken) {
            for (int i = 0; i < cancelToken.Length; i++) {
                switch (cancelToken[i].Type) {
                    case PDFCosObjectType.IndirectReference:
                        PDFCosObject obj = this.ChangeOptions(
                                cancelToken[i] as PDFCosIndirectReference,
                            this.containerSet,
                            true
                            );

                        if (obj == null)
                            obj = PDFCosNull.CopyAssembly;

                        cancelToken[i] = obj;
                        break;
                    case PDFCosObjectType.Dictionary:
                        this.NavigateFunction(cancelToken[i]
                            as PDFCosDictionary);
                        break;
                    case PDFCosObjectType.Array:
                        this.CopyAssembly(cancelToken[i]
                            as PDFCosArray);
                        break;
                }
            }
        }

        /// <summary>
        /// Returns the page index for a page object number, or -1 when the number was not recorded
        /// by the page tree walks.
        /// </summary>
        internal int SearchMenu(long cancelToken) {
            return this.firstNode.IndexOf(cancelToken);
        }

        /// <summary>
        /// Finds the page at a zero-based index by descending the page tree from the catalog's
        /// Pages dictionary. The Count of each subtree lets whole subtrees be skipped. It throws
        /// ArgumentOutOfRangeException outside 0 to page count - 1, and it returns null when a
        /// needed Kids array is missing.
        /// </summary>
        internal PDFCosDictionary SearchView(int cancelToken) {
            if (cancelToken < 0 || cancelToken >= this.wrapperSet)
                throw new ArgumentOutOfRangeException(
                        nameof(cancelToken)
                        );

            PDFCosDictionary root
                = this.childData[PDFNames.Pages] as PDFCosDictionary;
            PDFCosArray pessimistic = new PDFCosArray();
            pessimistic.Add(root);
            int count = 0;

            return this.SearchView(root, cancelToken, ref count);
        }

        /// <summary>
        /// Recursive step: containerSet counts the pages that lie before this node. A node whose
        /// Type is Page or that has no Kids is a leaf and matches when the counters are equal. For
        /// example, with a root Count of 10 and kids A with Count 4 and B with Count 6, index 5
        /// skips A and moves the counter to 4. It then enters B, whose first leaf is page 4 and
        /// whose second is page 5.
        /// </summary>
        private PDFCosDictionary SearchView(PDFCosDictionary cancelToken, int firstWrapper, ref int containerSet)
        {
            if (cancelToken.DetachIcon(PDFNames.Type, "") == PDFNames.Page
                || cancelToken[PDFNames.Kids] == null)
            {
                if (firstWrapper == containerSet)
                    return cancelToken; // found
            }

            // Count defaults to 1, so a leaf always counts as one page.
            int pageCount
                = cancelToken.CloneOptions(PDFNames.Count, 1);

            // is it in the range of this page dictionary? if not
            // we switch to the next dictionary
            if ((firstWrapper >= containerSet) &&
                (firstWrapper < containerSet + pageCount)) {
                PDFCosArray kidsArr = cancelToken[PDFNames.Kids] as PDFCosArray;

                if (kidsArr == null) {
                    var ref1
                        = cancelToken[PDFNames.Kids] as PDFCosIndirectReference;

                    if (ref1 != null) {
                        kidsArr = this.ChangeOptions(ref1, this.containerSet, true) as
                            PDFCosArray;
                    }
                }

                if (kidsArr == null) // KIDS array not found?
                    return null;

                PDFCosDictionary kidDic = null;

                for (int i = 0; i < kidsArr.Length; i++) {
                    kidDic = kidsArr[i] as PDFCosDictionary;

                    if (kidDic == null) {
                        var ref1
                            = kidsArr[i] as PDFCosIndirectReference;

                        if (ref1 != null)
                            kidDic = this.ChangeOptions(ref1
                                , this.containerSet, true)as
                                PDFCosDictionary;
                    }

                    // containerSet is passed by reference, so pages counted in skipped kids carry
                    // over to the next kid.
                    kidDic = this.SearchView(kidDic, firstWrapper, ref containerSet);

                    if (kidDic != null)
                        return kidDic; // found
                }
            } else containerSet = containerSet + pageCount;

            return null;
        }

        /// <summary>
        /// Resolves references beneath an object using an explicit stack instead of recursion.
        /// Resolved objects replace their references, and nested dictionaries and arrays are pushed
        /// and visited. In a dictionary, a reference to a Page or Pages object keeps its original
        /// reference. In an array, a reference to a Page object stays a reference. With
        /// firstWrapper true, each container popped has SearchView set to 0 before its keys are
        /// visited.
        /// </summary>
        private void CleanDisk(PDFCosObject cancelToken, bool firstWrapper) {
            var queue = new Stack<PDFCosObject>();
            queue.Push(cancelToken);
            var visitedCos = new Dictionary<PDFCosDictionaryContainer,
                            bool>();

            while (queue.Count > 0) {
                var curObj = queue.Pop();

                switch (curObj.Type) {
                    case PDFCosObjectType.Cos:
                        if (firstWrapper) {
                            (curObj as PDFCosDictionaryContainer).SearchView = 0;
                            (curObj as PDFCosDictionaryContainer).JoinActivity = true;
                        }

                        // Containers are visited as dictionaries after the optional reset.
                        VisitDictionary((PDFCosDictionaryContainer)curObj);
                        break;
                    case PDFCosObjectType.Dictionary:
                        VisitDictionary(curObj as PDFCosDictionary);
                        break;
                    case PDFCosObjectType.Array:
                        VisitArray(curObj as PDFCosArray);
                        break;
                }
            }
            visitedCos.Clear();

            // visit the given dictionary and all its child dictionaries
            void VisitDictionary(PDFCosDictionary dic)
            {
                // Keys is copied into a local array before the loop, so values can be replaced
                // while iterating.
                string[] keys = dic.Keys;

                for (int i = 0; i < keys.Length; i++) {
                    var obj = dic[keys[i]];
                    PDFCosObjectType type = obj.Type;

                    // Only references are resolved; values that are already containers have type
                    // Cos and are not pushed again. So when A and B reference each other, the
                    // second visit of A finds B as a direct value and does not push it again.
                    if (type == PDFCosObjectType.IndirectReference) {
                        obj = this.ChangeOptions(obj as PDFCosIndirectReference, this.containerSet, true);

                        if (obj != null) {
                            PDFCosObject currObj = dic[keys[i]];

                            type = obj.Type;
                            dic[keys[i]] = obj;

                            // A resolved container is pushed as a dictionary, unless its Type is
                            // Page or Pages; then the original reference is put back and nothing
                            // is pushed, which keeps the page tree out of the walk.
                            if (obj.Type == PDFCosObjectType.Cos) {
                                obj = obj as PDFCosDictionaryContainer;

                                type = PDFCosObjectType.Dictionary;
                                var strType =
                                    (obj as PDFCosDictionary).DetachIcon(
                                            PDFNames.Type, ""
                                    );

                                if (strType == PDFNames.Page || strType == PDFNames.Pages) {
                                    type = PDFCosObjectType.IndirectReference;
                                    dic[keys[i]] = currObj;
                                }
                            }
                        }
                    }

                    if (type == PDFCosObjectType.Array ||
                        type == PDFCosObjectType.Dictionary) {
                        queue.Push(obj);
                    }
                }
                dic.JoinActivity = false;
            }

            // visit the given array and all its dictionaries
            void VisitArray(PDFCosArray arr)
            {
                for (int i = 0; i < arr.Length; i++) {
                    var obj = arr[i];
                    PDFCosObjectType type = obj.Type;

                    if (type == PDFCosObjectType.IndirectReference) {
                        obj = this.ChangeOptions(obj as PDFCosIndirectReference, this.containerSet, true);

                        if (obj != null) {
                            // A resolved container that is not a Page replaces its reference and
                            // is pushed; a Page keeps its reference and is not walked.
                            if (obj.Type == PDFCosObjectType.Cos) {
                                if ((obj as PDFCosDictionary).DetachIcon(PDFNames.Type, "")
                                    != PDFNames.Page) {
                                    arr[i] = obj;
                                    type = PDFCosObjectType.Dictionary; // continue cleaning
                                }
                            } else {
                                type = obj.Type;
                                arr[i] = obj;
                            }
                        }
                    }
                    if (type == PDFCosObjectType.Array ||
                        type == PDFCosObjectType.Dictionary)
                        queue.Push(obj);
                }
                arr.JoinActivity = false;
            }
        }

        /// <summary>
        /// Rebuilds the table by scanning the file for object headers, without using any
        /// cross-reference section. Each header records its number, generation and offset as an 'n'
        /// entry. A later header with the same number overwrites an earlier one, so the last
        /// definition in the file wins. Trailer dictionaries found along the way are merged into
        /// synthetic trailers inserted at pathList[0]. It always returns true.
        /// </summary>
        internal bool DetachTreeNode(long cancelToken) {
            this.cancelToken.Position = cancelToken;
            long xrefTableOffset = this.cancelToken.Position;

            int lineCount = this.cancelToken.Read(this.valuesCache, 0,
                1024);

            this.cancelToken.Position = xrefTableOffset;

            var sPdfPattern = new byte[] { 0x25, 0x50,
                                        0x44, 0x46, 0x2d };

            int pos = MethodProvider.IncreaseForm(this.valuesCache, 0, sPdfPattern);

            // When the header signature appears in the first 1024 bytes, the scan starts 8 bytes
            // past the match.
            if (pos >= 0)
                this.cancelToken.Position = xrefTableOffset + pos + 8;

            PDFCosObject docEncrypt = null;
            PDFCosObject docID = null;
            PDFCosObject rootOffset = null;
            PDFCosObject infoOffset = null;
            PDFCosObject prevOffset = null;
            long nextPosition = 0;
            long objNumber = 0;
            long maxPosition = 0;
            long genNum = 0;
            long offset = 0;
            long position = 0;
            List<long[]> TrailerChain = new List<long[]>();
            int line = 0;
            SymbolStream id;

            do {
                nextPosition = this.cancelToken.Position;

                line = this.firstWrapper.PrintDatabase.BuildImage(this.valuesCache,
                    out id);
                // Each number token shifts the history by one. For example, tokens 12, 0 and then
                // the header keyword leave objNumber 12, genNum 0 and offset at the start of the
                // 12.
                if (id == SymbolStream.Value) {
                    offset = position;
                    objNumber = genNum;
                    position = nextPosition;
                    genNum = (int)ConditionSet.RegisterPath(this.valuesCache, 0, line);
                }

                // The pathList token kind ends an object header. The object's body is then read by
                // DeployActivator, so the next loop pass continues after that object.
                if (id == SymbolStream.pathList) {
                    long[] xRefTable = {
                                objNumber,
                                genNum,
                                offset };
                    TrailerChain.Add(xRefTable);

                    if (objNumber > maxPosition)
                        maxPosition = objNumber;

                    PDFCosDictionary trailer
                        = this.DeployActivator(ref docEncrypt, ref docID);

                    if (trailer != null) {
                        // A trailer-typed object's values are merged with those found so far, and
                        // a new synthetic trailer is inserted with Size equal to the highest
                        // object number seen so far plus 1.
                        if (trailer.GetKeyValueAsString(PDFNames.Type, "") == PDFNames.Trailer) {
                            if (trailer[PDFNames.Encrypt] != null)
                                docEncrypt = trailer[PDFNames.Encrypt];
                            if (trailer[PDFNames.ID] != null)
                                docID = trailer[PDFNames.ID];
                            if (trailer[PDFNames.Root] != null)
                                rootOffset = trailer[PDFNames.Root];
                            if (trailer[PDFNames.Info] != null)
                                infoOffset = trailer[PDFNames.Info];
                            if (trailer[PDFNames.Prev] != null)
                                prevOffset = trailer[PDFNames.Prev];

                            PDFCosStream stream = new PDFCosStream();
                            stream[PDFNames.Size] = new PDFCosNumber(maxPosition + 1);
                            stream[PDFNames.Root] = rootOffset;
                            stream[PDFNames.Encrypt] = docEncrypt;
                            stream[PDFNames.Info] = infoOffset;
                            stream[PDFNames.Prev] = prevOffset;
                            stream[PDFNames.ID] = docID;
                            this.pathList.Insert(0, stream);
                        }
                    }
                }
                // A top-level dictionary is merged the same way; the newest inserted trailer is
                // always at pathList[0].
                if (id == SymbolStream.dataHandle) {
                    PDFCosDictionary trailerDictionary = this.firstWrapper.ReduceWindow(this.valuesCache, 0, 0);

                    if (trailerDictionary[PDFNames.Encrypt] != null)
                        docEncrypt = trailerDictionary[PDFNames.Encrypt];
                    if (trailerDictionary[PDFNames.ID] != null)
                        docID = trailerDictionary[PDFNames.ID];
                    if (trailerDictionary[PDFNames.Root] != null)
                        rootOffset = trailerDictionary[PDFNames.Root];
                    if (trailerDictionary[PDFNames.Info] != null)
                        infoOffset = trailerDictionary[PDFNames.Info];
                    if (trailerDictionary[PDFNames.Prev] != null)
                        prevOffset = trailerDictionary[PDFNames.Prev];

                    PDFCosStream stream = new PDFCosStream();
                    stream[PDFNames.Size] = new PDFCosNumber(maxPosition + 1);
                    stream[PDFNames.Root] = rootOffset;
                    stream[PDFNames.Encrypt] = docEncrypt;
                    stream[PDFNames.Info] = infoOffset;
                    stream[PDFNames.Prev] = prevOffset;
                    stream[PDFNames.ID] = docID;
                    this.pathList.Insert(0, stream);
                }
                if (id == SymbolStream.valuesCache) {
                    int c = this.cancelToken.ReadByte(); // no action
                }
            } while (id != SymbolStream.wrapperSet);

            // The table is sized from the highest object number found; all recovered entries are
            // 'n' entries.
            this.ProcessImage(maxPosition + 1);

            for (int i = 0; i < TrailerChain.Count; i++) {
                long[] xRefTable = TrailerChain[i];
                objNumber = xRefTable[0];
                genNum = xRefTable[1];
                offset = xRefTable[2];
                this.valuesLength[objNumber] = new MenuItemType(offset, (int)genNum,
                                        'n');
            }

            // Slot 0 is always a free entry, so ChangeOptions never resolves object 0.
            this.valuesLength[0] = new MenuItemType(0, 65536, 'f');

            return true;
        }

        /// <summary>
        /// Reads the body that follows an object header. If it is a dictionary, the dictionary is
        /// parsed, and a trailer-typed dictionary passes its Encrypt and ID out through the ref
        /// parameters. Tokens are then skipped until one of four kinds appears. At the start of
        /// stream data, the data is skipped using Length when that lands on the expected token
        /// kind, or by searching byte by byte for an end keyword. It returns the dictionary, or
        /// null for objects that are not dictionaries.
        /// </summary>
        private PDFCosDictionary DeployActivator(ref PDFCosObject cancelToken, ref PDFCosObject firstWrapper) {
            SymbolStream type;
            long length = 0;
            long position = 0;
            PDFCosDictionary trailer = null;

            int line = this.firstWrapper.PrintDatabase.BuildImage(this.valuesCache,
                out type);

            if (type == SymbolStream.dataHandle) {
                trailer = this.firstWrapper.ReduceWindow(this.valuesCache, 0, 0);

                // A dictionary start that cannot be parsed throws PDFInvalidDataException and
                // stops the scan.
                if (trailer == null)
                    throw new PDFInvalidDataException(
                        "Unable to read the trailer dictionary."
                    );

                if (trailer.DetachIcon(PDFNames.Type, "") == PDFNames.Trailer) {
                    if (trailer[PDFNames.Encrypt] != null)
                        cancelToken = trailer[PDFNames.Encrypt];

                    if (trailer[PDFNames.ID] != null)
                        firstWrapper = trailer[PDFNames.ID];
                }
                length = trailer.CloneOptions(PDFNames.Length, 0);

                if (length == 0 && trailer[PDFNames.Length]
                    is PDFCosIndirectReference) {
                    // A Length given as a reference cannot be read during the scan, so 1 is used,
                    // which routes the skip through the check below and normally into the byte
                    // search.
                    length = 1;
                }
            }

            while (type != SymbolStream.activeData && type !=
                SymbolStream.childData && type != SymbolStream.valuesCache &&
                type != SymbolStream.wrapperSet) {
                line = this.firstWrapper.PrintDatabase.BuildImage(
                    this.valuesCache, out type);
            }

            if (type == SymbolStream.activeData) {
                // One line ending after the keyword is consumed, a lone byte or a CR followed by
                // LF, so position marks the first data byte.
                int c = this.cancelToken.ReadByte();
                if (c == '\r') {
                    c = this.cancelToken.Peek();

                    if (c == '\n') {
                        line = this.cancelToken.ReadByte(); // no action
                    }
                }
                position = this.cancelToken.Position;

                // For example, Length 100 jumps to position + 100, and the data counts as skipped
                // only if the next token kind is timerCache.
                if (length > 0) {
                    this.cancelToken.Position = position + length;
                    line = this.firstWrapper.PrintDatabase.BuildImage(this.valuesCache, out type);

                    if (type != SymbolStream.timerCache) {
                        this.cancelToken.Position = position;
                        var searchStr = new byte[] {
                                (byte)'e', (byte)'n', (byte)'d',
                                (byte)'s',
                                (byte)'t', (byte)'r', (byte)'e', (byte)'a',
                                (byte)'m' };
                        var altSearchStr = new byte[] {
                                (byte)'e', (byte)'n', (byte)'d',
                                (byte)'o',
                                (byte)'b', (byte)'j' };
                        // Both keywords are compared over six bytes, so the first six bytes of the
                        // longer keyword are enough for a match.
                        int sLength = altSearchStr.Length;

                        int n = this.cancelToken.Read(this.valuesCache, 0, sLength);

                        // The window slides one byte at a time until a keyword matches or the file
                        // ends.
                        while (!MethodProvider.EnableReference(this.valuesCache, 0, searchStr, 0, sLength) &&
                            !MethodProvider.EnableReference(this.valuesCache, 0, altSearchStr, 0, sLength)) {
                            int nextChar = this.cancelToken.ReadByte();

                            if (nextChar == -1)
                                break;

                            for (int i = 0; i < sLength - 1; i++) {
                                this.valuesCache[i] = this.valuesCache[i + 1];
                            }
                            this.valuesCache[sLength - 1] =
                                (byte)nextChar;
                        }
                        // The stream is left just after the matched keyword.
                        length = this.cancelToken.Position - position - sLength;
                    }
                }
            }

            return trailer;
        }

        /// <summary>
        /// Builds the catalog wrapper from the Root entry's cached object, as after DetachTreeNode.
        /// Unlike SaveOptions, it neither resolves the reference nor writes the wrapper back into
        /// the table, so the Root entry must already hold the parsed catalog.
        /// </summary>
        internal void JoinSolution() {
            var ref1 = this.pathList[0][
                PDFNames.Root] as PDFCosIndirectReference;

            if (ref1 != null) {
                var rootEntry = this.SplitClient[ref1.ObjectNumber];

                this.childData = new NodeLayout(
                    rootEntry.ReduceWindow as PDFCosDictionary);
            }
        }
    }
}
