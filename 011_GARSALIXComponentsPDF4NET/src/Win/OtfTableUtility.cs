/*
 * Parses morph-table structures from a font stream into object trees. StoreAttribute reads a
 * header through ComponentLayout.EditTreeNode, seeks to each offset in colorDisposed, and hands
 * the stream to a per-type static ClearBookmark reader chosen by nextLog; type 9 goes through
 * IconStack, which reads its own small header and dispatches again. ClientTree, ViewType and
 * QueueSerializer each peek a 16-bit format word, rewind two bytes and pass the stream to a
 * format-specific parser. Every reader takes the stream position at entry as the origin for its
 * offsets and seeks absolutely from it, so callers must place the stream at the structure start
 * first. Read status travels through the ref isValid flags given to the OtfTable helpers, and the
 * DialogLoader or DialogScope passed in is attached to a subtable only after it parses.
 */
using System;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;
using System.IO;

namespace GARSALIX.Components.PDF4NET.Win
{
    //-----------------
    // MORT Table
    //-----------------
    internal class ClientTree : ControlContext
    {
        /// <summary>
        /// OutlineContext stores the subtable's first 16-bit word here, which is the same word
        /// ClientTree.ClearBookmark peeks and rewinds over, so in that parser it equals the format
        /// number that chose it.
        /// </summary>
        protected UInt16 containerID;

        /// <summary>
        /// Context attached by ClearBookmark after a subtable parses. It stays null on instances
        /// built any other way, and nothing is stored when parsing yields null.
        /// </summary>
        DialogLoader logToken;

        internal UInt16 ChangeDrive { get { return containerID; } set { containerID = value; } }

        internal DialogLoader IncreaseServer { get { return logToken; } set { logToken = value; } }

        /// <summary>
        /// The stream must sit at the subtable start. Format 1 goes to XmlFileDesigner.HidePlugin,
        /// 2 to BookmarkCollection.ChangeAction and 3 to OutlineContext.DisableAspect. Any other
        /// value, or a failed read of the format word, returns null.
        /// </summary>
        internal static ClientTree ClearBookmark(Stream currentSession, DialogLoader valuesDisposed)
        {
            long origin = currentSession.Position;
            ClientTree mortChains = null;

            bool isValid = true;
            UInt16 chainMorphSubtableType = OtfTable.ListMethod(currentSession, ref isValid);
            // Only when the format word was read is the stream rewound and dispatched; otherwise
            // mortChains stays null and the stream is left two bytes further on.
            if (isValid)
            {
                //move back
                currentSession.Seek(-2, SeekOrigin.Current);

                // The seek just above rewinds the two bytes of the format word so the chosen
                // parser reads it again as its own first field. Without it every later field would
                // be shifted by two bytes.
                switch (chainMorphSubtableType)
                {
                    case 1:
                        mortChains = XmlFileDesigner.HidePlugin(currentSession);
                        break;
                    case 2:
                        mortChains = BookmarkCollection.ChangeAction(currentSession);
                        break;
                    case 3:
                        mortChains = OutlineContext.DisableAspect(currentSession);
                        break;
                    default:
                        mortChains = null;
                        break;
                }
            }

            // The context is attached only to a created subtable. For unknown formats the caller
            // gets null and valuesDisposed is dropped.
            if (mortChains != null)
            {
                mortChains.logToken = valuesDisposed;
            }

            return mortChains;
        }

        public override string ToString()
        {
            // The display text comes from AddinList.ToggleFile with a fixed numeric key; the other
            // ToString overrides in this file follow the same pattern with their own keys.
            return AddinList.ToggleFile(89878);
        }
    }

    /// <summary>
    /// Format-3 reader for ClientTree. Its header holds a count and a pair-list size, followed by
    /// an array of lookup offsets and the pair list, then lookup tables reached through those
    /// offsets.
    /// </summary>
    internal class OutlineContext : ClientTree
    {
        /// <summary>
        /// One NetworkToken per entry of the offset array read in DisableAspect. Slots whose offset
        /// was zero stay null.
        /// </summary>
        private NetworkToken[] managerDisposed;
        /// <summary>
        /// Flat list of 2 × markInsertListOffset words, read directly after the offset array.
        /// </summary>
        private UInt16[] lastData;

        internal OutlineContext()
        {
        }

