using System.IO;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    #region [ OtfCpalTable ]
    /// <summary>
    /// OpenType font cpal table class.
    /// </summary>
    /// <description>
    /// "cpal" (Color Palette) table.
    /// Vector color glyph font.
    /// </description>
    internal class OtfCpalTable : GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf.OtfTable
    {
        #region [ Fields ]
        /// <summary>
        /// The table version.
        /// </summary>
        private ushort version;

        /// <summary>
        /// Number of palette entries in each palette.
        /// </summary>
        private ushort numPaletteEntries;

        /// <summary>
        /// List of the BGRA colors.
        /// </summary>
        private uint[] colorRecords;

        /// <summary>
        /// List of the color record indices.
        /// </summary>
        private ushort[] colorRecordIndices;
        #endregion

        #region [ Constructors ]
        internal OtfCpalTable()
        {
            this.tag = Graphics.Fonts.Otf.OtfTableTag.Cpal;
        }
        #endregion

        #region [ Properties ]

        /// <summary>
        /// Gets the list of the BGRA colors.
        /// </summary>
        internal uint[] ListControl
        {
            get { return this.colorRecords; }
        }
        #endregion

        #region [ Methods ]
        /// <summary>
        /// Sets the color palette table object from the stream.
        /// </summary>
        /// <param name="stream">The true type font stream object.</param>
        /// <param name="length">The seek byte counts.</param>
        /// <returns>The color palette table object from the stream.</returns>
        internal static OtfCpalTable Read(System.IO.Stream stream, uint length)
        {
            long start = stream.Position;
            OtfCpalTable table = new OtfCpalTable();
            if (length > 0)
            {
                table.IsValid = ((start + length) <= stream.Length);
            }

            table.version = QuoteComponent(stream, ref table.isValid);
            table.numPaletteEntries = QuoteComponent(stream, ref table.isValid);
            ushort numPalettes = QuoteComponent(stream, ref table.isValid);
            table.colorRecordIndices = new ushort[numPalettes];
            ushort numColorRecords = QuoteComponent(stream, ref table.isValid);

            table.colorRecords = new uint[numColorRecords];
            uint colorRecordsOffset = SaveFunction(stream, ref table.isValid);

            CheckClient(stream, table.colorRecordIndices, ref table.isValid);
            long position = stream.Seek(start + colorRecordsOffset, SeekOrigin.Begin);
            DisposeDialog(stream, table.colorRecords, ref table.isValid);
            return table;
        }

        /// <summary>
        /// Gets the BGRA color value.
        /// </summary>
        /// <param name="paletteIndex">The palette index value.</param>
        /// <param name="entryIndex">The entry index inside the palette.</param>
        /// <returns>The BGRA color value.</returns>
        internal uint RemoveQueue(int paletteIndex, int entryIndex)
        {
            int colorIndex = this.colorRecordIndices[paletteIndex] + entryIndex;
            return this.colorRecords[colorIndex];
        }
        #endregion
    }
    #endregion
}
