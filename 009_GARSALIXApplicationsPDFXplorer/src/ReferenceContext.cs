/*
 * Keeps the per-font state used to map character codes to glyph indexes, read glyph metrics and
 * outlines, record which glyphs were used and emit the dictionaries that describe the font. Tables
 * sit in a dictionary keyed by integer tag and are fetched through ReplaceFunction plus an
 * as-cast, while typed properties expose objects assigned by internal callers. The ClearDomain
 * overloads and PublishSolution fill usedGlyphs, which QuoteCondition passes to ResourceEventArgs
 * and CheckServer passes to OptionsTree. PublishImage seeks into glyph bytes and hands them to
 * HideNode or DeleteIcon; both lead to FormatRegistry building an IconInfo path. LoadReference
 * fills charWidths, which EnableSelection later emits, so it should run before ClearFile is asked
 * for the non-composite form. Thresholds, loop starts, strides and scale factors throughout come
 * from QueueHelper.SearchFile or ToggleAssistant, so behaviour follows those looked-up values.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public partial class ReferenceContext
    {
        #region Private variables ------------------------------------------------------------------

        /// <summary>
        /// Set by ClearFile to its subset argument and read back through BuildDevice.
        /// </summary>
        private bool isSubset;
        private object userData;
        /// <summary>
        /// Scratch array passed to every EditorEventArgs read during outline decoding; its length
        /// is looked up in the constructor and PublishImage, HideNode and DeleteIcon on the same
        /// instance all share it.
        /// </summary>
        private byte[] readBuffer;
        private ConfigSite configSite;
        /// <summary>
        /// Tag-to-table map consulted by ReplaceFunction; a missing tag yields null there rather
        /// than an exception, and the NavigateAssembly setter can swap the whole map at once.
        /// </summary>
        private Dictionary<int, ViewFactory> tables;
        private NetworkConverter converter;
        private BookmarkTable bookmarkTable;
        private EmulatorCollection emulators;
        private OptionsFactory optionsFactory;
        private ComponentType componentType;
        private DeploymentSerializer serializer;
        private DeploymentOptions deploymentOptions;
        private ActionCollection actions;
        private CommandSet commandSet;
        private StoreSettings storeSettings;
        private GroupSerializer groupSerializer;
        /// <summary>
        /// Starts from a looked-up value, is exposed through UncheckDevice, and is lent to
        /// ResourceEventArgs in QuoteCondition, which stores back whatever the builder left in it.
        /// </summary>
        private bool optionFlag;
        /// <summary>
        /// Integer scale factors for QuoteAssembly and OrderTreeNode; the constructor gives both
        /// the same looked-up value, so the two methods agree until one of them is changed.
        /// </summary>
        private long fixedScaleA;
        private long fixedScaleB;
        /// <summary>
        /// Floating scale factors multiplied in by SaveConfig and AttachToolbox; the constructor
        /// does not set them, so they hold the language default of 0.0 until assigned.
        /// </summary>
        private double scaleA;
        private double scaleB;
        /// <summary>
        /// Maps a glyph index to the array of codes recorded for it; every writer replaces the
        /// whole entry, so the last record made for a glyph wins.
        /// </summary>
        private Dictionary<int, int[]> usedGlyphs;
        /// <summary>
        /// Per-code values filled by LoadReference from ExitIcon and indexed by character code;
        /// EnableSelection wraps this array, unscaled, as the font's widths entry.
        /// </summary>
        private double[] charWidths;

        #endregion

        #region CONSTRUCTORS ------------------------------------------------------------------------

        /// <summary>
        /// Sets up the empty table map, the shared read buffer and the flag, seeds usedGlyphs with
        /// one entry whose key and array length are looked up (the array holds zeros), and gives
        /// both integer scales the same starting value.
        /// </summary>
        internal ReferenceContext()
        {
            tables = new Dictionary<int, ViewFactory>();
            readBuffer = new byte[QueueHelper.SearchFile(1660023)];
            optionFlag = QueueHelper.SearchFile(1660027) != 0;
            usedGlyphs = new Dictionary<int, int[]>();
            usedGlyphs[QueueHelper.SearchFile(1660031)] = new int[QueueHelper.SearchFile(1660035)];
            fixedScaleA = fixedScaleB = QueueHelper.SearchFile(1660039);
        }

        #endregion

        #region INTERNAL RESOURCES ------------------------------------------------------------------

        /// <summary>
        /// Reports the subset argument of the latest completed ClearFile call; it is false until
        /// one completes, and a ClearFile that throws while building leaves it unchanged.
        /// </summary>
        internal bool BuildDevice
        {
            get { return isSubset; }
        }

        internal object IncreaseForm
        {
            get { return userData; }
            set { userData = value; }
        }

        internal ConfigSite SaveComponent
        {
            get { return configSite; }
            set { configSite = value; }
        }

        internal Dictionary<int, ViewFactory> NavigateAssembly
        {
            get { return tables; }
            set { tables = value; }
        }

        /// <summary>
        /// The public getters in this group pair with internal setters, so only code in the same
        /// assembly can replace these objects.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public NetworkConverter UncheckTextFile
        {
            get { return converter; }
            internal set { converter = value; }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public BookmarkTable AllocateNode
        {
            get { return bookmarkTable; }
            internal set { bookmarkTable = value; }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public EmulatorCollection EnableWindow
        {
            get { return emulators; }
            internal set { emulators = value; }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public OptionsFactory SearchLine
        {
            get { return optionsFactory; }
            internal set { optionsFactory = value; }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public ComponentType SelectResource
        {
            get { return componentType; }
            internal set { componentType = value; }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public DeploymentSerializer GenerateRegistry
        {
            get { return serializer; }
            internal set { serializer = value; }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public DeploymentOptions DisconnectBitmap
        {
            get { return deploymentOptions; }
            internal set { deploymentOptions = value; }
        }

        internal ActionCollection CheckDialog
        {
            get { return actions; }
            set { actions = value; }
        }

        internal CommandSet ExitDevice
        {
            get { return commandSet; }
            set { commandSet = value; }
        }

        internal StoreSettings DeleteEditor
        {
            get { return storeSettings; }
            set { storeSettings = value; }
        }

        internal GroupSerializer CopyProcess
        {
            get { return groupSerializer; }
            set { groupSerializer = value; }
        }

        /// <summary>
        /// Resolves a name the same way ClearFile picks its base name: a DatabaseSite found under
        /// the looked-up tag supplies SortDeployment, and a missing tag or a table of another type
        /// falls back to a LineManager string.
        /// </summary>
        internal string DisableAddin
        {
            get
            {
                DatabaseSite site = (object)ReplaceFunction(QueueHelper.SearchFile(1658030)) as DatabaseSite;
                if (site != null)
                {
                    return site.SortDeployment();
                }
                else
                    return LineManager.ExtractControl(1501);
            }
        }

        internal bool UncheckDevice
        {
            get { return optionFlag; }
            set { optionFlag = value; }
        }

        /// <summary>
        /// Both this and LoadConnection return the same optionsFactory value, so optionsFactory
        /// must be assigned before either is read.
        /// </summary>
        internal int ToggleMenu
        {
            get { return optionsFactory.CloneBookmark; }
        }

        internal int LoadConnection
        {
            get { return optionsFactory.CloneBookmark; }
        }

        /// <summary>
        /// OpenStream and GenerateView return looked-up doubles directly and do not read instance
        /// state.
        /// </summary>
        internal double OpenStream
        {
            get { return QueueHelper.ToggleAssistant(1658034); }
        }

        internal double GenerateView
        {
            get { return QueueHelper.ToggleAssistant(1658042); }
        }

        internal bool AllocateTemplate
        {
            get { return QueueHelper.SearchFile(1658050) != 0; }
        }

        /// <summary>
        /// Builds the bit set stored in the descriptor's flags entry. It starts from a looked-up
        /// base and ORs in a bit when deploymentOptions.PublishOptions exceeds a threshold, one of
        /// two values depending on whether emulators holds an entry for a looked-up pair, and two
        /// bits driven by masks of optionsFactory.AllocateAssembly. When deploymentOptions or
        /// emulators is null, a looked-up constant stands in for the test instead of dereferencing
        /// it; optionsFactory has no such fallback and must be set.
        /// </summary>
        internal int ToggleMemory
        {
            get
            {
                int flags = QueueHelper.SearchFile(1659963);
                if (deploymentOptions == null
                        ? QueueHelper.SearchFile(1659971) != 0
                        : deploymentOptions.PublishOptions > QueueHelper.SearchFile(1659967))
                {
                    flags |= QueueHelper.SearchFile(1659975);
                }
                bool hasEntry = emulators == null
                    ? QueueHelper.SearchFile(1659987) != 0
                    : emulators.PublishActivity((ushort)QueueHelper.SearchFile(1659979), (ushort)QueueHelper.SearchFile(1659983)) != null;
                flags |= hasEntry ? QueueHelper.SearchFile(1659995) : QueueHelper.SearchFile(1659991);
                // Each mask test ORs its own bit independently, so both bits can be present at
                // once; every mask and threshold is a separate lookup.
                if ((optionsFactory.AllocateAssembly & QueueHelper.SearchFile(1659999)) > QueueHelper.SearchFile(1660003))
                {
                    flags |= QueueHelper.SearchFile(1660007);
                }
                if ((optionsFactory.AllocateAssembly & QueueHelper.SearchFile(1660011)) > QueueHelper.SearchFile(1660015))
                {
                    flags |= QueueHelper.SearchFile(1660019);
                }
                return flags;
            }
        }

        #endregion

        #region PUBLIC RESOURCES ---------------------------------------------------------------------

        /// <summary>
        /// TryGetValue leaves table null when the tag is absent, and callers cast the result with
        /// as, so a missing tag and a table of an unexpected type both reach them as null.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public ViewFactory ReplaceFunction(int tag)
        {
            ViewFactory table = null;
            tables.TryGetValue(tag, out table);
            return table;
        }

        #endregion

        #region INTERNAL METHODS ---------------------------------------------------------------------

        /// <summary>
        /// Looks up a value for the ordered pair (first, second). The key is first shifted left by
        /// a looked-up amount plus second, and entries of the pair table's ReplaceOptions, stepped
        /// by a looked-up stride, are searched in order until one holds the key. For a shift of s,
        /// first 3 and second 5 give key (3 &lt;&lt; s) + 5; second has to stay below 1 &lt;&lt; s
        /// for distinct pairs to get distinct keys. A missing table or no match returns a looked-up
        /// default.
        /// </summary>
        internal short AttachProcess(int first, int second)
        {
            short value = (short)QueueHelper.SearchFile(1658054);
            int key = (first << QueueHelper.SearchFile(1658058)) + second;
            GroupSerializer pairs = (object)ReplaceFunction(QueueHelper.SearchFile(1658062)) as GroupSerializer;
            // The pairs != null test sits in the loop condition, so an absent table skips the loop
            // instead of throwing.
            for (int i = QueueHelper.SearchFile(1658066); pairs != null && i < pairs.ReplaceOptions.Length; i += QueueHelper.SearchFile(1658070))
            {
                if (pairs.ReplaceOptions[i].TestProcess.TryGetValue(key, out value))
                {
                    return value;
                }
            }
            // Reached only when no entry matched; the default that the failed TryGetValue calls
            // wrote into value is not used.
            return (short)QueueHelper.SearchFile(1658074);
        }

        /// <summary>
        /// Translates one index through bookmarkTable.ChangeForm when it passes the range test;
        /// below a looked-up lower bound a looked-up flag decides instead of the length comparison,
        /// and rejected indexes get a looked-up default. bookmarkTable must be set.
        /// </summary>
        internal int JoinEmulator(int index)
        {
            int value = QueueHelper.SearchFile(1658078);
            bool inRange = index < QueueHelper.SearchFile(1658082)
                ? QueueHelper.SearchFile(1658086) != 0
                : index < bookmarkTable.ChangeForm.Length;
            if (inRange)
            {
                value = bookmarkTable.ChangeForm[index];
            }
            return value;
        }

        /// <summary>
        /// Rewrites the caller's array in place with the same translation as JoinEmulator, except
        /// that rejected indexes are overwritten with a looked-up fallback, so the original indexes
        /// are gone after the call.
        /// </summary>
        internal void NavigateTextFile(int[] indexes)
        {
            for (int i = QueueHelper.SearchFile(1658090); i < indexes.Length; i += QueueHelper.SearchFile(1658106))
            {
                bool inRange = indexes[i] < QueueHelper.SearchFile(1658094)
                    ? QueueHelper.SearchFile(1658098) != 0
                    : indexes[i] < bookmarkTable.ChangeForm.Length;
                if (inRange)
                {
                    indexes[i] = bookmarkTable.ChangeForm[indexes[i]];
                }
                else
                {
                    indexes[i] = QueueHelper.SearchFile(1658102);
                }
            }
        }

        /// <summary>
        /// Adds the offsets JoinTextFile produces for the index to x and y; offsetX and offsetY
        /// start from looked-up values and are updated by reference. For x 100 and an offset of 12
        /// the result is 112.
        /// </summary>
        internal void ExitTemplate(int index, ref int x, ref int y)
        {
            int offsetX = QueueHelper.SearchFile(1658110);
            int offsetY = QueueHelper.SearchFile(1658114);
            JoinTextFile(index, ref offsetX, ref offsetY);
            x = x + offsetX;
            y = y + offsetY;
        }

        /// <summary>
        /// Same shape as ExitTemplate, but the offsets come from FindDialog.
        /// </summary>
        internal void EditMenu(int index, ref int x, ref int y)
        {
            int offsetX = QueueHelper.SearchFile(1658118);
            int offsetY = QueueHelper.SearchFile(1658122);
            FindDialog(index, ref offsetX, ref offsetY);
            x = x + offsetX;
            y = y + offsetY;
        }

        /// <summary>
        /// Subtracts the JoinTextFile offsets instead of adding them: x 112 with an offset of 12
        /// yields 100. It undoes ExitTemplate only when JoinTextFile returns the same offsets for
        /// both calls, which also depends on their separately looked-up starting values.
        /// </summary>
        internal void NavigateStub(int index, ref int x, ref int y)
        {
            int offsetX = QueueHelper.SearchFile(1658126);
            int offsetY = QueueHelper.SearchFile(1658130);
            JoinTextFile(index, ref offsetX, ref offsetY);
            x = x - offsetX;
            y = y - offsetY;
        }

        /// <summary>
        /// Subtracting counterpart of EditMenu, using FindDialog offsets.
        /// </summary>
        internal void SaveSymbol(int index, ref int x, ref int y)
        {
            int offsetX = QueueHelper.SearchFile(1658134);
            int offsetY = QueueHelper.SearchFile(1658138);
            FindDialog(index, ref offsetX, ref offsetY);
            x = x - offsetX;
            y = y - offsetY;
        }

        /// <summary>
        /// Both outputs are overwritten, not adjusted: x gets the translated index value divided by
        /// a looked-up divisor, with integer division truncating toward zero, and y gets
        /// SearchNode.
        /// </summary>
        internal void TestCondition(int index, ref int x, ref int y)
        {
            x = JoinEmulator(index) / QueueHelper.SearchFile(1658166);
            y = SearchNode();
        }

        /// <summary>
        /// Prefers serializer.PrintXmlFile, the same field the descriptor builders use as cap
        /// height, and otherwise scales LoadConnection by a looked-up factor; the cast drops any
        /// fraction toward zero. Without a serializer, optionsFactory must be set.
        /// </summary>
        internal int SearchNode()
        {
            int value = serializer != null
                ? serializer.PrintXmlFile
                : (int)(LoadConnection * QueueHelper.ToggleAssistant(1658170));
            return value;
        }

        /// <summary>
        /// Reads bookmarkTable.ClearAspect for a glyph in three cases: a looked-up sentinel glyph
        /// returns a fixed value; when the glyph-versus-length comparison matches a looked-up flag,
        /// the element a looked-up distance back from the end is used, or a fixed value when the
        /// array is no longer than a looked-up minimum; otherwise the glyph indexes the array
        /// directly.
        /// </summary>
        internal int ExitIcon(int glyph)
        {
            if (glyph == QueueHelper.SearchFile(1658178))
            {
                return QueueHelper.SearchFile(1658182);
            }
            else if ((glyph < bookmarkTable.ClearAspect.Length ? 1 : 0) == QueueHelper.SearchFile(1658186))
            {
                if (bookmarkTable.ClearAspect.Length > QueueHelper.SearchFile(1658190))
                {
                    return bookmarkTable.ClearAspect[bookmarkTable.ClearAspect.Length - QueueHelper.SearchFile(1658194)];
                }
                else
                {
                    return QueueHelper.SearchFile(1658198);
                }
            }
            else
            {
                return bookmarkTable.ClearAspect[glyph];
            }
        }

        /// <summary>
        /// Same three-case rule as ExitIcon, applied to bookmarkTable.ChangeForm and returning
        /// ushort; JoinEmulator reads the same array with a different range test.
        /// </summary>
        internal ushort ConnectAction(int glyph)
        {
            if (glyph == QueueHelper.SearchFile(1658202))
            {
                return (ushort)QueueHelper.SearchFile(1658206);
            }
            else if ((glyph < bookmarkTable.ChangeForm.Length ? 1 : 0) == QueueHelper.SearchFile(1658210))
            {
                if (bookmarkTable.ChangeForm.Length > QueueHelper.SearchFile(1658214))
                {
                    return bookmarkTable.ChangeForm[bookmarkTable.ChangeForm.Length - QueueHelper.SearchFile(1658218)];
                }
                else
                {
                    return (ushort)QueueHelper.SearchFile(1658222);
                }
            }
            else
            {
                return bookmarkTable.ChangeForm[glyph];
            }
        }

        /// <summary>
        /// QuoteAssembly and OrderTreeNode differ only in which integer scale they pass; the long
        /// overload of SplitActivator is chosen because those fields are long.
        /// </summary>
        internal int QuoteAssembly(short value)
        {
            return SplitActivator(value, fixedScaleA);
        }

        internal int OrderTreeNode(short value)
        {
            return SplitActivator(value, fixedScaleB);
        }

        /// <summary>
        /// Multiplies in long, so a short times a large scale cannot overflow int before the shift,
        /// then adds a looked-up constant and shifts right. A right shift of a negative long is
        /// arithmetic, so results round down: -3 shifted right by 1 gives -2, where division by 2
        /// would give -1.
        /// </summary>
        private int SplitActivator(short value, long scale)
        {
            return (int)((value * scale + QueueHelper.SearchFile(1658226)) >> QueueHelper.SearchFile(1658230));
        }

        /// <summary>
        /// The double overload runs here because scaleA is double; no rounding or shift is applied.
        /// </summary>
        internal double SaveConfig(short value)
        {
            return SplitActivator(value, scaleA);
        }

        internal double AttachToolbox(short value)
        {
            return SplitActivator(value, scaleB);
        }

        private double SplitActivator(short value, double scale)
        {
            return value * scale;
        }

        /// <summary>
        /// Maps the code with no site and compares the glyph with a looked-up sentinel; the outer
        /// comparison with a looked-up flag decides whether a match reports true or false.
        /// </summary>
        internal bool QuoteRegistry(int code)
        {
            return (IncreaseDomain(code, null) == QueueHelper.SearchFile(1658234) ? 1 : 0) == QueueHelper.SearchFile(1658238);
        }

        /// <summary>
        /// The char is widened to int before IncreaseDomain, so this route only carries codes up to
        /// 0xFFFF.
        /// </summary>
        internal int TestNetwork(char code, ConfigSite site)
        {
            return IncreaseDomain(code, site);
        }

        /// <summary>
        /// Maps codes to glyphs, then lets the command set substitute them when the site asks for
        /// it. A substituted result of the same length always replaces the direct mapping.
        /// </summary>
        internal int[] EditPage(int[] codes, ConfigSite site)
        {
            // Each code is mapped independently with the same site, giving one glyph per code in
            // input order before any substitution.
            int[] glyphs = new int[codes.Length];
            for (int i = QueueHelper.SearchFile(1658387); i < codes.Length; i += QueueHelper.SearchFile(1658391))
            {
                glyphs[i] = IncreaseDomain(codes[i], site);
            }
            // A null site returns the direct mapping untouched.
            if (site != null)
            {
                // When site.OpenNetwork is false a looked-up flag decides whether substitution
                // runs; when it is true, substitution runs only if a commandSet is present.
                if (!site.OpenNetwork ? QueueHelper.SearchFile(1658395) != 0 : commandSet != null)
                {
                    // Glyphs are narrowed to ushort for ReduceFile; the unchecked cast keeps only
                    // the low 16 bits, so 70000 arrives as 4464.
                    ushort[] mapped = new ushort[glyphs.Length];
                    for (int i = QueueHelper.SearchFile(1658399); i < glyphs.Length; i += QueueHelper.SearchFile(1658403))
                    {
                        mapped[i] = (ushort)glyphs[i];
                    }
                    mapped = commandSet.ReduceFile(mapped);
                    // The right operand accepts any result of equal length, while the left one
                    // depends on a looked-up flag and can also accept a result whose length
                    // differs; glyphs then takes the new length and no longer lines up one-to-one
                    // with codes.
                    if ((mapped.Length == glyphs.Length ? 1 : 0) == QueueHelper.SearchFile(1658407) || mapped.Length == glyphs.Length)
                    {
                        glyphs = new int[mapped.Length];
                        for (int i = QueueHelper.SearchFile(1658411); i < glyphs.Length; i += QueueHelper.SearchFile(1658415))
                        {
                            glyphs[i] = mapped[i];
                        }
                    }
                }
            }
            return glyphs;
        }

        /// <summary>
        /// Records one glyph with a new array whose single set slot, at a looked-up position with a
        /// looked-up value, replaces any entry already stored for that glyph.
        /// </summary>
        internal void ClearDomain(int glyph)
        {
            int[] entry = new int[QueueHelper.SearchFile(1658419)];
            entry[QueueHelper.SearchFile(1658423)] = QueueHelper.SearchFile(1658427);
            usedGlyphs[glyph] = entry;
        }

        /// <summary>
        /// Array form of the single-glyph overload; each element gets its own fresh array, and
        /// repeated glyphs just rewrite the same key.
        /// </summary>
        internal void ClearDomain(int[] glyphs)
        {
            for (int i = QueueHelper.SearchFile(1658431); i < glyphs.Length; i += QueueHelper.SearchFile(1658447))
            {
                int[] entry = new int[QueueHelper.SearchFile(1658435)];
                entry[QueueHelper.SearchFile(1658439)] = QueueHelper.SearchFile(1658443);
                usedGlyphs[glyphs[i]] = entry;
            }
        }

        /// <summary>
        /// Converts text to codes with TreeNodeAttribute.SearchFile, maps each code to a glyph
        /// under the site, and records only glyphs that pass a looked-up bound test. Codes inside a
        /// looked-up range store an element of StreamInfo.SortEmulator.CheckBookmark for that code;
        /// other codes store themselves. When two codes share a glyph, the later one in the text
        /// overwrites the earlier.
        /// </summary>
        internal void ClearDomain(string text, ConfigSite site)
        {
            int[] codes = TreeNodeAttribute.SearchFile(text);
            for (int i = QueueHelper.SearchFile(1658451); i < codes.Length; i += QueueHelper.SearchFile(1658495))
            {
                int glyph = IncreaseDomain(codes[i], site);
                if ((glyph < QueueHelper.SearchFile(1658455) ? 1 : 0) == QueueHelper.SearchFile(1658459))
                {
                    int[] entry;
                    // A code below the lower looked-up bound is decided by a looked-up flag;
                    // otherwise it has to lie below an upper looked-up bound to take the
                    // CheckBookmark path.
                    bool mapped = codes[i] < QueueHelper.SearchFile(1658463)
                        ? QueueHelper.SearchFile(1658471) != 0
                        : codes[i] < QueueHelper.SearchFile(1658467);
                    if (mapped)
                    {
                        entry = new int[QueueHelper.SearchFile(1658475)];
                        entry[QueueHelper.SearchFile(1658479)] = StreamInfo.SortEmulator.CheckBookmark(codes[i])[QueueHelper.SearchFile(1658483)];
                    }
                    else
                    {
                        entry = new int[QueueHelper.SearchFile(1658487)];
                        entry[QueueHelper.SearchFile(1658491)] = codes[i];
                    }
                    usedGlyphs[glyph] = entry;
                }
            }
        }

        /// <summary>
        /// Stores the caller's array itself, not a copy, so changes the caller later makes to it
        /// are seen by QuoteCondition and CheckServer.
        /// </summary>
        internal void PublishSolution(int glyph, int[] entry)
        {
            usedGlyphs[glyph] = entry;
        }

        /// <summary>
        /// Hands usedGlyphs and the current optionFlag to a ResourceEventArgs, runs its
        /// UncheckTextFile, and writes ResolvePane into target when present. The flag is copied
        /// back only after both steps, so a change the builder makes becomes instance state for
        /// later calls; if UncheckTextFile throws, optionFlag keeps its old value. The returned
        /// object comes from the builder, not from target.
        /// </summary>
        internal BitmapEventArgs QuoteCondition(BitmapEventArgs target)
        {
            ResourceEventArgs builder = new ResourceEventArgs(this, usedGlyphs);
            builder.CheckBookmark = optionFlag;
            BitmapEventArgs result = builder.UncheckTextFile();
            if (builder.ResolvePane != null)
            {
                builder.ResolvePane.WriteTo(target);
            }
            optionFlag = builder.CheckBookmark;
            return result;
        }

        /// <summary>
        /// Decodes one glyph outline. It needs the glyph-data table and the offset table under
        /// looked-up tags; the glyph's bytes lie between offsets[glyph] and the offset a looked-up
        /// step later, and a span no larger than a looked-up minimum yields null.
        /// </summary>
        internal IconInfo PublishImage(int glyph)
        {
            IconInfo outline = null;
            StoreCollection glyphData = (object)ReplaceFunction(QueueHelper.SearchFile(1658499)) as StoreCollection;
            Menu locations = (object)ReplaceFunction(QueueHelper.SearchFile(1658503)) as Menu;
            // With no offset table a looked-up flag decides entry; otherwise the glyph-data table
            // must also be present.
            if (locations == null ? QueueHelper.SearchFile(1658507) != 0 : glyphData != null)
            {
                uint[] offsets = locations.BuildProcess;
                try
                {
                    // Indexes below a looked-up bound or a null offset array are decided by a
                    // looked-up flag; otherwise glyph must leave room for the following offset
                    // inside the array.
                    bool inRange = !(glyph >= QueueHelper.SearchFile(1658511) && offsets != null)
                        ? QueueHelper.SearchFile(1658519) != 0
                        : glyph < offsets.Length - QueueHelper.SearchFile(1658515);
                    if (inRange)
                    {
                        uint start = offsets[glyph];
                        uint end = offsets[glyph + QueueHelper.SearchFile(1658523)];
                        if (end - start > QueueHelper.SearchFile(1658527))
                        {
                            // outline is created before decoding starts, so when decoding throws
                            // and the catch swallows it, the caller receives this possibly empty
                            // IconInfo rather than null.
                            outline = new IconInfo();
                            // Each call wraps glyphData.LoadQueue in its own MemoryStream, so
                            // stream position is not carried from one call to the next.
                            MemoryStream stream = new MemoryStream(glyphData.LoadQueue);
                            stream.Seek((long)offsets[glyph], (SeekOrigin)QueueHelper.SearchFile(1658531));
                            short contourCount = EditorEventArgs.DeployEditor(stream, readBuffer);
                            // The contour count picks the decoder: counts above a looked-up
                            // threshold are read as point contours by HideNode, others as a
                            // component list by DeleteIcon, which in turn calls HideNode per
                            // component.
                            if (contourCount > QueueHelper.SearchFile(1658535))
                            {
                                HideNode(stream, offsets, glyph, outline, null);
                            }
                            else
                            {
                                DeleteIcon(stream, offsets, outline);
                            }
                        }
                    }
                }
                catch
                {
                }
            }
            return outline;
        }

        /// <summary>
        /// Passes the live usedGlyphs dictionary, not a snapshot, to OptionsTree.HideNode.
        /// </summary>
        internal ViewEditor CheckServer()
        {
            return OptionsTree.HideNode(usedGlyphs);
        }

        /// <summary>
        /// Builds a font dictionary named by prefix plus base name. Without subset the prefix is a
        /// fixed LineManager string; with subset it is a random tag drawn fresh by InsertActivity
        /// on each call. A DatabaseSite under a looked-up tag overrides the default base name, and
        /// composite selects LoadDeployment over EnableSelection.
        /// </summary>
        internal ReferenceManager ClearFile(bool subset, bool composite)
        {
            string prefix = !subset ? LineManager.ExtractControl(2002) : InsertActivity();
            string baseName = LineManager.ExtractControl(1501);
            DatabaseSite site = (object)ReplaceFunction(QueueHelper.SearchFile(1659607)) as DatabaseSite;
            if (site != null)
            {
                baseName = site.SortDeployment();
            }
            ReferenceManager dictionary = composite ? LoadDeployment(prefix, baseName) : EnableSelection(prefix, baseName);
            // isSubset is updated only after the builder returns, so BuildDevice keeps describing
            // the previous dictionary if building throws.
            isSubset = subset;
            return dictionary;
        }

        /// <summary>
        /// Produces six random characters inserted into a looked-up format string. GUID bytes are
        /// folded into a seed, each weighted by a left shift that varies with its position and is
        /// masked to a looked-up range; the seed plus Environment.TickCount seeds Random, and six
        /// draws, each offset by a looked-up base, become chars. int additions here wrap silently.
        /// </summary>
        internal string InsertActivity()
        {
            byte[] guid = Guid.NewGuid().ToByteArray();
            int seed = QueueHelper.SearchFile(1659611);
            for (int i = QueueHelper.SearchFile(1659615); i < guid.Length; i += QueueHelper.SearchFile(1659631))
            {
                seed += guid[i] * (QueueHelper.SearchFile(1659619) << ((QueueHelper.SearchFile(1659623) - i) & QueueHelper.SearchFile(1659627)));
            }
            // Mixing in the GUID bytes makes it unlikely that two calls in the same tick share a
            // seed, which matters because Random repeats its sequence for an equal seed.
            Random random = new Random(Environment.TickCount + seed);
            int first = random.Next(QueueHelper.SearchFile(1659635)) + QueueHelper.SearchFile(1659639);
            int second = random.Next(QueueHelper.SearchFile(1659643)) + QueueHelper.SearchFile(1659647);
            int third = random.Next(QueueHelper.SearchFile(1659651)) + QueueHelper.SearchFile(1659655);
            int fourth = random.Next(QueueHelper.SearchFile(1659659)) + QueueHelper.SearchFile(1659663);
            int fifth = random.Next(QueueHelper.SearchFile(1659667)) + QueueHelper.SearchFile(1659671);
            int sixth = random.Next(QueueHelper.SearchFile(1659675)) + QueueHelper.SearchFile(1659679);
            object[] letters = new object[QueueHelper.SearchFile(1659683)];
            letters[QueueHelper.SearchFile(1659687)] = (char)first;
            letters[QueueHelper.SearchFile(1659691)] = (char)second;
            letters[QueueHelper.SearchFile(1659695)] = (char)third;
            letters[QueueHelper.SearchFile(1659699)] = (char)fourth;
            letters[QueueHelper.SearchFile(1659703)] = (char)fifth;
            letters[QueueHelper.SearchFile(1659707)] = (char)sixth;
            return string.Format(CultureInfo.InvariantCulture, LineManager.ExtractControl(409109), letters);
        }

        /// <summary>
        /// Fills charWidths for each code in a looked-up range, mapping codes with a default
        /// ConfigSite. When the sentinel comparison matches the looked-up flag the glyph's own
        /// ExitIcon value is used; otherwise the value comes from the glyph of a looked-up
        /// replacement character, or a fixed value if that glyph is the sentinel. The array length
        /// must cover the loop's end value, and bookmarkTable must be set for ExitIcon.
        /// </summary>
        internal void LoadReference()
        {
            ConfigSite site = new ConfigSite();
            charWidths = new double[QueueHelper.SearchFile(1659711)];
            for (int code = QueueHelper.SearchFile(1659715); code < QueueHelper.SearchFile(1659743); code += QueueHelper.SearchFile(1659739))
            {
                int glyph = TestNetwork((char)code, site);
                if ((glyph == QueueHelper.SearchFile(1659719) ? 1 : 0) == QueueHelper.SearchFile(1659723))
                {
                    charWidths[code] = ExitIcon(glyph);
                }
                else
                {
                    glyph = TestNetwork((char)QueueHelper.SearchFile(1659727), site);
                    charWidths[code] = glyph != QueueHelper.SearchFile(1659731) ? ExitIcon(glyph) : QueueHelper.SearchFile(1659735);
                }
            }
        }

        #endregion

        #region PRIVATE METHODS ----------------------------------------------------------------------

        /// <summary>
        /// Decodes a glyph stored as contours and adds the resulting path to outline. Bytes are
        /// read in stream order: contour count, four further header values that are skipped,
        /// contour end points, an instruction length whose bytes are skipped, per-point flags, all
        /// x deltas, then all y deltas; reordering any read misaligns everything after it. Four
        /// extra points are appended, an optional transform is applied, and FormatRegistry builds
        /// the path.
        /// </summary>
        private void HideNode(Stream stream, uint[] offsets, int glyph, IconInfo outline, AffineTransform transform)
        {
            // Indexes that fail this range test return with outline unchanged; below a looked-up
            // bound a looked-up flag decides instead of the length comparison.
            if (glyph < QueueHelper.SearchFile(1658539)
                    ? QueueHelper.SearchFile(1658547) != 0
                    : (glyph < offsets.Length ? 1 : 0) == QueueHelper.SearchFile(1658543))
            {
                return;
            }

            // The stream is repositioned here because DeleteIcon calls this once per component on
            // a shared stream, each component glyph starting at its own offset.
            stream.Seek((long)offsets[glyph], (SeekOrigin)QueueHelper.SearchFile(1658551));
            short contourCount = EditorEventArgs.DeployEditor(stream, readBuffer);
            // Counts failing the looked-up range test return without drawing; endPoints is sized
            // from this count, so the test comes before that allocation.
            if (contourCount <= QueueHelper.SearchFile(1658555)
                    ? QueueHelper.SearchFile(1658563) != 0
                    : contourCount > QueueHelper.SearchFile(1658559))
            {
                return;
            }
            EditorEventArgs.DeployEditor(stream, readBuffer);
            EditorEventArgs.DeployEditor(stream, readBuffer);
            EditorEventArgs.DeployEditor(stream, readBuffer);
            EditorEventArgs.DeployEditor(stream, readBuffer);

            // The four extra points are created empty rather than read from the stream, and are
            // copied after the real points once coordinates are decoded.
            PartitionCollection[] phantoms = new PartitionCollection[QueueHelper.SearchFile(1658567)];
            phantoms[QueueHelper.SearchFile(1658571)] = new PartitionCollection();
            phantoms[QueueHelper.SearchFile(1658575)] = new PartitionCollection();
            phantoms[QueueHelper.SearchFile(1658579)] = new PartitionCollection();
            phantoms[QueueHelper.SearchFile(1658583)] = new PartitionCollection();

            int i;
            ushort[] endPoints = new ushort[contourCount];
            for (i = QueueHelper.SearchFile(1658591); i < contourCount; i += QueueHelper.SearchFile(1658595))
            {
                endPoints[i] = EditorEventArgs.DeleteDomain(stream, readBuffer);
            }
            // Only the instruction length is read; the instruction bytes themselves are skipped by
            // seeking with a looked-up origin.
            int instructionLength = EditorEventArgs.DeleteDomain(stream, readBuffer);
            stream.Seek((long)instructionLength, (SeekOrigin)QueueHelper.SearchFile(1658599));

            // The point count derives from the last contour's end point plus a looked-up
            // increment, and points and flags get extra room for the appended entries.
            int pointCount = endPoints[endPoints.Length - QueueHelper.SearchFile(1658603)] + QueueHelper.SearchFile(1658607);
            PartitionCollection[] points = new PartitionCollection[pointCount + QueueHelper.SearchFile(1658611)];
            byte[] flags = new byte[pointCount + QueueHelper.SearchFile(1658615)];

            // Reads one flag per point; when the flag matches a looked-up mask, the next byte
            // gives how many following points reuse it. Repeats that run past pointCount are
            // counted down but not stored, and only that one count byte is consumed.
            i = QueueHelper.SearchFile(1658619);
            while (i < pointCount)
            {
                byte flag = (byte)EditorEventArgs.ExtractControl(stream);
                flags[i] = flag;
                points[i] = new PartitionCollection();
                if ((flags[i] & QueueHelper.SearchFile(1658623)) == QueueHelper.SearchFile(1658627))
                {
                    for (byte repeat = (byte)EditorEventArgs.ExtractControl(stream); repeat > QueueHelper.SearchFile(1658639); repeat = (byte)(repeat - QueueHelper.SearchFile(1658635)))
                    {
                        i += QueueHelper.SearchFile(1658631);
                        if (i < pointCount)
                        {
                            flags[i] = flag;
                            points[i] = new PartitionCollection();
                        }
                    }
                }
                i += QueueHelper.SearchFile(1658643);
            }

            int delta;
            // Coordinates are stored as deltas, so x accumulates across points: starting from a
            // looked-up origin c, deltas 10, -4 and 6 give c+10, c+6 and c+12. Each delta is a
            // single byte negated by a flag bit, a 16-bit read, or a looked-up default when
            // neither flag test holds.
            int coordinate = QueueHelper.SearchFile(1658651);
            for (i = QueueHelper.SearchFile(1658655); i < pointCount; i += QueueHelper.SearchFile(1658691))
            {
                delta = QueueHelper.SearchFile(1658659);
                if ((flags[i] & QueueHelper.SearchFile(1658663)) > QueueHelper.SearchFile(1658667))
                {
                    delta = EditorEventArgs.ExtractControl(stream);
                    if ((flags[i] & QueueHelper.SearchFile(1658671)) == QueueHelper.SearchFile(1658675))
                    {
                        delta = -delta;
                    }
                }
                else if ((flags[i] & QueueHelper.SearchFile(1658679)) == QueueHelper.SearchFile(1658683))
                {
                    delta = EditorEventArgs.DeployEditor(stream, readBuffer);
                }
                coordinate += delta;
                points[i].SearchFile = coordinate;
                // The flag is masked after use, so FormatRegistry later tests only the bits the
                // looked-up mask keeps.
                flags[i] = (byte)(flags[i] & QueueHelper.SearchFile(1658687));
            }

            // The y pass has to follow the x pass because every x delta precedes every y delta in
            // the stream; it repeats the same accumulation into RebuildToolbar from its own
            // looked-up origin.
            coordinate = QueueHelper.SearchFile(1658699);
            for (i = QueueHelper.SearchFile(1658703); i < pointCount; i += QueueHelper.SearchFile(1658739))
            {
                delta = QueueHelper.SearchFile(1658707);
                if ((flags[i] & QueueHelper.SearchFile(1658711)) > QueueHelper.SearchFile(1658715))
                {
                    delta = EditorEventArgs.ExtractControl(stream);
                    if ((flags[i] & QueueHelper.SearchFile(1658719)) == QueueHelper.SearchFile(1658723))
                    {
                        delta = -delta;
                    }
                }
                else if ((flags[i] & QueueHelper.SearchFile(1658727)) == QueueHelper.SearchFile(1658731))
                {
                    delta = EditorEventArgs.DeployEditor(stream, readBuffer);
                }
                coordinate += delta;
                points[i].RebuildToolbar = coordinate;
                flags[i] = (byte)(flags[i] & QueueHelper.SearchFile(1658735));
            }

            // The four extra points join the array after the real ones, so the x shift and any
            // transform below move them along with the contour points.
            Array.Copy(phantoms, QueueHelper.SearchFile(1658743), points, pointCount, QueueHelper.SearchFile(1658747));
            pointCount += QueueHelper.SearchFile(1658751);
            // When the first extra point's x compares to a looked-up value as the flag requires,
            // every point, extras included, is shifted left by that x.
            if ((phantoms[QueueHelper.SearchFile(1658755)].SearchFile == QueueHelper.ToggleAssistant(1658759) ? 1 : 0) == QueueHelper.SearchFile(1658767))
            {
                double shift = phantoms[QueueHelper.SearchFile(1658771)].SearchFile;
                for (i = QueueHelper.SearchFile(1658775); i < pointCount; i += QueueHelper.SearchFile(1658779))
                {
                    points[i].SearchFile = points[i].SearchFile - shift;
                }
            }
            // Only DeleteIcon supplies a transform; the direct call from PublishImage passes null
            // and keeps points as decoded.
            if (transform != null)
            {
                transform.TransformPoints(points);
            }
            // A failure while building the path is swallowed, leaving outline as it was; a null
            // result from FormatRegistry is still passed on to OpenNetwork.
            try
            {
                IconInfo contours = FormatRegistry(endPoints, points, flags);
                outline.OpenNetwork(contours);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reads a list of component records, each naming another glyph with offsets and a scale or
        /// matrix, then draws each referenced glyph into outline through HideNode with its own
        /// transform. All records are read before any HideNode call because HideNode seeks the
        /// shared stream away from the record list.
        /// </summary>
        private void DeleteIcon(Stream stream, uint[] offsets, IconInfo outline)
        {
            RegistryStack component = null;
            ushort flags = (ushort)QueueHelper.SearchFile(1658783);
            List<RegistryStack> components = new List<RegistryStack>();
            EditorEventArgs.DeployEditor(stream, readBuffer);
            EditorEventArgs.DeployEditor(stream, readBuffer);
            EditorEventArgs.DeployEditor(stream, readBuffer);
            EditorEventArgs.DeployEditor(stream, readBuffer);
            // Each record holds flags, a glyph index, two offsets read as 16-bit values or as
            // signed bytes depending on a flag, and then no scale, one scale for both axes,
            // separate x and y scales, or four matrix values. The loop ends once the looked-up
            // continuation mask no longer matches.
            do
            {
                component = new RegistryStack();
                components.Add(component);
                flags = EditorEventArgs.DeleteDomain(stream, readBuffer);
                component.keywordsID = flags;
                component.windowAvailable = EditorEventArgs.DeleteDomain(stream, readBuffer);
                // Scales start at looked-up defaults so a record without scale data keeps them.
                component.previousLock = QueueHelper.ToggleAssistant(1658787);
                component.uriSet = QueueHelper.ToggleAssistant(1658795);
                if ((flags & QueueHelper.SearchFile(1658803)) == QueueHelper.SearchFile(1658807))
                {
                    component.firstCategory = EditorEventArgs.DeployEditor(stream, readBuffer);
                    component.lastHandler = EditorEventArgs.DeployEditor(stream, readBuffer);
                }
                else
                {
                    component.firstCategory = (sbyte)EditorEventArgs.ExtractControl(stream);
                    component.lastHandler = (sbyte)EditorEventArgs.ExtractControl(stream);
                }
                if ((flags & QueueHelper.SearchFile(1658811)) == QueueHelper.SearchFile(1658815))
                {
                    component.previousLock = EditorEventArgs.SearchFile(stream, readBuffer);
                    component.uriSet = component.previousLock;
                }
                else if ((flags & QueueHelper.SearchFile(1658819)) == QueueHelper.SearchFile(1658823))
                {
                    component.previousLock = EditorEventArgs.SearchFile(stream, readBuffer);
                    component.uriSet = EditorEventArgs.SearchFile(stream, readBuffer);
                }
                else if ((flags & QueueHelper.SearchFile(1658827)) == QueueHelper.SearchFile(1658831)
                             ? QueueHelper.SearchFile(1658839) != 0
                             : flags == QueueHelper.SearchFile(1658835))
                {
                    component.previousLock = EditorEventArgs.SearchFile(stream, readBuffer);
                    component.urlCollection = EditorEventArgs.SearchFile(stream, readBuffer);
                    component.urlLength = EditorEventArgs.SearchFile(stream, readBuffer);
                    component.uriSet = EditorEventArgs.SearchFile(stream, readBuffer);
                }
            } while ((flags & QueueHelper.SearchFile(1658843)) > QueueHelper.SearchFile(1658847));

            // The matrix values live outside the loop, so a component inherits any part the
            // previous one set that its own flags do not overwrite. If the first record sets dx 5
            // and the second carries no offset flag, the second is also drawn with dx 5.
            double m11 = QueueHelper.ToggleAssistant(1658851);
            double m12 = QueueHelper.ToggleAssistant(1658859);
            double m21 = QueueHelper.ToggleAssistant(1658867);
            double m22 = QueueHelper.ToggleAssistant(1658875);
            double dx = QueueHelper.ToggleAssistant(1658883);
            double dy = QueueHelper.ToggleAssistant(1658891);
            for (int i = QueueHelper.SearchFile(1658899); i < components.Count; i += QueueHelper.SearchFile(1658947))
            {
                component = components[i];
                if ((component.keywordsID & QueueHelper.SearchFile(1658903)) == QueueHelper.SearchFile(1658907))
                {
                    dx = component.firstCategory;
                    dy = component.lastHandler;
                }
                if ((component.keywordsID & QueueHelper.SearchFile(1658911)) == QueueHelper.SearchFile(1658915)
                        ? QueueHelper.SearchFile(1658927) != 0
                        : (component.keywordsID & QueueHelper.SearchFile(1658919)) == QueueHelper.SearchFile(1658923))
                {
                    m11 = component.previousLock;
                    m22 = component.uriSet;
                }
                if ((component.keywordsID & QueueHelper.SearchFile(1658931)) == QueueHelper.SearchFile(1658935)
                        ? QueueHelper.SearchFile(1658943) != 0
                        : component.keywordsID == QueueHelper.SearchFile(1658939))
                {
                    dx = component.firstCategory;
                    dy = component.lastHandler;
                    m11 = component.previousLock;
                    m12 = component.urlCollection;
                    m21 = component.urlLength;
                    m22 = component.uriSet;
                }
                // A new AffineTransform is built per component from the current values, and
                // HideNode seeks to the component glyph's own offset before reading.
                AffineTransform transform = new AffineTransform(m11, m12, m21, m22, dx, dy);
                HideNode(stream, offsets, component.windowAvailable, outline, transform);
            }
        }

        /// <summary>
        /// Turns decoded points into an IconInfo path, one figure per contour. Each contour spans
        /// from current to its end point; ListActivity starts it, ExitProject adds a single point,
        /// SaveComponent a control and an end point, and PublishReference two controls and an end
        /// point. Every emitted coordinate is multiplied by one looked-up value and divided by
        /// another. Flag patterns the walk cannot handle return null for the whole glyph, and
        /// SelectResource runs once after all contours.
        /// </summary>
        private IconInfo FormatRegistry(ushort[] endPoints, PartitionCollection[] points, byte[] flags)
        {
            IconInfo path = new IconInfo();
            double startX, startY, lastX, lastY, controlX, controlY;
            int current = QueueHelper.SearchFile(1658951);
            int last;
            byte onCurve;
            bool closeFigure;
            for (int contour = QueueHelper.SearchFile(1658955); contour < endPoints.Length; contour += QueueHelper.SearchFile(1659603))
            {
                closeFigure = QueueHelper.SearchFile(1658959) != 0;
                last = endPoints[contour];
                startX = points[current].SearchFile;
                startY = points[current].RebuildToolbar;
                lastX = points[last].SearchFile;
                lastY = points[last].RebuildToolbar;
                controlX = startX;
                controlY = startY;
                onCurve = (byte)(flags[current] & QueueHelper.SearchFile(1658963));
                if (onCurve == QueueHelper.SearchFile(1658967))
                {
                    return null;
                }
                // A first point with this masked flag does not start the figure directly: the last
                // point takes its place if its flag matches, shortening the walk by one, or else
                // the sum of first and last divided by a looked-up divisor does. current steps
                // back so the walk revisits the first point.
                if (onCurve == QueueHelper.SearchFile(1658971))
                {
                    if ((flags[last] & QueueHelper.SearchFile(1658975)) == QueueHelper.SearchFile(1658979))
                    {
                        startX = lastX;
                        startY = lastY;
                        last -= QueueHelper.SearchFile(1658983);
                    }
                    else
                    {
                        startX = (startX + lastX) / QueueHelper.ToggleAssistant(1658987);
                        startY = (startY + lastY) / QueueHelper.ToggleAssistant(1658995);
                        lastX = startX;
                        lastY = startY;
                    }
                    current -= QueueHelper.SearchFile(1659003);
                }
                path.ListActivity(startX * QueueHelper.ToggleAssistant(1659007) / QueueHelper.ToggleAssistant(1659015),
                                  startY * QueueHelper.ToggleAssistant(1659023) / QueueHelper.ToggleAssistant(1659031));
                while (current < last)
                {
                    current += QueueHelper.SearchFile(1659039);
                    onCurve = (byte)(flags[current] & QueueHelper.SearchFile(1659043));
                    if (onCurve == QueueHelper.SearchFile(1659047))
                    {
                        path.ExitProject(points[current].SearchFile * QueueHelper.ToggleAssistant(1659051) / QueueHelper.ToggleAssistant(1659059),
                                         points[current].RebuildToolbar * QueueHelper.ToggleAssistant(1659067) / QueueHelper.ToggleAssistant(1659075));
                    }
                    else
                    {
                        // A run of points with this flag value is drawn as SaveComponent segments;
                        // between two such points the end is their sum over a looked-up divisor
                        // and the second becomes the next control. The run stops at a point with
                        // the closing flag value, and if it reaches the contour end instead, the
                        // final segment lands on the start and closeFigure is set.
                        if (onCurve == QueueHelper.SearchFile(1659083))
                        {
                            bool reachedOnCurve = QueueHelper.SearchFile(1659087) != 0;
                            controlX = points[current].SearchFile;
                            controlY = points[current].RebuildToolbar;
                            while (current < last)
                            {
                                current += QueueHelper.SearchFile(1659091);
                                onCurve = (byte)(flags[current] & QueueHelper.SearchFile(1659095));
                                double nextX = points[current].SearchFile;
                                double nextY = points[current].RebuildToolbar;
                                if (onCurve == QueueHelper.SearchFile(1659099))
                                {
                                    path.SaveComponent(controlX * QueueHelper.ToggleAssistant(1659103) / QueueHelper.ToggleAssistant(1659111),
                                                       controlY * QueueHelper.ToggleAssistant(1659119) / QueueHelper.ToggleAssistant(1659127),
                                                       nextX * QueueHelper.ToggleAssistant(1659135) / QueueHelper.ToggleAssistant(1659143),
                                                       nextY * QueueHelper.ToggleAssistant(1659151) / QueueHelper.ToggleAssistant(1659159));
                                    reachedOnCurve = QueueHelper.SearchFile(1659167) != 0;
                                    break;
                                }
                                if (onCurve > QueueHelper.SearchFile(1659171))
                                {
                                    return null;
                                }
                                double midX = (controlX + nextX) / QueueHelper.ToggleAssistant(1659175);
                                double midY = (controlY + nextY) / QueueHelper.ToggleAssistant(1659183);
                                path.SaveComponent(controlX * QueueHelper.ToggleAssistant(1659191) / QueueHelper.ToggleAssistant(1659199),
                                                   controlY * QueueHelper.ToggleAssistant(1659207) / QueueHelper.ToggleAssistant(1659215),
                                                   midX * QueueHelper.ToggleAssistant(1659223) / QueueHelper.ToggleAssistant(1659231),
                                                   midY * QueueHelper.ToggleAssistant(1659239) / QueueHelper.ToggleAssistant(1659247));
                                controlX = nextX;
                                controlY = nextY;
                            }
                            if (reachedOnCurve)
                            {
                                continue;
                            }
                            path.SaveComponent(controlX * QueueHelper.ToggleAssistant(1659255) / QueueHelper.ToggleAssistant(1659263),
                                               controlY * QueueHelper.ToggleAssistant(1659271) / QueueHelper.ToggleAssistant(1659279),
                                               startX * QueueHelper.ToggleAssistant(1659287) / QueueHelper.ToggleAssistant(1659295),
                                               startY * QueueHelper.ToggleAssistant(1659303) / QueueHelper.ToggleAssistant(1659311));
                            closeFigure = QueueHelper.SearchFile(1659319) != 0;
                            break;
                        }
                        // The three-point branch needs a following point whose flag passes this
                        // test; otherwise the whole path is abandoned with null.
                        if (current + QueueHelper.SearchFile(1659323) > last
                                ? QueueHelper.SearchFile(1659343) != 0
                                : ((flags[current + QueueHelper.SearchFile(1659327)] & QueueHelper.SearchFile(1659331)) == QueueHelper.SearchFile(1659335) ? 1 : 0) == QueueHelper.SearchFile(1659339))
                        {
                            return null;
                        }
                        // Both controls are taken back from the advanced index by looked-up
                        // distances. One branch ends the segment on points[current], the other on
                        // the contour start and sets closeFigure; comparing current > last with a
                        // looked-up flag chooses between them.
                        current += QueueHelper.SearchFile(1659347);
                        double control1X = points[current - QueueHelper.SearchFile(1659351)].SearchFile;
                        double control1Y = points[current - QueueHelper.SearchFile(1659355)].RebuildToolbar;
                        double control2X = points[current - QueueHelper.SearchFile(1659359)].SearchFile;
                        double control2Y = points[current - QueueHelper.SearchFile(1659363)].RebuildToolbar;
                        if ((current > last ? 1 : 0) == QueueHelper.SearchFile(1659367))
                        {
                            double endX = points[current].SearchFile;
                            double endY = points[current].RebuildToolbar;
                            path.PublishReference(control1X * QueueHelper.ToggleAssistant(1659371) / QueueHelper.ToggleAssistant(1659379),
                                                  control1Y * QueueHelper.ToggleAssistant(1659387) / QueueHelper.ToggleAssistant(1659395),
                                                  control2X * QueueHelper.ToggleAssistant(1659403) / QueueHelper.ToggleAssistant(1659411),
                                                  control2Y * QueueHelper.ToggleAssistant(1659419) / QueueHelper.ToggleAssistant(1659427),
                                                  endX * QueueHelper.ToggleAssistant(1659435) / QueueHelper.ToggleAssistant(1659443),
                                                  endY * QueueHelper.ToggleAssistant(1659451) / QueueHelper.ToggleAssistant(1659459));
                        }
                        else
                        {
                            path.PublishReference(control1X * QueueHelper.ToggleAssistant(1659467) / QueueHelper.ToggleAssistant(1659475),
                                                  control1Y * QueueHelper.ToggleAssistant(1659483) / QueueHelper.ToggleAssistant(1659491),
                                                  control2X * QueueHelper.ToggleAssistant(1659499) / QueueHelper.ToggleAssistant(1659507),
                                                  control2Y * QueueHelper.ToggleAssistant(1659515) / QueueHelper.ToggleAssistant(1659523),
                                                  startX * QueueHelper.ToggleAssistant(1659531) / QueueHelper.ToggleAssistant(1659539),
                                                  startY * QueueHelper.ToggleAssistant(1659547) / QueueHelper.ToggleAssistant(1659555));
                            closeFigure = QueueHelper.SearchFile(1659563) != 0;
                            break;
                        }
                    }
                }
                // closeFigure starts from a looked-up value and is set by the branches that end on
                // the start; when set, a line back to the start is added.
                if (closeFigure)
                {
                    path.ExitProject(startX * QueueHelper.ToggleAssistant(1659567) / QueueHelper.ToggleAssistant(1659575),
                                     startY * QueueHelper.ToggleAssistant(1659583) / QueueHelper.ToggleAssistant(1659591));
                }
                // current is reset from the end-point table rather than left where the walk
                // stopped, because the start adjustments move current and last; this keeps the
                // next contour aligned.
                current = endPoints[contour] + QueueHelper.SearchFile(1659599);
            }
            path.SelectResource();
            return path;
        }

        /// <summary>
        /// Builds the simple font dictionary and its descriptor. Metrics come from serializer when
        /// present; otherwise componentType supplies one value for both ascent and cap height, and
        /// xHeight keeps its looked-up default. Each metric is multiplied by a looked-up factor F,
        /// divided by optionsFactory.CloneBookmark and truncated toward zero: ascent 1536 with
        /// CloneBookmark 2048 stores (int)(0.75 × F). optionsFactory must be set.
        /// </summary>
        private ReferenceManager EnableSelection(string prefix, string baseName)
        {
            short ascent, capHeight, descent;
            short xHeight = (short)QueueHelper.SearchFile(1659747);
            if (serializer != null)
            {
                ascent = serializer.DeleteLine;
                capHeight = serializer.PrintXmlFile;
                descent = serializer.RemoveView;
                xHeight = serializer.DeployReference;
            }
            else
            {
                ascent = componentType.CheckProcess;
                capHeight = componentType.CheckProcess;
                descent = componentType.ProcessDialog;
            }

            ReferenceManager descriptor = new ReferenceManager();
            descriptor[AspectSettings.dataCount] = AspectSettings.nextName;
            descriptor[AspectSettings.lockList] = new GroupEditor(string.Concat(prefix, baseName));
            descriptor[AspectSettings.fontPosition] = new PdfNumber((double)(int)(ascent * QueueHelper.SearchFile(1659751) / (double)optionsFactory.CloneBookmark));
            int capValue = (int)(capHeight * QueueHelper.SearchFile(1659755) / (double)optionsFactory.CloneBookmark);
            // A cap height that scales to the looked-up value is replaced by the scaled ascent.
            if (capValue == QueueHelper.SearchFile(1659759))
            {
                capValue = (int)(ascent * QueueHelper.SearchFile(1659763) / (double)optionsFactory.CloneBookmark);
            }
            descriptor[AspectSettings.parentWindow] = new PdfNumber((double)capValue);
            descriptor[AspectSettings.versionToken] = new PdfNumber((double)(int)(descent * QueueHelper.SearchFile(1659767) / (double)optionsFactory.CloneBookmark));
            descriptor[AspectSettings.activeUrl] = new PdfNumber((double)(int)(xHeight * QueueHelper.SearchFile(1659771) / (double)optionsFactory.CloneBookmark));
            descriptor[AspectSettings.valuesInstance] = new PdfNumber(QueueHelper.ToggleAssistant(1659775));
            // Without deploymentOptions a looked-up number stands in for SearchResource.
            if (deploymentOptions != null)
            {
                descriptor[AspectSettings.pathAvailable] = new PdfNumber(deploymentOptions.SearchResource);
            }
            else
            {
                descriptor[AspectSettings.pathAvailable] = new PdfNumber(QueueHelper.ToggleAssistant(1659783));
            }
            // The four bounding values are scaled like the metrics but kept as doubles, without
            // truncation.
            double[] bounds = new double[QueueHelper.SearchFile(1659791)];
            bounds[QueueHelper.SearchFile(1659795)] = optionsFactory.InsertVector * QueueHelper.ToggleAssistant(1659799) / optionsFactory.CloneBookmark;
            bounds[QueueHelper.SearchFile(1659807)] = optionsFactory.TestServer * QueueHelper.ToggleAssistant(1659811) / optionsFactory.CloneBookmark;
            bounds[QueueHelper.SearchFile(1659819)] = optionsFactory.IncreaseOptions * QueueHelper.ToggleAssistant(1659823) / optionsFactory.CloneBookmark;
            bounds[QueueHelper.SearchFile(1659831)] = optionsFactory.SearchStore * QueueHelper.ToggleAssistant(1659835) / optionsFactory.CloneBookmark;
            descriptor[AspectSettings.nextId] = new PdfArray(bounds);
            // ToggleMemory is evaluated here, so the flags reflect the deploymentOptions,
            // emulators and optionsFactory present at build time.
            descriptor[AspectSettings.namesEnabled] = new PdfNumber((double)ToggleMemory);
            descriptor[FunctionToken.lastHandler] = MenuCollection.SplitBookmark;

            ReferenceManager font = new ReferenceManager();
            font[AspectSettings.dataCount] = AspectSettings.addressInstance;
            font[AspectSettings.logDisposed] = AspectSettings.activeSession;
            font[AspectSettings.rootOptions] = new GroupEditor(string.Concat(prefix, baseName));
            font[AspectSettings.currentNode] = AspectSettings.colorToken;
            font[AspectSettings.currentUri] = new PdfNumber(QueueHelper.ToggleAssistant(1659843));
            font[AspectSettings.dataHandle] = new PdfNumber(QueueHelper.ToggleAssistant(1659851));
            // charWidths is wrapped as LoadReference left it, with no division by CloneBookmark,
            // so LoadReference must have run first; the font and descriptor both carry the same
            // prefix plus base name.
            PdfArray widths = new PdfArray(charWidths);
            font[AspectSettings.lastNode] = widths;
            font[AspectSettings.nextName] = descriptor;
            // Each dictionary given a FunctionService keeps a reference back to this context.
            font[FunctionToken.lastHandler] = new FunctionService((object)this);
            return font;
        }

        /// <summary>
        /// Builds the composite form: a top-level font dictionary whose array holds one descendant
        /// dictionary, and the descendant carries the descriptor plus a system-info dictionary of
        /// two LineManager strings and a looked-up number. The descriptor code repeats
        /// EnableSelection's with its own lookups, so a change to one builder has to be made in
        /// both.
        /// </summary>
        private ReferenceManager LoadDeployment(string prefix, string baseName)
        {
            short ascent, capHeight, descent;
            short xHeight = (short)QueueHelper.SearchFile(1659859);
            if (serializer != null)
            {
                ascent = serializer.DeleteLine;
                capHeight = serializer.PrintXmlFile;
                descent = serializer.RemoveView;
                xHeight = serializer.DeployReference;
            }
            else
            {
                ascent = componentType.CheckProcess;
                capHeight = componentType.CheckProcess;
                descent = componentType.ProcessDialog;
            }

            ReferenceManager descriptor = new ReferenceManager();
            descriptor[AspectSettings.dataCount] = AspectSettings.nextName;
            descriptor[AspectSettings.lockList] = new GroupEditor(string.Concat(prefix, baseName));
            descriptor[AspectSettings.fontPosition] = new PdfNumber((double)(int)(ascent * QueueHelper.SearchFile(1659863) / (double)optionsFactory.CloneBookmark));
            int capValue = (int)(capHeight * QueueHelper.SearchFile(1659867) / (double)optionsFactory.CloneBookmark);
            if (capValue == QueueHelper.SearchFile(1659871))
            {
                capValue = (int)(ascent * QueueHelper.SearchFile(1659875) / (double)optionsFactory.CloneBookmark);
            }
            descriptor[AspectSettings.parentWindow] = new PdfNumber((double)capValue);
            descriptor[AspectSettings.versionToken] = new PdfNumber((double)(int)(descent * QueueHelper.SearchFile(1659879) / (double)optionsFactory.CloneBookmark));
            descriptor[AspectSettings.activeUrl] = new PdfNumber((double)(int)(xHeight * QueueHelper.SearchFile(1659883) / (double)optionsFactory.CloneBookmark));
            descriptor[AspectSettings.valuesInstance] = new PdfNumber(QueueHelper.ToggleAssistant(1659887));
            if (deploymentOptions != null)
            {
                descriptor[AspectSettings.pathAvailable] = new PdfNumber(deploymentOptions.SearchResource);
            }
            else
            {
                descriptor[AspectSettings.pathAvailable] = new PdfNumber(QueueHelper.ToggleAssistant(1659895));
            }
            double[] bounds = new double[QueueHelper.SearchFile(1659903)];
            bounds[QueueHelper.SearchFile(1659907)] = optionsFactory.InsertVector * QueueHelper.ToggleAssistant(1659911) / optionsFactory.CloneBookmark;
            bounds[QueueHelper.SearchFile(1659919)] = optionsFactory.TestServer * QueueHelper.ToggleAssistant(1659923) / optionsFactory.CloneBookmark;
            bounds[QueueHelper.SearchFile(1659931)] = optionsFactory.IncreaseOptions * QueueHelper.ToggleAssistant(1659935) / optionsFactory.CloneBookmark;
            bounds[QueueHelper.SearchFile(1659943)] = optionsFactory.SearchStore * QueueHelper.ToggleAssistant(1659947) / optionsFactory.CloneBookmark;
            descriptor[AspectSettings.nextId] = new PdfArray(bounds);
            descriptor[AspectSettings.namesEnabled] = new PdfNumber((double)ToggleMemory);
            descriptor[FunctionToken.lastHandler] = MenuCollection.SplitBookmark;

            PdfDictionary systemInfo = new PdfDictionary();
            systemInfo[AspectSettings.fontSet] = new SolutionService(LineManager.ExtractControl(407271));
            systemInfo[AspectSettings.nextLine] = new SolutionService(LineManager.ExtractControl(494193));
            systemInfo[AspectSettings.lastQuery] = new PdfNumber(QueueHelper.ToggleAssistant(1659955));

            ReferenceManager descendant = new ReferenceManager();
            descendant[AspectSettings.dataCount] = AspectSettings.addressInstance;
            descendant[AspectSettings.logDisposed] = AspectSettings.categoryInitialized;
            descendant[AspectSettings.rootOptions] = new GroupEditor(string.Concat(prefix, baseName));
            descendant[AspectSettings.currentReason] = AspectSettings.firstOptions;
            descendant[AspectSettings.currentData] = systemInfo;
            descendant[AspectSettings.nextName] = descriptor;
            // The descendant gets an empty array here instead of charWidths, so this form does not
            // depend on LoadReference having run.
            descendant[AspectSettings.firstSyncObject] = new PdfArray();
            descendant[FunctionToken.lastHandler] = new FunctionService((object)this);

            ReferenceManager font = new ReferenceManager();
            font[AspectSettings.dataCount] = AspectSettings.addressInstance;
            font[AspectSettings.logDisposed] = AspectSettings.namesHeader;
            font[AspectSettings.rootOptions] = new GroupEditor(string.Concat(prefix, baseName));
            font[AspectSettings.currentNode] = AspectSettings.cancelEnabled;
            PdfArray descendants = new PdfArray();
            // The descendant is added to the array after it is fully populated; all three
            // dictionaries use the same prefix plus base name.
            descendants.CheckDeployment(descendant);
            font[AspectSettings.queryAvailable] = descendants;
            font[FunctionToken.lastHandler] = new FunctionService((object)this);
            return font;
        }

        #endregion
    }
}