        /// <summary>
        /// Origin is the current position, and every lookup offset is added to it, so the stream
        /// must be at the subtable start (where ClientTree.ClearBookmark leaves it after
        /// rewinding).
        /// </summary>
        internal static OutlineContext DisableAspect(Stream currentSession)
        {
            long origin = currentSession.Position;

            OutlineContext subtable = new OutlineContext();
            // Re-reads the format word that ClientTree.ClearBookmark peeked.
            subtable.containerID = OtfTable.ListMethod(currentSession, ref subtable.isValid);
            UInt16 nClasses = OtfTable.ListMethod(currentSession, ref subtable.isValid);
            // Header fields come in this order: format, count, pair-list size. With nClasses 3 and
            // markInsertListOffset 2, the reader next consumes 3 offset words and then 4 pair
            // words.
            UInt16 markInsertListOffset = OtfTable.ListMethod(currentSession, ref subtable.isValid);

            //
            // Rerad LookupTable parts
            //
            UInt16[] data = new UInt16[(int)nClasses];
            // The offset array is read straight after the header, before any seek, because the
            // reads here are sequential.
            OtfTable.PrintGroup(currentSession, data, ref subtable.isValid);
            subtable.managerDisposed = new NetworkToken[(int)nClasses];

            //
            // Insertion Glyphidx
            //
            subtable.lastData = new UInt16[markInsertListOffset * 2];
            // The pair list is read before the lookup loop. Seeking to the lookups first would
            // move the stream away from the bytes that follow the offset array.
            OtfTable.PrintGroup(currentSession, subtable.lastData, ref subtable.isValid);

            //
            // Read LookupTable
            //
            for (int i = 0; i < data.Length; i++)
            {
                // A zero offset means there is no table, and that slot in managerDisposed stays
                // null.
                if (data[i] > 0)
                {
                    // The offset counts from origin. For example, origin 500 and data[i] 24 seek
                    // to byte 524.
                    long newPosition = currentSession.Seek(origin + (int)data[i], SeekOrigin.Begin);
                    subtable.managerDisposed[i] = NetworkToken.ClearBookmark(currentSession);
                }
            }

            // The stream is left wherever the last lookup read ended, not at the end of the
            // subtable.
            return subtable;
        }

        public override string ToString()
        {
            return AddinList.ToggleFile(90009);
        }
    }

    //------------------
    // MORT Table
    //------------------

    internal class IconStack : AssemblyService
    {
        /// <summary>
        /// Reads a small header: one word that is skipped, the subtable type (returned through
        /// urlDisposed) and a 32-bit length. It then seeks to origin + length and parses a subtable
        /// of that type there. With origin 100 and length 12, the nested subtable is read from byte
        /// 112. Types outside 1–8 return null; 9 is not among the cases, so it returns null as
        /// well.
        /// </summary>
        internal static ControlContext ClearBookmark(Stream currentSession, DialogLoader valuesDisposed, out UInt16 urlDisposed)
        {
            long origin = currentSession.Position;

            bool isValid = true;
            // This word is read only to move the stream forward; its value is not kept.
            OtfTable.ListMethod(currentSession, ref isValid);
            urlDisposed = OtfTable.ListMethod(currentSession, ref isValid);
            UInt32 length = OtfTable.JoinAction(currentSession, ref isValid);

            // The seek is absolute from origin, so the length counts from the start of this
            // header, not from its end.
            long newPosition = currentSession.Seek(origin + length, SeekOrigin.Begin);

            // Only the type 7 and type 8 readers receive valuesDisposed; the others take just the
            // stream.
            switch (urlDisposed)
            {
                case NodeQueue.MORT_SUBTABLE_TYPE_CONTEXTUAL:
                    return ViewType.ClearBookmark(currentSession);

                case NodeQueue.MORT_SUBTABLE_TYPE_LIGATURE:
                    return NodeSerializer.ClearBookmark(currentSession);

                case NodeQueue.MORT_SUBTABLE_TYPE_REARRANGEMENT:
                    return BitmapDesigner.ClearBookmark(currentSession);

                case NodeQueue.MORT_SUBTABLE_TYPE_NONCONTEXTUAL:
                    return FunctionStream.ClearBookmark(currentSession);

                case NodeQueue.MORT_SUBTABLE_TYPE_INSERTION:
                    return DatabaseEventArgs.ClearBookmark(currentSession);

                case NodeQueue.MORT_SUBTABLE_TYPE_SPACE_ALTERNATE:
                    return QueueOptions.ClearBookmark(currentSession);

                case NodeQueue.MORT_SUBTABLE_TYPE_STYLE:
                    return ClientTree.ClearBookmark(currentSession, valuesDisposed);

                case NodeQueue.MORT_SUBTABLE_TYPE_LINE_END:
                    return StreamDesigner.ClearBookmark(currentSession, valuesDisposed);

                default:
                    return null;
            }
        }

        public override string ToString()
        {
            return AddinList.ToggleFile(90133);
        }
    }

    /// <summary>
    /// Common base for every subtable result here, which lets StoreAttribute keep mixed subtable
    /// kinds in one array. It adds no members to OtfTable.
    /// </summary>
    internal class ControlContext : OtfTable
    {

    }

    /// <summary>
    /// Top-level chain reader. It keeps one parsed subtable for each offset in the inherited
    /// colorDisposed list.
    /// </summary>
    internal class StoreAttribute : ComponentLayout
    {
        /// <summary>
        /// Parallel to colorDisposed: slot i holds the subtable read at colorDisposed[i], or null
        /// when the type has no case.
        /// </summary>
        ControlContext[] rootAddress;

