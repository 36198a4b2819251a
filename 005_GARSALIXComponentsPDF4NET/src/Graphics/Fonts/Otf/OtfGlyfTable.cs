using System.ComponentModel;
using System.IO;

namespace GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf
{
    #region [ OtfGlyfTable ]
    /// <summary>
    /// OpenType font glyf table class.
    /// </summary>
    /// <description>
    /// "glyf" (Glyf data) table.
    /// </description>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class OtfGlyfTable : OtfTable
    {
        #region [ Fields ]
        /// <summary>
        /// Local offset of the glyph data in the font file.
        /// </summary>
         uint offset;
        /// <summary>
        /// The size of the glyph data in bytes.
        /// </summary>
         ushort size;
        #endregion

        #region [ Constructors ]
        /// <summary>
        /// Read fills only tableData; the offset and size fields stay at zero until they are set
        /// through their properties.
        /// </summary>
        internal OtfGlyfTable()
        {
            this.tag = OtfTableTag.Glyf;
        }
        #endregion

        #region [ Properties ]
        internal uint RemoveFile
        {
            get { return this.offset; }
            set { this.offset = value; }
        }

        internal ushort ExitForm
        {
            get { return this.size; }
            set { this.size = value; }
        }

        #endregion

        #region [ Methods ]
        /// <summary>
        /// Sets the OTF glyph table object from the stream.
        /// </summary>
        /// <param name="stream">The true type font stream object.</param>
        /// <param name="length">The seek byte counts.</param>
        /// <returns>The OTF glyph table object from the stream.</returns>
        internal static OtfGlyfTable Read(System.IO.Stream stream, uint length)
        {
            long start = stream.Position;
            OtfGlyfTable table = new OtfGlyfTable();
            // A zero length skips the bounds check, so the validity flag keeps whatever value the
            // base class starts it with.
            if (length > 0)
            {
                table.IsValid = ((start + length) <= stream.Length);
            }

            // The whole table is copied into memory. A length above int.MaxValue turns negative
            // under the cast, and the allocation throws.
            table.tableData = new byte[(int)length];
            stream.Read(table.tableData, 0, (int)length);
            return table;
        }
        #endregion
    }
    #endregion
}
