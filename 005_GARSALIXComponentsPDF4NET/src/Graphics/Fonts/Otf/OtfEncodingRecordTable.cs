/*
 * Describes one cmap encoding record: its platform and encoding ids, the offset of its subtable
 * and a code-to-glyph dictionary. It also holds the format and language value once
 * OtfCmapTable.Read has visited the subtable. Read takes only the fixed record fields and derives
 * Encoding from the id pair through FreeMenu. OtfCmapTable.Read fills the rest through the
 * internal properties.
 */
using GARSALIX.Components.PDF4NET.Core.Encodings;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;

namespace GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf
{
    /// <summary>
    /// Exposes the encoding table information of the opentype fonts cmap table.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class
        OtfEncodingRecordTable : OtfTable
    {
        private ushort platformId;
        private ushort encodingId;
        /// <summary>
        /// Subtable offset counted from the start of the cmap table, exposed as RegisterProject.
        /// </summary>
        private uint offset;
        /// <summary>
        /// Subtable format set by the cmap parser and exposed as EditControl; it stays 0 until set.
        /// </summary>
        private ushort format;
        /// <summary>
        /// Exposed as SplitView; holds the value read right after the length in formats 0, 2, 4 and
        /// 6.
        /// </summary>
        private ushort language;
        private PDFFontEncoding encoding;
        /// <summary>
        /// Keys are int so that codes above 0xFFFF from format 12 fit; the constructor creates the
        /// map empty, so records that are never parsed still have an empty map.
        /// </summary>
        private Dictionary<int, int> encodingMap;
        /// <summary>
        /// Initializes a new instance of the OtfEncodingRecordTable class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public OtfEncodingRecordTable()
        {
            encodingMap = new Dictionary<int, int>();
        }

        /// <summary>
        /// The Platform ID.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ushort PlatformID
        {
            get
            {
                return platformId;
            }
            set
            {
                platformId = value;
            }
        }

        /// <summary>
        /// The Encoding ID.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ushort EncodingID
        {
            get
            {
                return encodingId;
            }
            set
            {
                encodingId = value;
            }
        }

        internal uint RegisterProject
        {
            get
            {
                return offset;
            }
            set
            {
                offset = value;
            }
        }

        internal ushort EditControl
        {
            get
            {
                return format;
            }
            set
            {
                format = value;
            }
        }

        internal ushort SplitView
        {
            get
            {
                return language;
            }
            set
            {
                language = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public PDFFontEncoding Encoding
        {
            get
            {
                return encoding;
            }
            set
            {
                encoding = value;
            }
        }

        /// <summary>
        /// The encoding map. Keys are Unicode code points (character codes
        /// in the encoded text). Values are glyph codes (entries in the
        /// TrueType glyph vectors).
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Dictionary<int, int> EncodingMap
        {
            get
            {
                return encodingMap;
            }
            set
            {
                encodingMap = value;
            }
        }

        /// <summary>
        /// Reads the fixed part of a record in order: platform id, encoding id, then subtable
        /// offset. The stream is left just after the offset, ready for the next record; length 0,
        /// as the cmap parser passes, skips the bounds check.
        /// </summary>
        internal static OtfEncodingRecordTable Read(
            Stream stream,
            int length
        )
        {
            var start = stream.Position;
            var record = new OtfEncodingRecordTable();
            if (length > 0)
            {
                record.IsValid = start + length <=
                                 stream.Length;
            }

            record.platformId = QuoteComponent(stream,
                ref record.isValid);
            record.encodingId = QuoteComponent(stream,
                ref record.isValid);
            record.offset = SaveFunction(stream,
                ref record.isValid);
            // Encoding depends only on the two ids, so it is known before the subtable is parsed.
            record.Encoding =
                FreeMenu(record.platformId, record.encodingId);

            return record;
        }

        /// <summary>
        /// Maps a platform and encoding id pair to a PDF encoding. Platform 0 gives Unicode
        /// whatever the encoding id, and platform 1 gives MacRoman only for encoding 0. Platform 3
        /// gives MicrosoftSymbol for 0, Unicode for 1 and 10, and ShiftJis, GB2312, Big5, Wansung
        /// and Johab for 2 to 6. Pairs no branch matches, such as (1, 1) or (3, 7), give None.
        /// </summary>
        internal static PDFFontEncoding FreeMenu(
            int platformId,
            int encodingId
        )
        {
            if (platformId == 2)
            {
                if (encodingId == -1)
                {
                    return PDFFontEncoding.Unicode;
                }
            }

            if (platformId == 0)
            {
                return PDFFontEncoding.Unicode;
            }

            if (platformId == 1 && encodingId == 0)
            {
                return PDFFontEncoding.MacRoman;
            }

            if (platformId == 3 && encodingId == 0)
            {
                return PDFFontEncoding.MicrosoftSymbol;
            }

            if (platformId == 3 && encodingId == 10)
            {
                return PDFFontEncoding.Unicode;
            }

            if (platformId == 3 && encodingId == 1)
            {
                return PDFFontEncoding.Unicode;
            }

            if (platformId == 3 && encodingId == 2)
            {
                return PDFFontEncoding.ShiftJis;
            }

            if (platformId == 3 && encodingId == 3)
            {
                return PDFFontEncoding.GB2312;
            }

            if (platformId == 3 && encodingId == 4)
            {
                return PDFFontEncoding.Big5;
            }

            if (platformId == 3 && encodingId == 5)
            {
                return PDFFontEncoding.Wansung;
            }

            if (platformId == 3 && encodingId == 6)
            {
                return PDFFontEncoding.Johab;
            }

            return PDFFontEncoding.None;
        }
    }
}
