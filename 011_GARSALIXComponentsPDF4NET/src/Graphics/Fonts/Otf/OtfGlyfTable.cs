/*
 * Represents a glyph data table as an uninterpreted byte copy. SortDevice copies the requested
 * number of bytes from the current stream position into tableData, and the two properties only
 * hold values that callers set.
 */
using System.IO;
using System.ComponentModel;

namespace GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class OtfGlyfTable : OtfTable
    {
        private uint gid;
        private ushort dataToken;

        internal OtfGlyfTable()
        {
            // get our truetype tag
            this.tag = 1735162214;
        }

        internal uint ExtractPciture { get { return gid; } set { gid = value; } }

        internal ushort RebuildRegistry { get { return dataToken; } set { dataToken = value; } }

        internal static OtfGlyfTable SortDevice(System.IO.Stream lastHandler, uint managerMap)
        {
            long startPos = lastHandler.Position;
            OtfGlyfTable outputSnapshot = new OtfGlyfTable();

            // Validity is only checked when a length is given: the table must fit between the
            // start position and the end of the stream. With a length of zero, tableData becomes
            // an empty array.
            if (managerMap > 0)
            {
                outputSnapshot.IsValid = (startPos + managerMap <= lastHandler.Length);
            }

            // copy the contents of the glyf table
            outputSnapshot.tableData = new byte[managerMap];
            int i3 = lastHandler.Read(outputSnapshot.tableData, 0, (int)managerMap);

            return outputSnapshot;
        }
    }
}