        internal StoreAttribute()
        {
        }

        internal ControlContext[] AddGroup { get { return rootAddress; } }

        /// <summary>
        /// valuesDisposed is the declared byte length of the table. A positive value sets IsValid
        /// to false when origin + length runs past the stream end; for example, origin 900, length
        /// 200 and stream length 1000 give false. Zero or a negative value skips this check, and
        /// parsing continues in every case.
        /// </summary>
        internal static StoreAttribute ClearBookmark(Stream currentSession, int valuesDisposed, DialogLoader urlDisposed)
        {
            long origin = currentSession.Position;
            StoreAttribute chainMetamorphosisTable = new StoreAttribute();

            if (valuesDisposed > 0)
            {
                chainMetamorphosisTable.IsValid = ((origin + (long)valuesDisposed) <= currentSession.Length);
            }

            // Called before colorDisposed and nextLog are read below, since the array size, the
            // loop and the dispatch all depend on them.
            ComponentLayout.EditTreeNode(chainMetamorphosisTable, currentSession);
            chainMetamorphosisTable.rootAddress = new ControlContext[chainMetamorphosisTable.colorDisposed.Length];

            for (int i = 0; i < chainMetamorphosisTable.colorDisposed.Length; i++)
            {
                // Each offset counts from the table origin, not from the previous subtable, so the
                // slots can be read in any order.
                long newPosition = currentSession.Seek(origin + chainMetamorphosisTable.colorDisposed[i], SeekOrigin.Begin);

                // One nextLog value picks the reader for every slot, so all subtables in this
                // table are parsed as the same type.
                switch (chainMetamorphosisTable.nextLog)
                {
                    case NodeQueue.MORT_SUBTABLE_TYPE_CONTEXTUAL:
                        chainMetamorphosisTable.rootAddress[i] = ViewType.ClearBookmark(currentSession);
                        break;

                    case NodeQueue.MORT_SUBTABLE_TYPE_LIGATURE:
                        chainMetamorphosisTable.rootAddress[i] = NodeSerializer.ClearBookmark(currentSession);
                        break;

                    case NodeQueue.MORT_SUBTABLE_TYPE_REARRANGEMENT:
                        chainMetamorphosisTable.rootAddress[i] = BitmapDesigner.ClearBookmark(currentSession);
                        break;

                    case NodeQueue.MORT_SUBTABLE_TYPE_NONCONTEXTUAL:
                        chainMetamorphosisTable.rootAddress[i] = FunctionStream.ClearBookmark(currentSession);
                        break;

                    case NodeQueue.MORT_SUBTABLE_TYPE_INSERTION:
                        chainMetamorphosisTable.rootAddress[i] = DatabaseEventArgs.ClearBookmark(currentSession);
                        break;

                    case NodeQueue.MORT_SUBTABLE_TYPE_SPACE_ALTERNATE:
                        chainMetamorphosisTable.rootAddress[i] = QueueOptions.ClearBookmark(currentSession);
                        break;

                    case NodeQueue.MORT_SUBTABLE_TYPE_STYLE:
                        chainMetamorphosisTable.rootAddress[i] = ClientTree.ClearBookmark(currentSession, urlDisposed);
                        break;

                    case NodeQueue.MORT_SUBTABLE_TYPE_LINE_END:
                        chainMetamorphosisTable.rootAddress[i] = StreamDesigner.ClearBookmark(currentSession, urlDisposed);
                        break;

                    // Type 9 defers to IconStack, which reads its own header holding the real
                    // type. That type comes back in rawSubtableType and is not used here.
                    case NodeQueue.MORT_SUBTABLE_TYPE_RESERVED:
                        UInt16 rawSubtableType;
                        chainMetamorphosisTable.rootAddress[i] = IconStack.ClearBookmark(currentSession, urlDisposed, out rawSubtableType);
                        break;

                    // Types with no case leave the slot null.
                    default:
                        break;
                }
            }

            return chainMetamorphosisTable;
        }

        public override string ToString()
        {
            return AddinList.ToggleFile(90190);
        }
    }

    //'Mort' subtable types
    internal class NodeQueue
    {
        /// <summary>
        /// Type codes shared by StoreAttribute and IconStack to pick a subtable reader. Code 9
        /// makes StoreAttribute read a nested header through IconStack.
        /// </summary>
        internal const UInt16 MORT_SUBTABLE_TYPE_CONTEXTUAL = 1;
        internal const UInt16 MORT_SUBTABLE_TYPE_LIGATURE = 2;
        internal const UInt16 MORT_SUBTABLE_TYPE_REARRANGEMENT = 3;
        internal const UInt16 MORT_SUBTABLE_TYPE_NONCONTEXTUAL = 4;
        internal const UInt16 MORT_SUBTABLE_TYPE_INSERTION = 5;
        internal const UInt16 MORT_SUBTABLE_TYPE_SPACE_ALTERNATE = 6;
        internal const UInt16 MORT_SUBTABLE_TYPE_STYLE = 7;
        internal const UInt16 MORT_SUBTABLE_TYPE_LINE_END = 8;
        internal const UInt16 MORT_SUBTABLE_TYPE_RESERVED = 9;
    }

