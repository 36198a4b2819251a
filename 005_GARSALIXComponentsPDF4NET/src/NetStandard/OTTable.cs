/*
 * Reads the lookup data of an OpenType glyph positioning (GPOS) table from a stream into a tree of
 * subtable objects. GposLookupTable.Read dispatches each subtable offset, by the lookup's type, to
 * a static Read for that kind; the Extension type adds one hop through a 32-bit offset and then
 * dispatches again. Most readers note the stream position where their subtable starts and reach
 * coverage, anchor and value tables by seeking to that start plus an offset; a zero offset leaves
 * the field null. Counts read from the stream are checked against the bytes left: on overflow the
 * count becomes zero and the shared isValid flag is cleared, so damaged data yields empty arrays
 * instead of huge allocations. A reader leaves the stream wherever its last nested read ended,
 * which is why GposLookupTable seeks before every subtable.
 */
using System;
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    /// <summary>
    /// http://partners.adobe.com/public/developer/opentype/index_lookup.html#7.4
    /// </summary>
    internal class ContextFormat3 : ContextSubtable
    {
        /// <summary>
        /// firstFilter is index-aligned with the offsets read in ReadFormat; a zero offset leaves
        /// its slot null.
        /// </summary>
        private ToolboxStack[]  firstFilter;        //Coverage tables for the input positions
        private ushort[] uriInstance;               //Sequence index / lookup index pairs

        internal ContextFormat3()
            : base()
        {
        }

        /// <summary>
        /// Reads a format 3 context subtable from the current position: three two-byte header
        /// fields (format, position count, record count), the coverage offsets, two ushorts per
        /// record, and finally each coverage table by seeking. Offsets are relative to streamStart,
        /// so the stream must sit on the subtable's first byte when this is called.
        /// </summary>
        internal static ContextFormat3 ReadFormat(Stream activeManager)
        {
            long streamStart = activeManager.Position;

            ContextFormat3 newLookupSubtable = new ContextFormat3();

            newLookupSubtable.userDataHandle = OtfTable.QuoteComponent(activeManager, ref newLookupSubtable.isValid);
            ushort substitutionPos = OtfTable.QuoteComponent(activeManager, ref newLookupSubtable.isValid);
            ushort codeCount = OtfTable.QuoteComponent(activeManager, ref newLookupSubtable.isValid);
            // Both arrays follow the header back to back, so the bound is position count times 2
            // plus record count times 4 bytes; for 3 positions and 2 records that is 6 + 8 = 14
            // bytes. The long casts keep the products from overflowing.
            if ((long)substitutionPos * 2 + (long)codeCount * 4 > activeManager.Length - activeManager.Position)
            {
                // Both counts drop to zero, so the arrays below are empty and the loop reads
                // nothing, while isValid marks the subtable as damaged.
                newLookupSubtable.isValid = false;
                substitutionPos = 0;
                codeCount = 0;
            }
            ushort[] substArray = new ushort[substitutionPos];
            OtfTable.CheckClient(activeManager, substArray, ref newLookupSubtable.isValid);
            newLookupSubtable.firstFilter = new ToolboxStack[substitutionPos];
            // Two ushorts per record, so a record count of 2 gives a four-slot array.
            newLookupSubtable.uriInstance = new ushort[codeCount*2];
            OtfTable.CheckClient(activeManager, newLookupSubtable.uriInstance, ref newLookupSubtable.isValid);
            // Coverage tables are read only after both arrays, because each Seek moves the stream
            // away from the arrays.
            for (int i = 0; i < substArray.Length; i++)
            {
                if (substArray[i] > 0)
                {
                    long lRead = activeManager.Seek(streamStart + substArray[i], SeekOrigin.Begin);
                    newLookupSubtable.firstFilter[i] = ToolboxStack.Read(activeManager);                    
                }
            }

            return newLookupSubtable; 
        }

        public override string LookupName()
        {
            return "Context lookup - format 3";
        }
    }

    /// <summary>
    /// Cursive attachment positioning subtable...        
    /// </summary>
    /// <remarks>
    /// http://partners.adobe.com/public/developer/opentype/index_lookup.html#7.8
    /// http://partners.adobe.com/public/developer/opentype/index_lookup.html#anchor
    /// </remarks>
    internal class CursiveAttachmentSubtable : ActivatorToken
    {        
        protected ushort userDataHandle;                  //Subtable format
        protected ToolboxStack propStorePosition;                  //Coverage table
        /// <summary>
        /// syncObjectCount is flat with two anchor slots per entry, so entry i uses slots 2i and
        /// 2i+1; a zero offset leaves its slot null.
        /// </summary>
        protected PackageSerializer[] syncObjectCount;

        public CursiveAttachmentSubtable()
            : base()
        {
        }

        internal ushort EditControl
        {
            get { return userDataHandle; }
            set { userDataHandle = value; }
        }

        /// <summary>
        /// Reads a cursive attachment subtable from the current position: format, coverage offset
        /// and entry count, then two two-byte anchor offsets per entry. Coverage and anchors are
        /// reached by seeking from baseOffset, so at return the stream is past the last table read,
        /// not past the header.
        /// </summary>
        internal static CursiveAttachmentSubtable Read(Stream activeManager)
        {
            long baseOffset = activeManager.Position;
            CursiveAttachmentSubtable result = new CursiveAttachmentSubtable();

            result.userDataHandle = OtfTable.QuoteComponent(activeManager, ref result.isValid);
            ushort injectHandler = OtfTable.QuoteComponent(activeManager, ref result.isValid);
            ushort subLevel = OtfTable.QuoteComponent(activeManager, ref result.isValid);
            // Each entry takes two ushorts, four bytes; with 5 entries, 20 bytes must remain after
            // the header, otherwise the count drops to zero and isValid is cleared.
            if ((long)subLevel * 4 > activeManager.Length - activeManager.Position)
            {
                result.isValid = false;
                subLevel = 0;
            }
            result.syncObjectCount = new PackageSerializer[subLevel*2];
            ushort[] markArray = new ushort[subLevel*2];
            OtfTable.CheckClient(activeManager, markArray, ref result.isValid);

            // The coverage is read after the offset array, so the seek doesn't break the
            // sequential read of the offsets.
            if (injectHandler > 0)
            {
                long lRead = activeManager.Seek(baseOffset + injectHandler, SeekOrigin.Begin);
                result.propStorePosition = ToolboxStack.Read(activeManager);
            }

            // Walks all subLevel*2 offsets; 5 entries give 10 slots, each anchor reached from the
            // subtable start.
            for (int i = 0; i < markArray.Length; i++)
            {
                if (markArray[i] != 0)
                {
                    long lRead = activeManager.Seek(baseOffset + markArray[i], SeekOrigin.Begin);
                    result.syncObjectCount[i] = PackageSerializer.Read(activeManager);
                }
            }

            return result;
        }

        public virtual string LookupName()
        {
            return "Cursive attachment lookup - format 1";
        }
    }

    internal class ExtensionPositioningSubtable : LookupSubtable
    {

        public ExtensionPositioningSubtable()
            : base()
        {
        }


        /// <summary>
        /// Reads an extension positioning subtable: a skipped format field, the wrapped lookup type
        /// (handed back through currentHandler) and a 32-bit offset from this subtable's start to
        /// the wrapped subtable. It seeks there and dispatches on the type as GposLookupTable.Read
        /// does, so the result is the wrapped subtable, not an ExtensionPositioningSubtable. A type
        /// with no case, including Extension itself, returns null.
        /// </summary>
        internal static ActivatorToken Read(Stream activeManager, OtfGposTable parentSyncObject, out ushort currentHandler)
        {
            long baseOffset = activeManager.Position;
            bool resultValid = true;

            // The first field's value is not kept; reading it only moves the stream past it.
            OtfTable.QuoteComponent(activeManager, ref resultValid);
            currentHandler = OtfTable.QuoteComponent(activeManager, ref resultValid);
            // A 32-bit offset lets the wrapped subtable lie farther away than a two-byte offset
            // can reach.
            uint offset = OtfTable.SaveFunction(activeManager, ref resultValid);
            activeManager.Seek(baseOffset + offset, SeekOrigin.Begin);

            switch (currentHandler)
            {
                case GposLookupType.Single:
                    return SingleAdjustmentSubtable.Read(activeManager);

                case GposLookupType.Pair:
                    return PairAdjustmentSubtable.Read(activeManager);

                case GposLookupType.Cursive:
                    return CursiveAttachmentSubtable.Read(activeManager);

                case GposLookupType.MarkToBase:
                    return MarkToBaseAttachmentSubtable.Read(activeManager);

                case GposLookupType.MarkToLigature:
                    return MarkToLigatureAttachmentSubtable.Read(activeManager);

                case GposLookupType.MarkToMark:
                    return MarkToMarkAttachmentSubtable.Read(activeManager);

                case GposLookupType.Context:
                    // Context and chaining context readers get the parent GPOS table passed
                    // through from the caller.
                    return ContextSubtable.Read(activeManager, parentSyncObject);

                case GposLookupType.ChainingContext:
                    return ChainingContextSubtable.Read(activeManager, parentSyncObject);

                default:
                    return null;
            }
        }

        public virtual string LookupName()
        {
            return "Extension positioning lookup";
        }
    }

    /// <summary>
    /// Common base for every positioning subtable kind, so one array in GposLookupTable can hold
    /// results of any format; it adds nothing to OtfTable.
    /// </summary>
    internal class ActivatorToken : OtfTable
    {
        public ActivatorToken()
        {
        }
    }

    internal class GposLookupTable : DeploymentEventArgs
    {
        /// <summary>
        /// One entry per subtable offset of the lookup; a slot stays null for a type with no case
        /// or when a reader returns null.
        /// </summary>
        private ActivatorToken[] sessionHandle;

        internal GposLookupTable()
            : base()
        {
        }

        internal ActivatorToken[] HideMethod
        {
            get { return sessionHandle; }
        }

        /// <summary>
        /// Reads one lookup table starting at the current position. A positive parentSyncObject is
        /// treated as a byte count: the table is valid only if its start plus that count fits in
        /// the stream, e.g. start 100, count 50 and stream length 140 gives false. After
        /// DeleteControl runs on the stream, the loop uses lockInitialized as subtable offsets from
        /// streamStart and filterToken as the lookup type.
        /// </summary>
        internal static GposLookupTable Read(Stream activeManager, int parentSyncObject, OtfGposTable currentHandler)
        {            
            long streamStart = activeManager.Position;
            GposLookupTable lookupTable = new GposLookupTable();

            if (parentSyncObject > 0)
            {
                lookupTable.IsValid = (streamStart + parentSyncObject <= activeManager.Length);
            }

            DeploymentEventArgs.DeleteControl(lookupTable, activeManager);

            // The result array is sized from lockInitialized, so an empty offset list gives an
            // empty array.
            lookupTable.sessionHandle = new ActivatorToken[lookupTable.lockInitialized.Length];
            for (int i = 0; i < lookupTable.lockInitialized.Length; i++)            
            {
                // Seeks before each subtable because the previous reader leaves the stream
                // wherever its last nested table ended.
                long lRead = activeManager.Seek(streamStart + lookupTable.lockInitialized[i], SeekOrigin.Begin);
                // The type is the same on every pass, so all subtables of one lookup go through
                // the same reader.
                ushort type = lookupTable.filterToken;
                switch (type)
                {
                    case GposLookupType.Single:                        
                        lookupTable.sessionHandle[i] = SingleAdjustmentSubtable.Read(activeManager);
                        break;

                    case GposLookupType.Pair:                        
                        lookupTable.sessionHandle[i] = PairAdjustmentSubtable.Read(activeManager);
                        break;

                    case GposLookupType.Cursive:
                        lookupTable.sessionHandle[i] = CursiveAttachmentSubtable.Read(activeManager);
                        break;

                    case GposLookupType.MarkToBase:                        
                        lookupTable.sessionHandle[i] = MarkToBaseAttachmentSubtable.Read(activeManager);
                        break;

                    case GposLookupType.MarkToLigature:                        
                        lookupTable.sessionHandle[i] = MarkToLigatureAttachmentSubtable.Read(activeManager);
                        break;

                    case GposLookupType.MarkToMark:                        
                        lookupTable.sessionHandle[i] = MarkToMarkAttachmentSubtable.Read(activeManager);
                        break;

                    case GposLookupType.Context:                        
                        lookupTable.sessionHandle[i] = ContextSubtable.Read(activeManager, currentHandler);
                        break;

                    case GposLookupType.ChainingContext:                        
                        lookupTable.sessionHandle[i] = ChainingContextSubtable.Read(activeManager, currentHandler);
                        break;

                    // The wrapped subtable's type comes back in temp and is not kept; the stored
                    // object is the wrapped subtable itself.
                    case GposLookupType.Extension:
                        {
                            ushort temp;
                            lookupTable.sessionHandle[i] = ExtensionPositioningSubtable.Read(activeManager, currentHandler, out temp);
                        }
                        break;
                }
            }

            return lookupTable;
        }

        public virtual string LookupName()
        {
            return "Unknown lookup type";
        }
    }

    /// <summary>
    /// Numeric codes of the positioning lookup types, matched against filterToken and the extension
    /// type field; any other value matches no case and yields null.
    /// </summary>
    internal class GposLookupType
    {
        internal const ushort Single = 1;
        internal const ushort Pair = 2;
        internal const ushort Cursive = 3;
        internal const ushort MarkToBase = 4;
        internal const ushort MarkToLigature = 5;
        internal const ushort MarkToMark = 6;
        internal const ushort Context = 7;
        internal const ushort ChainingContext = 8;
        internal const ushort Extension = 9;

        public GposLookupType()
        {
        }
    }

    internal class PackageService : OtfTable
    {
        public PackageService()
            : base()
        {
        }

        /// <summary>
        /// Reads an anchor-offset array: a count, then two ushorts per entry, each pair read by
        /// SymbolOptions.Read. startAt is the position of the count field and every entry's anchor
        /// offset is added to it: an array at 200 with an offset of 10 has its anchor at 210.
        /// </summary>
        internal static SymbolOptions[] Read(Stream activeManager)
        {
            SymbolOptions[] anchorResult = null;            
            bool resultValid = true;
            uint startAt = (uint)activeManager.Position;

            ushort count = OtfTable.QuoteComponent(activeManager, ref resultValid);
            // Each entry takes 4 bytes, so 8 entries need 32 bytes after the count; otherwise no
            // entries are read.
            if ((long)count * 4 > activeManager.Length - activeManager.Position)
            {
                resultValid = false;
                count = 0;
            }
            anchorResult = new SymbolOptions[count];
            // Entries are read one after another; each SymbolOptions.Read returns the stream to
            // just after its own fields, so the next entry starts in the right place.
            for (ushort i = 0; i < count; i++)
            {
                anchorResult[i] = SymbolOptions.Read(activeManager, startAt);                
            }

            return anchorResult;
        }
    }

    internal class SymbolOptions : OtfTable
    {
        /// <summary>
        /// rootValues holds the entry's first field; lineToken holds the anchor reached through the
        /// second field, or null when that offset is zero.
        /// </summary>
        private ushort rootValues;
        private PackageSerializer lineToken;

        public SymbolOptions()
            : base()
        {
        }

        /// <summary>
        /// parentSyncObject is the start of the enclosing array; the entry's offset is added to it,
        /// not to the entry's own position.
        /// </summary>
        internal static SymbolOptions Read(Stream activeManager, uint parentSyncObject)
        {
            SymbolOptions result = new SymbolOptions();            

            result.rootValues = OtfTable.QuoteComponent(activeManager, ref result.isValid);
            ushort pos = OtfTable.QuoteComponent(activeManager, ref result.isValid);
            
            if (pos != 0)
            {
                // The position is saved so that, after reading the anchor elsewhere, the stream
                // returns to the next entry; without restoring it, PackageService.Read would read
                // the following entry from inside the anchor data.
                long current = activeManager.Position;

                long lRead = activeManager.Seek(parentSyncObject + pos, SeekOrigin.Begin);
                result.lineToken = PackageSerializer.Read(activeManager);
                activeManager.Position = current;
            }

            return result;
        }
    }

    /// <summary>
    /// http://partners.adobe.com/public/developer/opentype/index_lookup.html#7.9
    /// </summary>
    internal class MarkToBaseAttachmentSubtable : ActivatorToken
    {        
        /// <summary>
        /// messageMap and outputEnabled come from the first and second coverage offsets, uriID from
        /// PackageService, and timerToken is a grid indexed [row][class]; each stays null when its
        /// offset is zero.
        /// </summary>
        protected ushort userDataHandle;
        private ToolboxStack messageMap;
        private ToolboxStack outputEnabled;
        private SymbolOptions[] uriID;
        private PackageSerializer[][] timerToken;

        public MarkToBaseAttachmentSubtable()
            : base()
        {
        }

        internal ushort EditControl
        {
            get { return userDataHandle; }
            set { userDataHandle = value; }
        }

        /// <summary>
        /// Reads a mark-to-base subtable from the current position. Six two-byte header fields come
        /// first; the four offsets among them are relative to baseOffset, and each table is read by
        /// seeking, in header order.
        /// </summary>
        internal static MarkToBaseAttachmentSubtable Read(Stream activeManager)
        {
            long baseOffset = activeManager.Position;
            MarkToBaseAttachmentSubtable result = new MarkToBaseAttachmentSubtable();

            result.userDataHandle = OtfTable.QuoteComponent(activeManager, ref result.isValid);
            ushort markCoverageOffset = OtfTable.QuoteComponent(activeManager, ref result.isValid);
            ushort baseCoverOffset = OtfTable.QuoteComponent(activeManager, ref result.isValid);            
            // classCount sets the width of every row of the grid read at the end; zero gives empty
            // rows.
            ushort classCount = OtfTable.QuoteComponent(activeManager, ref result.isValid);
            ushort markArrayOffset = OtfTable.QuoteComponent(activeManager, ref result.isValid);
            ushort baseArrayOffset = OtfTable.QuoteComponent(activeManager, ref result.isValid);

            if (markCoverageOffset > 0)
            {
                long lRead = activeManager.Seek(baseOffset + markCoverageOffset, SeekOrigin.Begin);
                result.messageMap = ToolboxStack.Read(activeManager);
            }

            if (baseCoverOffset > 0)
            {
                long lRead = activeManager.Seek(baseOffset + baseCoverOffset, SeekOrigin.Begin);
                result.outputEnabled = ToolboxStack.Read(activeManager);
            }

            if (markArrayOffset > 0)
            {
                long lRead = activeManager.Seek(baseOffset + markArrayOffset, SeekOrigin.Begin);                
                result.uriID = PackageService.Read(activeManager);
            }

            if (baseArrayOffset > 0)
            {
                long lRead = activeManager.Seek(baseOffset + baseArrayOffset, SeekOrigin.Begin);
                ushort baseCount = OtfTable.QuoteComponent(activeManager, ref result.isValid);
                // The grid holds baseCount rows of classCount two-byte offsets; 10 rows and 3
                // classes need 60 bytes after the count field, otherwise baseCount drops to zero
                // and no rows are built.
                if ((long)baseCount * classCount * 2 > activeManager.Length - activeManager.Position)
                {
                    result.isValid = false;
                    baseCount = 0;
                }
                // Offsets are stored flat in row order, so row i, class j sits at i*classCount+j;
                // with 3 classes, row 1 class 2 is slot 5.
                ushort[] sublevel = new ushort[baseCount * classCount];
                OtfTable.CheckClient(activeManager, sublevel, ref result.isValid);
                result.timerToken = new PackageSerializer[baseCount][];
                for (int i = 0; i < baseCount; i++)
                {
                    result.timerToken[i] = new PackageSerializer[classCount];
                    for (int j = 0; j < classCount; j++)
                    {
                        // A zero offset means no anchor for that row and class and leaves the slot
                        // null.
                        if (sublevel[i * classCount + j] != 0)
                        {
                            // Offsets in the grid count from the start of their array, baseOffset
                            // + baseArrayOffset, not from the subtable start.
                            long lRead2 = activeManager.Seek(baseOffset + baseArrayOffset + sublevel[i * classCount + j], SeekOrigin.Begin);
                            result.timerToken[i][j] = PackageSerializer.Read(activeManager);
                        }
                    }
                }
            }

            return result;
        }

        public virtual string LookupName()
        {
            return "Mark-to-Base attachment lookup - format 1";
        }
    }

    internal class MarkToLigatureAttachmentSubtable : ActivatorToken
    {
        protected ushort userDataHandle;
        private ToolboxStack messageMap;
        /// <summary>
        /// activeQuery comes from the second coverage offset; filterDisposed is indexed
        /// [ligature][component][class], each level sized from a count read from the stream.
        /// </summary>
        private ToolboxStack activeQuery;
        private SymbolOptions[] uriID;
        //some members are an array of anchor tables refering to each ligature component, this arrayvaries per component separately
        private PackageSerializer[][][] filterDisposed;

        public MarkToLigatureAttachmentSubtable()
            : base()
        {
        }

        internal ushort EditControl
        {
            get { return userDataHandle; }
            set { userDataHandle = value; }
        }

        /// <summary>
        /// Reads a mark-to-ligature subtable from the current position. The header matches the
        /// mark-to-base one, but the last offset leads to a list of per-ligature tables, each
        /// holding its own component-by-class grid of anchor offsets.
        /// </summary>
        internal static MarkToLigatureAttachmentSubtable Read(Stream activeManager)
        {
            long baseOffset = activeManager.Position;
            MarkToLigatureAttachmentSubtable result = new MarkToLigatureAttachmentSubtable();

            result.userDataHandle = OtfTable.QuoteComponent(activeManager, ref result.isValid);
            ushort markCoverageOffset = OtfTable.QuoteComponent(activeManager, ref result.isValid);
            ushort ligatureCoverOffset = OtfTable.QuoteComponent(activeManager, ref result.isValid);
            ushort classCount = OtfTable.QuoteComponent(activeManager, ref result.isValid);
            ushort markArrayOffset = OtfTable.QuoteComponent(activeManager, ref result.isValid);
            ushort ligatureArrayOffset = OtfTable.QuoteComponent(activeManager, ref result.isValid);
            
            if (markCoverageOffset > 0)
            {
                long lRead = activeManager.Seek(baseOffset + markCoverageOffset, SeekOrigin.Begin);
                result.messageMap = ToolboxStack.Read(activeManager);
            }

            if (ligatureCoverOffset > 0)
            {
                long lRead = activeManager.Seek(baseOffset + ligatureCoverOffset, SeekOrigin.Begin);
                result.activeQuery = ToolboxStack.Read(activeManager);
            }

            if (markArrayOffset > 0)
            {
                long lRead = activeManager.Seek(baseOffset + markArrayOffset, SeekOrigin.Begin);                
                result.uriID = PackageService.Read(activeManager);
            }

            if (ligatureArrayOffset > 0)
            {
                long lRead = activeManager.Seek(baseOffset + ligatureArrayOffset, SeekOrigin.Begin);
                ushort ligatureCount = OtfTable.QuoteComponent(activeManager, ref result.isValid);
                // Only the ligature offset list is checked here, two bytes per ligature; each grid
                // gets its own check inside the loop.
                if ((long)ligatureCount * 2 > activeManager.Length - activeManager.Position)
                {
                    result.isValid = false;
                    ligatureCount = 0;
                }
                ushort[] ligatureOffset = new ushort[ligatureCount];
                OtfTable.CheckClient(activeManager, ligatureOffset, ref result.isValid);
                result.filterDisposed = new PackageSerializer[ligatureCount][][];
                for (int i = 0; i < ligatureCount; i++)
                {
                    // Each ligature table sits at the ligature array start, baseOffset +
                    // ligatureArrayOffset, plus its own offset; its first field is the component
                    // count.
                    long lRead2 = activeManager.Seek(baseOffset + ligatureArrayOffset + ligatureOffset[i], SeekOrigin.Begin);
                    ushort componentCount = OtfTable.QuoteComponent(activeManager, ref result.isValid);
                    // A grid of componentCount by classCount two-byte offsets follows; 4
                    // components and 2 classes need 16 bytes. On failure only this ligature gets
                    // no components and isValid is cleared; later ligatures are still read.
                    if ((long)componentCount * classCount * 2 > activeManager.Length - activeManager.Position)
                    {
                        result.isValid = false;
                        componentCount = 0;
                    }
                    result.filterDisposed[i] = new PackageSerializer[componentCount][];
                    // Offsets are flat in component order: component j, class k is at
                    // j*classCount+k, so with 2 classes component 3 class 1 is slot 7.
                    ushort[] sublevel = new ushort[componentCount * classCount];
                    OtfTable.CheckClient(activeManager, sublevel, ref result.isValid);
                    for (int j = 0; j < componentCount; j++)
                    {
                        result.filterDisposed[i][j] = new PackageSerializer[classCount];
                        for (int k = 0; k < classCount; k++)
                        {
                            if (sublevel[j * classCount + k] != 0)
                            {
                                // Anchors count from the start of their own ligature table, so
                                // three offsets are added to baseOffset.
                                long lRead3 = activeManager.Seek(baseOffset + ligatureArrayOffset + ligatureOffset[i] + sublevel[j * classCount + k], SeekOrigin.Begin);
                                result.filterDisposed[i][j][k] = PackageSerializer.Read(activeManager);
                            }    
                        }
                    }
                }
            }

            return result;
        }

        public virtual string LookupName()
        {
            return "Mark-to-Ligature attachment lookup - format 1";
        }
    }

    internal class MarkToMarkAttachmentSubtable : ActivatorToken
    {
        protected ushort userDataHandle;
        /// <summary>
        /// currentSession and managerCollection come from the first and second coverage offsets,
        /// timerCache from PackageService, and activeLog is a grid indexed [entry][class] built
        /// from the second array.
        /// </summary>
        private ToolboxStack currentSession;
        private ToolboxStack managerCollection;
        private SymbolOptions[] timerCache;
        private PackageSerializer[][] activeLog;

        public MarkToMarkAttachmentSubtable()
            : base()
        {
        }

        internal ushort EditControl
        {
            get { return userDataHandle; }
            set { userDataHandle = value; }
        }

        /// <summary>
        /// Reads a mark-to-mark subtable from the current position, with the same six-field header
        /// and order of reads as the mark-to-base reader; the second array is a grid of anchor
        /// offsets relative to its own start.
        /// </summary>
        internal static MarkToMarkAttachmentSubtable Read(Stream activeManager)
        {
            long baseOffset = activeManager.Position;
            MarkToMarkAttachmentSubtable result = new MarkToMarkAttachmentSubtable();

            result.userDataHandle = OtfTable.QuoteComponent(activeManager, ref result.isValid);
            ushort markCoverageOffset = OtfTable.QuoteComponent(activeManager, ref result.isValid);
            ushort mark2CoverOffset = OtfTable.QuoteComponent(activeManager, ref result.isValid);
            ushort classCount = OtfTable.QuoteComponent(activeManager, ref result.isValid);
            ushort mark1ArrayOffset = OtfTable.QuoteComponent(activeManager, ref result.isValid);
            ushort mark2ArrayOffset = OtfTable.QuoteComponent(activeManager, ref result.isValid);

            if (markCoverageOffset > 0)
            {
                long lRead = activeManager.Seek(baseOffset + markCoverageOffset, SeekOrigin.Begin);
                result.currentSession = ToolboxStack.Read(activeManager);
            }

            if (mark2CoverOffset > 0)
            {
                long lRead = activeManager.Seek(baseOffset + mark2CoverOffset, SeekOrigin.Begin);
                result.managerCollection = ToolboxStack.Read(activeManager);
            }

            if (mark1ArrayOffset > 0)
            {
                long lRead = activeManager.Seek(baseOffset + mark1ArrayOffset, SeekOrigin.Begin);                
                result.timerCache = PackageService.Read(activeManager);
            }

            if (mark2ArrayOffset > 0)
            {
                long lRead = activeManager.Seek(baseOffset + mark2ArrayOffset, SeekOrigin.Begin);
                ushort mark2Count = OtfTable.QuoteComponent(activeManager, ref result.isValid);
                // Needs mark2Count*classCount*2 bytes after the count: 6 entries with 4 classes
                // need 48 bytes; on failure no rows are built.
                if ((long)mark2Count * classCount * 2 > activeManager.Length - activeManager.Position)
                {
                    result.isValid = false;
                    mark2Count = 0;
                }
                // Stored flat in row order: entry i, class j is at i*classCount+j.
                ushort[] sublevel = new ushort[mark2Count * classCount];
                OtfTable.CheckClient(activeManager, sublevel, ref result.isValid);
                result.activeLog = new PackageSerializer[mark2Count][];
                for (int i = 0; i < mark2Count; i++)
                {
                    result.activeLog[i] = new PackageSerializer[classCount];
                    for (int j = 0; j < classCount; j++)
                    {
                        if (sublevel[i * classCount + j] != 0)
                        {
                            // Each anchor offset counts from baseOffset + mark2ArrayOffset.
                            long lRead2 = activeManager.Seek(baseOffset + mark2ArrayOffset + sublevel[i * classCount + j], SeekOrigin.Begin);
                            result.activeLog[i][j] = PackageSerializer.Read(activeManager);
                        }
                    }
                }
            }

            return result;
        }

        public virtual string LookupName()
        {
            return "Mark-to-Mark attachment lookup - format 1";
        }
    }

    /// <summary>
    /// Base class for the pair adjustment positioning subtables; reads the format and creates the matching subtable...    
    /// </summary>
    internal class PairAdjustmentSubtable : ActivatorToken
    {
        protected ushort userDataHandle;                  //Subtable format
        protected ushort namesCache;        //Value format for the first glyph
        protected ushort urlHandle;        //Value format for the second glyph
        /// <summary>
        /// propStorePosition holds the coverage table set by the format readers; it stays null when
        /// their coverage offset is zero.
        /// </summary>
        protected ToolboxStack propStorePosition;                

        public PairAdjustmentSubtable()
            : base()
        {
        }

        internal ushort EditControl
        {
            get { return userDataHandle; }
            set { userDataHandle = value; }
        }

        /// <summary>
        /// Peeks at the format field and hands the stream to the matching format reader; a format
        /// other than 1 or 2, or a failed read of the field, returns null.
        /// </summary>
        internal static PairAdjustmentSubtable Read(Stream activeManager)
        {
            long baseOffset = activeManager.Position;
            PairAdjustmentSubtable result = null;
            bool formatValid = true;

            ushort format = OtfTable.QuoteComponent(activeManager, ref formatValid);
            if (formatValid)
            {
                // Steps back over the two-byte format so the format reader starts at the
                // subtable's first byte; its offsets are relative to that position, and it reads
                // the format again itself.
                long lRead = activeManager.Seek(-2, SeekOrigin.Current);
                switch (format)
                {
                    case 1: //FORMAT 1
                        result = PairAdjustmentFormat1.ReadFormat(activeManager);
                        break;

                    case 2: //FORMAT 2
                        result = PairAdjustmentFormat2.ReadFormat(activeManager);
                        break;

                    default:
                        break;
                }
            }

            return result;
        }
    }

    /// <summary>
    /// http://partners.adobe.com/public/developer/opentype/index_lookup.html#6.2.2
    /// </summary>
    internal class PairAdjustmentFormat1 : PairAdjustmentSubtable
    {
        /// <summary>
        /// nextUserData holds one array of pair records per pair set, in the order of the offsets
        /// after the header.
        /// </summary>
        private PairValueRecord[][] nextUserData; 

        internal PairAdjustmentFormat1()
            : base()
        {
        }

        /// <summary>
        /// Reads a pair positioning subtable in format 1: the pair sets reached through the offsets
        /// after the header, then the coverage table.
        /// </summary>
        internal static PairAdjustmentFormat1 ReadFormat(Stream activeManager)
        {
            long streamStart = activeManager.Position;
            PairAdjustmentFormat1 lookupSubtable = new PairAdjustmentFormat1();
          
            lookupSubtable.userDataHandle = OtfTable.QuoteComponent(activeManager, ref lookupSubtable.isValid);
            ushort substitutionPos = OtfTable.QuoteComponent(activeManager, ref lookupSubtable.isValid);
            
            lookupSubtable.namesCache = OtfTable.QuoteComponent(activeManager, ref lookupSubtable.isValid);
            lookupSubtable.urlHandle = OtfTable.QuoteComponent(activeManager, ref lookupSubtable.isValid);
            ushort rulesCount = OtfTable.QuoteComponent(activeManager, ref lookupSubtable.isValid);
            // Each pair record is a two-byte second glyph plus a 16-byte value record per nonzero
            // value format: both formats set gives 2 + 16 + 16 = 34 bytes, only the first gives
            // 18. Only zero and nonzero are told apart; the bits of a format don't change the
            // size.
            int recordSize = 2 + (lookupSubtable.namesCache != 0 ? 16 : 0) + (lookupSubtable.urlHandle != 0 ? 16 : 0);
            // The pair set offsets follow the header, so the bound is checked against the two
            // bytes each offset takes; each set is then reached by seeking to its offset.
            if ((long)rulesCount * 2 > activeManager.Length - activeManager.Position)
            {
                lookupSubtable.isValid = false;
                rulesCount = 0;
            }
            ushort[] pairSetOffsets = new ushort[rulesCount];
            OtfTable.CheckClient(activeManager, pairSetOffsets, ref lookupSubtable.isValid);

            lookupSubtable.nextUserData = new PairValueRecord[rulesCount][];
            for (int i = 0; i < rulesCount; i++)
            {
                // Pair sets are found from the subtable start; the first field of each is its
                // record count.
                long lSet = activeManager.Seek(streamStart + pairSetOffsets[i], SeekOrigin.Begin);
                ushort count = OtfTable.QuoteComponent(activeManager, ref lookupSubtable.isValid);
                // With 34-byte records, 10 records need 340 bytes after the count; otherwise this
                // set is left empty and isValid is cleared.
                if ((long)count * recordSize > activeManager.Length - activeManager.Position)
                {
                    lookupSubtable.isValid = false;
                    count = 0;
                }
                lookupSubtable.nextUserData[i] = new PairValueRecord[count];
                for (int j = 0; j < count; j++)
                {
                    // true makes PairValueRecord.Read read the second-glyph field before the value
                    // records.
                    lookupSubtable.nextUserData[i][j] = PairValueRecord.Read(activeManager, true, lookupSubtable.namesCache, lookupSubtable.urlHandle);
                }
            }            

            // The coverage table is read last, after all pair sets.
            if (substitutionPos > 0)
            {
                long lRead = activeManager.Seek(streamStart + substitutionPos, SeekOrigin.Begin);                
                lookupSubtable.propStorePosition = ToolboxStack.Read(activeManager);
            }

            return lookupSubtable;
        }

        public virtual string LookupName()
        {
            return "Pair adjustment lookup - format 1";
        }
    }

    /// <summary>
    /// http://partners.adobe.com/public/developer/opentype/index_lookup.html#6.2.2
    /// </summary>
    internal class PairAdjustmentFormat2 : PairAdjustmentSubtable
    {
        /// <summary>
        /// versionInstance and categoryHeader are the ControlLayout tables read from the third and
        /// fourth header offsets; previousWrapper is the record grid indexed [row][column].
        /// </summary>
        private ControlLayout versionInstance;
        private ControlLayout categoryHeader;
        private PairValueRecord[][] previousWrapper;        

        internal PairAdjustmentFormat2()
            : base()
        {
        }

        /// <summary>
        /// Reads a format 2 pair subtable from the current position: eight two-byte header fields,
        /// then a grid of records stored right after them, then, by seeking from streamStart, the
        /// coverage and the two ControlLayout tables.
        /// </summary>
        internal static PairAdjustmentFormat2 ReadFormat(Stream activeManager)
        {
            long streamStart = activeManager.Position;
            PairAdjustmentFormat2 lookupSubtable = new PairAdjustmentFormat2();
           
            lookupSubtable.userDataHandle = OtfTable.QuoteComponent(activeManager, ref lookupSubtable.isValid);
            ushort substitutionPos = OtfTable.QuoteComponent(activeManager, ref lookupSubtable.isValid);

            lookupSubtable.namesCache = OtfTable.QuoteComponent(activeManager, ref lookupSubtable.isValid);
            lookupSubtable.urlHandle = OtfTable.QuoteComponent(activeManager, ref lookupSubtable.isValid);

            ushort valFmtA = OtfTable.QuoteComponent(activeManager, ref lookupSubtable.isValid);
            ushort valFmtB = OtfTable.QuoteComponent(activeManager, ref lookupSubtable.isValid);
            ushort classmmtA = OtfTable.QuoteComponent(activeManager, ref lookupSubtable.isValid);
            ushort classCount = OtfTable.QuoteComponent(activeManager, ref lookupSubtable.isValid);
            // Grid records have no glyph field, so each is 16 bytes per nonzero value format; both
            // set gives 32 bytes.
            int recordSize = (lookupSubtable.namesCache != 0 ? 16 : 0) + (lookupSubtable.urlHandle != 0 ? 16 : 0);
            // The grid has classmmtA rows of classCount records: 4 rows and 3 columns of 32-byte
            // records need 384 bytes. Zeroing the row count alone already leaves the grid empty.
            if ((long)classmmtA * classCount * recordSize > activeManager.Length - activeManager.Position)
            {
                lookupSubtable.isValid = false;
                classmmtA = 0;
            }

            lookupSubtable.previousWrapper = new PairValueRecord[classmmtA][];
            for (int i = 0; i < classmmtA; i++)
            {                
                lookupSubtable.previousWrapper[i] = new PairValueRecord[classCount];
                for (int j = 0; j < classCount; j++)
                {
                    // Records are read in row order straight from the stream, with false so no
                    // glyph field is read first.
                    lookupSubtable.previousWrapper[i][j] = PairValueRecord.Read(activeManager, false, lookupSubtable.namesCache, lookupSubtable.urlHandle);
                }
            }

            // Tables reached by offset are read only after the grid, since seeking earlier would
            // lose the grid's sequential position.
            if (substitutionPos > 0)
            {
                long lRead = activeManager.Seek(streamStart + substitutionPos, SeekOrigin.Begin);                
                lookupSubtable.propStorePosition = ToolboxStack.Read(activeManager);
            }

            if (valFmtA > 0)
            {
                long lRead = activeManager.Seek(streamStart + valFmtA, SeekOrigin.Begin);
                lookupSubtable.versionInstance = ControlLayout.Read(activeManager);                
            }

            if (valFmtB > 0)
            {
                long lRead = activeManager.Seek(streamStart + valFmtB, SeekOrigin.Begin);
                lookupSubtable.categoryHeader = ControlLayout.Read(activeManager);                
            }

            return lookupSubtable;
        }

        public virtual string LookupName()
        {
            return "Pair adjustment lookup - format 2";
        }
    }

    /// <summary>
    /// General class for pair value records and Class2Record...
    /// </summary>
    internal class PairValueRecord : OtfTable
    {
        private ushort timerCount;     //second glyph, only in pair value records
        /// <summary>
        /// variable and pathCollection are the value records for the first and second glyph; each
        /// stays null when its format is zero.
        /// </summary>
        private BitmapLayout variable;
        private BitmapLayout pathCollection;
       
        public PairValueRecord()
            : base()
        {}

        /// <summary>
        /// parentSyncObject chooses whether a leading two-byte glyph field is read (pair sets) or
        /// not (grid records); currentHandler and variableInstance are the two value formats, and
        /// each nonzero one means a BitmapLayout record follows. Fields are read in order, so the
        /// stream ends just past the record.
        /// </summary>
        internal static PairValueRecord Read(Stream activeManager, bool parentSyncObject, ushort currentHandler, ushort variableInstance)
        {            
            PairValueRecord lookupSubtable = new PairValueRecord();

            if (parentSyncObject == true)
            {
                lookupSubtable.timerCount = OtfTable.QuoteComponent(activeManager, ref lookupSubtable.isValid);
            }

            if (currentHandler != 0)
            {
                lookupSubtable.variable = BitmapLayout.Read(activeManager);
            }

            if (variableInstance != 0)
            {
                lookupSubtable.pathCollection = BitmapLayout.Read(activeManager);                
            }

            return lookupSubtable;
        }
    }

    /// <summary>
    /// Base class for the single adjustment positioning subtables; reads the format and creates the matching subtable...    
    /// </summary>
    internal class SingleAdjustmentSubtable : ActivatorToken
    {
        protected ushort userDataHandle;                  //Subtable format
        protected ushort captionToken;        //Value format
        /// <summary>
        /// propStorePosition holds the coverage table, set by the format readers when their
        /// coverage offset is nonzero.
        /// </summary>
        protected ToolboxStack propStorePosition;                

        public SingleAdjustmentSubtable()
            : base()
        {
        }

        internal ushort EditControl
        {
            get { return userDataHandle; }
            set { userDataHandle = value; }
        }

        /// <summary>
        /// Same dispatch as PairAdjustmentSubtable.Read: reads the format, steps back two bytes and
        /// calls the format 1 or 2 reader; any other format gives null.
        /// </summary>
        internal static SingleAdjustmentSubtable Read(Stream activeManager)
        {
            long baseOffset = activeManager.Position;
            SingleAdjustmentSubtable result = null;
            bool formatValid = true;

            ushort format = OtfTable.QuoteComponent(activeManager, ref formatValid);
            if (formatValid)
            {
                long lRead = activeManager.Seek(-2, SeekOrigin.Current);
                switch (format)
                {
                    case 1: //FORMAT 1
                        result = SingleAdjustmentFormat1.ReadFormat(activeManager);
                        break;

                    case 2: //FORMAT 2
                        result = SingleAdjustmentFormat2.ReadFormat(activeManager);
                        break;

                    default:
                        break;
                }
            }

            return result;
        }
    }

    /// <summary>
    /// http://partners.adobe.com/public/developer/opentype/index_lookup.html#6.2.1
    /// </summary>
    internal class SingleAdjustmentFormat1 : SingleAdjustmentSubtable
    {
        /// <summary>
        /// cancelCache is one value record shared by all glyphs of the subtable.
        /// </summary>
        private BitmapLayout cancelCache; 

        internal SingleAdjustmentFormat1()
            : base()
        {
        }

        /// <summary>
        /// Reads format 1: format, coverage offset and value format, then one BitmapLayout right
        /// after them, then the coverage by seeking from streamStart. The value record is read
        /// whatever the value format is.
        /// </summary>
        internal static SingleAdjustmentFormat1 ReadFormat(Stream activeManager)
        {
            long streamStart = activeManager.Position;
            SingleAdjustmentFormat1 lookupSubtable = new SingleAdjustmentFormat1();
          
            lookupSubtable.userDataHandle = OtfTable.QuoteComponent(activeManager, ref lookupSubtable.isValid);
            ushort substitutionPos = OtfTable.QuoteComponent(activeManager, ref lookupSubtable.isValid);
            lookupSubtable.captionToken = OtfTable.QuoteComponent(activeManager, ref lookupSubtable.isValid);
            lookupSubtable.cancelCache = BitmapLayout.Read(activeManager);
            
            if (substitutionPos > 0)
            {
                long lRead = activeManager.Seek(streamStart + substitutionPos, SeekOrigin.Begin);                
                lookupSubtable.propStorePosition = ToolboxStack.Read(activeManager);
            }

        return lookupSubtable;
        }

        public virtual string LookupName()
        {
            return "Single adjustment lookup - format 1";
        }
    }

    /// <summary>
    /// http://partners.adobe.com/public/developer/opentype/index_lookup.html#6.2.1
    /// </summary>
    internal class SingleAdjustmentFormat2 : SingleAdjustmentSubtable
    {
        /// <summary>
        /// lineCache holds one value record per index, in stream order.
        /// </summary>
        private BitmapLayout[] lineCache; 

        internal SingleAdjustmentFormat2()
            : base()
        {
        }

        /// <summary>
        /// Reads format 2: format, coverage offset, value format and a record count, then that many
        /// BitmapLayout records, then the coverage by seeking from streamStart.
        /// </summary>
        internal static SingleAdjustmentFormat2 ReadFormat(Stream activeManager)
        {
            long streamStart = activeManager.Position;
            SingleAdjustmentFormat2 lookupSubtable = new SingleAdjustmentFormat2();
           
            lookupSubtable.userDataHandle = OtfTable.QuoteComponent(activeManager, ref lookupSubtable.isValid);
            ushort substitutionPos = OtfTable.QuoteComponent(activeManager, ref lookupSubtable.isValid);
            lookupSubtable.captionToken = OtfTable.QuoteComponent(activeManager, ref lookupSubtable.isValid);
            ushort codeCount = OtfTable.QuoteComponent(activeManager, ref lookupSubtable.isValid);
            // Each record is counted as 16 bytes, so 12 records need 192 bytes after the header;
            // otherwise none are read and isValid is cleared.
            if ((long)codeCount * 16 > activeManager.Length - activeManager.Position)
            {
                lookupSubtable.isValid = false;
                codeCount = 0;
            }
            
            lookupSubtable.lineCache = new BitmapLayout[codeCount];
            for (int i = 0; i < codeCount; i++)
            {
                lookupSubtable.lineCache[i] = BitmapLayout.Read(activeManager);
            }

            if (substitutionPos > 0)
            {
                long lRead = activeManager.Seek(streamStart + substitutionPos, SeekOrigin.Begin);                
                lookupSubtable.propStorePosition = ToolboxStack.Read(activeManager);
            }

            return lookupSubtable;
        }

        public virtual string LookupName()
        {
            return "Single adjustment lookup - format 2";
        }
    }

    /// <summary>
    /// table with value...
    /// </summary>
    internal class BitmapLayout : OtfTable
    {
        /// <summary>
        /// The four signed fields of the value record; the four unsigned fields after them are read
        /// and dropped.
        /// </summary>
        private short syncObjectAvailable;
        private short sessionMap;
        private short uriLength;
        private short dataDisposed;
        
        public BitmapLayout()
            : base()
        {
        }

        /// <summary>
        /// Reads a value record of fixed layout: four signed fields kept, then four unsigned fields
        /// read only to move the stream past them. The 16 bytes per record counted in callers'
        /// bound checks rest on this layout, and no read here depends on a value format.
        /// </summary>
        internal static BitmapLayout Read(Stream activeManager)
        {
            BitmapLayout result = new BitmapLayout();

            result.syncObjectAvailable = OtfTable.QuoteView(activeManager, ref result.isValid);
            result.sessionMap = OtfTable.QuoteView(activeManager, ref result.isValid);
            result.uriLength = OtfTable.QuoteView(activeManager, ref result.isValid);
            result.dataDisposed = OtfTable.QuoteView(activeManager, ref result.isValid);
            
            // These reads keep the stream lined up on the next record even though their values
            // aren't stored.
            ushort dummy = OtfTable.QuoteComponent(activeManager, ref result.isValid);
            dummy = OtfTable.QuoteComponent(activeManager, ref result.isValid);
            dummy = OtfTable.QuoteComponent(activeManager, ref result.isValid);
            dummy = OtfTable.QuoteComponent(activeManager, ref result.isValid);

            return result;
        }
    }
}
