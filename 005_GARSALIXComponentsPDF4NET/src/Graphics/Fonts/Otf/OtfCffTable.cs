/*
 * Holds a CFF table as an opaque block of bytes. Read sets the table tag through the constructor
 * and checks that a nonzero declared length fits in the stream. It then copies length bytes,
 * starting at the current stream position, into tableData.
 */
using System.ComponentModel;
using System.IO;

namespace GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf
{
    /// <summary>
    /// Exposes the CFF table of the otf font file.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class OtfCffTable : OtfTable
    {
        internal OtfCffTable()
        {
            tag = OtfTableTag.Cff;
        }

        internal static OtfCffTable Read(Stream stream,
            uint length
        )
        {
            var start = stream.Position;
            var table = new OtfCffTable();
            if (length > 0)
            {
                table.IsValid = start + length <=
                                stream.Length;
            }

            table.tableData =
                new byte[(int) length];
            stream.Read(table.tableData, 0,
                (int) length);

            return table;
        }
    }
}
