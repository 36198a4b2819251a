/*
 * Builds an object table for a PDF-style file and loads objects from it on demand. JoinTextFile
 * finds an anchor near the end of the stream, then TestCondition and SearchNode follow the linked
 * sections, whose parsers fill nextUrl with one entry per object number: position, generation,
 * kind and cached object. SaveConnection rebuilds that table by scanning the whole stream instead.
 * JoinStub and BatchBuildToolbar then load the root and the page tree, and the page walkers
 * resolve references in place, mark visited dictionaries with a temporary key and collect leaves.
 * Each resolution passes the current cipher firstCategory to OrderTreeNode.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    public partial class Assistant
    {
        /// <summary>
        /// Source stream, wrapped once in the constructor. Every Seek, Read, Peek and Length check
        /// in this class goes through it, so its position is state shared by all the parsing
        /// methods and each of them seeks before reading.
        /// </summary>
        private PdfFileReader keywordsID;
        /// <summary>
        /// Parser built over keywordsID. ResolvePane hands it the cipher through ToggleAssistant,
        /// and its ToggleDialog member is the token reader that the table parsers and
        /// SaveConnection call.
        /// </summary>
        private ReferenceService windowAvailable;
        /// <summary>
        /// Current cipher, passed to every OrderTreeNode call. ResolvePane and OpenOutline reset it
        /// to a new NodeType before reading the security dictionary, so that dictionary is itself
        /// resolved with a NodeType and not with a handler left from an earlier call.
        /// </summary>
        private CipherBase firstCategory;
        /// <summary>
        /// Text taken from the anchor bytes by CheckDeployment; it stays null when no anchor is
        /// found.
        /// </summary>
        private string lastHandler;
        /// <summary>
        /// Offset of the first section, set by JoinTextFile from ChangeResource and used as the
        /// starting offset for TestCondition.
        /// </summary>
        private long previousLock;
        /// <summary>
        /// Cleared together with urlCollection by SearchNode each time it meets a section it can
        /// parse; urlCollection is exposed through AttachProcess.
        /// </summary>
        private bool uriSet;
        private bool urlCollection;
        /// <summary>
        /// Scratch buffer shared by the anchor search, the token reader calls and the object and
        /// data reads. Each call overwrites it, so nothing stored in it survives from one call to
        /// the next.
        /// </summary>
        private byte[] pathCollection = new byte[14];

        /// <summary>
        /// Section dictionaries in the order they are added. ResolvePane, OpenOutline, JoinStub,
        /// SortEmulator and JoinTextFile read index 0, TestCondition reads the last one to follow
        /// the chain, and SaveConnection inserts at the front.
        /// </summary>
        private List<PdfDictionary> urlLength = new List<PdfDictionary>();
        /// <summary>
        /// Offsets already followed through the first link key in TestCondition, so a chain that
        /// loops back stops instead of recursing without end.
        /// </summary>
        private HashSet<long> sectionsSeen = new HashSet<long>();

        // Solution declarations
        private ServerProvider firstPropStore;
        /// <summary>
        /// Filled by FormatTextFile; null until it runs or when the root has no value under
        /// colorPosition.
        /// </summary>
        private PdfDictionary linePosition;
        /// <summary>
        /// Filled by DisableOutline from keywordsSet on the root.
        /// </summary>
        private PdfDictionary managerCache;
        /// <summary>
        /// Set by SortEmulator from the parentVersion reference of the first section.
        /// </summary>
        private ReferenceManager activeWrapper;

        // Page declarations
        private CrossReferenceEntry[] nextUrl;
        /// <summary>
        /// Leaf page wrappers in tree walk order, filled by BuildDevice and IncreaseForm;
        /// DeleteEditor uses an index into it to pick a page without walking the tree.
        /// </summary>
        private List<ReferenceManager> activePropStore = new List<ReferenceManager>();
        /// <summary>
        /// ProcessActivity values of leaf pages in the order they were reached; TestNetwork maps a
        /// value back to its position.
        /// </summary>
        private List<long> rootVariable = new List<long>();
        /// <summary>
        /// Page count read by BatchBuildToolbar. It is the exclusive upper bound for the index
        /// checks in ExitDevice, LoadConnection and IncreaseDomain, and NavigateStub can overwrite
        /// it.
        /// </summary>
        private int versionMap;

        /// <summary>
        /// Only sets up the reader and the parser; no bytes are read until CheckDeployment,
        /// JoinTextFile or SaveConnection runs.
        /// </summary>
        internal Assistant(Stream keywordsID)
        {
            this.keywordsID = new PdfFileReader(keywordsID);
            // The parser gets the same PdfFileReader instance that this class seeks on directly.
            windowAvailable = new ReferenceService(this.keywordsID);
        }

        /// <summary>
        /// Requires at least one section in urlLength. Reads the security dictionary from the first
        /// section, inline or by reference, builds a handler from it, from the first byte array of
        /// another array in that section and from the password keywordsID, and installs the handler
        /// both as firstCategory and on the parser.
        /// </summary>
        internal void ResolvePane(string keywordsID)
        {
            if (urlLength.Count == 0)
            {
                // Checked before any index access, so a call made before sections are loaded fails
                // with this message instead of an index error.
                throw new ServerDictionary(LineManager.ExtractControl(496118));
            }

            PdfDictionary connection = null;
            // Reset first so the security dictionary is resolved with a NodeType, not with a
            // handler from an earlier call.
            firstCategory = new NodeType();
            // The value may be a reference or an inline dictionary; the two branches cover both,
            // and any other value leaves connection null and the cipher as the NodeType set above.
            ObjectReference RefNameSymbol = urlLength[0][LineManager.ExtractControl(496211)] as ObjectReference;
            if (RefNameSymbol != null)
            {
                connection = OrderTreeNode(RefNameSymbol, firstCategory, false, "") as PdfDictionary;
            }
            else
            {
                connection = urlLength[0][LineManager.ExtractControl(496211)] as PdfDictionary;
            }
            if (connection != null)
            {
                // EditPage is run on the dictionary before its values are handed to the handler.
                EditPage(connection, false, false);
                byte[] bitmap = null;
                PdfArray keywords = urlLength[0][LineManager.ExtractControl(24943)] as PdfArray;
                // Only the first element is used, and only when the array is non-empty; otherwise
                // bitmap stays null and the handler is built without it.
                if (keywords != null && keywords.JoinTextFile > 0)
                    bitmap = (keywords[0] as SolutionService).AttachDirectory;
                firstCategory = StandardSecurityHandler.QuoteRegistry(connection, bitmap, keywordsID);
                // Stored on the parser too, so objects it reads afterwards are handled with the
                // same cipher.
                windowAvailable.ToggleAssistant = firstCategory;
            }
        }

        /// <summary>
        /// Checks a password against the security dictionary: windowAvailable 0 tests it as the
        /// user password, 1 as the owner password, and any other value skips the test. Returns true
        /// when the first section has no reference under that key, so a file without one passes.
        /// </summary>
        internal bool OpenOutline(string keywordsID, int windowAvailable)
        {
            bool valid = true;

            firstCategory = new NodeType();
            // Unlike ResolvePane, only a reference is handled here; an inline dictionary leaves
            // valid true.
            ObjectReference RefNameSymbol = urlLength[0][LineManager.ExtractControl(496211)] as ObjectReference;
            if (RefNameSymbol != null)
            {
                ReferenceManager root = OrderTreeNode(RefNameSymbol, firstCategory, false, "") as ReferenceManager;
                if (root != null)
                {
                    EditPage(root, false, false);

                    byte[] bitmap = null;
                    PdfArray keywords = urlLength[0][LineManager.ExtractControl(24943)] as PdfArray;
                    if (keywords != null && keywords.JoinTextFile > 0)
                        bitmap = (keywords[0] as SolutionService).AttachDirectory;

                    // TestNetwork returns the handler and five byte arrays through out parameters;
                    // the switch below uses only the first two.
                    firstCategory = StandardSecurityHandler.TestNetwork(root, bitmap, keywordsID, out byte[] assemblyImage, out byte[] commonImage, out byte[] windowsImage, out byte[] modelImage, out byte[] busImage);
                    StandardSecurityHandler deployConfig = firstCategory as StandardSecurityHandler;

                    switch (windowAvailable)
                    {
                        case 0:
                            valid = deployConfig.CheckUserPassword(assemblyImage, commonImage);
                            break;

                        case 1:
                            valid = deployConfig.CheckOwnerPassword(assemblyImage, commonImage);
                            break;
                    }
                }
            }
            return valid;
        }

        /// <summary>
        /// Loads the root object named by rootNode in the first section and wraps it in a
        /// ServerProvider. Throws when the section has no reference there or the reference does not
        /// resolve to a ReferenceManager.
        /// </summary>
        internal void JoinStub()
        {
            ObjectReference RefNameSymbol = urlLength[0][AspectSettings.rootNode] as ObjectReference;
            if (RefNameSymbol == null)
            {
                throw new ServerDictionary(LineManager.ExtractControl(496228));
            }
            ReferenceManager application = OrderTreeNode(RefNameSymbol, firstCategory, false, "") as ReferenceManager;
            if (application == null)
            {
                throw new ServerDictionary(LineManager.ExtractControl(496305));
            }

            firstPropStore = new ServerProvider(application);
            // Both numbers of the wrapper take the object's BatchBuildPciture value, as
            // BatchBuildToolbar does for the page tree root.
            firstPropStore.BatchBuildPciture = application.BatchBuildPciture;
            firstPropStore.ProcessActivity = application.BatchBuildPciture;

            // The wrapper replaces the cached object in the entry for that number, so later
            // lookups through the table return firstPropStore instead of the unwrapped object. The
            // entry at that index must already exist.
            nextUrl[application.BatchBuildPciture].DeleteDomain = firstPropStore;
        }

        /// <summary>
        /// Resolves linePosition from the root, then the header dictionary inside it and the three
        /// arrays inside the header. Each value resolved below linePosition is written back into
        /// its container, so later reads find the object instead of the reference; linePosition
        /// itself is not written back to the root.
        /// </summary>
        internal void FormatTextFile()
        {
            //check first in current object, if not get it from the reference
            linePosition = firstPropStore[AspectSettings.colorPosition] as PdfDictionary;
            if (linePosition == null)
            {
                ObjectReference reference = firstPropStore[AspectSettings.colorPosition] as ObjectReference;
                if (reference != null)
                {
                    linePosition = OrderTreeNode(reference, firstCategory, false, "") as PdfDictionary;
                }
            }
            if (linePosition != null)
            {
                // Same inline-or-reference pattern as above, one level down.
                PdfDictionary header = linePosition[AspectSettings.generatorHeader] as PdfDictionary;
                if (header == null)
                {
                    ObjectReference headerReference = linePosition[AspectSettings.generatorHeader] as ObjectReference;
                    if (headerReference != null)
                    {
                        header = OrderTreeNode(headerReference, firstCategory, false, "") as PdfDictionary;
                        if (header != null)
                        {
                            // Written back so the header is not resolved again on the next call.
                            linePosition[AspectSettings.generatorHeader] = header;
                        }
                    }
                }
                if (header != null)
                {
                    // Each array follows the same pattern; a key holding neither an array nor a
                    // reference is left as it is.
                    PdfArray values = header[AspectSettings.lastValues] as PdfArray;
                    if (values == null)
                    {
                        ObjectReference valuesReference = header[AspectSettings.lastValues] as ObjectReference;
                        if (valuesReference != null)
                        {
                            values = OrderTreeNode(valuesReference, firstCategory, false, "") as PdfArray;
                            if (values != null)
                            {
                                header[AspectSettings.lastValues] = values;
                            }
                        }
                    }

                    // childAddress and previousOptions below repeat the lastValues steps, each
                    // independent of whether the others were found.
                    PdfArray childAddress;

                    childAddress = header[AspectSettings.childAddress] as PdfArray;
                    if (childAddress == null)
                    {
                        ObjectReference childReference = header[AspectSettings.childAddress] as ObjectReference;
                        if (childReference != null)
                        {
                            childAddress = OrderTreeNode(childReference, firstCategory, false, "") as PdfArray;
                            if (childAddress != null)
                            {
                                header[AspectSettings.childAddress] = childAddress;
                            }
                        }
                    }

                    PdfArray options;

                    options = header[AspectSettings.previousOptions] as PdfArray;
                    if (options == null)
                    {
                        ObjectReference optionsReference = header[AspectSettings.previousOptions] as ObjectReference;
                        if (optionsReference != null)
                        {
                            options = OrderTreeNode(optionsReference, firstCategory, false, "") as PdfArray;
                            if (options != null)
                            {
                                header[AspectSettings.previousOptions] = options;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors FormatTextFile for managerCache: resolves the dictionary under versionPosition
        /// and the one under addressInstance inside it, writing each back, then runs EditPage on
        /// the innermost one.
        /// </summary>
        internal void DisableOutline()
        {
            //check first in current object, if not get it from the reference
            managerCache = firstPropStore[AspectSettings.keywordsSet] as PdfDictionary;
            if (managerCache == null)
            {
                ObjectReference reference = firstPropStore[AspectSettings.keywordsSet] as ObjectReference;
                if (reference != null)
                {
                    managerCache = OrderTreeNode(reference, firstCategory, false, "") as PdfDictionary;
                }
            }
            if (managerCache != null)
            {
                PdfDictionary graphics = managerCache[AspectSettings.versionPosition] as PdfDictionary;
                if (graphics == null)
                {
                    ObjectReference graphicsReference = managerCache[AspectSettings.versionPosition] as ObjectReference;
                    if (graphicsReference != null)
                    {
                        graphics = OrderTreeNode(graphicsReference, firstCategory, false, "") as PdfDictionary;
                        if (graphics != null)
                        {
                            managerCache[AspectSettings.versionPosition] = graphics;
                        }
                    }
                }
                if (graphics != null)
                {
                    PdfDictionary graphic = graphics[AspectSettings.addressInstance] as PdfDictionary;
                    if (graphic == null)
                    {
                        ObjectReference graphicReference = graphics[AspectSettings.addressInstance] as ObjectReference;
                        if (graphicReference != null)
                        {
                            graphic = OrderTreeNode(graphicReference, firstCategory, false, "") as PdfDictionary;
                            if (graphic != null)
                            {
                                graphics[AspectSettings.addressInstance] = graphic;
                            }
                        }
                    }
                    if (graphic != null)
                    {
                        // Runs only when the whole chain resolved; a break at any level leaves
                        // managerCache set but nothing processed.
                        EditPage(graphic, false, false);
                    }
                }
            }
        }

        /// <summary>
        /// Sets activeWrapper only when the first section holds a reference under parentVersion;
        /// otherwise the field keeps its previous value.
        /// </summary>
        internal void SortEmulator()
        {
            ObjectReference RefNameSymbol = urlLength[0][AspectSettings.parentVersion] as ObjectReference;
            if (RefNameSymbol != null)
            {
                // A resolved object that is not a ReferenceManager leaves activeWrapper null.
                activeWrapper = OrderTreeNode(RefNameSymbol, firstCategory, false, "") as ReferenceManager;
            }
        }

        internal void PublishReference()
        {
            // Requires BatchBuildToolbar to have replaced the versionInstance reference with the
            // loaded dictionary; while the reference is still there, this cast yields null.
            PdfDictionary Page = firstPropStore[AspectSettings.versionInstance] as PdfDictionary;

            // Root page
            BuildDevice(Page);

            // BuildDevice can add wrappers to activePropStore; clearing them here leaves the list
            // holding only what IncreaseForm collects, in walk order.
            activePropStore.Clear();

            IncreaseForm(Page);
        }

        /// <summary>
        /// Loads the page tree root from versionInstance on the root object and stores it back
        /// there. Throws when the reference is missing or the loaded object is null, still a
        /// reference (Kind keywordsID) or an array (Kind previousLock); a plain dictionary (Kind
        /// lastHandler) is wrapped in a ReferenceManager that carries the reference's number.
        /// </summary>
        internal PdfDictionary BatchBuildToolbar()
        {

            ObjectReference RefNameSymbol = firstPropStore[AspectSettings.versionInstance] as ObjectReference;
            if (RefNameSymbol == null)
            {
                throw new ServerDictionary(LineManager.ExtractControl(496376));
            }

            ReferenceManager Tasks = null;
            PdfObject loaded = OrderTreeNode(RefNameSymbol, firstCategory, false, "");

            // The kinds follow the casts used elsewhere in this class: keywordsID goes with
            // ObjectReference, previousLock with PdfArray, lastHandler with PdfDictionary.
            if (loaded == null || loaded.Kind == SymbolEditor.keywordsID || loaded.Kind == SymbolEditor.previousLock)
            {
                throw new ServerDictionary(LineManager.ExtractControl(496463));
            }
            if (loaded.Kind == SymbolEditor.lastHandler)
            {
                Tasks = new ReferenceManager(loaded as PdfDictionary);
                // The reference's BatchBuildEditor becomes both numbers of the wrapper, as
                // JoinStub does for the root.
                Tasks.BatchBuildPciture = RefNameSymbol.BatchBuildEditor;
                Tasks.ProcessActivity = RefNameSymbol.BatchBuildEditor;
            }
            else
            {
                // Any other kind is taken as an existing ReferenceManager; the cast yields null
                // when it is not one.
                Tasks = loaded as ReferenceManager;
            }

            // Replace the container with the actually loaded object
            firstPropStore[AspectSettings.versionInstance] = Tasks;

            // can be lazy loaded
            if (Tasks[AspectSettings.urlToken] != null && Tasks[AspectSettings.urlToken].Kind == SymbolEditor.keywordsID)
            {
                // Only a reference under urlToken is resolved, and the result replaces it even
                // when it is null.
                PdfObject child = OrderTreeNode(Tasks[AspectSettings.urlToken] as ObjectReference, firstCategory, false, "");
                Tasks[AspectSettings.urlToken] = child;
            }

            // The count read here with default 0 becomes versionMap; a tree root without that key
            // gives 0, after which every index check against versionMap fails.
            versionMap = Tasks.ToggleMemory(LineManager.ExtractControl(2446), 0);
            return Tasks;
        }

        /// <summary>
        /// Walks the page tree from page. When the children array length equals the stored count,
        /// even positions are resolved in place and walked; otherwise odd positions are read as
        /// extra pages and wrapped into activePropStore. A marker key guards each dictionary during
        /// its walk.
        /// </summary>
        private void BuildDevice(PdfDictionary page)
        {
            // A dictionary that already carries the marker is being walked higher up or was
            // reached twice; returning here stops cycles.
            if (page[LineManager.ExtractControl(496536)] != null)
            {
                return;
            }
            else
            {
                // Set before recursing, so a child that points back to this dictionary returns at
                // the check above.
                page[LineManager.ExtractControl(496536)] = PdfNull.CloseAssistant;
            }

            PdfArray kids = page[AspectSettings.filterToken] as PdfArray;
            if (kids == null)
            {
                ObjectReference kidsReference = page[AspectSettings.filterToken] as ObjectReference;
                if (kidsReference != null)
                {
                    kids = OrderTreeNode(kidsReference, firstCategory, false, "") as PdfArray;
                }
            }

            // Example: a children array of 6 entries with count 6 visits positions 0, 2 and 4; the
            // same array with count 4 takes the else branch and reads positions 1, 3 and 5.
            int count = page.ToggleMemory(LineManager.ExtractControl(2446), 0);

            if (kids != null)
            {
                if (kids.JoinTextFile == count)
                {
                    // Steps by 2, so only even positions are treated as children; odd positions
                    // are left untouched in this branch.
                    for (int index = 0; index < kids.JoinTextFile; index += 2)
                    {
                        ObjectReference kidReference = kids[index] as ObjectReference;
                        if (kidReference != null)
                        {
                            PdfDictionary kid = OrderTreeNode(kidReference, firstCategory, false, "") as PdfDictionary;

                            if (kid != null)
                            {
                                // The resolved dictionary replaces the reference in the array, so
                                // later walks use it without resolving again.
                                kids[index] = kid;
                                BuildDevice(kid);
                            }
                        }
                    }

                    kids.NavigateStub = false;
                }
                // Extra pages
                else
                {
                    // Positions that hold something other than a dictionary are skipped; a
                    // dictionary that is not yet a ReferenceManager is wrapped in a new one before
                    // being added.
                    for (int index = 1; index < kids.JoinTextFile; index += 2)
                    {
                        PdfDictionary kid = (kids[index] as PdfDictionary);

                        if (kid != null)
                        {
                            ReferenceManager Page = kid as ReferenceManager;
                            if (Page == null)
                            {
                                Page = new ReferenceManager(kid);
                            }

                            activePropStore.Add(Page);
                        }
                    }
                }
            }

            // Called with the marker key when the walk of this dictionary ends, pairing with the
            // check at the top.
            page.ExitIcon(LineManager.ExtractControl(496536));
            page.NavigateStub = false;
        }

        /// <summary>
        /// Loads every page below page. Inner nodes have their children resolved in place and
        /// walked; a child that fails to load is dropped from the array and the counts of page and
        /// its ancestors are lowered. Leaves are wrapped and added to activePropStore with their
        /// ProcessActivity in rootVariable.
        /// </summary>
        internal void IncreaseForm(PdfDictionary page)
        {
            if (page[LineManager.ExtractControl(496536)] != null)
            {
                return;
            }
            else
            {
                bool isExtra = false;

                // Marker set before recursing, so a cycle back to this dictionary returns at the
                // check above.
                page[LineManager.ExtractControl(496536)] = PdfNull.CloseAssistant;

                PdfArray kids = page[AspectSettings.filterToken] as PdfArray;
                if (kids == null)
                {
                    ObjectReference kidsReference = page[AspectSettings.filterToken] as ObjectReference;
                    if (kidsReference != null)
                    {
                        kids = OrderTreeNode(kidsReference, firstCategory, false, "") as PdfArray;
                    }
                }

                // The parent is resolved in place, so the count fix-up below and later walks can
                // follow it as a dictionary.
                ObjectReference parentReference = page[AspectSettings.userDataInitialized] as ObjectReference;
                if (parentReference != null)
                {
                    page[AspectSettings.userDataInitialized] = OrderTreeNode(parentReference, firstCategory, false, "");
                }

                if (kids != null)
                {
                    // Nested pages
                    for (int index = 0; index < kids.JoinTextFile; index += 2)
                    {
                        // Children at even positions only, inline or by reference.
                        PdfDictionary kid = kids[index] as PdfDictionary;
                        if (kid == null)
                        {
                            ObjectReference kidReference = kids[index] as ObjectReference;
                            if (kidReference != null)
                            {
                                kid = OrderTreeNode(kidReference, firstCategory, false, "") as PdfDictionary;
                            }
                        }

                        if (kid != null)
                        {
                            // The resolved dictionary replaces the reference before the recursive
                            // call.
                            kids[index] = kid;

                            // Page loading
                            IncreaseForm(kid);
                        }
                        // Jump over null objects, and delete order indices, skip to same order number once again
                        else
                        {
                            // DisposeDockingPane is called on the array with the failing position.
                            // The step back by two makes the next pass test the same position
                            // again: at index 4 the index becomes 2, and the loop increment brings
                            // it back to 4.
                            kids.DisposeDockingPane(index);
                            index -= 2;

                            // Update parent order information
                            PdfDictionary current = page;
                            PdfDictionary parent = page;

                            // Walks from page up through each parent, lowering urlToken by one
                            // where it is not 0; a value of 0 stays 0. Parents held as references
                            // are resolved for this walk but not written back.
                            while (current != null)
                            {
                                int order = current.ToggleMemory(AspectSettings.urlToken, 0);
                                if (order != 0)
                                {
                                    order--;
                                    current[AspectSettings.urlToken] = new PdfNumber(order);
                                }

                                parent = current[AspectSettings.userDataInitialized] as PdfDictionary;
                                if (parent == null)
                                {
                                    ObjectReference ancestorReference = current[AspectSettings.userDataInitialized] as ObjectReference;
                                    if (ancestorReference != null)
                                    {
                                        parent = OrderTreeNode(ancestorReference, firstCategory, false, "") as PdfDictionary;
                                    }
                                }
                                current = parent;
                            }
                        }
                    }

                    kids.NavigateStub = false;
                }
                else
                {
                    // Leaf branch: page has no children array.
                    ReferenceManager Page = page as ReferenceManager;

                    if (Page == null)
                    {
                        Page = new ReferenceManager(page);

                        // The parent is read from the new wrapper, and only a parent that is
                        // already a ReferenceManager lets the wrapper take the page's slot in that
                        // parent's array.
                        ReferenceManager parent = Page[AspectSettings.userDataInitialized] as ReferenceManager;
                        if (parent != null)
                        {
                            PdfArray siblings = parent[AspectSettings.filterToken] as PdfArray;
                            if (siblings != null)
                            {
                                // ConnectAction is checked against -1 for a page not found in the
                                // array; any other result is used as the slot to replace.
                                int slot = siblings.ConnectAction(page);
                                if (slot != -1)
                                {
                                    siblings[slot] = Page;

                                    Page.ExitIcon(LineManager.ExtractControl(496536));

                                    // isExtra becomes the page's NavigateStub value at the end, so
                                    // only pages swapped into their parent's array this way are
                                    // flagged.
                                    isExtra = true;
                                }
                            }
                        }
                    }

                    // Added whether or not the slot was replaced, so positions in activePropStore
                    // follow the walk order of leaves.
                    activePropStore.Add(Page);

                    if (Page != null)
                        rootVariable.Add(Page.ProcessActivity);
                }

                page.ExitIcon(LineManager.ExtractControl(496536));
                page.NavigateStub = isExtra;
            }
        }

        internal void SaveComponent()
        {
            // Like PublishReference, requires versionInstance to hold the loaded dictionary.
            PdfDictionary Page = firstPropStore[AspectSettings.versionInstance] as PdfDictionary;

            // Root page
            SaveComponent(Page);
        }

        /// <summary>
        /// Same marker and child resolution as IncreaseForm, but without the count fix-up and
        /// without wrapping leaves. Children are handed to IncreaseForm, so below the first level
        /// the walk is IncreaseForm's and its leaves go to activePropStore and rootVariable.
        /// </summary>
        private void SaveComponent(PdfDictionary page)
        {
            if (page[LineManager.ExtractControl(496536)] != null)
            {
                return;
            }
            else
            {
                page[LineManager.ExtractControl(496536)] = PdfNull.CloseAssistant;

                PdfArray kids = page[AspectSettings.filterToken] as PdfArray;
                if (kids == null)
                {
                    ObjectReference kidsReference = page[AspectSettings.filterToken] as ObjectReference;
                    if (kidsReference != null)
                    {
                        kids = OrderTreeNode(kidsReference, firstCategory, false, "") as PdfArray;
                    }
                }

                if (kids != null)
                {
                    // Nested pages
                    for (int index = 0; index < kids.JoinTextFile; index += 2)
                    {
                        PdfDictionary kid = kids[index] as PdfDictionary;
                        if (kid == null)
                        {
                            ObjectReference kidReference = kids[index] as ObjectReference;
                            if (kidReference != null)
                            {
                                kid = OrderTreeNode(kidReference, firstCategory, false, "") as PdfDictionary;
                            }

                        }

                        if (kid != null)
                        {
                            kids[index] = kid;

                            // Page loading
                            IncreaseForm(kid);
                        }
                    }

                    kids.NavigateStub = false;
                }
                else
                {
                    // A leaf reaching this branch must already be a ReferenceManager; otherwise
                    // the cast gives null and reading ProcessActivity throws.
                    rootVariable.Add((page as ReferenceManager).ProcessActivity);
                }

                page.ExitIcon(LineManager.ExtractControl(496536));
                page.NavigateStub = false;
            } // if
        }

        /// <summary>
        /// Loads every entry of the table in index order; entries that already hold an object are
        /// skipped by the helper.
        /// </summary>
        internal void NavigateAssembly()
        {
            for (int index = 0; index < nextUrl.Length; index++)
            {
                NavigateAssembly(index);
            }
        }

        /// <summary>Loads the object of one cross-reference entry, unless it is loaded already.</summary>
        private void NavigateAssembly(int index)
        {
            {
                if (nextUrl[index] != null && nextUrl[index].DeleteDomain == null)
                {
                    // BuildFile selects one of three loading paths; an entry whose kind matches
                    // none of them stays unloaded.
                    char kind = nextUrl[index].BuildFile;
                    if (kind == QueueHelper.SearchFile(1667395))
                    {
                        // This kind gets PdfNull as its object without reading the stream.
                        nextUrl[index].DeleteDomain = PdfNull.CloseAssistant;
                    }
                    else if (kind == QueueHelper.SearchFile(1667399))
                    {
                        // For this kind ToggleDialog is a byte position; the parser reads the
                        // object starting there, with pathCollection as scratch.
                        keywordsID.Seek(nextUrl[index].ToggleDialog, SeekOrigin.Begin);

                        nextUrl[index].DeleteDomain = windowAvailable.ToggleBitmap(pathCollection, false, "");

                        ViewEditor resource = nextUrl[index].DeleteDomain as ViewEditor;
                        // Data is read only for a ViewEditor with a non-negative data position and
                        // no data yet.
                        if (resource != null && resource.ExtractOptions > -1 && (resource.UnregisterActivator == null))
                        {
                            ObjectReference schema = resource[AspectSettings.timer] as ObjectReference;
                            if (schema != null)
                            {
                                // The length comes from the referenced number; the fallback below
                                // runs only when that reference does not resolve to a PdfNumber,
                                // and nothing is read when the object has no reference under
                                // timer.
                                PdfNumber size = OrderTreeNode(schema, firstCategory, false, "") as PdfNumber;

                                if (size == null)
                                {
                                    int width = resource.ToggleMemory(AspectSettings.rootFont, 0);
                                    int height = resource.ToggleMemory(AspectSettings.valuesHeader, 0);
                                    // Example: rootFont 100 and valuesHeader 50 give 100 × 50 × 4
                                    // = 20000 bytes; a missing key counts as 0 and gives a length
                                    // of 0.
                                    size = new PdfNumber(width * height * 4);
                                }

                                if (size != null)
                                {
                                    keywordsID.Seek(resource.ExtractOptions, SeekOrigin.Begin);

                                    // Narrowed to int; IncreaseXmlFile reads from the data
                                    // position just sought, with the object's number, generation
                                    // and the current cipher.
                                    int length = (int)size.EditPage;
                                    resource.UnregisterActivator = windowAvailable.IncreaseXmlFile(length, (int)resource.BatchBuildPciture, (int)resource.CheckContext, firstCategory, pathCollection);
                                }
                            }
                        }
                    }
                    else if (kind == QueueHelper.SearchFile(1667403))
                    {
                        // For this kind ToggleDialog holds the number of the containing object, so
                        // a reference is built from it and the container is loaded and unpacked by
                        // SplitActivator.
                        ObjectReference reference = new ObjectReference((int)nextUrl[index].ToggleDialog, (char)1);
                        ViewEditor objectStream = OrderTreeNode(reference, firstCategory, false, "") as ViewEditor;

                        if (objectStream != null)
                        {
                            SplitActivator(objectStream, index);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same three paths as NavigateAssembly over all entries, but objects whose data came back
        /// empty despite a data position are queued in pending. AllocateNode reloads them at the
        /// end, once every entry position is known.
        /// </summary>
        internal void UncheckTextFile()
        {
            Dictionary<int, ViewEditor> pending = new Dictionary<int, ViewEditor>();

            for (int index = 0; index < nextUrl.Length; index++)
            {
                if (nextUrl[index] != null && nextUrl[index].DeleteDomain == null)
                {
                    char kind = nextUrl[index].BuildFile;
                    if (kind == QueueHelper.SearchFile(1667467))
                    {
                        nextUrl[index].DeleteDomain = PdfNull.CloseAssistant;
                    }
                    else if (kind == QueueHelper.SearchFile(1667471))
                    {
                        keywordsID.Seek(nextUrl[index].ToggleDialog, SeekOrigin.Begin);

                        nextUrl[index].DeleteDomain = windowAvailable.ToggleBitmap(pathCollection, false, "");

                        ViewEditor resource = nextUrl[index].DeleteDomain as ViewEditor;
                        if (resource != null)
                        {
                            // Queued only when a data position exists (greater than 0) and the
                            // read produced a non-null buffer of length 0.
                            if (resource.ExtractOptions > 0 && resource.UnregisterActivator != null && resource.UnregisterActivator.Length == 0)
                            {
                                // Keyed by entry index, which AllocateNode uses to find the
                                // object's own position in nextUrl.
                                pending[index] = resource;
                            }
                        }
                    }
                    else if (kind == QueueHelper.SearchFile(1667475))
                    {
                        ObjectReference reference = new ObjectReference((int)nextUrl[index].ToggleDialog, (char)1);
                        ViewEditor objectStream = OrderTreeNode(reference, firstCategory, false, "") as ViewEditor;
                        if (objectStream != null)
                        {
                            // Container data is read here only when it is not loaded yet and its
                            // length is a reference that resolves to a number.
                            if (objectStream.UnregisterActivator == null)
                            {
                                ObjectReference schema = objectStream[AspectSettings.timer] as ObjectReference;
                                if (schema != null)
                                {
                                    PdfNumber size = OrderTreeNode(schema, firstCategory, false, "") as PdfNumber;
                                    if (size != null)
                                    {
                                        keywordsID.Seek(objectStream.ExtractOptions, SeekOrigin.Begin);
                                        objectStream.UnregisterActivator = windowAvailable.IncreaseXmlFile((int)size.EditPage, (int)objectStream.BatchBuildPciture, (int)objectStream.CheckContext, firstCategory, pathCollection);
                                        // Once loaded, the container is dropped from pending under
                                        // its ProcessActivity, so AllocateNode does not read it a
                                        // second time.
                                        pending.Remove((int)objectStream.ProcessActivity);
                                    }
                                }
                            }

                            // SplitActivator runs only when the container has data, whether it was
                            // loaded here or before.
                            if (objectStream.UnregisterActivator != null)
                            {
                                SplitActivator(objectStream, index);
                            }
                        }
                    }
                }
            }

            if (pending.Count > 0)
            {
                AllocateNode(pending);
            }
        }

        /// <summary>
        /// Reloads the data of resources whose stored length is missing or damaged
        /// </summary>
        private void AllocateNode(Dictionary<int, ViewEditor> pending)
        {
            // Find boundaries for resource blocks
            long[] offsets = EnableWindow();

            // For each queued object, the length to read is chosen from its stored length and the
            // gap to the next known entry position, and isInTrouble decides whether the tail of
            // the data is searched and trimmed.
            foreach (KeyValuePair<int, ViewEditor> entry in pending)
            {
                ViewEditor resource = entry.Value;

                // The value under ExtractControl(2322), or an empty string when absent; compared
                // below.
                string filter = resource.BuildEmulator(LineManager.ExtractControl(2322), "");

                PdfNumber size = null;
                // The length may be a reference or a number held inline.
                ObjectReference sizeReference = resource[AspectSettings.timer] as ObjectReference;
                if (sizeReference != null)
                {
                    size = OrderTreeNode(sizeReference, firstCategory, false, "") as PdfNumber;
                }
                else
                {
                    size = resource[AspectSettings.timer] as PdfNumber;
                }

                if (size == null)
                {
                    // A missing length is replaced by 96, which the gap step below treats as
                    // unknown.
                    size = new PdfNumber(96);
                }
                bool reset = false;

                // Sought before lengths are worked out; every read below starts at this data
                // position.
                keywordsID.Seek(resource.ExtractOptions, SeekOrigin.Begin);

                int Image_Width = (int)size.EditPage;

                int blockSize = 0;
                // The entry's own position, looked up in the sorted list to find where the next
                // object begins.
                long position = nextUrl[entry.Key].ToggleDialog;

                // IndexOf gives the first match; the while loop skips positions equal to it, such
                // as the zeros from empty slots, so the next distinct position is used.
                int resIndex = Array.IndexOf(offsets, position);
                if (resIndex != -1)
                {
                    while (resIndex < offsets.Length && offsets[resIndex] == position)
                        resIndex++;
                    // With no later position the gap runs to the end of the data source. Example:
                    // data starting at 1000 and a next entry at 1600 give a gap of 600.
                    if (resIndex == offsets.Length)
                        blockSize = (int)(windowAvailable.RebuildToolbar.Length - resource.ExtractOptions);
                    else
                        blockSize = (int)(offsets[resIndex] - resource.ExtractOptions);
                    // A stored length of exactly 96, including the default set above, is replaced
                    // by the gap and flagged with reset.
                    if (Image_Width == 96)
                    {
                        Image_Width = blockSize;
                        reset = true;
                    }
                }

                // A length replaced by the gap marks the data as suspect unless the filter string
                // equals the value it is compared with.
                bool isInTrouble = filter != LineManager.ExtractControl(14706) && reset;

                if (Image_Width > 0)
                {
                    // The length of the string from ExtractControl(496553) is taken off the gap.
                    // If what remains exceeds the length by more than sizeof(int), 4, the gap
                    // wins: length 500 and a remaining gap of 520 give 520 > 504, so 520 bytes are
                    // read and the tail search runs.
                    blockSize -= LineManager.ExtractControl(496553).Length;
                    if (blockSize > Image_Width + sizeof(int))
                    {
                        isInTrouble = true;
                        Image_Width = blockSize;
                    }

                    if (isInTrouble)
                    {
                        // Read with a fresh NodeType rather than firstCategory; firstCategory is
                        // applied separately after trimming.
                        resource.UnregisterActivator = windowAvailable.IncreaseXmlFile(Image_Width, (int)resource.BatchBuildPciture, (int)resource.CheckContext, new NodeType(), pathCollection);
                        // look for the trailing sequence
                        byte[] Entrys = new byte[QueueHelper.SearchFile(1667587)];
                        // Fills the pattern buffer, sized by SearchFile above, with bytes from
                        // QueueHelper.BuildFile.
                        QueueHelper.BuildFile(Entrys, 1667591);
                        byte[] seq = Entrys;
                        byte[] buf = new byte[seq.Length];
                        if (resource.UnregisterActivator.Length > seq.Length)
                        {
                            // The search starts at the last position where the whole pattern fits
                            // and steps back 65,536 bytes while the position stays above 65,536,
                            // testing only those positions. Example: 200,000 bytes and an n-byte
                            // pattern test 200,000 − n, 134,464 − n and 68,928 − n.
                            long adr = resource.UnregisterActivator.Length - seq.Length;
                            for (; adr > 0x00010000; adr -= 0x00010000) //64K standard fragment
                            {
                                resource.UnregisterActivator.Position = adr;
                                int read = resource.UnregisterActivator.Read(buf, 0, buf.Length);
                                if (ToolboxSettings.SearchFile(seq, 0, buf, 0, seq.Length))
                                    break;
                            }
                            // The loop leaves adr above zero, so the data is cut at adr whether or
                            // not a match was found.
                            if (adr > 0)
                                resource.UnregisterActivator.SetLength(adr);
                            else if (resource.UnregisterActivator.Length > 0)
                                resource.UnregisterActivator.SetLength(0);
                        }
                        else
                            resource.UnregisterActivator.SetLength(0);
                        // The cipher runs on the trimmed data when firstCategory is not a
                        // NodeType, and also when trimming left nothing.
                        if (resource.UnregisterActivator.Length <= 0 || !(this.firstCategory is NodeType))
                        {
                            resource.UnregisterActivator = this.firstCategory.SelectResource(resource.UnregisterActivator, (int)resource.BatchBuildPciture, (int)resource.CheckContext) as StreamBuffer;
                        }
                    }
                    else
                    {
                        // Normal path: read the chosen length with the current cipher.
                        resource.UnregisterActivator = windowAvailable.IncreaseXmlFile(Image_Width, (int)resource.BatchBuildPciture, (int)resource.CheckContext, firstCategory, pathCollection);
                    }
                }
                else
                {
                    // A length of 0 or less gives an empty buffer and no read.
                    resource.UnregisterActivator = new BitmapEventArgs();
                }
            }
        }

        /// <summary>
        /// Returns the sorted positions of all disks
        /// </summary>
        private long[] EnableWindow()
        {
            // Null entries leave 0 in their slot, so the sorted result starts with one zero per
            // empty entry: entries at 700, null and 120 give [0, 120, 700].
            long[] positions = new long[nextUrl.Length];
            for (int index = 0; index < nextUrl.Length; index++)
            {
                if (nextUrl[index] != null)
                {
                    positions[index] = nextUrl[index].ToggleDialog;
                }
            }
            Array.Sort(positions);
            return positions;
        }

        /// <summary>
        /// Resolves the value named keywordsID from the root, falling back to the resources
        /// dictionary under nodeDisposed, which is cached on the root once resolved. The resolved
        /// value is written back where it was found, and EditPage runs on it when it is a
        /// dictionary, an array or still a reference.
        /// </summary>
        internal void SearchLine(string keywordsID)
        {
            PdfDictionary STORE = firstPropStore;

            PdfObject OBJREF = STORE[keywordsID];
            if (OBJREF == null)
            {
                PdfDictionary RESOURCES = STORE[AspectSettings.nodeDisposed] as PdfDictionary;
                if (RESOURCES == null)
                {
                    ObjectReference OBJREF2 = firstPropStore[AspectSettings.nodeDisposed] as ObjectReference;
                    if (OBJREF2 != null)
                    {
                        RESOURCES = OrderTreeNode(OBJREF2, firstCategory, false, "") as PdfDictionary;
                        if (RESOURCES != null)
                        {
                            firstPropStore[AspectSettings.nodeDisposed] = RESOURCES;
                        }
                    }
                }
                if (RESOURCES != null)
                {
                    STORE = RESOURCES;
                    // The lookup moves to the resources dictionary only when the root lacks the
                    // key; STORE follows it, so the write-back below lands in that dictionary.
                    OBJREF = STORE[keywordsID];
                }
            }

            if (OBJREF != null && OBJREF.Kind == SymbolEditor.keywordsID)
            {
                // probably lazy loaded; go get it
                OBJREF = OrderTreeNode(OBJREF as ObjectReference, firstCategory, false, "");
            }


            if (OBJREF != null)
            {
                // replace with the real object
                STORE[keywordsID] = OBJREF;

                // A reference that resolved to another reference still has Kind keywordsID and is
                // passed to EditPage as it is.
                if (OBJREF.Kind == SymbolEditor.previousLock || OBJREF.Kind == SymbolEditor.keywordsID || OBJREF.Kind == SymbolEditor.lastHandler)
                {
                    EditPage(OBJREF, false, false);
                }
            }

        }

        /// <summary>
        /// Walks the page tree with BuildDevice first, then loads the content dictionary under
        /// nameSet, runs EditPage on it and returns it. A reference is resolved but not written
        /// back, so each call resolves it again; returns null when nothing resolves to a
        /// dictionary.
        /// </summary>
        internal PdfDictionary SelectResource()
        {
            // Requires versionInstance to hold the loaded dictionary, as set by BatchBuildToolbar.
            BuildDevice(firstPropStore[AspectSettings.versionInstance] as PdfDictionary);

            PdfDictionary CONTENT = firstPropStore[AspectSettings.nameSet] as PdfDictionary;
            if (CONTENT == null)
            {
                ObjectReference OBJREF = firstPropStore[AspectSettings.nameSet] as ObjectReference;
                if (OBJREF != null)
                {
                    CONTENT = OrderTreeNode(OBJREF, firstCategory, false, "") as PdfDictionary;
                }
            }

            if (CONTENT != null)
            {
                EditPage(CONTENT, false, false);
            }

            return CONTENT;
        }

        /// <summary>
        /// Makes sure the resources dictionary under nodeDisposed is loaded and cached on the root,
        /// then loads the dictionary under nameLength, writes it back and runs EditPage on it.
        /// DisconnectBitmap and CheckDialog repeat these steps for other keys.
        /// </summary>
        internal void GenerateRegistry()
        {
            PdfDictionary RESOURCES = firstPropStore[AspectSettings.nodeDisposed] as PdfDictionary;
            if (RESOURCES == null)
            {
                ObjectReference OBJREF2 = firstPropStore[AspectSettings.nodeDisposed] as ObjectReference;
                if (OBJREF2 != null)
                {
                    RESOURCES = OrderTreeNode(OBJREF2, firstCategory, false, "") as PdfDictionary;
                    if (RESOURCES != null)
                    {
                        firstPropStore[AspectSettings.nodeDisposed] = RESOURCES;
                    }
                }
            }

            if (RESOURCES != null)
            {
                PdfDictionary IMAGES = RESOURCES[AspectSettings.nameLength] as PdfDictionary;
                if (IMAGES == null)
                {
                    ObjectReference OBJREF = RESOURCES[AspectSettings.nameLength] as ObjectReference;
                    if (OBJREF != null)
                    {
                        IMAGES = OrderTreeNode(OBJREF, firstCategory, false, "") as PdfDictionary;
                    }
                }

                if (IMAGES != null)
                {
                    RESOURCES[AspectSettings.nameLength] = IMAGES;
                    EditPage(IMAGES, false, false);
                }
            }
        }

        /// <summary>
        /// Same steps as GenerateRegistry for lockDisposed; delayImgLoading goes to EditPage's
        /// third argument, the only call in this class that can pass a value other than false
        /// there.
        /// </summary>
        internal void DisconnectBitmap(bool delayImgLoading)
        {
            PdfDictionary RESOURCES = firstPropStore[AspectSettings.nodeDisposed] as PdfDictionary;
            if (RESOURCES == null)
            {
                ObjectReference OBJREF2 = firstPropStore[AspectSettings.nodeDisposed] as ObjectReference;
                if (OBJREF2 != null)
                {
                    RESOURCES = OrderTreeNode(OBJREF2, firstCategory, false, "") as PdfDictionary;
                    if (RESOURCES != null)
                    {
                        firstPropStore[AspectSettings.nodeDisposed] = RESOURCES;
                    }
                }
            }

            if (RESOURCES != null)
            {
                PdfDictionary IMAGES = RESOURCES[AspectSettings.lockDisposed] as PdfDictionary;
                if (IMAGES == null)
                {
                    ObjectReference OBJREF = RESOURCES[AspectSettings.lockDisposed] as ObjectReference;
                    if (OBJREF != null)
                    {
                        IMAGES = OrderTreeNode(OBJREF, firstCategory, false, "") as PdfDictionary;
                    }
                }

                if (IMAGES != null)
                {
                    RESOURCES[AspectSettings.lockDisposed] = IMAGES;
                    EditPage(IMAGES, false, delayImgLoading);
                }
            }
        }

        /// <summary>
        /// Same steps as GenerateRegistry for valuesToken.
        /// </summary>
        internal void CheckDialog()
        {
            PdfDictionary RESOURCES = firstPropStore[AspectSettings.nodeDisposed] as PdfDictionary;
            if (RESOURCES == null)
            {
                ObjectReference OBJREF2 = firstPropStore[AspectSettings.nodeDisposed] as ObjectReference;
                if (OBJREF2 != null)
                {
                    RESOURCES = OrderTreeNode(OBJREF2, firstCategory, false, "") as PdfDictionary;
                    if (RESOURCES != null)
                    {
                        firstPropStore[AspectSettings.nodeDisposed] = RESOURCES;
                    }
                }
            }

            if (RESOURCES != null)
            {
                PdfDictionary STRINGS = RESOURCES[AspectSettings.valuesToken] as PdfDictionary;
                if (STRINGS == null)
                {
                    ObjectReference OBJREF = RESOURCES[AspectSettings.valuesToken] as ObjectReference;
                    if (OBJREF != null)
                    {
                        STRINGS = OrderTreeNode(OBJREF, firstCategory, false, "") as PdfDictionary;
                    }
                }

                if (STRINGS != null)
                {
                    RESOURCES[AspectSettings.valuesToken] = STRINGS;
                    EditPage(STRINGS, false, false);
                }
            }
        }

        /// <summary>
        /// Returns the page with index keywordsID, from 0 up to versionMap exclusive, found by
        /// IncreaseDomain, after resolving the references among its values. Each key gets the plain
        /// resolve-and-replace except three with special handling controlled by getNormalized and
        /// allowExtra.
        /// </summary>
        internal PdfDictionary ExitDevice(int keywordsID, bool getNormalized, bool allowExtra)
        {
            if (keywordsID < 0 || keywordsID >= versionMap)
            {
                throw new ArgumentOutOfRangeException(LineManager.ExtractControl(496590));
            }
            PdfDictionary TASK = IncreaseDomain(keywordsID);

            // iterate through all child objects; de-reference referenced objects
            string[] typesArray = TASK.HideNode;
            foreach (string tag in typesArray)
            {
                if (tag == LineManager.ExtractControl(16953))
                {
                    if (getNormalized)
                    {
                        // With getNormalized the value under rootName is passed to EditPage;
                        // without it nothing under this key is touched.
                        EditPage(TASK[AspectSettings.rootName], false, false);
                    }
                }
                else if (tag == LineManager.ExtractControl(496611))
                {
                    if (allowExtra)
                    {
                        PdfObject RESOURCE = TASK[AspectSettings.timerToken];
                        // Only a value still held as a reference is looked at; an inline value is
                        // left alone.
                        if (RESOURCE.Kind == SymbolEditor.keywordsID)
                        {
                            ObjectReference OBJREF = RESOURCE as ObjectReference;
                            // Object number of the reference, used below to clear its cached
                            // entry.
                            long ORDER = OBJREF.BatchBuildEditor;

                            RESOURCE = OrderTreeNode(OBJREF, this.firstCategory, false, "");

                            if (RESOURCE.Kind == SymbolEditor.previousLock)
                            {
                                // The entry's cached object is cleared, so the table keeps no
                                // resolved array; the page gets a new array whose only element is
                                // the original reference.
                                this.nextUrl[ORDER].DeleteDomain = null;
                                PdfArray NEW_RESOURCE = new PdfArray();
                                NEW_RESOURCE.CheckDeployment(OBJREF);

                                TASK[AspectSettings.timerToken] = NEW_RESOURCE;
                            }
                            else if (RESOURCE.Kind == SymbolEditor.keywordsID)
                            {
                                // A reference that resolved to another reference replaces the
                                // first, again with the entry's cache cleared; a target of any
                                // other kind leaves the page and the entry as they are.
                                this.nextUrl[ORDER].DeleteDomain = null;
                                TASK[AspectSettings.timerToken] = RESOURCE;
                            }
                        }
                    }
                }
                else if (tag == LineManager.ExtractControl(496630))
                {
                    // Resolved and stored back, after which six of its inner keys are resolved in
                    // place as well.
                    PdfObject baseTask = TASK[AspectSettings.captionHeader];
                    if (baseTask.Kind == SymbolEditor.keywordsID)
                    {
                        baseTask = OrderTreeNode(baseTask as ObjectReference, this.firstCategory, false, "");
                    }

                    if (baseTask != null)
                    {
                        TASK[AspectSettings.captionHeader] = baseTask;
                        PdfDictionary baseList = baseTask as PdfDictionary;

                        ObjectReference addressInstance = baseList[AspectSettings.addressInstance] as ObjectReference;
                        if (addressInstance != null)
                        {
                            baseList[AspectSettings.addressInstance] = OrderTreeNode(addressInstance, this.firstCategory, false, "");
                        }
                        ObjectReference lineInstance = baseList[AspectSettings.lineInstance] as ObjectReference;
                        if (lineInstance != null)
                        {
                            baseList[AspectSettings.lineInstance] = OrderTreeNode(lineInstance, this.firstCategory, false, "");
                        }
                        ObjectReference childPath = baseList[AspectSettings.childPath] as ObjectReference;
                        if (childPath != null)
                        {
                            baseList[AspectSettings.childPath] = OrderTreeNode(childPath, this.firstCategory, false, "");
                        }
                        ObjectReference addressEnabled = baseList[AspectSettings.addressEnabled] as ObjectReference;
                        if (addressEnabled != null)
                        {
                            baseList[AspectSettings.addressEnabled] = OrderTreeNode(addressEnabled, this.firstCategory, false, "");
                        }
                        ObjectReference lineDisposed = baseList[AspectSettings.lineDisposed] as ObjectReference;
                        if (lineDisposed != null)
                        {
                            baseList[AspectSettings.lineDisposed] = OrderTreeNode(lineDisposed, this.firstCategory, false, "");
                        }
                        ObjectReference handlerCollection = baseList[AspectSettings.handlerCollection] as ObjectReference;
                        if (handlerCollection != null)
                        {
                            baseList[AspectSettings.handlerCollection] = OrderTreeNode(handlerCollection, this.firstCategory, false, "");
                        }
                        baseList.NavigateStub = false;
                    }
                }
                else
                {
                    // Any other key: a reference is replaced by its target, which may be null.
                    PdfObject child = TASK[tag];
                    if (child.Kind == SymbolEditor.keywordsID)
                    {
                        child = OrderTreeNode(child as ObjectReference, this.firstCategory, false, "");
                        TASK[tag] = child;
                    }
                }
            }

            TASK.NavigateStub = false;

            return TASK;
        }

        /// <summary>
        /// Builds pages for several indexes at once. Each page comes from activePropStore when the
        /// index is below its Count, else from IncreaseDomain; UncheckDevice merges its inherited
        /// resources, getNormalized swaps it for StreamStack.ExtractControl's result with its own
        /// rootName array, and five keys plus queryList are inherited from parents.
        /// </summary>
        internal PdfDictionary[] DeleteEditor(int[] keywordsID, bool getNormalized, bool allowExtra)
        {
            // When both flags are set, the table is swapped for copies of its entries during the
            // loop, so objects the helpers cache into entries land in the copies; the original
            // array is put back at the end.
            CrossReferenceEntry[] backup = nextUrl;

            // clone the disks deep copies, so that the calling task does not destroy our saved data
            if (getNormalized && allowExtra)
            {
                CrossReferenceEntry[] TempDisks = new CrossReferenceEntry[this.nextUrl.Length];
                for (int i = 0; i < TempDisks.Length; i++)
                {
                    if (this.nextUrl[i] != null)
                    {
                        TempDisks[i] = new CrossReferenceEntry(this.nextUrl[i]);
                    }
                }
                this.nextUrl = TempDisks;
            }


            PdfDictionary[] tasks = new PdfDictionary[keywordsID.Length];

            // find all Tasks at once, in single loop
            for (int index = 0; index < keywordsID.Length; index++)
            {
                PdfDictionary task = null;

                // An index at or above Count goes to IncreaseDomain, which checks it against
                // versionMap.
                if (keywordsID[index] < this.activePropStore.Count)
                {
                    task = this.activePropStore[keywordsID[index]];
                }

                if (task == null)
                {
                    task = IncreaseDomain(keywordsID[index]);
                }

                UncheckDevice(task);

                if (getNormalized)
                {
                    // ProcessActivity is carried across, since the object from
                    // StreamStack.ExtractControl is cast to ReferenceManager and given the old
                    // value.
                    long Context = ((task as ReferenceManager)).ProcessActivity;
                    task = StreamStack.ExtractControl(task);
                    (task as ReferenceManager).ProcessActivity = Context;

                    EditPage(task, false, false);

                    PdfArray rootage = task[AspectSettings.rootName] as PdfArray;
                    if (rootage != null)
                    {
                        // Element-by-element copy, so the page gets an array object of its own
                        // that holds the same elements.
                        PdfArray copy = new PdfArray();
                        for (int i = 0; i < rootage.JoinTextFile; i++)
                        {
                            copy.CheckDeployment(rootage[i]);
                        }
                        task[AspectSettings.rootName] = copy;
                    }
                }

                // Each key is filled from the nearest parent when the page lacks it.
                CopyProcess(task, AspectSettings.reasonHandle);
                CopyProcess(task, AspectSettings.reasonMap);
                CopyProcess(task, AspectSettings.currentQuery);
                CopyProcess(task, AspectSettings.windowInitialized);
                CopyProcess(task, AspectSettings.logLength);

                DisableAddin(task);

                tasks[index] = task;
            }
            this.nextUrl = backup;

            return tasks;
        }

        /// <summary>
        /// When TASK has no value under resource_type, looks for one up the parent chain and
        /// assigns the first array found. The parent value is either a reference or a dictionary,
        /// so only one of the two loops runs: the first follows references only through objects
        /// already cached in the table, the second walks dictionaries and loads a referenced value
        /// into its entry.
        /// </summary>
        private void CopyProcess(PdfDictionary TASK, GroupEditor resource_type)
        {
            if (TASK[resource_type] == null)
            {
                PdfArray copy = null;

                // load parent element lazy loaded
                //----------------------------------
                if (TASK[AspectSettings.userDataInitialized] != null)
                {
                    ObjectReference oid = TASK[AspectSettings.userDataInitialized] as ObjectReference;
                    // Example: page → reference to parent A, cached → reference to B, cached and
                    // holding the array: B's array is taken. A parent whose entry is empty ends
                    // this loop without loading.
                    while (oid != null)
                    {
                        CrossReferenceEntry Disk = this.nextUrl[(int)(oid).BatchBuildEditor];
                        //null test
                        if (Disk == null)
                            break;
                        PdfDictionary TASK2 = Disk.DeleteDomain as PdfDictionary;
                        //null test
                        if (TASK2 == null)
                            break;
                        copy = TASK2[resource_type] as PdfArray;
                        if (copy != null)
                        {
                            break;
                        }
                        oid = TASK2[AspectSettings.userDataInitialized] as ObjectReference;
                    } // while (oid != null)

                    PdfDictionary TASK3 = TASK[AspectSettings.userDataInitialized] as PdfDictionary;
                    while (TASK3 != null)
                    {
                        copy = TASK3[resource_type] as PdfArray;
                        if (copy == null)
                        {
                            ObjectReference curente = TASK3[resource_type] as ObjectReference;
                            if (curente != null)
                            {
                                CrossReferenceEntry Disk = this.nextUrl[(int)curente.BatchBuildEditor];
                                //null test
                                if (Disk == null)
                                    break;
                                if (Disk.DeleteDomain == null)
                                {
                                    // Filled only when the entry is still empty, so an object
                                    // cached earlier is reused.
                                    Disk.DeleteDomain = OrderTreeNode(curente, this.firstCategory, false, "") as PdfArray;
                                }
                                copy = Disk.DeleteDomain as PdfArray;
                            }
                        }

                        if (copy != null)
                        {
                            break;
                        }
                        TASK3 = TASK3[AspectSettings.userDataInitialized] as PdfDictionary;
                    }
                }
                // copy the referenced parent to current element
                if (copy != null)
                {
                    // The array found is assigned, not copied, so the page and its ancestor hold
                    // the same array object.
                    TASK[resource_type] = copy;
                }
            }
        }

        /// <summary>
        /// Same inheritance walk as CopyProcess, for queryList, taking the first PdfNumber found.
        /// </summary>
        private void DisableAddin(PdfDictionary TASK)
        {
            if (TASK[AspectSettings.queryList] == null)
            {
                PdfNumber copy = null;

                // load parent element lazy loaded
                //--------------------------------
                if (TASK[AspectSettings.userDataInitialized] != null)
                {
                    ObjectReference oid = TASK[AspectSettings.userDataInitialized] as ObjectReference;
                    while (oid != null)
                    {
                        CrossReferenceEntry Disk = this.nextUrl[(int)(oid).BatchBuildEditor];
                        //null test
                        if (Disk == null)
                            break;
                        PdfDictionary TASK2 = Disk.DeleteDomain as PdfDictionary;
                        //null test
                        if (TASK2 == null)
                            break;
                        copy = TASK2[AspectSettings.queryList] as PdfNumber;
                        if (copy != null)
                        {
                            break;
                        }
                        oid = TASK2[AspectSettings.userDataInitialized] as ObjectReference;
                    } // while (oid != null)

                    PdfDictionary TASK3 = TASK[AspectSettings.userDataInitialized] as PdfDictionary;
                    while (TASK3 != null)
                    {
                        copy = TASK3[AspectSettings.queryList] as PdfNumber;
                        if (copy == null)
                        {
                            ObjectReference curente = TASK3[AspectSettings.queryList] as ObjectReference;
                            if (curente != null)
                            {
                                CrossReferenceEntry Disk = this.nextUrl[(int)curente.BatchBuildEditor];
                                //null test
                                if (Disk == null)
                                    break;
                                if (Disk.DeleteDomain == null)
                                {
                                    // An empty slot is filled through OrderTreeNode; the value is
                                    // taken only when the slot then holds a PdfNumber.
                                    Disk.DeleteDomain = OrderTreeNode(curente, this.firstCategory, false, "") as PdfArray;
                                }
                                copy = Disk.DeleteDomain as PdfNumber;
                            }
                        }

                        if (copy != null)
                        {
                            break;
                        }
                        TASK3 = TASK3[AspectSettings.userDataInitialized] as PdfDictionary;
                    }
                }
                // copy the referenced parent to current element
                if (copy != null)
                {
                    TASK[AspectSettings.queryList] = copy;
                }
            }
        }

        /// <summary>
        /// Gives TASK one dictionary under captionHeader. Its own value, resolved through the
        /// table, and the nearest inherited one up the parent chain each have seven inner keys
        /// resolved by ToggleMenu; when both exist and differ, DeploymentSettings.DeleteDomain
        /// combines them.
        /// </summary>
        private void UncheckDevice(PdfDictionary TASK)
        {
            PdfDictionary proc = null;

            // copy the lazy loaded parent to local object
            //---------------------------------------------
            if (TASK[AspectSettings.userDataInitialized] != null)
            {
                // The same reference-or-dictionary split as in CopyProcess decides which of the
                // two loops runs.
                ObjectReference oid = TASK[AspectSettings.userDataInitialized] as ObjectReference;
                while (oid != null)
                {
                    CrossReferenceEntry Disk = this.nextUrl[(int)(oid).BatchBuildEditor];
                    //null test
                    if (Disk == null)
                        break;
                    PdfDictionary TASK2 = Disk.DeleteDomain as PdfDictionary;
                    //null test
                    if (TASK2 == null)
                        break;
                    proc = TASK2[AspectSettings.captionHeader] as PdfDictionary;
                    if (proc != null)
                    {
                        break;
                    }
                    oid = TASK2[AspectSettings.userDataInitialized] as ObjectReference;
                } // while (oid != null)

                PdfDictionary TASK3 = TASK[AspectSettings.userDataInitialized] as PdfDictionary;
                while (TASK3 != null)
                {
                    proc = TASK3[AspectSettings.captionHeader] as PdfDictionary;
                    if (proc == null)
                    {
                        ObjectReference curente = TASK3[AspectSettings.captionHeader] as ObjectReference;
                        if (curente != null)
                        {
                            CrossReferenceEntry Disk = this.nextUrl[(int)curente.BatchBuildEditor];
                            //null test
                            if (Disk != null)
                            {
                                if (Disk.DeleteDomain == null)
                                {
                                    Disk.DeleteDomain = OrderTreeNode(curente, this.firstCategory, false, "");
                                }
                                proc = Disk.DeleteDomain as PdfDictionary;
                            }
                        }
                    }
                    if (proc != null)
                    {
                        break;
                    }
                    TASK3 = TASK3[AspectSettings.userDataInitialized] as PdfDictionary;
                }
            }

            // copy the lazy loaded child to local object
            //-------------------------------------------
            PdfDictionary copy = TASK[AspectSettings.captionHeader] as PdfDictionary;
            if (copy == null)
            {
                ObjectReference curente = TASK[AspectSettings.captionHeader] as ObjectReference;
                if (curente != null)
                {
                    CrossReferenceEntry Disk = this.nextUrl[(int)curente.BatchBuildEditor];
                    if (Disk != null)
                    {
                        if (Disk.DeleteDomain == null)
                        {
                            Disk.DeleteDomain = OrderTreeNode(curente, this.firstCategory, false, "");
                        }
                        copy = Disk.DeleteDomain as PdfDictionary;
                        if (copy != null)
                        {
                            // The page's own dictionary, once loaded through the table, is given
                            // null under dataCount before it is combined.
                            copy[AspectSettings.dataCount] = null;
                        }
                    }
                }
            }

            if (copy != null)
            {
                ToggleMenu(AspectSettings.addressInstance, copy);
                ToggleMenu(AspectSettings.lineInstance, copy);
                ToggleMenu(AspectSettings.addressSet, copy);
                ToggleMenu(AspectSettings.lineDisposed, copy);
                ToggleMenu(AspectSettings.addressEnabled, copy);
                ToggleMenu(AspectSettings.handlerCollection, copy);
                ToggleMenu(AspectSettings.childPath, copy);
            }
            if (proc != null)
            {
                ToggleMenu(AspectSettings.addressInstance, proc);
                ToggleMenu(AspectSettings.lineInstance, proc);
                ToggleMenu(AspectSettings.addressSet, proc);
                ToggleMenu(AspectSettings.lineDisposed, proc);
                ToggleMenu(AspectSettings.addressEnabled, proc);
                ToggleMenu(AspectSettings.handlerCollection, proc);
                ToggleMenu(AspectSettings.childPath, proc);
            }

            if (copy != null && proc != null)
            {
                // make sure that both Copy and Proc are not the same object
                if (copy != proc)
                {
                    // The result of DeploymentSettings.DeleteDomain replaces copy and is what gets
                    // stored on TASK.
                    copy = DeploymentSettings.DeleteDomain(copy, proc);
                }
            }
            else
            {
                copy = proc;
            }

            if (copy != null)
            {
                // A result whose Kind is keywordsID is rebuilt as a new PdfDictionary from its
                // QuoteCondition before being stored.
                if (copy.Kind == SymbolEditor.keywordsID)
                {
                    copy = new PdfDictionary(copy.QuoteCondition);
                }

                TASK[AspectSettings.captionHeader] = copy;
            }
        }

        /// <summary>
        /// Replaces the reference under keywords in BASE_TASK with the object cached in the table
        /// for that number, loading it first when the entry is empty. A loaded dictionary gets
        /// DisableEmulator false; a null entry leaves the reference in place, and a load that
        /// returns null puts null in its place.
        /// </summary>
        private void ToggleMenu(GroupEditor keywords, PdfDictionary BASE_TASK)
        {
            ObjectReference input = BASE_TASK[keywords] as ObjectReference;
            if (input != null)
            {
                CrossReferenceEntry Disk = this.nextUrl[(int)input.BatchBuildEditor];
                if (Disk != null)
                {
                    if (Disk.DeleteDomain == null)
                    {
                        Disk.DeleteDomain = OrderTreeNode(input, this.firstCategory, false, "");
                    }
                    PdfDictionary TASK = Disk.DeleteDomain as PdfDictionary;
                    if (TASK != null)
                        TASK.DisableEmulator = false;
                    BASE_TASK[keywords] = Disk.DeleteDomain;
                }
            }
        }

        /// <summary>
        /// Creates a new subset holding the declarations required by the given task.
        /// </summary>
        internal PdfDictionary LoadConnection(int keywordsID)
        {
            if (keywordsID < 0 || keywordsID >= versionMap)
            {
                throw new ArgumentOutOfRangeException(LineManager.ExtractControl(496590));
            }
            // Same bounds as ExitDevice, checked here before IncreaseDomain repeats them.
            PdfDictionary TASK = IncreaseDomain(keywordsID);

            // copy the disks
            CopyProcess(TASK, AspectSettings.reasonHandle);
            CopyProcess(TASK, AspectSettings.reasonMap);

            // The new dictionary takes seven keys from the page; the values are shared with it,
            // except rootName below, which gets an array of its own.
            PdfDictionary TempTask = new PdfDictionary();

            TempTask[AspectSettings.reasonHandle] = TASK[AspectSettings.reasonHandle];
            TempTask[AspectSettings.reasonMap] = TASK[AspectSettings.reasonMap];
            TempTask[AspectSettings.queryList] = TASK[AspectSettings.queryList];
            TempTask[AspectSettings.timerToken] = TASK[AspectSettings.timerToken];
            TempTask[AspectSettings.captionHeader] = TASK[AspectSettings.captionHeader];
            TempTask[AspectSettings.nextSyncObject] = TASK[AspectSettings.nextSyncObject];
            TempTask[AspectSettings.rootName] = TASK[AspectSettings.rootName];

            EditPage(TempTask, false, false);

            CopyProcess(TempTask, AspectSettings.reasonHandle);
            CopyProcess(TempTask, AspectSettings.reasonMap);

            PdfArray rootage = TempTask[AspectSettings.rootName] as PdfArray;
            if (rootage != null)
            {
                PdfArray copy = new PdfArray();
                for (int index = 0; index < rootage.JoinTextFile; index++)
                {
                    copy.CheckDeployment(rootage[index]);
                }
                TempTask[AspectSettings.rootName] = copy;
            }

            return TempTask;
        }

        internal ReferenceService OpenStream
        {
            get { return windowAvailable; }
        }
        internal CipherBase GenerateView
        {
            get { return firstCategory; }
        }
        internal string AllocateTemplate
        {
            get { return lastHandler; }
        }
        internal long ReplaceFunction
        {
            get { return previousLock; }
        }
        internal bool AttachProcess
        {
            get { return urlCollection; }
        }

        internal ServerProvider JoinEmulator
        {
            get { return firstPropStore; }
        }
        internal PdfDictionary NavigateTextFile
        {
            get { return linePosition; }
        }
        internal PdfDictionary AllocateView
        {
            get { return managerCache; }
        }
        internal ReferenceManager RegisterConfig
        {
            get { return activeWrapper; }
        }

        public CrossReferenceEntry[] ExitTemplate
        {
            get { return nextUrl; }
        }
        public List<ReferenceManager> EditMenu
        {
            get { return activePropStore; }
        }
        /// <summary>
        /// The setter lets a caller change the bound used by the index checks in ExitDevice,
        /// LoadConnection and IncreaseDomain.
        /// </summary>
        internal int NavigateStub
        {
            get { return versionMap; }
            set { versionMap = value; }
        }
        /// <summary>
        /// Reads nextUrl, so it needs the table to exist; nextUrl stays null until a section parser
        /// or SaveConnection calls FindDialog.
        /// </summary>
        internal long SaveSymbol
        {
            get { return nextUrl.Length; }
        }

        /// <summary>
        /// Full load sequence: find the anchor, get the first section offset, read every linked
        /// section, check that entries of one kind point inside the stream, set up the cipher, load
        /// the root from the first section and confirm its versionInstance reference, which with
        /// getNormalized must also load. Returns false at the first failed step; fields filled
        /// before that step keep their values.
        /// </summary>
        internal bool JoinTextFile(string keywordsID, bool getNormalized)
        {
            bool disksValid = false;

            // find anchor
            int anchor = CheckDeployment();
            if (anchor != -1)
            {
                // A value of 0 or less stops here with disksValid false.
                this.previousLock = ChangeResource();
                if (this.previousLock > 0)
                {
                    // find section information to identify approriate Disks and load all data
                    if (TestCondition(pathCollection, previousLock, anchor))
                    {
                        disksValid = true;
                        for (int i = 0; i < nextUrl.Length; i++)
                        {
                            // Only entries of the kind from SearchFile(1667977) are range-checked;
                            // a position below 0 or at or past the stream length fails the whole
                            // load.
                            if (nextUrl[i] != null && nextUrl[i].BuildFile == QueueHelper.SearchFile(1667977))
                            {
                                // position must be in range
                                if (nextUrl[i].ToggleDialog < 0 || nextUrl[i].ToggleDialog >= this.keywordsID.Length)
                                {
                                    disksValid = false;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            if (disksValid)
            {
                if (getNormalized)
                {
                    // With getNormalized the handler is built from the file and the password;
                    // otherwise a fresh NodeType replaces whatever cipher was set.
                    ResolvePane(keywordsID);
                }
                else
                {
                    this.firstCategory = new NodeType(); // re-assign
                }

                // load the ROOT
                ReferenceManager Root = null;
                ObjectReference OBJREF = this.urlLength[0][AspectSettings.rootNode] as ObjectReference;
                if (OBJREF != null)
                {
                    // The root is resolved only to check it; JoinStub loads and wraps it
                    // separately.
                    Root = OrderTreeNode(OBJREF, this.firstCategory, false, "") as ReferenceManager;
                }


                disksValid = (Root != null);
                if (disksValid)
                {
                    ObjectReference RefNameSymbol = Root[AspectSettings.versionInstance] as ObjectReference;
                    disksValid = (RefNameSymbol != null);
                    if (disksValid && getNormalized)
                    {
                        PdfDictionary Tasks = OrderTreeNode(RefNameSymbol, firstCategory, false, "") as ReferenceManager;
                        disksValid = (Tasks != null);
                    }
                } // if (Root != null)
            }  // if (disksValid)

            return disksValid;
        }

        /// <summary>
        /// Construction disk holders to access resource sections
        /// </summary>
        /// <param name="keywordsID">Number of disks</param>
        private void FindDialog(long keywordsID)
        {
            // Example: a 10-entry table asked for 25 becomes 25 entries with the first 10 kept;
            // asked for 8 it stays at 10.
            if (nextUrl == null)
            {
                nextUrl = new CrossReferenceEntry[keywordsID];
            }
            else
            {
                if (keywordsID > nextUrl.Length)
                {
                    CrossReferenceEntry[] newDisks = new CrossReferenceEntry[keywordsID];
                    System.Array.Copy(nextUrl, 0, newDisks, 0, nextUrl.Length);
                    nextUrl = newDisks;
                }
            }
        }

        /// <summary>
        /// Finds the anchor near the end of the stream
        /// </summary>
        internal int CheckDeployment()
        {
            // Reads from 13 bytes before the end of the stream into the shared buffer.
            this.keywordsID.Seek(-13, SeekOrigin.End);

            // read anchor
            this.keywordsID.Read(pathCollection, 0, 4);
            // The pattern is built by QueueHelper.BuildFile into a buffer sized by SearchFile, and
            // ToolboxSettings.ExtractControl searches pathCollection for it with argument 5,
            // giving an index or -1.
            byte[] keywords = new byte[QueueHelper.SearchFile(1668041)];
            QueueHelper.BuildFile(keywords, 1668045);
            int index = ToolboxSettings.ExtractControl(pathCollection, 5, keywords);
            if (index > -1)
            {
                // On a match, OpenOutline gets the buffer, index + 1 and 9, and its result is kept
                // in lastHandler.
                lastHandler = StreamInfo.SortEmulator.OpenOutline(pathCollection, index + 1, 9);
            }

            // The index is returned to JoinTextFile, which passes it through TestCondition to
            // SearchNode as the retry step.
            return index;
        }

        /// <summary>
        /// Parses the section at offset windowAvailable, then follows its two link keys, recursing
        /// into each. A successful parse of this section is enough for true, since a linked section
        /// that fails to parse just drops through to the next check; a link back to this offset,
        /// past the stream end, or, for the first key, already followed returns false at once.
        /// </summary>
        internal bool TestCondition(byte[] keywordsID, long windowAvailable, int firstCategory)
        {
            if (SearchNode(keywordsID, windowAvailable, firstCategory))
            {
                PdfDictionary Section = urlLength[urlLength.Count - 1];
                // Read with default -1, so a missing key skips the branch.
                long Solution = (long)Section.EnableSelection(LineManager.ExtractControl(496651), -1);
                if (Solution > 0)
                {
                    // Example: start 5000 links to 3000, which links to 5000: 3000 and then 5000
                    // are added, and the next step meets 3000 again and returns false.
                    if (Solution == windowAvailable || Solution >= this.keywordsID.Length || !sectionsSeen.Add(Solution))
                    {
                        return false;
                    }

                    if (TestCondition(keywordsID, Solution, firstCategory))
                    {
                        return true;
                    }
                }
                long Tasks = (long)Section.EnableSelection(LineManager.ExtractControl(496668), -1);
                if (Tasks > 0)
                {
                    // The second link is not recorded in sectionsSeen, so only the self-link and
                    // range checks limit it.
                    if (Tasks == windowAvailable || Tasks >= this.keywordsID.Length)
                    {
                        return false;
                    }

                    if (TestCondition(keywordsID, Tasks, firstCategory))
                    {
                        return true;
                    }
                }

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Tries up to SearchFile(1668301) times to parse a section at the given offset. Each
        /// failed attempt moves the offset forward by firstCategory bytes and passes firstCategory
        /// as the position shift to the parsers; a firstCategory of 1 allows a single attempt.
        /// </summary>
        internal bool SearchNode(byte[] keywordsID, long windowAvailable, int firstCategory)
        {
            bool valid = false;
            int idx = 0;
            for (int attempt = 0; attempt < QueueHelper.SearchFile(1668301); attempt++)
            {
                long uri = this.keywordsID.Seek(windowAvailable, System.IO.SeekOrigin.Begin);
                // Skips leading bytes for which RebuildToolbar returns true, keeping the first
                // byte for which it returns false.
                int resouceType = this.keywordsID.ReadByte();
                while (ToolboxSettings.RebuildToolbar(resouceType))
                {
                    resouceType = this.keywordsID.ReadByte();
                }
                // Moves 3 bytes past the byte just read before parsing; the returned position is
                // not used.
                long pdfbuf = this.keywordsID.Seek(3, System.IO.SeekOrigin.Current);
                // The first byte selects a parser: 0x13 the table parser, 0xE1 to 0xED the
                // stream-section parser; any other byte leaves valid false for this attempt.
                if (resouceType == 0x13)
                {
                    if (uriSet)
                    {
                        uriSet = false;
                        urlCollection = false;
                    }
                    valid = DisposeDockingPane(keywordsID, idx);
                }
                else if (resouceType >= 0xE1 && resouceType <= 0xED)
                {
                    if (uriSet)
                    {
                        uriSet = false;
                        urlCollection = false;
                    }
                    valid = ExitIcon(keywordsID, idx);
                }

                if (valid || firstCategory == 1)
                {
                    break;
                }
                // Example: offset 4000 and a step of 7 try 4000 with shift 0, then 4007 with shift
                // 7, then 4014 with shift 7.
                windowAvailable += firstCategory;
                idx = firstCategory;
            }
            return valid;
        }

        /// <summary>
        /// Parses a table: the first token must match an opening code; then each subsection has a
        /// start number and a count followed by count rows of position, generation and kind; then
        /// two closing tokens and a trailer dictionary, whose RemoveFile result is added to
        /// urlLength. Returns false at the first token that does not match.
        /// </summary>
        private bool DisposeDockingPane(byte[] keywordsID, int windowAvailable)
        {
            ProjectSite token;
            int length = this.windowAvailable.ToggleDialog.ToggleBitmap(keywordsID, out token);
            if ((int)token != QueueHelper.SearchFile(1668305))
            {
                return false;
            }

            // read all subsections
            while (true)
            {
                this.windowAvailable.ToggleDialog.ToggleDialog();
                // Peek decides whether another subsection starts; a byte outside the range from
                // SearchFile(1668317) to SearchFile(1668321) ends the loop.
                int next = this.keywordsID.Peek();
                if (next < QueueHelper.SearchFile(1668317) || next > QueueHelper.SearchFile(1668321))
                {
                    break;
                }

                length = this.windowAvailable.ToggleDialog.ToggleBitmap(keywordsID, out token);
                if ((int)token > QueueHelper.SearchFile(1668329))
                {
                    return false;
                }
                int firstNumber = (int)TreeNodeAttribute.DeleteDomain(keywordsID, QueueHelper.SearchFile(1668337), length);

                length = this.windowAvailable.ToggleDialog.ToggleBitmap(keywordsID, out token);
                if ((int)token > QueueHelper.SearchFile(1668341))
                {
                    return false;
                }
                int count = (int)TreeNodeAttribute.DeleteDomain(keywordsID, QueueHelper.SearchFile(1668349), length);

                // Start and count must be non-negative and their sum no larger than the stream
                // length. Example: start 10 and count 5 grow the table to 15 entries and fill
                // numbers 10 to 14.
                if (firstNumber < 0 || count < 0 || (long)firstNumber + count > this.keywordsID.Length)
                {
                    return false;
                }

                FindDialog(firstNumber + count);

                int number = firstNumber;
                while (number < firstNumber + count)
                {
                    length = this.windowAvailable.ToggleDialog.ToggleBitmap(keywordsID, out token);
                    if ((int)token > QueueHelper.SearchFile(1668353))
                    {
                        return false;
                    }
                    long offset = (long)TreeNodeAttribute.DeleteDomain(keywordsID, QueueHelper.SearchFile(1668361), length);

                    length = this.windowAvailable.ToggleDialog.ToggleBitmap(keywordsID, out token);
                    if ((int)token > QueueHelper.SearchFile(1668365))
                    {
                        return false;
                    }
                    int generation = (int)TreeNodeAttribute.DeleteDomain(keywordsID, QueueHelper.SearchFile(1668373), length);

                    length = this.windowAvailable.ToggleDialog.ToggleBitmap(keywordsID, out token);
                    // The kind is taken from a fixed position in the buffer the token was just
                    // read into.
                    char kind = (char)keywordsID[QueueHelper.SearchFile(1668377)];

                    // a leading free entry that is numbered wrongly
                    if (offset == 0L && generation == QueueHelper.SearchFile(1668381) && kind == QueueHelper.SearchFile(1668385) && number == QueueHelper.SearchFile(1668389))
                    {
                        // The row is stored under the replacement number, and the increment below
                        // continues from there.
                        number = QueueHelper.SearchFile(1668397);
                    }

                    // Only empty slots are filled, so an entry set by a section parsed earlier is
                    // kept over the same number from a later one.
                    if (nextUrl[number] == null)
                    {
                        // Positions are shifted by windowAvailable, the offset step passed in from
                        // SearchNode, 0 on the first attempt.
                        nextUrl[number] = new CrossReferenceEntry(offset + windowAvailable, generation, kind);
                    }
                    number += QueueHelper.SearchFile(1668401);
                }
            }

            length = this.windowAvailable.ToggleDialog.ToggleBitmap(keywordsID, out token);
            if ((int)token != QueueHelper.SearchFile(1668409))
            {
                return false;
            }

            length = this.windowAvailable.ToggleDialog.ToggleBitmap(keywordsID, out token);
            if ((int)token != QueueHelper.SearchFile(1668421))
            {
                return false;
            }

            // The trailer is parsed from the same token buffer; a null result fails the table.
            PdfDictionary trailer = this.windowAvailable.DeleteDomain(keywordsID, QueueHelper.SearchFile(1668433), QueueHelper.SearchFile(1668437));
            if (trailer == null)
            {
                return false;
            }

            ViewEditor resource = trailer.RemoveFile();
            urlLength.Add(resource);

            return true;
        }

        /// <summary>
        /// Parses a stream section at the current position, adds it to urlLength before checking
        /// it, then sizes the table from its size entry and its own number and fills entries
        /// through ConnectAction. Returns false when the object is not a ViewEditor or its size or
        /// number is out of range.
        /// </summary>
        internal bool ExitIcon(byte[] keywordsID, int windowAvailable)
        {
            bool loaded = false;
            ViewEditor section = this.windowAvailable.ToggleBitmap(keywordsID, true, "") as ViewEditor;
            if (section != null)
            {
                urlLength.Add(section);
                int size = section.ToggleMemory(LineManager.ExtractControl(24817), 0);
                // Size must lie between 0 and the stream length, and the section's own number must
                // be below the stream length.
                if (size < 0 || size > this.keywordsID.Length || section.BatchBuildPciture >= this.keywordsID.Length)
                {
                    return false;
                }
                FindDialog(size);

                // The table must also reach the section's own number, so it grows to that number
                // plus one when needed.
                if (section.BatchBuildPciture >= this.nextUrl.Length)
                {
                    FindDialog(section.BatchBuildPciture + 1);
                }

                loaded = ConnectAction(section, size, windowAvailable);
            }
            return loaded;
        }

        /// <summary>
        /// Reads three field widths from the array under ExtractControl(14995) and hands the
        /// section's data to QuoteAssembly, either for numbers 0 to windowAvailable − 1 or for each
        /// start/count pair in the array under ExtractControl(496679). Returns false when the width
        /// array is missing; with pairs, the result of the last pair.
        /// </summary>
        internal bool ConnectAction(ViewEditor section, int windowAvailable, int firstCategory)
        {
            bool loaded = false;

            PdfArray widths = section[LineManager.ExtractControl(14995)] as PdfArray;
            if (widths != null)
            {
                // Values read from the array with SplitActivator at arguments 0, 4 and 8 serve as
                // the byte counts of the type, position and generation fields.
                int typeWidth = widths.SplitActivator(0);
                int offsetWidth = widths.SplitActivator(4);
                int generationWidth = widths.SplitActivator(8);

                BitmapEventArgs weblogDSN = section.Enable as BitmapEventArgs;
                PdfArray ExtraWidgets = section[LineManager.ExtractControl(496679)] as PdfArray;
                if (ExtraWidgets == null)
                {
                    loaded = QuoteAssembly(weblogDSN, 0, windowAvailable, typeWidth, offsetWidth, generationWidth, firstCategory);
                }
                else
                {
                    // Example: pairs [0 3 10 2] load numbers 0 to 2 and then 10 to 11 from
                    // consecutive rows of the same data.
                    for (int index = 0; index < ExtraWidgets.JoinTextFile; index += 2)
                    {
                        int start = ExtraWidgets.SplitActivator(index);
                        int count = ExtraWidgets.SplitActivator(index + 1);
                        loaded = QuoteAssembly(weblogDSN, start, count, typeWidth, offsetWidth, generationWidth, firstCategory);
                    }
                }
            }
            return loaded;
        }

        /// <summary>
        /// Decodes contextCount rows starting at number baseContext; each row holds LenCnt, LenUri
        /// and LenSrc bytes read most significant first. Only empty slots are filled, and LenSerial
        /// is added to the position of rows of one type.
        /// </summary>
        internal bool QuoteAssembly(BitmapEventArgs Web, int baseContext, int contextCount, int LenCnt, int LenUri, int LenSrc, int LenSerial)
        {
            int byteIndex;
            int typeField;
            int offsetField;
            int generationField;

            // Returns false without reading when the range would run past the table.
            if (baseContext < 0 || contextCount < 0 || (long)baseContext + contextCount > nextUrl.Length)
            {
                return false;
            }

            for (int number = baseContext; number < baseContext + contextCount; number++)
            {
                typeField = offsetField = generationField = 0;
                for (byteIndex = 0; byteIndex < LenCnt; byteIndex++)
                {
                    // Example: widths 1, 2 and 1 turn the bytes 01 00 2A 00 into type 1, position
                    // 42 (0x002A) and generation 0.
                    typeField = (typeField << 8) + Web.ReadByte();
                }

                for (byteIndex = 0; byteIndex < LenUri; byteIndex++)
                {
                    offsetField = (offsetField << 8) + Web.ReadByte();
                }

                for (byteIndex = 0; byteIndex < LenSrc; byteIndex++)
                {
                    generationField = (generationField << 8) + Web.ReadByte();
                }

                // Bytes are read for every row before this check, so rows for filled slots are
                // still consumed and later rows stay aligned.
                if (nextUrl[number] == null)
                {
                    // A type width of 0 means the type is taken as 0.
                    int resouceType = LenCnt != 0 ? typeField : 0;
                    // Traced mapping: type 0 gives kind char 1, 16 gives 3, 32 gives 2, and any
                    // other type gives 0.
                    char cType = (char)(resouceType == 0 ? 1 : resouceType == 16 ? 3 : resouceType == 32 ? 2 : 0);
                    long offset = LenUri != 0 ? offsetField : 0;

                    if (cType == 3)
                    {
                        // Example: a type-16 row with position 900 and LenSerial 7 is stored as
                        // 907.
                        offset += LenSerial;
                    }

                    int generation = LenSrc != 0 ? generationField : 0;
                    nextUrl[number] = new CrossReferenceEntry(offset, generation, cType);
                }
            } // for (i

            return true;
        }

        /// <summary>
        /// Unpacks a container: reads its member count and the start of member data, then one pair
        /// of number and offset tokens per member. Each member is parsed at start plus offset and
        /// stored in its entry only when that entry names this container.
        /// </summary>
        private void SplitActivator(ViewEditor objectStream, int baseContext)
        {
            int valuesHeader = objectStream.ToggleMemory(LineManager.ExtractControl(16753), 0); // main items count
            int databaseLength = objectStream.ToggleMemory(LineManager.ExtractControl(496692), 0);

            BitmapEventArgs weblogDSN = objectStream.Enable as BitmapEventArgs;
            // A negative count, or one larger than the data length, leaves everything untouched.
            if (valuesHeader < 0 || (weblogDSN != null && valuesHeader > weblogDSN.Length))
            {
                return;
            }
            int[] numbers = new int[valuesHeader];
            int[] offsets = new int[valuesHeader];
            ReferenceService reader = new ReferenceService(weblogDSN);
            ProjectSite ProjectLine;
            for (int index = 0; index < valuesHeader; index++)
            {
                int length = reader.ToggleDialog.ToggleBitmap(pathCollection, out ProjectLine);
                if (ProjectLine == ProjectSite.keywordsID)
                {
                    // A token of another ProjectSite kind leaves 0 for that member.
                    numbers[index] = (int)TreeNodeAttribute.DeleteDomain(pathCollection, 0, length);
                }

                length = reader.ToggleDialog.ToggleBitmap(pathCollection, out ProjectLine);
                if (ProjectLine == ProjectSite.keywordsID)
                {
                    offsets[index] = (int)TreeNodeAttribute.DeleteDomain(pathCollection, 0, length);
                }
            }
            for (int index = 0; index < valuesHeader; index++)
            {
                // Main item should be in range
                if (numbers[index] < 0 || numbers[index] >= nextUrl.Length)
                {
                    // A member number outside the table throws, ending the unpack part way
                    // through.
                    throw new ServerDictionary(string.Format(LineManager.ExtractControl(496705), numbers[index], nextUrl.Length - 1));
                }
                // Example: data start 120 and member offset 35 put the parser at 155.
                weblogDSN.Seek(databaseLength + offsets[index], SeekOrigin.Begin);

                PdfObject resource = reader.LoadOutline(pathCollection, numbers[index]);

                if (nextUrl[numbers[index]] != null)
                {
                    // The entry must have the kind from SearchFile(1668709) and a ToggleDialog
                    // equal to the container's BatchBuildPciture; otherwise the parsed object is
                    // discarded.
                    if (nextUrl[numbers[index]].BuildFile == QueueHelper.SearchFile(1668709) && nextUrl[numbers[index]].ToggleDialog == objectStream.BatchBuildPciture)
                    {
                        nextUrl[numbers[index]].DeleteDomain = resource;
                    }
                }
            }
        }
        #region Save solution
        /// <summary>
        /// Save solution
        /// </summary>
        internal void SaveConfig()
        {
            // save primary resources
            for (int index = 0; index < nextUrl.Length; index++)
            {
                // Each object already cached in the table is walked so that the references inside
                // it are replaced by their targets; entries with nothing cached are not loaded.
                if (nextUrl[index] != null && nextUrl[index].DeleteDomain != null)
                {
                    switch (nextUrl[index].DeleteDomain.Kind)
                    {
                        case SymbolEditor.lastHandler:
                        case SymbolEditor.frameDirectory:
                        case SymbolEditor.windowTemplate:
                            AttachToolbox(nextUrl[index].DeleteDomain as PdfDictionary);
                            break;

                        case SymbolEditor.previousLock:
                            QuoteRegistry(nextUrl[index].DeleteDomain as PdfArray);
                            break;
                    }
                }
            }

            // Pages whose ProcessActivity is 0 are walked as well.
            for (int index = 0; index < activePropStore.Count; index++)
            {
                //only save root pages
                if (activePropStore[index].ProcessActivity == 0)
                    AttachToolbox(activePropStore[index]);
            }
        }

        /// <summary>
        /// Replaces each reference among TASK's values with its target, or PdfNull when it does not
        /// load, and recurses into nested dictionaries and arrays. A target resolved here is stored
        /// but not walked further.
        /// </summary>
        private void AttachToolbox(PdfDictionary TASK)
        {
            string[] tags = TASK.HideNode;
            foreach (string tag in tags)
            {
                switch (TASK[tag].Kind)
                {
                    case SymbolEditor.keywordsID:
                        {
                            PdfObject pdfbuf = OrderTreeNode(TASK[tag] as ObjectReference, firstCategory, false, "");
                            if (pdfbuf == null)
                            {
                                // read error
                                pdfbuf = PdfNull.CloseAssistant;
                            }
                            TASK[tag] = pdfbuf;
                        }
                        break;

                    case SymbolEditor.lastHandler:
                        AttachToolbox(TASK[tag] as PdfDictionary);
                        break;

                    case SymbolEditor.previousLock:
                        QuoteRegistry(TASK[tag] as PdfArray);
                        break;
                }
            }
        }

        /// <summary>
        /// Same walk as AttachToolbox, over array elements.
        /// </summary>
        private void QuoteRegistry(PdfArray items)
        {
            for (int index = 0; index < items.JoinTextFile; index++)
            {
                switch (items[index].Kind)
                {
                    case SymbolEditor.keywordsID:
                        {
                            PdfObject item = OrderTreeNode(items[index] as ObjectReference, firstCategory, false, "");
                            if (item == null)
                            {
                                // read error
                                item = PdfNull.CloseAssistant;
                            }
                            items[index] = item;
                        }
                        break;

                    case SymbolEditor.lastHandler:
                        AttachToolbox(items[index] as PdfDictionary);
                        break;

                    case SymbolEditor.previousLock:
                        QuoteRegistry(items[index] as PdfArray);
                        break;
                }
            }
        }

        #endregion
       
        /// <summary>
        /// Position of seekPos in rootVariable, or -1 when absent; this equals the leaf's order in
        /// the walk that filled rootVariable.
        /// </summary>
        internal int TestNetwork(long seekPos)
        {
            return rootVariable.IndexOf(seekPos);
        }

        /// <summary>
        /// Finds the page with 0-based index keywordsID by walking from the page tree root; needs
        /// versionInstance to hold the loaded dictionary. Returns null when the walk does not reach
        /// the index.
        /// </summary>
        internal PdfDictionary IncreaseDomain(int keywordsID)
        {
            if (keywordsID < 0 || keywordsID >= versionMap)
            {
                throw new ArgumentOutOfRangeException(LineManager.ExtractControl(496590));
            }
            PdfDictionary Tasks = this.firstPropStore[AspectSettings.versionInstance] as PdfDictionary;
            int level = 0;
            PdfDictionary TASK = IncreaseDomain(Tasks, keywordsID, ref level);
            return TASK;
        }

        /// <summary>
        /// windowAvailable is the wanted index and firstCategory the running count of leaves passed
        /// so far. Each leaf counts one, and an inner node whose count does not cover the wanted
        /// index is skipped whole by adding its count.
        /// </summary>
        private PdfDictionary IncreaseDomain(PdfDictionary TASKS, int windowAvailable, ref int firstCategory)
        {
            // if is is a task and asked index is equal to current count, stop discovering
            if (TASKS.BuildEmulator(LineManager.ExtractControl(25211), "") == LineManager.ExtractControl(496776) || TASKS[AspectSettings.filterToken] == null)
            {
                // A node is a leaf when its type string matches or it has no filterToken value.
                if (windowAvailable == firstCategory)
                    return TASKS;
                firstCategory++;
                return null;
            }

            int tasksCount = TASKS.ToggleMemory(LineManager.ExtractControl(2446), 0);

            // current object has asked task; return it
            if (windowAvailable >= firstCategory && windowAvailable < (firstCategory + tasksCount))
            {
                PdfArray RESOURCE = TASKS[AspectSettings.filterToken] as PdfArray;
                if (RESOURCE == null)
                {
                    ObjectReference Tasks = TASKS[AspectSettings.filterToken] as ObjectReference;
                    if (Tasks != null)
                    {
                        RESOURCE = OrderTreeNode(Tasks, this.firstCategory, false, "") as PdfArray;
                    }
                }
                if (RESOURCE == null)
                {
                    return null;
                }

                PdfDictionary Task = null;
                // Children at even positions only, as in the other page walkers.
                for (int index = 0; index < RESOURCE.JoinTextFile; index += 2)
                {
                    Task = RESOURCE[index] as PdfDictionary;
                    if (Task == null)
                    {
                        ObjectReference reference = RESOURCE[index] as ObjectReference;
                        if (reference != null)
                        {
                            Task = OrderTreeNode(reference, this.firstCategory, false, "") as PdfDictionary;
                        }
                    }

                    // nested task
                    Task = IncreaseDomain(Task, windowAvailable, ref firstCategory);
                    if (Task != null)
                    {
                        return Task;
                    }
                }

            }
            // else go to next element
            else
            {
                firstCategory = firstCategory + tasksCount;
            }

            return null;
        }

        /// <summary>
        /// Rebuilds the table by scanning tokens from position keywordsID to the end of the data.
        /// Each object header is recorded with its number, generation and position, trailer-like
        /// dictionaries become sections inserted at the front of urlLength, and stream sections are
        /// decoded once the scan ends. Returns true.
        /// </summary>
        internal bool SaveConnection(long keywordsID)
        {
            this.keywordsID.Position = keywordsID;
            long anchor = this.keywordsID.Position;

            // read anchor
            int items = this.keywordsID.Read(pathCollection, 0, 4);

            // Position is restored after the 4-byte read; the search below moves it forward only
            // on a match.
            this.keywordsID.Position = anchor;
            byte[] keywords = new byte[QueueHelper.SearchFile(1668949)];
            QueueHelper.BuildFile(keywords, 1668953);
            // Searched with argument 10; on a match the scan starts at anchor + index + 10.
            int index = ToolboxSettings.ExtractControl(pathCollection, 10, keywords);
            if (index > -1)
            {
                this.keywordsID.Position = anchor + index + 10;
            }

            // temp variables
            PdfObject keywordsEntry = null;
            PdfObject outputEntry = null;
            PdfObject rootEntry = null;
            PdfObject versionEntry = null;
            PdfObject idEntry = null;

            // The last two numeric tokens and their positions are kept as a sliding pair, so when
            // an object start token follows they give that object's number and generation.
            long position = 0L;
            long previousOffset = 0;
            long maxOffset = 0L;
            long previousRange = 0;
            long previousBuf_os = 0;
            long previousBuf_sr = 0;
            List<long[]> previousRes = new List<long[]>();

            int length = 0;

            while (true)
            {
                position = this.keywordsID.Position;

                length = windowAvailable.ToggleDialog.ToggleBitmap(pathCollection, out ProjectSite token);
                if (token == ProjectSite.keywordsID)
                {
                    // Example: tokens 12 at 4000 and 0 at 4003 leave previousOffset 12,
                    // previousRange 0 and previousBuf_os 4000 when the next token is
                    // actionResource.
                    previousBuf_os = previousBuf_sr;
                    previousOffset = previousRange;
                    previousBuf_sr = position;
                    previousRange = (int)TreeNodeAttribute.DeleteDomain(pathCollection, 0, length);
                }

                if (token == ProjectSite.actionResource)
                {
                    long[] offsetRange = new long[4];
                    offsetRange[0] = previousOffset;
                    offsetRange[1] = previousRange;
                    offsetRange[2] = previousBuf_os;
                    long[] previousOffsetRangeOffsetDecl = offsetRange;
                    // Recorded as number, generation, position; the fourth slot stays 0.
                    previousRes.Add(previousOffsetRangeOffsetDecl);

                    // Get the max offset of content resources
                    if (previousOffset > maxOffset && previousOffset < this.keywordsID.Length)
                    {
                        maxOffset = previousOffset;
                    }

                    PdfDictionary found = ClearDomain(ref keywordsEntry, ref outputEntry);
                    // Only a dictionary whose dataCount string matches becomes a section; its keys
                    // update the running values, which carry over to later sections that lack
                    // them.
                    if (found != null && found.BuildEmulator(AspectSettings.dataCount, "") == LineManager.ExtractControl(496800))
                    {
                        if (found[AspectSettings.keywordsCollection] != null)
                        {
                            keywordsEntry = found[AspectSettings.keywordsCollection];
                        }

                        if (found[AspectSettings.nextOutput] != null)
                        {
                            outputEntry = found[AspectSettings.nextOutput];
                        }

                        if (found[AspectSettings.rootNode] != null)
                        {
                            rootEntry = found[AspectSettings.rootNode];
                        }

                        if (found[AspectSettings.parentVersion] != null)
                        {
                            versionEntry = found[AspectSettings.parentVersion];
                        }

                        if (found[AspectSettings.idAvailable] != null)
                        {
                            idEntry = found[AspectSettings.idAvailable];
                        }

                        ViewEditor Page = new ViewEditor(found.QuoteCondition);

                        // Size entry set to maxOffset + 1 as known at this point of the scan.
                        Page[AspectSettings.uriEnabled] = new PdfNumber(maxOffset + 1);

                        ViewEditor Edit = found as ViewEditor;
                        if (Edit != null)
                        {
                            Page.UnregisterActivator = Edit.UnregisterActivator;
                        }

                        Page[AspectSettings.rootNode] = rootEntry;
                        Page[AspectSettings.keywordsCollection] = keywordsEntry;
                        Page[AspectSettings.parentVersion] = versionEntry;
                        Page[AspectSettings.idAvailable] = idEntry;
                        Page[AspectSettings.nextOutput] = outputEntry;

                        // Inserted at index 0, so the last section found in the stream ends up
                        // first in urlLength, where the other methods read it.
                        urlLength.Insert(0, Page);
                    }
                }

                if (token == ProjectSite.availableResource)
                {
                    // A dictionary token builds a plain section the same way, without data.
                    PdfDictionary dictionary = windowAvailable.DeleteDomain(pathCollection, 0, 0);
                    if (dictionary[AspectSettings.keywordsCollection] != null)
                    {
                        keywordsEntry = dictionary[AspectSettings.keywordsCollection];
                    }

                    if (dictionary[AspectSettings.nextOutput] != null)
                    {
                        outputEntry = dictionary[AspectSettings.nextOutput];
                    }

                    if (dictionary[AspectSettings.rootNode] != null)
                    {
                        rootEntry = dictionary[AspectSettings.rootNode];
                    }

                    if (dictionary[AspectSettings.parentVersion] != null)
                    {
                        versionEntry = dictionary[AspectSettings.parentVersion];
                    }

                    if (dictionary[AspectSettings.idAvailable] != null)
                    {
                        idEntry = dictionary[AspectSettings.idAvailable];
                    }

                    PdfDictionary section = new PdfDictionary();

                    section[AspectSettings.uriEnabled] = new PdfNumber(maxOffset + 1);
                    section[AspectSettings.rootNode] = rootEntry;
                    section[AspectSettings.keywordsCollection] = keywordsEntry;
                    section[AspectSettings.parentVersion] = versionEntry;
                    section[AspectSettings.idAvailable] = idEntry;
                    section[AspectSettings.nextOutput] = outputEntry;
                    urlLength.Insert(0, section);
                }

                if (token == ProjectSite.dataContainer) // primitive type
                {
                    // One byte is skipped after this token; its value is not used.
                    int skipped = this.keywordsID.ReadByte();
                }
                if (token == ProjectSite.unDefined) // out of data
                {
                    break; // exit loop
                }
            } // while

            // normalize the resource disks collection
            FindDialog(maxOffset + 1);

            // Later records overwrite earlier ones for the same number, so the last occurrence in
            // the stream wins; numbers outside the table are skipped.
            foreach (long[] offsetsRange in previousRes)
            {
                previousOffset = offsetsRange[0];
                previousRange = offsetsRange[1];
                previousBuf_os = offsetsRange[2];

                if (previousOffset < 0 || previousOffset >= nextUrl.Length)
                {
                    continue;
                }

                nextUrl[previousOffset] = new CrossReferenceEntry(previousBuf_os, (int)previousRange, (char)1);
            }

            // update all resources
            for (int i = 0; i < urlLength.Count; i++)
            {
                ViewEditor stream = urlLength[i] as ViewEditor;
                if (stream != null)
                {
                    int size = stream.ToggleMemory(LineManager.ExtractControl(24817), 0);
                    // Stream sections are decoded with shift 1 and fill only the slots the scan
                    // left empty.
                    bool loaded = ConnectAction(stream, size, 1);
                }
            }

            // Entry 0 is set last, replacing whatever the scan or the sections put there.
            nextUrl[0] = new CrossReferenceEntry(0L, 0, (char)1);

            return true;
        }

        /// <summary>
        /// Wraps the cached object of the root entry named in urlLength[1] in a ServerProvider. It
        /// needs at least two sections and does not load the entry, so the object must already be
        /// cached, for example by NavigateAssembly.
        /// </summary>
        internal void PublishSolution()
        {
            PdfDictionary Tasks = urlLength[1];

            // load the main application reference
            //------------------------------------
            ObjectReference RefNameSymbol = Tasks[AspectSettings.rootNode] as ObjectReference;
            if (RefNameSymbol != null)
            {
                // load main disk
                CrossReferenceEntry Disk = nextUrl[(int)RefNameSymbol.BatchBuildEditor];

                firstPropStore = new ServerProvider(Disk.DeleteDomain as PdfDictionary);
            }
        }
    }
}