    /// <summary>
    /// Reads a counted list of XmlFileList entries. Every entry adds its nested offset to the
    /// position of the count word.
    /// </summary>
    internal class DeviceScope : OtfTable
    {
        internal static XmlFileList[] ClearBookmark(Stream currentSession)
        {
            XmlFileList[] newLookupTable = null;

            bool isValid = true;
            // The base is captured before the count is read, so it is the position of the count
            // word itself.
            UInt32 basePos = (uint)currentSession.Position;
            UInt16 nGroups = OtfTable.ListMethod(currentSession, ref isValid);
            newLookupTable = new XmlFileList[(int)nGroups];
            // Entries are read back to back. Each XmlFileList.ClearBookmark restores the position
            // after its nested read, so the next entry follows directly. A count of zero returns
            // an empty array.
            for (UInt16 i = 0; i < nGroups; i++)
            {
                newLookupTable[i] = XmlFileList.ClearBookmark(currentSession, basePos);
            }
            return newLookupTable;
        }
    }

    /// <summary>
    /// One substitution entry: a glyph word plus an optional nested DriveManager table.
    /// </summary>
    internal class XmlFileList : OtfTable
    {
        UInt16 fontCollection; //single glyph's new glyph idx
        DriveManager firstCaption;

        /// <summary>
        /// Reads two words. A non-zero second word is an offset, added to valuesDisposed, to a
        /// DriveManager table; for example, base 300 and offset 40 read the table at byte 340. A
        /// zero offset leaves firstCaption null.
        /// </summary>
        internal static XmlFileList ClearBookmark(Stream currentSession, UInt32 valuesDisposed)
        {
            XmlFileList lookupTableGlyphSubstitution = new XmlFileList();

            lookupTableGlyphSubstitution.fontCollection = OtfTable.ListMethod(currentSession, ref lookupTableGlyphSubstitution.isValid);
            UInt16 offsetToSubstLookupTable = OtfTable.ListMethod(currentSession, ref lookupTableGlyphSubstitution.isValid);
            if (offsetToSubstLookupTable != 0)
            {
                long tempPos = currentSession.Position;
                currentSession.Seek((int)valuesDisposed + offsetToSubstLookupTable, SeekOrigin.Begin);
                lookupTableGlyphSubstitution.firstCaption = DriveManager.ClearBookmark(currentSession);
                // Without this restore, DeviceScope's loop would read the next entry from inside
                // the nested table.
                currentSession.Position = tempPos; //restore
            }

            return lookupTableGlyphSubstitution;
        }
    }

    /// <summary>
    /// Type-4 reader. A six-word header carries four optional offsets, each followed to its own
    /// table; a zero offset leaves that field null.
    /// </summary>
    internal class FunctionStream : ControlContext
    {
        protected UInt16 containerID;
        private NetworkToken managerID;
        private NetworkToken optionsToken;
        private XmlFileList[] fontAvailable;
        /// <summary>
        /// Entry grid indexed [state][class]. It is built only when the entry-table offset is
        /// non-zero.
        /// </summary>
        private DriveManager[][] previousOutput;

        internal UInt16 ChangeDrive { get { return containerID; } set { containerID = value; } }

