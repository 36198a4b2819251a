using System.IO;
using System.ComponentModel;

namespace GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class OtfHmtxTable : OtfTable
    {
        //hmtxTable fixed data here
        private ushort[] lockEnabled;                   // width for each glyph, scaled to 1000 units per em.
        private ushort[] generatorInitialized;             // advance width for each glyph in font units.

        //the number of elements in the hMetrics 
        //array is found in the numOfLongHorMetrics field in the preceding 'hhea' table. 

        internal OtfHmtxTable()
        {
            this.tag = 1752003704;        //hmtx
        }

        internal ushort[] CheckOptions
        {
            get { return lockEnabled; }
            set { lockEnabled = value; }
        }

        internal ushort[] ListNetwork
        {
            get { return generatorInitialized; }
            set { generatorInitialized = value; }
        }

        /// <summary>
        /// messageCount is the number of entries to read, and managerPosition is the units-per-em
        /// divisor.
        /// </summary>
        internal static OtfHmtxTable SortDevice(System.IO.Stream lastHandler, uint managerMap, int messageCount, int managerPosition)
        {
            long startPos = lastHandler.Position;
            OtfHmtxTable outputSnapshot = new OtfHmtxTable();

            if (managerMap > 0)
            {
                outputSnapshot.IsValid = (startPos + managerMap <= lastHandler.Length);
            }

            outputSnapshot.lockEnabled = new ushort[messageCount];
            outputSnapshot.generatorInitialized = new ushort[messageCount];

            // Each entry is 4 bytes: an unsigned advance width, then a signed value that is read
            // and discarded to keep the position aligned.
            for (int i1 = 0; i1 < messageCount; i1++)
            {
                outputSnapshot.generatorInitialized[i1] = OtfTable.LoadResource(lastHandler, ref outputSnapshot.isValid);
                // Rounds to the nearest unit: 1229 * 1000 / 2048 = 600.1, plus 0.5, truncates to
                // 600.
                outputSnapshot.lockEnabled[i1] = (ushort)((double)(outputSnapshot.generatorInitialized[i1] * 1000) /
                    managerPosition + 0.5);
                OtfTable.SplitClient(lastHandler, ref outputSnapshot.isValid);
            }
            return outputSnapshot;
        }
    }
}
