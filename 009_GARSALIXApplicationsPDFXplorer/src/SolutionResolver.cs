/*
 * Keeps the tables and metric objects of one loaded font and answers glyph questions from them:
 * character-to-glyph lookups through DetachBookmark, values from containerHandle arrays indexed by
 * glyph, design-unit scaling through the stored factors, and outline decoding into SymbolManager
 * paths. idInstance holds tables by integer id, and SortOutline is the lookup whose result the
 * other methods cast to the table type they need, so a missing or differently typed table yields
 * null. Outlines flow from InsertPath to ShowMethod or ChangeDevice and then to SelectToolbar, all
 * reading one MemoryStream through the NodeSet helpers with colorInitialized as scratch.
 * namesToken gathers what the CopyComponent overloads record for HideSelection and ListClient, and
 * Reduce builds StoreInfo dictionaries from rootName, propStoreCount or managerID,
 * syncObjectEnabled, ClearPath and the activeUserData widths that RegisterReference fills.
 */
using System.ComponentModel;
using System.Collections.Generic;
namespace GARSALIX.Applications.PDFXplorer
    {
    /// <exclude/>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public partial class
        SolutionResolver
        {
        #region Private variables
        /// <summary>
        /// Set by Reduce to its subset argument after the dictionaries are built, and read back
        /// through SaveClient; it stays false until Reduce runs.
        /// </summary>
        private bool wrapperSet;
        /// <summary>
        /// Scratch buffer handed to every NodeSet.ReplaceFunction, GenerateLine and FindCondition
        /// call, so those reads share one buffer sized once in the constructor.
        /// </summary>
        private byte[] colorInitialized;
        private FunctionSerializer childCaption;
        /// <summary>
        /// Font tables keyed by integer id; SortOutline reads from it, and DisconnectBitmap and
        /// Reduce also test for one id with ContainsKey.
        /// </summary>
        private Dictionary<int, PcitureCollection> idInstance;
        private ConditionEventArgs currentCategory;
        private AddinManager containerHandle;
        private DomainService outputInitialized;
        private ActionStream rootName;
        private QueueInvoker managerID;
        private StoreLayout propStoreCount;
        private ControlList syncObjectEnabled;
        private ContextStream activeCancel;
        private ToolboxStream outputHandle;
        private BitmapEventArgs captionToken;
        private DatabaseConverter messageMap;
        /// <summary>
        /// Passed into PaneContext.BuildLine before HideSelection runs its context and overwritten
        /// with the context's value afterwards, so the context can change it.
        /// </summary>
        private bool valuesCount;
        /// <summary>
        /// Integer factor used by SaveToolbox through the long overload of BuildDialog; the
        /// constructor gives it the same start value as propStoreAvailable.
        /// </summary>
        private long queryHeader;
        /// <summary>
        /// Integer factor used by JoinDialog; it can be changed apart from queryHeader even though
        /// both start equal.
        /// </summary>
        private long propStoreAvailable;
        /// <summary>
        /// Double factor for ConnectView, which picks the double overload of BuildDialog because
        /// this field is a double.
        /// </summary>
        private double currentColor;
        private double activeLog;
        /// <summary>
        /// Map from a code or glyph key to an int array; the constructor seeds one entry, the
        /// CopyComponent overloads add or overwrite entries, and HideSelection and ListClient hand
        /// the whole map on.
        /// </summary>
        private Dictionary<int, int[]> namesToken;
        /// <summary>
        /// Width table indexed by character code, filled by RegisterReference and wrapped into the
        /// widths entry that ChangeProcess builds.
        /// </summary>
        private double[] activeUserData;
        #endregion

        /// <summary>
        /// Creates the two dictionaries and the scratch buffer and sets the flags and factors;
        /// every typed reference stays null until a setter assigns it.
        /// </summary>
        internal SolutionResolver
            ()
            {
            // Created here so SortOutline and the ContainsKey checks work on an empty map instead
            // of failing on null.
            idInstance = new
                Dictionary<int, PcitureCollection>();
            colorInitialized = new
                byte[FileStream.ProcessOutline(1431680)];
            valuesCount = FileStream.ProcessOutline(1431684) != 0;
            namesToken = new
                Dictionary<int, int[]>();
            // Seeds namesToken with one entry before any CopyComponent call, so the map handed to
            // HideSelection or ListClient is never empty.
            namesToken[FileStream.ProcessOutline(1431688)]
                = new int[FileStream.ProcessOutline(1431692)];
            // The chained assignment gives queryHeader and propStoreAvailable the same value, so
            // SaveToolbox and JoinDialog agree until one of them is changed.
            queryHeader = propStoreAvailable =
                FileStream.ProcessOutline(1431696);
            }

        #region Properties
        /// <summary>
        /// Reports the subset argument of the last Reduce call.
        /// </summary>
        internal bool SaveClient
            {
            get
                {
                return wrapperSet;
                }
            }

        internal FunctionSerializer EnableCommand
            {
            get
                {
                return childCaption;
                }
            set
                {
                childCaption = value;
                }
            }

        internal Dictionary<int, PcitureCollection> NavigateOptions
            {
            get
                {
                return idInstance;
                }
            set
                {
                idInstance = value;
                }
            }

        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ConditionEventArgs EditDockingPane
            {
            get
                {
                return currentCategory;
                }
            internal set
                {
                currentCategory = value;
                }
            }

        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public AddinManager ClearPage
            {
            get
                {
                return containerHandle;
                }
            internal set
                {
                containerHandle = value;
                }
            }

        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public DomainService SortToolbar
            {
            get
                {
                return outputInitialized;
                }
            internal set
                {
                outputInitialized = value;
                }
            }

        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ActionStream CheckMenuItem
            {
            get
                {
                return rootName;
                }
            internal set
                {
                rootName = value;
                }
            }

        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public QueueInvoker QuoteServer
            {
            get
                {
                return managerID;
                }
            internal set
                {
                managerID = value;
                }
            }

        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public StoreLayout ListDatabase
            {
            get
                {
                return propStoreCount;
                }
            internal set
                {
                propStoreCount = value;
                }
            }

        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ControlList AttachWindow
            {
            get
                {
                return syncObjectEnabled;
                }
            internal set
                {
                syncObjectEnabled = value;
                }
            }

        internal ContextStream ReplaceWindow
            {
            get
                {
                return activeCancel;
                }
            set
                {
                activeCancel = value;
                }
            }

        internal ToolboxStream InsertGroup
            {
            get
                {
                return outputHandle;
                }
            set
                {
                outputHandle = value;
                }
            }

        internal BitmapEventArgs IncreaseStub
            {
            get
                {
                return captionToken;
                }
            set
                {
                captionToken = value;
                }
            }

        internal DatabaseConverter RegisterSymbol
            {
            get
                {
                return messageMap;
                }
            set
                {
                messageMap = value;
                }
            }

        /// <summary>
        /// Computes the same base name that Reduce uses, so both need to change together.
        /// </summary>
        internal string DisconnectBitmap
            {
            get
                {
                // The as-cast yields null when the id is absent or the table has another type, and
                // either case falls to the fixed string below.
                BuilderSerializer serializer =
                    SortOutline(FileStream.ProcessOutline(1429679)) as BuilderSerializer;
                if (serializer != null)
                    {
                    // GenerateAspect is told whether a second id is present in idInstance, so the
                    // name can depend on which tables were loaded.
                    return serializer.GenerateAspect(
                        idInstance.ContainsKey(FileStream.ProcessOutline(1429683)));
                    }
                return DeploymentProvider.FindCondition(1501);
                }
            }

        internal bool RebuildMethod
            {
            get
                {
                return valuesCount;
                }
            set
                {
                valuesCount = value;
                }
            }

        /// <summary>
        /// ToggleCommand and UnregisterForm both return rootName.DisableActivator, the divisor
        /// ChangeProcess and ResolveIcon use for scaling; rootName has to be assigned before either
        /// is read.
        /// </summary>
        internal int ToggleCommand
            {
            get
                {
                return rootName.DisableActivator;
                }
            }

        internal int UnregisterForm
            {
            get
                {
                return rootName.DisableActivator;
                }
            }

        internal double DisableDisk
            {
            get
                {
                return FileStream.AllocateMenu(1429687);
                }
            }

        internal double PrintNode
            {
            get
                {
                return FileStream.AllocateMenu(1429695);
                }
            }

        internal bool OpenPartition
            {
            get
                {
                return FileStream.ProcessOutline(1429703) != 0;
                }
            }

        /// <summary>
        /// Combines bit values into one int for the descriptor's categoryCount entry: a base value,
        /// then one bit per condition on syncObjectEnabled, outputInitialized and
        /// rootName.FormatActivator.
        /// </summary>
        internal int ClearPath
            {
            get
                {
                int flags = FileStream.ProcessOutline(1431620);
                // When syncObjectEnabled is null the nested conditional takes a fixed constant as
                // its result; otherwise the result is 1 only when ExtractCommand, compared
                // unsigned, exceeds the threshold.
                if ((byte)(syncObjectEnabled == null
                        ? FileStream.ProcessOutline(1431628)
                        : syncObjectEnabled.ExtractCommand > (uint)FileStream.ProcessOutline(1431624) ? 1 : 0) != 0)
                    {
                    flags |= FileStream.ProcessOutline(1431632);
                    }
                // When outputInitialized is null a constant decides hasEntry; otherwise hasEntry
                // is true when CleanPath finds an entry for the two ushort keys.
                bool hasEntry = (byte)(outputInitialized == null
                        ? FileStream.ProcessOutline(1431644)
                        : outputInitialized.CleanPath(
                            (ushort)FileStream.ProcessOutline(1431636),
                            (ushort)FileStream.ProcessOutline(1431640)) != null ? 1 : 0) != 0;
                // Exactly one of two values is ORed in, chosen by hasEntry, so this part of the
                // result is set in every case.
                flags |= hasEntry
                    ? FileStream.ProcessOutline(1431652)
                    : FileStream.ProcessOutline(1431648);
                // The two FormatActivator tests apply separate masks and thresholds and each adds
                // its own bit; they are independent and may both fire.
                if ((uint)(rootName.FormatActivator & FileStream.ProcessOutline(1431656)) >
                    (uint)FileStream.ProcessOutline(1431660))
                    {
                    flags |= FileStream.ProcessOutline(1431664);
                    }
                if ((uint)(rootName.FormatActivator & FileStream.ProcessOutline(1431668)) >
                    (uint)FileStream.ProcessOutline(1431672))
                    {
                    flags |= FileStream.ProcessOutline(1431676);
                    }
                return flags;
                }
            }
        #endregion

        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PcitureCollection SortOutline(int wrapperSet)
            {
            // TryGetValue leaves table null for an unknown id, so callers get null back rather
            // than an exception; the parameter named wrapperSet hides the field of the same name
            // inside this method.
            PcitureCollection table = null;
            idInstance.TryGetValue(wrapperSet, out table);
            return table;
            }

        /// <summary>
        /// Looks up a value for a platform and encoding pair in the subtables of the
        /// DatabaseConverter table, returning the first match and a fixed value when no subtable
        /// has the key.
        /// </summary>
        internal short
            BatchBuild(int platform, int encoding)
            {
            // TryGetValue writes value on every call, so this start value does not reach the
            // caller; a miss is answered by the return after the loop.
            short value = (short)FileStream.ProcessOutline(1429707);
            // Packs the two ids into one key by shifting platform left and adding encoding, the
            // key form the ExtractOutline dictionaries are searched with.
            int key = (platform << FileStream.ProcessOutline(1429711)) + encoding;
            // The result is dereferenced in the loop without a null check, so the
            // DatabaseConverter table must be present in idInstance before this is called.
            DatabaseConverter converter =
                SortOutline(FileStream.ProcessOutline(1429715)) as DatabaseConverter;
            for (int index = FileStream.ProcessOutline(1429719);
                    index < converter.AttachProcess.Length;
                    index += FileStream.ProcessOutline(1429723))
                {
                // Subtables are tried in array order and the first one holding the key wins, so
                // order in AttachProcess decides between duplicate keys.
                if (converter.AttachProcess[index].ExtractOutline.TryGetValue(key, out value))
                    {
                    return value;
                    }
                }
            return (short)FileStream.ProcessOutline(1429727);
            }

        /// <summary>
        /// Returns the containerHandle.DetachPlugin entry for glyphIndex when the index passes both
        /// bounds checks, otherwise the default value set first.
        /// </summary>
        internal int
            DisposeOptions(int glyphIndex)
            {
            int width = FileStream.ProcessOutline(1429731);
            // Below the lower bound constant a fixed constant decides the test; otherwise the
            // index must also be less than DetachPlugin.Length, which keeps the array access in
            // range.
            if ((byte)(glyphIndex < FileStream.ProcessOutline(1429735)
                    ? FileStream.ProcessOutline(1429739)
                    : glyphIndex < containerHandle.DetachPlugin.Length ? 1 : 0) != 0)
                {
                width = containerHandle.DetachPlugin[glyphIndex];
                }
            return width;
            }

        /// <summary>
        /// Replaces each glyph index in the caller's array with its DetachPlugin value in place;
        /// for example, with a DetachPlugin of length 100, an entry 5 becomes DetachPlugin[5] and
        /// an entry 9999 becomes the fallback constant.
        /// </summary>
        internal void
            RemoveReference(int[] glyphIndexes)
            {
            for (int index = FileStream.ProcessOutline(1429743);
                    index < glyphIndexes.Length;
                    index += FileStream.ProcessOutline(1429759))
                {
                // Uses the same bounds test as DisposeOptions, so both methods accept the same
                // indexes.
                if ((byte)(glyphIndexes[index] < FileStream.ProcessOutline(1429747)
                        ? FileStream.ProcessOutline(1429751)
                        : glyphIndexes[index] < containerHandle.DetachPlugin.Length ? 1 : 0) != 0)
                    {
                    glyphIndexes[index] = containerHandle.DetachPlugin[glyphIndexes[index]];
                    }
                else
                    {
                    glyphIndexes[index] = FileStream.ProcessOutline(1429755);
                    }
                }
            }

        /// <summary>
        /// Adds the EditProcess offsets for glyphIndex to x and y; for example x 100 and an offsetX
        /// of 12 give 112, while ResolveGroup with the same offset gives 88.
        /// </summary>
        internal void
            ReducePath(int glyphIndex, ref int x, ref int y)
            {
            // The offsets start from constants because EditProcess takes them by ref and may read
            // them as well as write them.
            int offsetX = FileStream.ProcessOutline(1429763);
            int offsetY = FileStream.ProcessOutline(1429767);
            EditProcess(glyphIndex, ref offsetX, ref offsetY);
            x = x + offsetX;
            y = y + offsetY;
            }

        /// <summary>
        /// Same as ReducePath but takes its offsets from CloneQueue.
        /// </summary>
        internal void
            UpdateTextFile(int glyphIndex, ref int x, ref int y)
            {
            int offsetX = FileStream.ProcessOutline(1429771);
            int offsetY = FileStream.ProcessOutline(1429775);
            CloneQueue(glyphIndex, ref offsetX, ref offsetY);
            x = x + offsetX;
            y = y + offsetY;
            }

        /// <summary>
        /// Inverse of ReducePath: subtracts the EditProcess offsets, so calling both with the same
        /// glyph returns x and y to their start values.
        /// </summary>
        internal void
            ResolveGroup(int glyphIndex, ref int x, ref int y)
            {
            int offsetX = FileStream.ProcessOutline(1429779);
            int offsetY = FileStream.ProcessOutline(1429783);
            EditProcess(glyphIndex, ref offsetX, ref offsetY);
            x = x - offsetX;
            y = y - offsetY;
            }

        /// <summary>
        /// Inverse of UpdateTextFile, subtracting the CloneQueue offsets.
        /// </summary>
        internal void
            RemoveTreeNode(int glyphIndex, ref int x, ref int y)
            {
            int offsetX = FileStream.ProcessOutline(1429787);
            int offsetY = FileStream.ProcessOutline(1429791);
            CloneQueue(glyphIndex, ref offsetX, ref offsetY);
            x = x - offsetX;
            y = y - offsetY;
            }

        /// <summary>
        /// Overwrites rather than adjusts x and y, unlike the offset methods above.
        /// </summary>
        internal void
            DisableQueue(int glyphIndex, ref int x, ref int y)
            {
            // Integer division, so any remainder of the DisposeOptions value is dropped.
            x = DisposeOptions(glyphIndex) / FileStream.ProcessOutline(1429819);
            y = LoadGroup();
            }

        /// <summary>
        /// Prefers propStoreCount.RebuildStream; without propStoreCount it scales UnregisterForm by
        /// a double constant and truncates toward zero.
        /// </summary>
        internal int
            LoadGroup()
            {
            int height = propStoreCount != null
                ? propStoreCount.RebuildStream
                : (int)(UnregisterForm * FileStream.AllocateMenu(1429823));
            return height;
            }

        /// <summary>
        /// Returns a DetachPlugin value for glyphIndex with two fallbacks: a fixed result for one
        /// special index, and a value read from the array's tail or a constant when the in-range
        /// test gives the selected result.
        /// </summary>
        internal int
            SelectStore(int glyphIndex)
            {
            // The special index is checked before any array access, so it works even when
            // containerHandle.DetachPlugin is short.
            if (glyphIndex == FileStream.ProcessOutline(1429831))
                {
                return FileStream.ProcessOutline(1429835);
                }
            else if ((glyphIndex < containerHandle.DetachPlugin.Length ? 1 : 0) ==
                FileStream.ProcessOutline(1429839))
                {
                // The tail is read only when the array length, compared unsigned, exceeds the
                // threshold, so a short array falls to the constant below.
                if ((uint)containerHandle.DetachPlugin.Length > (uint)FileStream.ProcessOutline(1429843))
                    {
                    return containerHandle.DetachPlugin[
                        containerHandle.DetachPlugin.Length - FileStream.ProcessOutline(1429847)];
                    }
                return FileStream.ProcessOutline(1429851);
                }
            // Reached only when the in-range test result differs from the constant the branch
            // above compares with; there is no separate lower bound check here.
            return containerHandle.DetachPlugin[glyphIndex];
            }

        /// <summary>
        /// Same selection as SelectStore, applied to containerHandle.LoadStub and returning ushort;
        /// keep the two in step if one changes.
        /// </summary>
        internal ushort
            ReplaceDevice(int glyphIndex)
            {
            if (glyphIndex == FileStream.ProcessOutline(1429855))
                {
                return (ushort)FileStream.ProcessOutline(1429859);
                }
            else if ((glyphIndex < containerHandle.LoadStub.Length ? 1 : 0) ==
                FileStream.ProcessOutline(1429863))
                {
                if ((uint)containerHandle.LoadStub.Length > (uint)FileStream.ProcessOutline(1429867))
                    {
                    return containerHandle.LoadStub[
                        containerHandle.LoadStub.Length - FileStream.ProcessOutline(1429871)];
                    }
                return (ushort)FileStream.ProcessOutline(1429875);
                }
            return containerHandle.LoadStub[glyphIndex];
            }

        /// <summary>
        /// Scales a design value with queryHeader through the long overload of BuildDialog;
        /// JoinDialog does the same with propStoreAvailable.
        /// </summary>
        internal int
            SaveToolbox(short value)
            {
            return BuildDialog(value, queryHeader);
            }

        internal int
            JoinDialog(short value)
            {
            return BuildDialog(value, propStoreAvailable);
            }

        /// <summary>
        /// Fixed-point scaling: value times factor plus a rounding constant, shifted right and cast
        /// to int; short times long is computed in long, so the product does not overflow int
        /// before the shift.
        /// </summary>
        private int
            BuildDialog(short value, long factor)
            {
            return (int)(value * factor + FileStream.ProcessOutline(1429879) >>
                FileStream.ProcessOutline(1429883));
            }

        /// <summary>
        /// currentColor is a double, so this resolves to the double overload and gives an unrounded
        /// product.
        /// </summary>
        internal double
            ConnectView(short value)
            {
            return BuildDialog(value, currentColor);
            }

        internal double
            ListFunction(short value)
            {
            return BuildDialog(value, activeLog);
            }

        /// <summary>
        /// Plain product; for example value 500 with factor 0.001 gives 0.5.
        /// </summary>
        private double
            BuildDialog(short value, double factor)
            {
            return value * factor;
            }

        /// <summary>
        /// Maps code with no FunctionSerializer and compares the glyph with a constant; the 0 or 1
        /// result of that comparison is then compared with a second constant to form the answer.
        /// </summary>
        internal bool
            ClearOptions(int code)
            {
            return (DetachBookmark(code, null) == FileStream.ProcessOutline(1429887) ? 1 : 0) ==
                FileStream.ProcessOutline(1429891);
            }

        /// <summary>
        /// Widens the char to int and forwards to DetachBookmark with the given entities.
        /// </summary>
        internal int
            OrderAssembly(char character, FunctionSerializer entities)
            {
            return DetachBookmark(character, entities);
            }

        /// <summary>
        /// Maps codes to glyphs one for one, then, when entities allow it and outputHandle is set,
        /// lets outputHandle.InsertBitmap rewrite the glyph sequence.
        /// </summary>
        internal int
            [] DeployFile(int[] codes,
                FunctionSerializer
                    entities)
            {
            // The first result always has the same length as codes; only the substitution step
            // below can change the length.
            int[] glyphs = new int[codes.Length];
            for (int index = FileStream.ProcessOutline(1430040);
                    index < codes.Length;
                    index += FileStream.ProcessOutline(1430044))
                {
                glyphs[index] = DetachBookmark(codes[index], entities);
                }
            // Without entities the plain mapping is returned and outputHandle is not consulted.
            if (entities != null)
                {
                // When FindStore is false a fixed constant decides; when true the step runs only
                // if outputHandle is set.
                if ((byte)(!entities.FindStore
                        ? FileStream.ProcessOutline(1430048)
                        : outputHandle != null ? 1 : 0) != 0)
                    {
                    // Glyphs are narrowed to ushort for InsertBitmap, so any glyph value outside
                    // the ushort range wraps in the cast.
                    ushort[] substituted = new ushort[glyphs.Length];
                    for (int index = FileStream.ProcessOutline(1430052);
                            index < glyphs.Length;
                            index += FileStream.ProcessOutline(1430056))
                        {
                        substituted[index] = (ushort)glyphs[index];
                        }
                    // InsertBitmap may return an array of another length; that result replaces
                    // glyphs when its length equals the original or when the length test gives the
                    // constant's value.
                    substituted = outputHandle.InsertBitmap(substituted);
                    // A substituted result of the same length always replaces the glyphs.
                    if ((substituted.Length == glyphs.Length ? 1 : 0) ==
                        FileStream.ProcessOutline(1430060) || substituted.Length == glyphs.Length)
                        {
                        // A new array is allocated at the substituted length, so the returned
                        // array can be shorter or longer than codes.
                        glyphs = new int[substituted.Length];
                        for (int index = FileStream.ProcessOutline(1430064);
                                index < glyphs.Length;
                                index += FileStream.ProcessOutline(1430068))
                            {
                            glyphs[index] = substituted[index];
                            }
                        }
                    }
                }
            return glyphs;
            }

        /// <summary>
        /// Records one code in namesToken with a small array holding one preset value; a code
        /// already present is overwritten, so duplicates leave one entry.
        /// </summary>
        internal void
            CopyComponent(int code)
            {
            Dictionary<int, int[]> table = namesToken;
            int key = code;
            // A fresh array for each call, so entries never share storage and later edits to one
            // do not affect another.
            int[] values = new int[FileStream.ProcessOutline(1430072)];
            values[FileStream.ProcessOutline(1430076)] = FileStream.ProcessOutline(1430080);
            table[key] = values;
            }

        /// <summary>
        /// Applies the single-code recording to every element; repeated codes in the array simply
        /// rewrite the same key.
        /// </summary>
        internal void
            CopyComponent(int[] codes)
            {
            for (int index = FileStream.ProcessOutline(1430084);
                    index < codes.Length;
                    index += FileStream.ProcessOutline(1430100))
                {
                Dictionary<int, int[]> table = namesToken;
                int key = codes[index];
                int[] values = new int[FileStream.ProcessOutline(1430088)];
                values[FileStream.ProcessOutline(1430092)] = FileStream.ProcessOutline(1430096);
                table[key] = values;
                }
            }

        /// <summary>
        /// Converts text to codes, maps each to a glyph, and records the glyph in namesToken with
        /// the value that the glyph stands for.
        /// </summary>
        internal void
            CopyComponent(string text,
                FunctionSerializer
                    entities)
            {
            int[] values;
            // MethodLayout.ProcessOutline turns the string into int codes.
            int[] codes = MethodLayout.ProcessOutline(text);
            for (int index = FileStream.ProcessOutline(1430104);
                    index < codes.Length;
                    index += FileStream.ProcessOutline(1430148))
                {
                // The map is keyed by glyph rather than by code, so two codes that map to one
                // glyph leave only the later code's value.
                int glyph = DetachBookmark(codes[index], entities);
                // Glyphs that fail this test against the constants are skipped and nothing is
                // recorded for them.
                if ((glyph < FileStream.ProcessOutline(1430108) ? 1 : 0) ==
                    FileStream.ProcessOutline(1430112))
                    {
                    // Codes in one range are translated through ActivityToken.SaveClient.BuildLine
                    // and one element of its result is kept; codes outside it are stored as they
                    // are.
                    if ((byte)(codes[index] < FileStream.ProcessOutline(1430116)
                            ? FileStream.ProcessOutline(1430124)
                            : codes[index] < FileStream.ProcessOutline(1430120) ? 1 : 0) != 0)
                        {
                        int[] mapped = new int[FileStream.ProcessOutline(1430128)];
                        mapped[FileStream.ProcessOutline(1430132)] =
                            ActivityToken.SaveClient.BuildLine(codes[index])[FileStream.ProcessOutline(1430136)];
                        values = mapped;
                        }
                    else
                        {
                        int[] plain = new int[FileStream.ProcessOutline(1430140)];
                        plain[FileStream.ProcessOutline(1430144)] = codes[index];
                        values = plain;
                        }
                    // values is assigned on both branches above before this write, so no stale
                    // array from an earlier pass is stored.
                    namesToken[glyph] = values;
                    }
                }
            }

        /// <summary>
        /// Runs a PaneContext over this resolver and namesToken, copies the context's LoadDrive
        /// into target when there is one, and returns the context's result.
        /// </summary>
        internal DiskContext
            HideSelection(DiskContext target)
            {
            PaneContext context = new PaneContext(this, namesToken);
            // The flag must be set before QuoteServer runs so the context sees the current state.
            context.BuildLine = valuesCount;
            DiskContext result = context.QuoteServer();
            // When LoadDrive is null, target is left untouched.
            if (context.LoadDrive != null)
                {
                context.LoadDrive.WriteTo(target);
                }
            // Read back after QuoteServer, so a change made by the context persists into later
            // calls.
            valuesCount = context.BuildLine;
            return result;
            }

        /// <summary>
        /// Decodes the outline of one glyph: finds its byte range through the offset table, then
        /// reads either a simple point record or a list of components.
        /// </summary>
        internal SymbolManager
            InsertPath(int glyphIndex)
            {
            SymbolManager symbol = null;
            // Both tables are looked up by id and cast; if either is absent or of another type,
            // nothing is decoded and null is returned.
            PartitionInvoker partition =
                SortOutline(FileStream.ProcessOutline(1430152)) as PartitionInvoker;
            DriveEventArgs locations =
                SortOutline(FileStream.ProcessOutline(1430156)) as DriveEventArgs;
            // When locations is null a constant decides; otherwise decoding goes ahead only when
            // partition is also present.
            if ((byte)(locations == null
                    ? FileStream.ProcessOutline(1430160)
                    : partition != null ? 1 : 0) != 0)
                {
                uint[] offsets = locations.ToggleEmulator;
                try
                    {
                    int inRange;
                    // A negative index or missing offsets take the constant branch; otherwise the
                    // index must leave room for the following entry, because the end offset is
                    // read from the next slot.
                    if (glyphIndex >= FileStream.ProcessOutline(1430164) && offsets != null)
                        {
                        inRange = glyphIndex < offsets.Length - FileStream.ProcessOutline(1430168) ? 1 : 0;
                        }
                    else
                        {
                        inRange = FileStream.ProcessOutline(1430172);
                        }
                    if ((byte)inRange != 0)
                        {
                        uint start = offsets[glyphIndex];
                        uint end = offsets[glyphIndex + FileStream.ProcessOutline(1430176)];
                        // Records whose span does not exceed the threshold are not decoded and
                        // return null, so an empty glyph gives no symbol.
                        if (end - start > (uint)FileStream.ProcessOutline(1430180))
                            {
                            // The symbol is created before decoding, so a failure caught below
                            // returns this object with whatever parts were added before the
                            // failure.
                            symbol = new SymbolManager();
                            System.IO.MemoryStream stream =
                                new System.IO.MemoryStream(partition.FormatDatabase);
                            // Positions the stream at the record start; ShowMethod seeks here
                            // again by itself, but ChangeDevice continues from the position left
                            // after the contour count.
                            stream.Seek(offsets[glyphIndex],
                                (System.IO.SeekOrigin)FileStream.ProcessOutline(1430184));
                            // The signed count read here chooses between ShowMethod, which reads
                            // the point data, and ChangeDevice, which reads a component list.
                            short contourCount = NodeSet.ReplaceFunction(stream, colorInitialized);
                            if (contourCount > FileStream.ProcessOutline(1430188))
                                {
                                ShowMethod(stream, offsets, glyphIndex, symbol, null);
                                }
                            else
                                {
                                // ChangeDevice depends on the stream being just past the contour
                                // count, so nothing else may read from the stream between these
                                // two steps.
                                ChangeDevice(stream, offsets, symbol);
                                }
                            }
                        }
                    }
                catch
                    {
                    }
                }
            // Any exception in decoding was swallowed, so callers get null or a possibly partial
            // symbol but never an exception from this method.
            return symbol;
            }

        /// <summary>
        /// Reads one point record from its own offset, decodes flags and delta-coded coordinates,
        /// applies the optional transform and adds the resulting path to symbol.
        /// </summary>
        private void
            ShowMethod(System.IO.Stream stream, uint[] offsets, int glyphIndex,
                SymbolManager symbol, TextFileLayout transform)
            {
            // Indexes failing the range checks return quietly, so a bad component index adds
            // nothing rather than throwing.
            if ((byte)(glyphIndex < FileStream.ProcessOutline(1430192)
                    ? FileStream.ProcessOutline(1430200)
                    : (glyphIndex < offsets.Length ? 1 : 0) == FileStream.ProcessOutline(1430196) ? 1 : 0) != 0)
                {
                return;
                }
            // Seeks by itself, so ChangeDevice can call this for many components on the shared
            // stream.
            stream.Seek(offsets[glyphIndex], (System.IO.SeekOrigin)FileStream.ProcessOutline(1430204));
            short contourCount = NodeSet.ReplaceFunction(stream, colorInitialized);
            // Counts outside the accepted range end the method here, before any arrays are sized
            // from the count.
            if ((byte)(contourCount <= FileStream.ProcessOutline(1430208)
                    ? FileStream.ProcessOutline(1430216)
                    : contourCount > FileStream.ProcessOutline(1430212) ? 1 : 0) != 0)
                {
                return;
                }
            // The four bounds are read only to advance the stream to the end-point list; their
            // values are not used afterwards.
            short xMin = NodeSet.ReplaceFunction(stream, colorInitialized);
            short yMin = NodeSet.ReplaceFunction(stream, colorInitialized);
            short xMax = NodeSet.ReplaceFunction(stream, colorInitialized);
            short yMax = NodeSet.ReplaceFunction(stream, colorInitialized);
            // Extra points appended after the real ones by the Array.Copy below; they are created
            // here with default values.
            EditorAttribute[] phantomPoints = new EditorAttribute[FileStream.ProcessOutline(1430220)];
            phantomPoints[FileStream.ProcessOutline(1430224)] = new EditorAttribute();
            phantomPoints[FileStream.ProcessOutline(1430228)] = new EditorAttribute();
            phantomPoints[FileStream.ProcessOutline(1430232)] = new EditorAttribute();
            phantomPoints[FileStream.ProcessOutline(1430236)] = new EditorAttribute();
            // One end index per contour; the last one fixes the total point count.
            ushort[] endPoints = new ushort[contourCount];
            int index;
            for (index = FileStream.ProcessOutline(1430244);
                    index < contourCount;
                    index += FileStream.ProcessOutline(1430248))
                {
                endPoints[index] = NodeSet.GenerateLine(stream, colorInitialized);
                }
            int instructionLength = NodeSet.GenerateLine(stream, colorInitialized);
            // Skips the instruction bytes by seeking from the current position, so the flags start
            // right after them.
            stream.Seek(instructionLength, (System.IO.SeekOrigin)FileStream.ProcessOutline(1430252));
            // End indexes are indexes, so the point count is the last end index plus an offset;
            // for example, end indexes 3 and 9 describe points 0 to 9.
            int pointCount = endPoints[endPoints.Length - FileStream.ProcessOutline(1430256)] +
                FileStream.ProcessOutline(1430260);
            // Sized with room for the appended extra points so the later copy fits.
            EditorAttribute[] points = new EditorAttribute[pointCount + FileStream.ProcessOutline(1430264)];
            byte[] flags = new byte[pointCount + FileStream.ProcessOutline(1430268)];

            index = FileStream.ProcessOutline(1430272);
            while (index < pointCount)
                {
                // Each flag byte creates a point; when the flag's repeat test holds, the next byte
                // gives how many following points copy the same flag.
                byte flag = (byte)NodeSet.DisconnectBookmark(stream);
                flags[index] = flag;
                points[index] = new EditorAttribute();
                if ((flags[index] & FileStream.ProcessOutline(1430276)) == FileStream.ProcessOutline(1430280))
                    {
                    for (byte repeat = (byte)NodeSet.DisconnectBookmark(stream);
                            repeat > FileStream.ProcessOutline(1430292);
                            repeat = (byte)(repeat - FileStream.ProcessOutline(1430288)))
                        {
                        index += FileStream.ProcessOutline(1430284);
                        // A repeat count running past pointCount is still consumed from the stream
                        // but writes nothing, so the arrays are never overrun.
                        if (index < pointCount)
                            {
                            flags[index] = flag;
                            points[index] = new EditorAttribute();
                            }
                        }
                    }
                // Steps past the point just written, including the last repeated one.
                index += FileStream.ProcessOutline(1430296);
                }

            // x values are stored as deltas, so coordinate accumulates them in point order and
            // each point gets the running total.
            int coordinate = FileStream.ProcessOutline(1430304);
            for (index = FileStream.ProcessOutline(1430308);
                    index < pointCount;
                    index += FileStream.ProcessOutline(1430344))
                {
                int delta = FileStream.ProcessOutline(1430312);
                // One flag test selects a one-byte delta whose sign comes from a second test;
                // otherwise a different test selects a two-byte signed delta, and if neither holds
                // the delta keeps its initial constant.
                if ((uint)(flags[index] & FileStream.ProcessOutline(1430316)) > (uint)FileStream.ProcessOutline(1430320))
                    {
                    delta = NodeSet.DisconnectBookmark(stream);
                    if ((flags[index] & FileStream.ProcessOutline(1430324)) == FileStream.ProcessOutline(1430328))
                        {
                        delta = -delta;
                        }
                    }
                else if ((flags[index] & FileStream.ProcessOutline(1430332)) == FileStream.ProcessOutline(1430336))
                    {
                    delta = NodeSet.ReplaceFunction(stream, colorInitialized);
                    }
                coordinate += delta;
                points[index].ProcessOutline = coordinate;
                // Masking the flag here changes what the y pass tests and what SelectToolbar later
                // reads as the point type.
                flags[index] = (byte)(flags[index] & FileStream.ProcessOutline(1430340));
                }

            // The y pass restarts from its own base value and reads its deltas after all x deltas,
            // so the two passes must run in this order.
            coordinate = FileStream.ProcessOutline(1430352);
            for (index = FileStream.ProcessOutline(1430356);
                    index < pointCount;
                    index += FileStream.ProcessOutline(1430392))
                {
                int delta = FileStream.ProcessOutline(1430360);
                if ((uint)(flags[index] & FileStream.ProcessOutline(1430364)) > (uint)FileStream.ProcessOutline(1430368))
                    {
                    delta = NodeSet.DisconnectBookmark(stream);
                    if ((flags[index] & FileStream.ProcessOutline(1430372)) == FileStream.ProcessOutline(1430376))
                        {
                        delta = -delta;
                        }
                    }
                else if ((flags[index] & FileStream.ProcessOutline(1430380)) == FileStream.ProcessOutline(1430384))
                    {
                    delta = NodeSet.ReplaceFunction(stream, colorInitialized);
                    }
                coordinate += delta;
                // Same decoding as the x pass but with the y masks and stored in DetachSolution.
                points[index].DetachSolution = coordinate;
                flags[index] = (byte)(flags[index] & FileStream.ProcessOutline(1430388));
                }

            // Appends the extra points after the real ones; pointCount grows so the shift loop
            // covers them too.
            System.Array.Copy(phantomPoints, FileStream.ProcessOutline(1430396),
                points, pointCount, FileStream.ProcessOutline(1430400));
            pointCount += FileStream.ProcessOutline(1430404);
            // When the selected extra point's x passes the comparison, every point, extra ones
            // included, is moved left by that point's x.
            if ((phantomPoints[FileStream.ProcessOutline(1430408)].ProcessOutline ==
                    FileStream.AllocateMenu(1430412) ? 1 : 0) == FileStream.ProcessOutline(1430420))
                {
                double shift = phantomPoints[FileStream.ProcessOutline(1430424)].ProcessOutline;
                for (index = FileStream.ProcessOutline(1430428);
                        index < pointCount;
                        index += FileStream.ProcessOutline(1430432))
                    {
                    points[index].ProcessOutline = points[index].ProcessOutline - shift;
                    }
                }
            // Composite components pass a transform; a record decoded directly passes null and
            // keeps its raw coordinates.
            if (transform != null)
                {
                transform.SaveClient(points);
                }
            // Path building errors are swallowed, so one bad record leaves symbol without this
            // part while other components can still be added.
            try
                {
                SymbolManager outline = SelectToolbar(endPoints, points, flags);
                // SelectToolbar returns null for point types it does not accept, and that result
                // is still passed on here.
                symbol.DetachEmulator(outline);
                }
            catch
                {
                }
            }

        /// <summary>
        /// Reads the component list of a composite record, builds each component's transform, and
        /// decodes each referenced record into the same symbol through ShowMethod.
        /// </summary>
        private void
            ChangeDevice(System.IO.Stream stream, uint[] offsets, SymbolManager symbol)
            {
            NodeSite component = null;
            ushort componentFlags;
            List<NodeSite> components = new List<NodeSite>();
            // Bounds are read only to move the stream to the first component.
            short xMin = NodeSet.ReplaceFunction(stream, colorInitialized);
            short yMin = NodeSet.ReplaceFunction(stream, colorInitialized);
            short xMax = NodeSet.ReplaceFunction(stream, colorInitialized);
            short yMax = NodeSet.ReplaceFunction(stream, colorInitialized);
            // Components are read until the flags' continuation test fails, so at least one
            // component is always read.
            do
                {
                component = new NodeSite();
                components.Add(component);
                // The flags decide both the argument width and which scale values follow for this
                // component.
                componentFlags = NodeSet.GenerateLine(stream, colorInitialized);
                component.wrapperSet = componentFlags;
                component.colorInitialized = NodeSet.GenerateLine(stream, colorInitialized);
                // Default scales are set before the flags are checked, so a component without
                // scale data keeps them.
                component.currentCategory = FileStream.AllocateMenu(1430440);
                component.containerHandle = FileStream.AllocateMenu(1430448);
                // One flag test selects two 16-bit arguments; otherwise each argument is a signed
                // byte.
                if ((componentFlags & FileStream.ProcessOutline(1430456)) == FileStream.ProcessOutline(1430460))
                    {
                    component.childCaption = NodeSet.ReplaceFunction(stream, colorInitialized);
                    component.idInstance = NodeSet.ReplaceFunction(stream, colorInitialized);
                    }
                else
                    {
                    component.childCaption = (sbyte)NodeSet.DisconnectBookmark(stream);
                    component.idInstance = (sbyte)NodeSet.DisconnectBookmark(stream);
                    }
                // Three scale forms: one value used for both axes, two separate axis values, or
                // four values for a full 2x2 matrix, tested in that order.
                if ((componentFlags & FileStream.ProcessOutline(1430464)) == FileStream.ProcessOutline(1430468))
                    {
                    component.currentCategory = NodeSet.FindCondition(stream, colorInitialized);
                    component.containerHandle = component.currentCategory;
                    }
                else if ((componentFlags & FileStream.ProcessOutline(1430472)) == FileStream.ProcessOutline(1430476))
                    {
                    component.currentCategory = NodeSet.FindCondition(stream, colorInitialized);
                    component.containerHandle = NodeSet.FindCondition(stream, colorInitialized);
                    }
                else if ((byte)((componentFlags & FileStream.ProcessOutline(1430480)) == FileStream.ProcessOutline(1430484)
                        ? FileStream.ProcessOutline(1430492)
                        : componentFlags == FileStream.ProcessOutline(1430488) ? 1 : 0) != 0)
                    {
                    component.currentCategory = NodeSet.FindCondition(stream, colorInitialized);
                    component.outputInitialized = NodeSet.FindCondition(stream, colorInitialized);
                    component.rootName = NodeSet.FindCondition(stream, colorInitialized);
                    component.containerHandle = NodeSet.FindCondition(stream, colorInitialized);
                    }
                }
            while ((uint)(componentFlags & FileStream.ProcessOutline(1430496)) > (uint)FileStream.ProcessOutline(1430500));

            // These six values are declared outside the loop, so a component whose flags select no
            // branch reuses the values left by the previous component.
            double scaleX = FileStream.AllocateMenu(1430504);
            double scale01 = FileStream.AllocateMenu(1430512);
            double scale10 = FileStream.AllocateMenu(1430520);
            double scaleY = FileStream.AllocateMenu(1430528);
            double offsetX = FileStream.AllocateMenu(1430536);
            double offsetY = FileStream.AllocateMenu(1430544);
            // Runs only after the whole list is read, because ShowMethod seeks the shared stream
            // and would lose the component list's position.
            for (int index = FileStream.ProcessOutline(1430552);
                    index < components.Count;
                    index += FileStream.ProcessOutline(1430600))
                {
                component = components[index];
                // Arguments become the translation for this component when the flag test holds.
                if ((component.wrapperSet & FileStream.ProcessOutline(1430556)) == FileStream.ProcessOutline(1430560))
                    {
                    offsetX = component.childCaption;
                    offsetY = component.idInstance;
                    }
                // The matrix form assigns all six values at once and so overrides the axis scales
                // set by this branch.
                if ((byte)((component.wrapperSet & FileStream.ProcessOutline(1430564)) == FileStream.ProcessOutline(1430568)
                        ? FileStream.ProcessOutline(1430580)
                        : (component.wrapperSet & FileStream.ProcessOutline(1430572)) == FileStream.ProcessOutline(1430576) ? 1 : 0) != 0)
                    {
                    scaleX = component.currentCategory;
                    scaleY = component.containerHandle;
                    }
                if ((byte)((component.wrapperSet & FileStream.ProcessOutline(1430584)) == FileStream.ProcessOutline(1430588)
                        ? FileStream.ProcessOutline(1430596)
                        : component.wrapperSet == FileStream.ProcessOutline(1430592) ? 1 : 0) != 0)
                    {
                    offsetX = component.childCaption;
                    offsetY = component.idInstance;
                    scaleX = component.currentCategory;
                    scale01 = component.outputInitialized;
                    scale10 = component.rootName;
                    scaleY = component.containerHandle;
                    }
                // TextFileLayout receives scales, mixed terms and offsets; ShowMethod applies it
                // to every point of the referenced record.
                TextFileLayout transform = new TextFileLayout(scaleX, scale01, scale10, scaleY, offsetX, offsetY);
                // Each component is decoded from its own offset and added to the same symbol, so
                // the parts accumulate in component order.
                ShowMethod(stream, offsets, component.colorInitialized, symbol, transform);
                }
            }

        /// <summary>
        /// Turns points and flags into a path contour by contour; it returns null when it finds a
        /// point type or sequence it cannot handle.
        /// </summary>
        private SymbolManager
            SelectToolbar(ushort[] endPoints, EditorAttribute[] points, byte[] flags)
            {
            SymbolManager path = new SymbolManager();
            double startX, startY, endX, endY, controlX, controlY;
            // pointIndex walks all contours in one pass; at the end of each contour it is reset to
            // the first point of the next.
            int pointIndex = FileStream.ProcessOutline(1430604);
            int lastPoint;
            byte pointType;
            bool closeContour;
            for (int contour = FileStream.ProcessOutline(1430608);
                    contour < endPoints.Length;
                    contour += FileStream.ProcessOutline(1431256))
                {
                // Reset for every contour; set true only when a curve run ends at the start point,
                // to emit the closing segment below.
                closeContour = FileStream.ProcessOutline(1430612) != 0;
                lastPoint = endPoints[contour];
                startX = points[pointIndex].ProcessOutline;
                startY = points[pointIndex].DetachSolution;
                endX = points[lastPoint].ProcessOutline;
                endY = points[lastPoint].DetachSolution;
                controlX = startX;
                controlY = startY;
                // The type of the first point decides where the contour starts; one type aborts
                // the whole outline.
                pointType = (byte)(flags[pointIndex] & FileStream.ProcessOutline(1430616));
                if (pointType == FileStream.ProcessOutline(1430620))
                    {
                    return null;
                    }
                // When the first point has this type, the start is taken from the last point if
                // the last point passes the flag test, otherwise from a value combined from the
                // first and last points.
                if (pointType == FileStream.ProcessOutline(1430624))
                    {
                    if ((flags[lastPoint] & FileStream.ProcessOutline(1430628)) == FileStream.ProcessOutline(1430632))
                        {
                        startX = endX;
                        startY = endY;
                        // Using the last point as start removes it from the walk, so it is not
                        // emitted twice.
                        lastPoint -= FileStream.ProcessOutline(1430636);
                        }
                    else
                        {
                        startX = (startX + endX) / FileStream.AllocateMenu(1430640);
                        startY = (startY + endY) / FileStream.AllocateMenu(1430648);
                        endX = startX;
                        endY = startY;
                        }
                    // Stepping back lets the walk below reach the first point again through the
                    // loop's increment.
                    pointIndex -= FileStream.ProcessOutline(1430656);
                    }
                // Each coordinate is multiplied by one constant and divided by another before
                // reaching the path; the same scaling is applied to every point passed on.
                path.AttachControl(
                    startX * FileStream.AllocateMenu(1430660) / FileStream.AllocateMenu(1430668),
                    startY * FileStream.AllocateMenu(1430676) / FileStream.AllocateMenu(1430684));
                // Walks the points after the start; each type produces a single-point call, a run
                // of two-point curve calls, or a three-point call.
                while (pointIndex < lastPoint)
                    {
                    pointIndex += FileStream.ProcessOutline(1430692);
                    pointType = (byte)(flags[pointIndex] & FileStream.ProcessOutline(1430696));
                    // This type gives a single-point ResolveToolbar call.
                    if (pointType == FileStream.ProcessOutline(1430700))
                        {
                        path.ResolveToolbar(
                            points[pointIndex].ProcessOutline * FileStream.AllocateMenu(1430704) / FileStream.AllocateMenu(1430712),
                            points[pointIndex].DetachSolution * FileStream.AllocateMenu(1430720) / FileStream.AllocateMenu(1430728));
                        }
                    else
                        {
                        // Starts a run of control points; each pair of adjacent control points
                        // yields an intermediate end point, middleX and middleY, so one curve call
                        // is made per control point.
                        if (pointType == FileStream.ProcessOutline(1430736))
                            {
                            bool closed = FileStream.ProcessOutline(1430740) != 0;
                            controlX = points[pointIndex].ProcessOutline;
                            controlY = points[pointIndex].DetachSolution;
                            while (pointIndex < lastPoint)
                                {
                                pointIndex += FileStream.ProcessOutline(1430744);
                                pointType = (byte)(flags[pointIndex] & FileStream.ProcessOutline(1430748));
                                double nextX = points[pointIndex].ProcessOutline;
                                double nextY = points[pointIndex].DetachSolution;
                                // A point of the ending type closes the run with a call from the
                                // control point to that point; closed then makes the outer loop
                                // continue.
                                if (pointType == FileStream.ProcessOutline(1430752))
                                    {
                                    path.SortToolbar(
                                        controlX * FileStream.AllocateMenu(1430756) / FileStream.AllocateMenu(1430764),
                                        controlY * FileStream.AllocateMenu(1430772) / FileStream.AllocateMenu(1430780),
                                        nextX * FileStream.AllocateMenu(1430788) / FileStream.AllocateMenu(1430796),
                                        nextY * FileStream.AllocateMenu(1430804) / FileStream.AllocateMenu(1430812));
                                    closed = FileStream.ProcessOutline(1430820) != 0;
                                    break;
                                    }
                                // Types above the bound are not accepted and abort the whole
                                // outline.
                                if (pointType > (uint)FileStream.ProcessOutline(1430824))
                                    {
                                    return null;
                                    }
                                double middleX = (controlX + nextX) / FileStream.AllocateMenu(1430828);
                                double middleY = (controlY + nextY) / FileStream.AllocateMenu(1430836);
                                path.SortToolbar(
                                    controlX * FileStream.AllocateMenu(1430844) / FileStream.AllocateMenu(1430852),
                                    controlY * FileStream.AllocateMenu(1430860) / FileStream.AllocateMenu(1430868),
                                    middleX * FileStream.AllocateMenu(1430876) / FileStream.AllocateMenu(1430884),
                                    middleY * FileStream.AllocateMenu(1430892) / FileStream.AllocateMenu(1430900));
                                controlX = nextX;
                                controlY = nextY;
                                }
                            // The continue resumes the outer point walk, not the contour loop,
                            // since it sits inside that while.
                            if (closed)
                                {
                                continue;
                                }
                            // A run that reaches the contour's last point ends with a curve back
                            // to the start point, and the contour is marked for closing.
                            path.SortToolbar(
                                controlX * FileStream.AllocateMenu(1430908) / FileStream.AllocateMenu(1430916),
                                controlY * FileStream.AllocateMenu(1430924) / FileStream.AllocateMenu(1430932),
                                startX * FileStream.AllocateMenu(1430940) / FileStream.AllocateMenu(1430948),
                                startY * FileStream.AllocateMenu(1430956) / FileStream.AllocateMenu(1430964));
                            closeContour = FileStream.ProcessOutline(1430972) != 0;
                            break;
                            }
                        // The three-point form needs a following point inside the contour whose
                        // flag passes the test; if it is missing or fails, the outline is
                        // abandoned.
                        if ((byte)(pointIndex + FileStream.ProcessOutline(1430976) > lastPoint
                                ? FileStream.ProcessOutline(1430996)
                                : ((flags[pointIndex + FileStream.ProcessOutline(1430980)] & FileStream.ProcessOutline(1430984)) ==
                                    FileStream.ProcessOutline(1430988) ? 1 : 0) == FileStream.ProcessOutline(1430992) ? 1 : 0) != 0)
                            {
                            return null;
                            }
                        // After this step the two points before pointIndex are the two control
                        // points.
                        pointIndex += FileStream.ProcessOutline(1431000);
                        double control1X = points[pointIndex - FileStream.ProcessOutline(1431004)].ProcessOutline;
                        double control1Y = points[pointIndex - FileStream.ProcessOutline(1431008)].DetachSolution;
                        double control2X = points[pointIndex - FileStream.ProcessOutline(1431012)].ProcessOutline;
                        double control2Y = points[pointIndex - FileStream.ProcessOutline(1431016)].DetachSolution;
                        // If the target is still inside the contour it is the end point; otherwise
                        // the curve ends at the contour's start and the walk stops.
                        if ((pointIndex > lastPoint ? 1 : 0) == FileStream.ProcessOutline(1431020))
                            {
                            double targetX = points[pointIndex].ProcessOutline;
                            double targetY = points[pointIndex].DetachSolution;
                            path.EnableCommand(
                                control1X * FileStream.AllocateMenu(1431024) / FileStream.AllocateMenu(1431032),
                                control1Y * FileStream.AllocateMenu(1431040) / FileStream.AllocateMenu(1431048),
                                control2X * FileStream.AllocateMenu(1431056) / FileStream.AllocateMenu(1431064),
                                control2Y * FileStream.AllocateMenu(1431072) / FileStream.AllocateMenu(1431080),
                                targetX * FileStream.AllocateMenu(1431088) / FileStream.AllocateMenu(1431096),
                                targetY * FileStream.AllocateMenu(1431104) / FileStream.AllocateMenu(1431112));
                            }
                        else
                            {
                            path.EnableCommand(
                                control1X * FileStream.AllocateMenu(1431120) / FileStream.AllocateMenu(1431128),
                                control1Y * FileStream.AllocateMenu(1431136) / FileStream.AllocateMenu(1431144),
                                control2X * FileStream.AllocateMenu(1431152) / FileStream.AllocateMenu(1431160),
                                control2Y * FileStream.AllocateMenu(1431168) / FileStream.AllocateMenu(1431176),
                                startX * FileStream.AllocateMenu(1431184) / FileStream.AllocateMenu(1431192),
                                startY * FileStream.AllocateMenu(1431200) / FileStream.AllocateMenu(1431208));
                            closeContour = FileStream.ProcessOutline(1431216) != 0;
                            break;
                            }
                        }
                    }
                // A contour that closed on its start through a curve run or a three-point call
                // also gets a final single-point call back to the start.
                if (closeContour)
                    {
                    path.ResolveToolbar(
                        startX * FileStream.AllocateMenu(1431220) / FileStream.AllocateMenu(1431228),
                        startY * FileStream.AllocateMenu(1431236) / FileStream.AllocateMenu(1431244));
                    }
                // Jumps to the first point of the next contour regardless of where the walk
                // stopped.
                pointIndex = endPoints[contour] + FileStream.ProcessOutline(1431252);
                }
            // Called once after all contours, so an outline with no contours still gets this final
            // call.
            path.InsertGroup();
            return path;
            }

        /// <summary>
        /// Hands the recorded namesToken map to ImageQueue.HideSelection.
        /// </summary>
        internal BookmarkStack
            ListClient()
            {
            return ImageQueue.HideSelection(namesToken);
            }

        /// <summary>
        /// Builds the font dictionary: a name prefix, either random or fixed, then either the
        /// composite form from ResolveIcon or the simple form from ChangeProcess.
        /// </summary>
        internal StoreInfo
            Reduce(bool subset, bool composite)
            {
            // Each GUID byte is multiplied by a shifted constant chosen from its position and
            // summed; int overflow wraps in the default unchecked context.
            byte[] guidBytes = System.Guid.NewGuid().ToByteArray();
            int seed = FileStream.ProcessOutline(1431260);
            for (int index = FileStream.ProcessOutline(1431264);
                    index < guidBytes.Length;
                    index += FileStream.ProcessOutline(1431280))
                {
                seed += guidBytes[index] * (FileStream.ProcessOutline(1431268) <<
                    ((FileStream.ProcessOutline(1431272) - index) & FileStream.ProcessOutline(1431276)));
                }
            // Adding TickCount to the GUID sum keeps two calls in the same tick from sharing a
            // seed.
            System.Random random = new System.Random(System.Environment.TickCount + seed);
            // Each of the six values is a random offset added to a base, so it falls in the range
            // these constants set.
            int letter1 = random.Next(FileStream.ProcessOutline(1431284)) + FileStream.ProcessOutline(1431288);
            int letter2 = random.Next(FileStream.ProcessOutline(1431292)) + FileStream.ProcessOutline(1431296);
            int letter3 = random.Next(FileStream.ProcessOutline(1431300)) + FileStream.ProcessOutline(1431304);
            int letter4 = random.Next(FileStream.ProcessOutline(1431308)) + FileStream.ProcessOutline(1431312);
            int letter5 = random.Next(FileStream.ProcessOutline(1431316)) + FileStream.ProcessOutline(1431320);
            int letter6 = random.Next(FileStream.ProcessOutline(1431324)) + FileStream.ProcessOutline(1431328);
            string prefix;
            // The six values are drawn in both cases but used only for the subset prefix.
            if (subset)
                {
                object[] letters = new object[FileStream.ProcessOutline(1431332)];
                letters[FileStream.ProcessOutline(1431336)] = (char)letter1;
                letters[FileStream.ProcessOutline(1431340)] = (char)letter2;
                letters[FileStream.ProcessOutline(1431344)] = (char)letter3;
                letters[FileStream.ProcessOutline(1431348)] = (char)letter4;
                letters[FileStream.ProcessOutline(1431352)] = (char)letter5;
                letters[FileStream.ProcessOutline(1431356)] = (char)letter6;
                // Formatted with the invariant culture so the prefix does not depend on the
                // current culture.
                prefix = string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    DeploymentProvider.FindCondition(402898), letters);
                }
            else
                {
                prefix = DeploymentProvider.FindCondition(2002);
                }
            // Same name choice as DisconnectBitmap: a fixed string unless a BuilderSerializer
            // table supplies one.
            string fontName = DeploymentProvider.FindCondition(1501);
            BuilderSerializer serializer =
                SortOutline(FileStream.ProcessOutline(1431360)) as BuilderSerializer;
            if (serializer != null)
                {
                fontName = serializer.GenerateAspect(idInstance.ContainsKey(FileStream.ProcessOutline(1431364)));
                }
            // Both builders read rootName, and one of propStoreCount or managerID, so these must
            // be set before Reduce.
            StoreInfo font = composite ? ResolveIcon(prefix, fontName) : ChangeProcess(prefix, fontName);
            // Recorded after the dictionaries are built, so an exception in a builder leaves the
            // previous value.
            wrapperSet = subset;
            return font;
            }

        /// <summary>
        /// Fills activeUserData with one width per character code, using a fallback character's
        /// width when a code has no glyph.
        /// </summary>
        internal void
            RegisterReference()
            {
            // One FunctionSerializer is shared by every lookup in the loop.
            FunctionSerializer entities = new FunctionSerializer();
            // Each call replaces the whole array; it is indexed by the code itself, so its length
            // and the loop bounds have to agree.
            activeUserData = new double[FileStream.ProcessOutline(1431368)];
            for (int code = FileStream.ProcessOutline(1431372);
                    code < FileStream.ProcessOutline(1431400);
                    code += FileStream.ProcessOutline(1431396))
                {
                int glyph = OrderAssembly((char)code, entities);
                // A glyph passing the test gives its SelectStore value directly.
                if ((glyph == FileStream.ProcessOutline(1431376) ? 1 : 0) == FileStream.ProcessOutline(1431380))
                    {
                    activeUserData[code] = SelectStore(glyph);
                    }
                else
                    {
                    // Otherwise the fallback character is looked up; if that lookup also fails, a
                    // fixed constant is stored.
                    glyph = OrderAssembly((char)FileStream.ProcessOutline(1431384), entities);
                    activeUserData[code] = glyph != FileStream.ProcessOutline(1431388)
                        ? SelectStore(glyph)
                        : FileStream.ProcessOutline(1431392);
                    }
                }
            }

        /// <summary>
        /// Builds the simple font dictionary with a nested descriptor of scaled metrics, a bounding
        /// box, the ClearPath flags and the activeUserData widths.
        /// </summary>
        private StoreInfo
            ChangeProcess(string prefix, string fontName)
            {
            short ascent, descent, capHeight;
            short xHeight = (short)FileStream.ProcessOutline(1431404);
            // propStoreCount supplies four metrics; without it managerID.RemoveAssembly serves as
            // both ascent and descent and xHeight keeps its initial constant.
            if (propStoreCount != null)
                {
                ascent = propStoreCount.ClearSymbol;
                descent = propStoreCount.RebuildStream;
                capHeight = propStoreCount.PublishStream;
                xHeight = propStoreCount.InsertSymbol;
                }
            else
                {
                ascent = managerID.RemoveAssembly;
                descent = managerID.RemoveAssembly;
                capHeight = managerID.GenerateEmulator;
                }
            StoreInfo descriptor = new StoreInfo();
            descriptor[ActivitySite.lastNode] = ActivitySite.parentKeywords;
            descriptor[ActivitySite.parentPath] = new ConditionCollection(string.Concat(prefix, fontName));
            // Each metric is multiplied, divided by rootName.DisableActivator and truncated to
            // int; for example a product of 1,900,000 over 2,048 gives 927.73, stored as 927.
            descriptor[ActivitySite.firstGenerator] = new SelectionService(
                (double)(int)((double)(ascent * FileStream.ProcessOutline(1431408)) / (double)rootName.DisableActivator));
            int scaledDescent = (int)((double)(descent * FileStream.ProcessOutline(1431412)) / (double)rootName.DisableActivator);
            // A scaled descent equal to the constant is replaced by a value computed from ascent.
            if (scaledDescent == FileStream.ProcessOutline(1431416))
                {
                scaledDescent = (int)((double)(ascent * FileStream.ProcessOutline(1431420)) / (double)rootName.DisableActivator);
                }
            descriptor[ActivitySite.previousVersion] = new SelectionService((double)scaledDescent);
            descriptor[ActivitySite.reasonLength] = new SelectionService(
                (double)(int)((double)(capHeight * FileStream.ProcessOutline(1431424)) / (double)rootName.DisableActivator));
            descriptor[ActivitySite.currentNames] = new SelectionService(
                (double)(int)((double)(xHeight * FileStream.ProcessOutline(1431428)) / (double)rootName.DisableActivator));
            descriptor[ActivitySite.valuesSet] = new SelectionService(FileStream.AllocateMenu(1431432));
            if (syncObjectEnabled != null)
                {
                descriptor[ActivitySite.rootUserData] = new SelectionService(syncObjectEnabled.QuotePath);
                }
            else
                {
                descriptor[ActivitySite.rootUserData] = new SelectionService(FileStream.AllocateMenu(1431440));
                }
            // The bounding box values are scaled the same way but kept as doubles without
            // truncation.
            double[] boundingBox = new double[FileStream.ProcessOutline(1431448)];
            boundingBox[FileStream.ProcessOutline(1431452)] =
                rootName.JoinPackage * FileStream.AllocateMenu(1431456) / rootName.DisableActivator;
            boundingBox[FileStream.ProcessOutline(1431464)] =
                rootName.ViewStore * FileStream.AllocateMenu(1431468) / rootName.DisableActivator;
            boundingBox[FileStream.ProcessOutline(1431476)] =
                rootName.RegisterXmlFile * FileStream.AllocateMenu(1431480) / rootName.DisableActivator;
            boundingBox[FileStream.ProcessOutline(1431488)] =
                rootName.SplitStub * FileStream.AllocateMenu(1431492) / rootName.DisableActivator;
            descriptor[ActivitySite.cancelMap] = new AspectFactory(boundingBox);
            // Reads the ClearPath property each time, so the flags reflect the current
            // syncObjectEnabled, outputInitialized and rootName.
            descriptor[ActivitySite.categoryCount] = new SelectionService((double)ClearPath);
            descriptor[MenuStream.idInstance] = AssemblyConverter.RegisterPage;

            StoreInfo font = new StoreInfo();
            font[ActivitySite.lastNode] = ActivitySite.addressCollection;
            font[ActivitySite.activeWindow] = ActivitySite.activeFont;
            font[ActivitySite.timerSet] = new ConditionCollection(string.Concat(prefix, fontName));
            font[ActivitySite.wrapperList] = new ConditionCollection(string.Concat(prefix, fontName));
            font[ActivitySite.cancelID] = ActivitySite.pathInstance;
            font[ActivitySite.variableCache] = new SelectionService(FileStream.AllocateMenu(1431500));
            font[ActivitySite.parentData] = new SelectionService(FileStream.AllocateMenu(1431508));
            // Wraps activeUserData as it is now, so RegisterReference should run before this
            // builder.
            AspectFactory widths = new AspectFactory(activeUserData);
            font[ActivitySite.handlerList] = widths;
            // The descriptor is nested inside the font dictionary, not returned separately.
            font[ActivitySite.parentKeywords] = descriptor;
            // Stores a reference back to this resolver in the dictionary.
            font[MenuStream.idInstance] = new StoreConverter((object)this);
            return font;
            }

        /// <summary>
        /// Builds the composite form: the same descriptor as ChangeProcess, placed in a descendant
        /// dictionary that sits in a one-element list in the outer font dictionary.
        /// </summary>
        private StoreInfo
            ResolveIcon(string prefix, string fontName)
            {
            short ascent, descent, capHeight;
            short xHeight = (short)FileStream.ProcessOutline(1431516);
            if (propStoreCount != null)
                {
                ascent = propStoreCount.ClearSymbol;
                descent = propStoreCount.RebuildStream;
                capHeight = propStoreCount.PublishStream;
                xHeight = propStoreCount.InsertSymbol;
                }
            else
                {
                ascent = managerID.RemoveAssembly;
                descent = managerID.RemoveAssembly;
                capHeight = managerID.GenerateEmulator;
                }
            // Built exactly as in ChangeProcess, so changes to the metric scaling must be made in
            // both places.
            StoreInfo descriptor = new StoreInfo();
            descriptor[ActivitySite.lastNode] = ActivitySite.parentKeywords;
            descriptor[ActivitySite.parentPath] = new ConditionCollection(string.Concat(prefix, fontName));
            descriptor[ActivitySite.firstGenerator] = new SelectionService(
                (double)(int)((double)(ascent * FileStream.ProcessOutline(1431520)) / (double)rootName.DisableActivator));
            int scaledDescent = (int)((double)(descent * FileStream.ProcessOutline(1431524)) / (double)rootName.DisableActivator);
            if (scaledDescent == FileStream.ProcessOutline(1431528))
                {
                scaledDescent = (int)((double)(ascent * FileStream.ProcessOutline(1431532)) / (double)rootName.DisableActivator);
                }
            descriptor[ActivitySite.previousVersion] = new SelectionService((double)scaledDescent);
            descriptor[ActivitySite.reasonLength] = new SelectionService(
                (double)(int)((double)(capHeight * FileStream.ProcessOutline(1431536)) / (double)rootName.DisableActivator));
            descriptor[ActivitySite.currentNames] = new SelectionService(
                (double)(int)((double)(xHeight * FileStream.ProcessOutline(1431540)) / (double)rootName.DisableActivator));
            descriptor[ActivitySite.valuesSet] = new SelectionService(FileStream.AllocateMenu(1431544));
            if (syncObjectEnabled != null)
                {
                descriptor[ActivitySite.rootUserData] = new SelectionService(syncObjectEnabled.QuotePath);
                }
            else
                {
                descriptor[ActivitySite.rootUserData] = new SelectionService(FileStream.AllocateMenu(1431552));
                }
            double[] boundingBox = new double[FileStream.ProcessOutline(1431560)];
            boundingBox[FileStream.ProcessOutline(1431564)] =
                rootName.JoinPackage * FileStream.AllocateMenu(1431568) / rootName.DisableActivator;
            boundingBox[FileStream.ProcessOutline(1431576)] =
                rootName.ViewStore * FileStream.AllocateMenu(1431580) / rootName.DisableActivator;
            boundingBox[FileStream.ProcessOutline(1431588)] =
                rootName.RegisterXmlFile * FileStream.AllocateMenu(1431592) / rootName.DisableActivator;
            boundingBox[FileStream.ProcessOutline(1431600)] =
                rootName.SplitStub * FileStream.AllocateMenu(1431604) / rootName.DisableActivator;
            descriptor[ActivitySite.cancelMap] = new AspectFactory(boundingBox);
            descriptor[ActivitySite.categoryCount] = new SelectionService((double)ClearPath);
            descriptor[MenuStream.idInstance] = AssemblyConverter.RegisterPage;

            // systemInfo holds two strings from DeploymentProvider.FindCondition and one number,
            // and is stored in the descendant.
            MethodStack systemInfo = new MethodStack();
            systemInfo[ActivitySite.lockAvailable] = new QueueDictionary(DeploymentProvider.FindCondition(401051));
            systemInfo[ActivitySite.activeHandler] = new QueueDictionary(DeploymentProvider.FindCondition(416422));
            systemInfo[ActivitySite.parentUri] = new SelectionService(FileStream.AllocateMenu(1431612));

            StoreInfo descendant = new StoreInfo();
            descendant[ActivitySite.lastNode] = ActivitySite.addressCollection;
            descendant[ActivitySite.activeWindow] = ActivitySite.idCollection;
            descendant[ActivitySite.timerSet] = new ConditionCollection(string.Concat(prefix, fontName));
            descendant[ActivitySite.outputAvailable] = ActivitySite.parentSession;
            descendant[ActivitySite.categoryCache] = systemInfo;
            descendant[ActivitySite.parentKeywords] = descriptor;
            // The descendant gets an empty AspectFactory here, and no activeUserData widths are
            // used in this form.
            descendant[ActivitySite.containerList] = new AspectFactory();
            descendant[MenuStream.idInstance] = new StoreConverter((object)this);

            StoreInfo font = new StoreInfo();
            font[ActivitySite.lastNode] = ActivitySite.addressCollection;
            font[ActivitySite.activeWindow] = ActivitySite.pathMap;
            font[ActivitySite.timerSet] = new ConditionCollection(string.Concat(prefix, fontName));
            font[ActivitySite.cancelID] = ActivitySite.lastLine;
            // The descendant is added to a new list, which becomes the outer dictionary's entry.
            AspectFactory descendants = new AspectFactory();
            descendants.DisableQueue(descendant);
            // Both the descendant and the outer dictionary hold their own reference back to this
            // resolver.
            font[ActivitySite.handlerInitialized] = descendants;
            font[MenuStream.idInstance] = new StoreConverter((object)this);
            return font;
            }
        }
    }