        /// <summary>
        /// All offsets count from origin, the position at entry. Header words come in order: first
        /// word, class table offset, state table offset, class count, substitution list offset,
        /// entry table offset.
        /// </summary>
        internal static FunctionStream ClearBookmark(Stream currentSession)
        {
            long origin = currentSession.Position;
            FunctionStream subtable = new FunctionStream();

            subtable.containerID = OtfTable.ListMethod(currentSession, ref subtable.isValid);
            UInt16 classTableOffset = OtfTable.ListMethod(currentSession, ref subtable.isValid);
            UInt16 stateArrayOffset = OtfTable.ListMethod(currentSession, ref subtable.isValid);
            UInt16 nClasses = OtfTable.ListMethod(currentSession, ref subtable.isValid);
            UInt16 substLookupTableOffset = OtfTable.ListMethod(currentSession, ref subtable.isValid);
            UInt16 entryTableOffset = OtfTable.ListMethod(currentSession, ref subtable.isValid);

            //
            // Read ClassTable
            //
            if (classTableOffset > 0)
            {
                // Each table is reached by an absolute seek from origin, so these blocks do not
                // depend on where the previous read stopped.
                long newPosition = currentSession.Seek(origin + classTableOffset, SeekOrigin.Begin);
                subtable.managerID = NetworkToken.ClearBookmark(currentSession);
            }

            //
            // Read StateTable
            //
            if (stateArrayOffset > 0)
            {
                long newPosition = currentSession.Seek(origin + stateArrayOffset, SeekOrigin.Begin);
                subtable.optionsToken = NetworkToken.ClearBookmark(currentSession);
            }

            //
            // Read SubstLookupTable
            //
            if (substLookupTableOffset > 0)
            {
                long newPosition = currentSession.Seek(origin + substLookupTableOffset, SeekOrigin.Begin);
                // The offsets inside DeviceScope count from this seek target, not from origin.
                subtable.fontAvailable = DeviceScope.ClearBookmark(currentSession);
            }

            //
            // Read EntryTable
            //
            if (entryTableOffset > 0)
            {
                long newPosition = currentSession.Seek(origin + entryTableOffset, SeekOrigin.Begin);

                // The entry table starts with a state count, followed by nStates × nClasses offset
                // words in row-major order.
                UInt16 nStates = OtfTable.ListMethod(currentSession, ref subtable.isValid);
                // For example, nStates 2 and nClasses 3 give 6 words, and cell [1][2] uses
                // offsetList[5].
                UInt16[] offsetList = new UInt16[(int)nStates * nClasses];
                OtfTable.PrintGroup(currentSession, offsetList, ref subtable.isValid);
                subtable.previousOutput = new DriveManager[nStates][];

                for (int i = 0; i < nStates; i++)
                {
                    subtable.previousOutput[i] = new DriveManager[(int)nClasses];
                    for (int j = 0; j < nClasses; j++)
                    {
                        if (offsetList[i * nClasses + j] != 0)
                        {
                            // Cell offsets count from the entry table start, so origin +
                            // entryTableOffset is added. A zero word leaves that cell null.
                            newPosition = currentSession.Seek(origin + entryTableOffset + (int)offsetList[i * nClasses + j], SeekOrigin.Begin);
                            subtable.previousOutput[i][j] = DriveManager.ClearBookmark(currentSession);
                        }
                    }
                }
            }

            return subtable;
        }

        public override string ToString()
        {
            return AddinList.ToggleFile(90229);
        }
    }

    /// <summary>
    /// Type-5 reader with the same six-word header as FunctionStream. Its entry table adds a level:
    /// a per-state offset list, each offset pointing at a block with its own entry count and an
    /// nEntries × nClasses offset grid.
    /// </summary>
    internal class DatabaseEventArgs : ControlContext
    {
        protected UInt16 containerID;
        private NetworkToken managerID;
        private NetworkToken pathCache;
        private XmlFileList[] fontAvailable;
        /// <summary>
        /// Indexed [state][entry][class]; cells with a zero offset stay null.
        /// </summary>
        private DriveManager[][][] variableID;

        internal UInt16 ChangeDrive { get { return containerID; } set { containerID = value; } }

        internal static DatabaseEventArgs ClearBookmark(Stream currentSession)
        {
            long origin = currentSession.Position;
            DatabaseEventArgs subtable = new DatabaseEventArgs();

            subtable.containerID = OtfTable.ListMethod(currentSession, ref subtable.isValid);
            UInt16 classTableOffset = OtfTable.ListMethod(currentSession, ref subtable.isValid);
            UInt16 stateArrayOffset = OtfTable.ListMethod(currentSession, ref subtable.isValid);
            UInt16 nClasses = OtfTable.ListMethod(currentSession, ref subtable.isValid);
            UInt16 substLookupTableOffset = OtfTable.ListMethod(currentSession, ref subtable.isValid);
            UInt16 entryTableOffset = OtfTable.ListMethod(currentSession, ref subtable.isValid);

            //
            // Read ClassTable
            //
            if (classTableOffset > 0)
            {
                long newPosition = currentSession.Seek(origin + classTableOffset, SeekOrigin.Begin);
                subtable.managerID = NetworkToken.ClearBookmark(currentSession);
            }

            //
            // Read StateTable
            //
            if (stateArrayOffset > 0)
            {
                long newPosition = currentSession.Seek(origin + stateArrayOffset, SeekOrigin.Begin);
                subtable.pathCache = NetworkToken.ClearBookmark(currentSession);
            }

            //
            // Read SubstLookupTable
            //
            if (substLookupTableOffset > 0)
            {
                long newPosition = currentSession.Seek(origin + substLookupTableOffset, SeekOrigin.Begin);
                subtable.fontAvailable = DeviceScope.ClearBookmark(currentSession);
            }

            //
            // Read EntryTable
            //
            if (entryTableOffset > 0)
            {
                long newPosition = currentSession.Seek(origin + entryTableOffset, SeekOrigin.Begin);

                UInt16 nStates = OtfTable.ListMethod(currentSession, ref subtable.isValid);
                // One offset per state, each counting from the entry table start.
                UInt16[] entryOffsets = new UInt16[(int)nStates];
                OtfTable.PrintGroup(currentSession, entryOffsets, ref subtable.isValid);
                subtable.variableID = new DriveManager[(int)nStates][][];

                for (int i = 0; i < nStates; i++)
                {
                    // The per-state block sits at origin + entryTableOffset + entryOffsets[i]; the
                    // count read next sizes that state's rows.
                    newPosition = currentSession.Seek(origin + entryTableOffset + entryOffsets[i], SeekOrigin.Begin);
                    //
                    // In MacOS X implements, nEntries is determined by the maximum of
                    // {current_state, mark_index, cur_index} of all the entries.
                    //
                    UInt16 nEntries = OtfTable.ListMethod(currentSession, ref subtable.isValid);
                    subtable.variableID[i] = new DriveManager[nEntries][];

                    // Row-major grid. For example, with nClasses 4, entry 2 and class 1 read
                    // subsriptOffsets[9].
                    UInt16[] subsriptOffsets = new UInt16[nEntries * nClasses];
                    OtfTable.PrintGroup(currentSession, subsriptOffsets, ref subtable.isValid);

                    for (int j = 0; j < nEntries; j++)
                    {
                        subtable.variableID[i][j] = new DriveManager[(int)nClasses];
                        for (int k = 0; k < nClasses; k++)
                        {
                            if (subsriptOffsets[j * nClasses + k] != 0)
                            {
                                // Cell offsets count from the per-state block, so all three bases
                                // are added together.
                                newPosition = currentSession.Seek(origin + entryTableOffset + entryOffsets[i] + (int)subsriptOffsets[j * nClasses + k], SeekOrigin.Begin);
                                subtable.variableID[i][j][k] = DriveManager.ClearBookmark(currentSession);
                            }
                        }
                    }
                }
            }

            return subtable;
        }

