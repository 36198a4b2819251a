using System;
using System.Collections.Generic;
using System.IO;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    #region [ OtfColrTable ]
    /// <summary>
    /// OpenType font colr table class.
    /// </summary>
    /// <description>
    /// "colr" (Color) table.
    /// Vector color glyph font.
    /// </description>
    internal class OtfColrTable : GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf.OtfTable
    {
        #region [ Fields ]
        /// <summary>
        /// The table version.
        /// </summary>
        private ushort version;

        /// <summary>
        /// The base glyph records, keyed by glyph ID.
        /// </summary>
        private Dictionary<ushort, ColrBaseGlyphRecord> baseGlyphRecords;

        /// <summary>
        /// List of the layer information objects.
        /// </summary>
        private ColrLayerRecord[] layerRecords;
        #endregion

        #region [ Constructors ]
        /// <summary>
        /// The dictionary is created here so that lookups by glyph ID work even when Read finds no
        /// base glyph records.
        /// </summary>
        internal OtfColrTable()
        {
            this.tag = Graphics.Fonts.Otf.OtfTableTag.Colr;
            this.baseGlyphRecords = new Dictionary<ushort, ColrBaseGlyphRecord>();
        }
        #endregion

        #region [ Properties ]

        /// <summary>
        /// Keyed by base glyph ID. A glyph without an entry has no color layers.
        /// </summary>
        internal Dictionary<ushort, ColrBaseGlyphRecord> CloneFunction
        {
            get { return this.baseGlyphRecords; }
        }

        /// <summary>
        /// Gets the list of the layer information.
        /// </summary>
        internal ColrLayerRecord[] OrderOptions
        {
            // Layers for a base glyph are the entries from firstLayerIndex through firstLayerIndex
            // + numLayers - 1. For example, index 10 with 3 layers gives entries 10, 11 and 12.
            get { return this.layerRecords; }
        }
        #endregion

        #region [ Methods ]
        /// <summary>
        /// Sets the colors table object from the stream.
        /// </summary>
        /// <param name="stream">The true type font stream object.</param>
        /// <param name="length">The seek byte counts.</param>
        /// <returns>The colors table object from the stream.</returns>
        internal static OtfColrTable Read(Stream stream, uint length)
        {
            long start = stream.Position;
            OtfColrTable table = new OtfColrTable();
            if (length > 0)
            {
                table.IsValid = ((start + length) <= stream.Length);
            }

            // The header fields must be read in file order: version, base glyph count, the two
            // 32-bit offsets, then the layer count.
            table.version = QuoteComponent(stream, ref table.isValid);
            ushort numBaseGlyphRecords = QuoteComponent(stream, ref table.isValid);
            uint baseGlyphRecordsOffset = SaveFunction(stream, ref table.isValid);
            uint layerRecordsOffset = SaveFunction(stream, ref table.isValid);
            ushort numLayerRecords = QuoteComponent(stream, ref table.isValid);

            // Both offsets are measured from the start of the COLR table, not from the start of
            // the stream, so start must be captured before any header read.
            long position = stream.Seek(start + baseGlyphRecordsOffset, SeekOrigin.Begin);

            for (int i = 0; i < numBaseGlyphRecords; i++)
            {
                // Records are passed a zero length, so no per-record bounds check is made. Each
                // base glyph record is three 16-bit values, 6 bytes in all.
                ColrBaseGlyphRecord record = ColrBaseGlyphRecord.Read(stream, 0);
                // If two records share a glyph ID, the later record replaces the earlier one.
                table.baseGlyphRecords[record.AttachAspect] = record;
            }

            // A layer count of zero gives an empty array, not null.
            table.layerRecords = new ColrLayerRecord[numLayerRecords];
            position = stream.Seek(start + layerRecordsOffset, SeekOrigin.Begin);
            for (int i = 0; i < numLayerRecords; i++)
            {
                // Each layer record is a glyph ID followed by a palette index, 4 bytes in all.
                table.layerRecords[i] = ColrLayerRecord.Read(stream, 0);
            }

            // The stream is left just past the last layer record, not at the end of the table.
            return table;
        }
        #endregion
    }
    #endregion

    #region [ ColrBaseGlyphRecord ]
    /// <summary>
    /// Base glyph record object class.
    /// </summary>
    internal class ColrBaseGlyphRecord : GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf.OtfTable
    {
        #region [ Fields ]
        /// <summary>
        /// Glyph ID of the base glyph.
        /// </summary>
        private ushort glyphId;

        /// <summary>
        /// Index(base 0 into BaseGlyphList).
        /// </summary>
        private ushort firstLayerIndex;

        /// <summary>
        /// Number of color layers associated with this glyph.
        /// </summary>
        private ushort numLayers;
        #endregion

        #region [ Constructors ]
        /// <summary>
        /// Shares the base table type so it can use the same stream readers and validity flag.
        /// </summary>
        internal ColrBaseGlyphRecord()
        { }
        #endregion

        #region [ Properties ]

        /// <summary>
        /// Gets the Glyph ID of the base glyph.
        /// </summary>
        internal ushort AttachAspect
        {
            get { return this.glyphId; }
        }

        /// <summary>
        /// Gets the index(base 0 into BaseGlyphList).
        /// </summary>
        internal ushort RebuildDevice
        {
            get { return this.firstLayerIndex; }
        }

        /// <summary>
        /// Gets the number of color layers associated with this glyph.
        /// </summary>
        internal ushort SelectPackage
        {
            get { return this.numLayers; }
        }
        #endregion

        #region [ Methods ]
        /// <summary>
        /// Sets the base glyph records object from the stream.
        /// </summary>
        /// <param name="stream">The true type font stream object.</param>
        /// <param name="length">The seek byte counts.</param>
        /// <returns>The base glyph records object from the stream.</returns>
        internal static ColrBaseGlyphRecord Read(Stream stream, uint length)
        {
            ColrBaseGlyphRecord record = new ColrBaseGlyphRecord();
            if (length > 0)
            {
                record.IsValid = ((stream.Position + length) <= stream.Length);
            }

            // Field order in the file is glyph ID, first layer index, then layer count.
            record.glyphId = QuoteComponent(stream, ref record.isValid);
            record.firstLayerIndex = QuoteComponent(stream, ref record.isValid);
            record.numLayers = QuoteComponent(stream, ref record.isValid);
            return record;
        }
        #endregion
    }
    #endregion

    #region [ ColrLayerRecord ]
    /// <summary>
    /// Layer record object class.
    /// </summary>
    internal class ColrLayerRecord : GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf.OtfTable
    {
        #region [ Fields ]
        /// <summary>
        /// Glyph ID of the glyph used for a given layer.
        /// </summary>
        private ushort glyphId;

        /// <summary>
        /// Index(base 0) into CPAL palette table.
        /// </summary>
        private ushort paletteIndex;
        #endregion

        #region [ Constructors ]
        internal ColrLayerRecord()
        { }
        #endregion

        #region [ Properties ]

        /// <summary>
        /// Gets the Glyph ID of the glyph used for agiven layer.
        /// </summary>
        internal ushort AttachAspect
        {
            get { return this.glyphId; }
        }
        /// <summary>
        /// Gets the index(base 0) into CPAL palette table.
        /// </summary>
        internal ushort DisconnectPartition
        {
            // Index into a palette from the CPAL table. This table does not resolve the color
            // itself.
            get { return this.paletteIndex; }
        }
        #endregion

        #region [ Methods ]
        /// <summary>
        /// Sets the layer records object from the stream.
        /// </summary>
        /// <param name="stream">The true type font stream object.</param>
        /// <param name="length">The seek byte counts.</param>
        /// <returns>The layer records object from the stream.</returns>
        internal static ColrLayerRecord Read(System.IO.Stream stream, uint length)
        {
            ColrLayerRecord layerRecord = new ColrLayerRecord();
            if (length > 0)
            {
                layerRecord.IsValid = ((stream.Position + length) <= stream.Length);
            }

            layerRecord.glyphId = QuoteComponent(stream, ref layerRecord.isValid);
            layerRecord.paletteIndex = QuoteComponent(stream, ref layerRecord.isValid);
            return layerRecord;
        }
        #endregion
    }
    #endregion
}
