/*
 * Holds the horizontal header table of a font, read field by field from a stream, and converts its
 * metrics from font units to a 1000-unit em scale. SortDevice reads the fields in stored order and
 * takes the em size as a separate argument instead of reading it. Each scaled property multiplies
 * the stored value by 1000 and divides by that em size using integer division.
 */
using System.IO;
using System.ComponentModel;

namespace GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class OtfHheaTable : OtfTable
    {
        //  horizontal header table fixed data here
        private int unitsPerEm;
        private ushort majorMap;
        private ushort minorMap;
        private short ascender;              // Typographic ascent.
        private short descender;             // Typographic descent. 
        private short lineGap;               // Typographic line gap.
        private ushort advanceWidthMax;      // Maximum advance width value in 'hmtx' table.
        
        private short grantValue;
        private short forceValue;
        private short pathList;
        private short rootCategory;
        private short queryAvailable;
        private short outputDisposed;
        private short rootFilter;
        private short fontAvailable;
        private short reservedValue;
        private short spareValue;
        private short metricFormat;
        private ushort parentVersion;

        /// <summary>
        /// The em size given here is the divisor of every scaled property, so a value of zero makes
        /// each of them throw DivideByZeroException.
        /// </summary>
        internal OtfHheaTable(int unitsPerEm)
        {
            this.tag = 1751672161;         //hhea
            this.unitsPerEm = unitsPerEm;
        }

        internal ushort PrintDatabase { get { return majorMap; } set { majorMap = value; } }

        internal ushort RemoveForm { get { return minorMap; } set { minorMap = value; } }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public short Ascender { get { return ascender; } set { ascender = value; } }

        /// <summary>
        /// Example: an Ascender of 1854 with 2048 units per em gives 1854000 / 2048 = 905, with the
        /// fraction dropped.
        /// </summary>
        internal int RemovePartition { get { return (Ascender * 1000) / unitsPerEm; } }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public short Descender { get { return descender; } set { descender = value; } }

        /// <summary>
        /// Integer division truncates toward zero, so a negative value rounds up. For example, -434
        /// with 2048 units per em gives -434000 / 2048 = -211, not -212.
        /// </summary>
        internal int ViewDatabase { get { return (Descender * 1000) / unitsPerEm; } }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public short LineGap { get { return lineGap; } set { lineGap = value; } }

        internal int SplitAddin { get { return (LineGap * 1000) / unitsPerEm; } }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public ushort AdvanceWidthMax { get { return advanceWidthMax; } set { advanceWidthMax = value; } }

        /// <summary>
        /// The ushort is widened to int before scaling. Even the largest value, 65535 * 1000, still
        /// fits in an int.
        /// </summary>
        internal int AddToolbar { get { return ((int)AdvanceWidthMax * 1000) / unitsPerEm; } }

        internal short GenerateAssembly { get { return grantValue; } set { grantValue = value; } }

        /// <summary>
        /// Applies the same 1000-unit scaling as RemovePartition to the raw value behind
        /// GenerateAssembly.
        /// </summary>
        internal int EnableResource
        {
            get
            {
                return (grantValue * 1000) / unitsPerEm;
            }
        }

        internal short EnablePackage { get { return forceValue; } set { forceValue = value; } }

        /// <summary>
        /// Scales the value behind EnablePackage in the same way as the other derived metrics.
        /// </summary>
        internal int ClearReference
        {
            get
            {
                return (forceValue * 1000) / unitsPerEm;
            }
        }

        internal short NavigateComponent { get { return pathList; } set { pathList = value; } }

        /// <summary>
        /// Scales the value behind NavigateComponent. The remaining short fields have no scaled
        /// form.
        /// </summary>
        internal int FreeForm
        {
            get
            {
                return (pathList * 1000) / unitsPerEm;
            }
        }

        internal short PublishAssembly { get { return rootCategory; } set { rootCategory = value; } }

        internal short ExtractMenu { get { return queryAvailable; } set { queryAvailable = value; } }

        internal short DisposeStub { get { return outputDisposed; } set { outputDisposed = value; } }

        internal short AddNetwork { get { return rootFilter; } set { rootFilter = value; } }

        internal short DisconnectServer { get { return fontAvailable; } set { fontAvailable = value; } }

        internal short ResolveTreeNode { get { return reservedValue; } set { reservedValue = value; } }

        internal short CheckGroup { get { return spareValue; } set { spareValue = value; } }

        internal short EnableEmulator { get { return metricFormat; } set { metricFormat = value; } }

        internal ushort AddDevice { get { return parentVersion; } set { parentVersion = value; } }

        internal static OtfHheaTable SortDevice(System.IO.Stream lastHandler, uint managerMap, int messageCount)
        {
            long startPos = lastHandler.Position;
            // The messageCount argument becomes the em size used by all scaled properties.
            OtfHheaTable outputSnapshot = new OtfHheaTable(messageCount);

            // The bounds check only runs for a non-zero length. With zero, IsValid keeps the value
            // it has after construction.
            if (managerMap > 0)
            {
                outputSnapshot.IsValid = (startPos + managerMap <= lastHandler.Length);
            }

            // Each reader continues from the current stream position and shares the isValid flag
            // by reference. These calls must therefore stay in stored order: moving or dropping
            // one shifts every later field.
            outputSnapshot.majorMap = OtfTable.LoadResource(lastHandler, ref outputSnapshot.isValid);
            outputSnapshot.minorMap = OtfTable.LoadResource(lastHandler, ref outputSnapshot.isValid);
            outputSnapshot.ascender = OtfTable.SplitClient(lastHandler, ref outputSnapshot.isValid);         //   these fields need, use for caculate the ascent.
            outputSnapshot.descender = OtfTable.SplitClient(lastHandler, ref outputSnapshot.isValid);            //  these fields need, use for caculate the desent.
            outputSnapshot.lineGap = OtfTable.SplitClient(lastHandler, ref outputSnapshot.isValid);        //   these fields need, use for caculate the lineGap    
            outputSnapshot.advanceWidthMax = OtfTable.LoadResource(lastHandler, ref outputSnapshot.isValid);    //  these fields need, use for caculate the AdvanceWidthMax
            outputSnapshot.grantValue = OtfTable.SplitClient(lastHandler, ref outputSnapshot.isValid);
            outputSnapshot.forceValue = OtfTable.SplitClient(lastHandler, ref outputSnapshot.isValid);
            outputSnapshot.pathList = OtfTable.SplitClient(lastHandler, ref outputSnapshot.isValid);
            outputSnapshot.rootCategory = OtfTable.SplitClient(lastHandler, ref outputSnapshot.isValid);
            outputSnapshot.queryAvailable = OtfTable.SplitClient(lastHandler, ref outputSnapshot.isValid);
            outputSnapshot.outputDisposed = OtfTable.SplitClient(lastHandler, ref outputSnapshot.isValid);
            outputSnapshot.rootFilter = OtfTable.SplitClient(lastHandler, ref outputSnapshot.isValid);
            outputSnapshot.fontAvailable = OtfTable.SplitClient(lastHandler, ref outputSnapshot.isValid);
            outputSnapshot.reservedValue = OtfTable.SplitClient(lastHandler, ref outputSnapshot.isValid);
            outputSnapshot.spareValue = OtfTable.SplitClient(lastHandler, ref outputSnapshot.isValid);
            outputSnapshot.metricFormat = OtfTable.SplitClient(lastHandler, ref outputSnapshot.isValid);

            // This is the last field read. The stream is left just after it, and nothing here
            // seeks back to startPos.
            outputSnapshot.parentVersion = OtfTable.LoadResource(lastHandler, ref outputSnapshot.isValid);

            return outputSnapshot;
        }
    }
}