        public override string ToString()
        {
            return AddinList.ToggleFile(90312);
        }
    }

    /// <summary>
    /// Type-6 reader with the same layout as FunctionStream. Its fields hold the class table, the
    /// state table, the substitution list and the [state][class] entry grid, each read only when
    /// its offset is non-zero.
    /// </summary>
    internal class QueueOptions : ControlContext
    {
        protected UInt16 containerID;
        private NetworkToken currentSyncObject;
        private NetworkToken dataID;
        private XmlFileList[] managerAvailable;
        private DriveManager[][] nameMap;

        internal UInt16 ChangeDrive { get { return containerID; } set { containerID = value; } }

        internal static QueueOptions ClearBookmark(Stream currentSession)
        {
            long origin = currentSession.Position;
            QueueOptions subtable = new QueueOptions();

            subtable.containerID = OtfTable.ListMethod(currentSession, ref subtable.isValid);
            UInt16 classTableOffset = OtfTable.ListMethod(currentSession, ref subtable.isValid);
            UInt16 stateArrayOffset = OtfTable.ListMethod(currentSession, ref subtable.isValid);
            UInt16 nClasses = OtfTable.ListMethod(currentSession, ref subtable.isValid);
            UInt16 substLookupTableOffset = OtfTable.ListMethod(currentSession, ref subtable.isValid);
            UInt16 entryTableOffset = OtfTable.ListMethod(currentSession, ref subtable.isValid);

            //
            // Read ClassTable
            //
            if (classTableOffset > 0)
            {
                long newPosition = currentSession.Seek(origin + classTableOffset, SeekOrigin.Begin);
                subtable.currentSyncObject = NetworkToken.ClearBookmark(currentSession);
            }

            //
            // Read StateTable
            //
            if (stateArrayOffset > 0)
            {
                long newPosition = currentSession.Seek(origin + stateArrayOffset, SeekOrigin.Begin);
                subtable.dataID = NetworkToken.ClearBookmark(currentSession);
            }

            //
            // Read SubstLookupTable
            //
            if (substLookupTableOffset > 0)
            {
                long newPosition = currentSession.Seek(origin + substLookupTableOffset, SeekOrigin.Begin);
                subtable.managerAvailable = DeviceScope.ClearBookmark(currentSession);
            }

            //
            // Read EntryTable
            //
            if (entryTableOffset > 0)
            {
                long newPosition = currentSession.Seek(origin + entryTableOffset, SeekOrigin.Begin);

                UInt16 nStates = OtfTable.ListMethod(currentSession, ref subtable.isValid);
                UInt16[] offsetList = new UInt16[nStates * nClasses];
                OtfTable.PrintGroup(currentSession, offsetList, ref subtable.isValid);
                subtable.nameMap = new DriveManager[(int)nStates][];

                for (int i = 0; i < nStates; i++)
                {
                    subtable.nameMap[i] = new DriveManager[(int)nClasses];
                    for (int j = 0; j < nClasses; j++)
                    {
                        if (offsetList[i * nClasses + j] != 0)
                        {
                            // Cell offsets count from the entry table start. For example, origin
                            // 200, entryTableOffset 50 and cell offset 8 seek to byte 258.
                            newPosition = currentSession.Seek(origin + entryTableOffset + (int)offsetList[i * nClasses + j], SeekOrigin.Begin);
                            subtable.nameMap[i][j] = DriveManager.ClearBookmark(currentSession);
                        }
                    }
                }
            }

            return subtable;
        }

        public override string ToString()
        {
            return AddinList.ToggleFile(90403);
        }
    }

    /// <summary>
    /// Ligature-style reader that extends NodeSerializer and fills inherited fields. Its entry grid
    /// is read inline right after the header, before any seek.
    /// </summary>
    internal class VectorOptions : NodeSerializer
    {
        private PageSite filterInstance;
        private PageSite firstPath;
        private ConditionLayout[][] firstWrapper;

        internal VectorOptions()
        {
        }

        /// <summary>
        /// Header order: first word, class table offset, two insertion counts, two glyph-list
        /// offsets, then the state and class counts. The nStates × nClasses ConditionLayout entries
        /// follow directly after it.
        /// </summary>
        internal static VectorOptions ChangeAction(Stream currentSession)
        {
            long tablePos = currentSession.Position;
            VectorOptions subtable = new VectorOptions();

            subtable.containerID = OtfTable.ListMethod(currentSession, ref subtable.isValid);
            UInt16 classTableOffset = OtfTable.ListMethod(currentSession, ref subtable.isValid);
            // activeHandler and timerHandle are passed to every entry, so each entry holds a
            // BitmapType only where the matching count is non-zero.
            subtable.activeHandler = OtfTable.ListMethod(currentSession, ref subtable.isValid); //will specify nEntries     
            subtable.timerHandle = OtfTable.ListMethod(currentSession, ref subtable.isValid);
            UInt16 glyphTableOffset = OtfTable.ListMethod(currentSession, ref subtable.isValid);
            UInt16 newListOffset = OtfTable.ListMethod(currentSession, ref subtable.isValid);

            int nStates = OtfTable.ListMethod(currentSession, ref subtable.isValid);
            int nClasses = OtfTable.ListMethod(currentSession, ref subtable.isValid);

            // Entries are read one after another with no offsets, so their size, set by the flags
            // passed, decides where each next entry starts. The class table and glyph lists are
            // then reached by seeking from tablePos.
            subtable.firstWrapper = new ConditionLayout[nStates][];
            for (int i = 0; i < nStates; i++)
            {
                subtable.firstWrapper[i] = new ConditionLayout[nClasses];
                for (int j = 0; j < nClasses; j++)
                {
                    // false means the entries carry no addressMap word.
                    subtable.firstWrapper[i][j] = ConditionLayout.ClearBookmark(currentSession, false, subtable.activeHandler, subtable.timerHandle);
                }
            }

            //
            // Rerad Class Tabel
            //
            if (classTableOffset > 0)
            {
                long newPosition = currentSession.Seek(tablePos + classTableOffset, SeekOrigin.Begin);
                subtable.currentFont = NetworkToken.ClearBookmark(currentSession);
            }

            //
            // Read Reference Glyph Idx
            //
            if (glyphTableOffset > 0)
            {
                long newPosition = currentSession.Seek(tablePos + glyphTableOffset, SeekOrigin.Begin);
                subtable.filterInstance = PageSite.ClearBookmark(currentSession);
            }

            //
            // Read Insertion Glyph Idx
            //
            if (newListOffset > 0)
            {
                long newPosition = currentSession.Seek(tablePos + newListOffset, SeekOrigin.Begin);
                subtable.firstPath = PageSite.ClearBookmark(currentSession);
            }

            return subtable;
        }

        public override string ToString()
        {
            return AddinList.ToggleFile(90553);
        }
    }

    /// <summary>
    /// One state-machine entry whose parts are present only as the caller's flags say.
    /// </summary>
    internal class ConditionLayout : OtfTable
    {
        UInt16 addressMap;
        BitmapType categoryHeader;
        BitmapType propStore;

        /// <summary>
        /// Reads at most one word and two BitmapType headers, in fixed order: the mark index word
        /// if valuesDisposed is true, then one BitmapType if urlDisposed &gt; 0, then another if
        /// messageInitialized &gt; 0. With flags (false, 2, 0), only one BitmapType is read.
        /// </summary>
        internal static ConditionLayout ClearBookmark(
            Stream currentSession,
            bool valuesDisposed, //hasMarkIndex,
            UInt16 urlDisposed, //nMarkInsertGlyphs,
            UInt16 messageInitialized) //nCurInsertGlyphs)
        {
            ConditionLayout entry = new ConditionLayout();

            //
            // If has mark index, then all entries contain mark index item.
            //
            if (valuesDisposed == true)
            {
                entry.addressMap = OtfTable.ListMethod(currentSession, ref entry.isValid);
            }

            if (urlDisposed > 0)
            {
                entry.categoryHeader = BitmapType.ClearBookmark(currentSession);
            }

            if (messageInitialized > 0)
            {
                entry.propStore = BitmapType.ClearBookmark(currentSession);
            }

            return entry;
        }
    }

    /// <summary>
    /// Base for two marked-subtable formats. ClearBookmark peeks the first word, rewinds over it
    /// and dispatches.
    /// </summary>
    internal class ViewType : ControlContext
    {
        protected UInt16 containerID;
        protected UInt16 childCancel;
        protected NetworkToken currentFont; // all other subtable types have this offset

        internal UInt16 ChangeDrive { get { return containerID; } set { containerID = value; } }

        /// <summary>
        /// Format 1 goes to NetworkType.HidePlugin and 2 to AssistantResolver.ChangeAction. Other
        /// values, or a failed read, return null.
        /// </summary>
        internal static ViewType ClearBookmark(Stream currentSession)
        {
            long origin = currentSession.Position;
            ViewType markSubtable = null;

            bool isValid = true;
            UInt16 markSubtableType = OtfTable.ListMethod(currentSession, ref isValid);
            if (isValid)
            {
                //move back
                long newPosition = currentSession.Seek(-2, SeekOrigin.Current);

                switch (markSubtableType)
                {
                    case 1:
                        markSubtable = NetworkType.HidePlugin(currentSession);
                        break;

                    case 2:
                        markSubtable = AssistantResolver.ChangeAction(currentSession);
                        break;

                    default:
                        break;
                }
            }
            return markSubtable;
        }
    }

    /// <summary>
    /// Fixed header of four signed words followed by four unsigned words; only the signed ones are
    /// kept.
    /// </summary>
    internal class BitmapType : OtfTable
    {
        short addressSet; //lookupTable for current class
        short containerMap;
        short reasonID;
        short pathHeader;

        internal static BitmapType ClearBookmark(Stream currentSession)
        {
            BitmapType markTableSubtableHeader = new BitmapType();

            markTableSubtableHeader.addressSet = OtfTable.FindDirectory(currentSession, ref markTableSubtableHeader.isValid);
            markTableSubtableHeader.containerMap = OtfTable.FindDirectory(currentSession, ref markTableSubtableHeader.isValid);
            markTableSubtableHeader.reasonID = OtfTable.FindDirectory(currentSession, ref markTableSubtableHeader.isValid);
            markTableSubtableHeader.pathHeader = OtfTable.FindDirectory(currentSession, ref markTableSubtableHeader.isValid);
            
            // These four words are read only to move the stream past the header; their values are
            // not stored.
            UInt16 subtableType = OtfTable.ListMethod(currentSession, ref markTableSubtableHeader.isValid);
            UInt16 reserved = OtfTable.ListMethod(currentSession, ref markTableSubtableHeader.isValid);
            UInt16 subtableLength = OtfTable.ListMethod(currentSession, ref markTableSubtableHeader.isValid);
            UInt16 subtableCoverage = OtfTable.ListMethod(currentSession, ref markTableSubtableHeader.isValid);

            return markTableSubtableHeader;
        }
    }

    /// <summary>
    /// Uses the same peek, rewind and dispatch pattern as ClientTree, but with a DialogScope
    /// context. OutlineSet reads that context during substitution.
    /// </summary>
    internal class QueueSerializer : AssemblyService
    {
        protected UInt16 containerID;

        /// <summary>
        /// OutlineSet.ConnectMenu reads this through IncreaseServer to reach
        /// ChangeVector.CloseProcess, so it must be set before a ligature match is processed.
        /// </summary>
        DialogScope logToken;

        internal UInt16 ChangeDrive { get { return containerID; } set { containerID = value; } }

        internal DialogScope IncreaseServer { get { return logToken; } set { logToken = value; } }

        /// <summary>
        /// Format 1 goes to OutlineSet.HidePlugin, 2 to PaneContext.ChangeAction and 3 to
        /// OutlineSerializer.DisableAspect. Other values, or a failed read, return null.
        /// </summary>
        internal static QueueSerializer ClearBookmark(Stream currentSession, DialogScope valuesDisposed)
        {
            long origin = currentSession.Position;
            QueueSerializer markSubtable = null;

            bool isValid = true;
            UInt16 markSubtableType = OtfTable.ListMethod(currentSession, ref isValid);
            if (isValid)
            {
                //move back
                long newPosition = currentSession.Seek(-2, SeekOrigin.Current);

                switch (markSubtableType)
                {
                    case 1:
                        markSubtable = OutlineSet.HidePlugin(currentSession);
                        break;

                    case 2:
                        markSubtable = PaneContext.ChangeAction(currentSession);
                        break;

                    case 3:
                        markSubtable = OutlineSerializer.DisableAspect(currentSession);
                        break;

                    default:
                        markSubtable = null;
                        break;
                }
            }

            // The context is attached only when a subtable was created.
            if (markSubtable != null)
            {
                markSubtable.logToken = valuesDisposed;
            }

            return markSubtable;
        }

        public override string ToString()
        {
            return AddinList.ToggleFile(89624);
        }
    }
}
