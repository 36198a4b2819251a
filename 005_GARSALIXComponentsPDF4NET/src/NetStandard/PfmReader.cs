/*
 * Parses a font metrics file into a Type1FontMetrics object. Read takes the header from the
 * stream's current position, then seeks to absolute offsets named in that header to get the
 * extended metrics, the font name and the width table. The stream must therefore be seekable and
 * start at the header. The file path serves only to derive a font name when the file has none.
 */
using System;
using System.IO;


namespace GARSALIX.Components.PDF4NET.NetStandard
{
    /// <summary>
    /// Reads font metrics files.
    /// </summary>
    internal class PfmReader
    {
        /// <summary>
        /// The path of the font metrics file.
        /// </summary>
        protected string filePath;

        /// <summary>
        /// Initializes a new instance of the <see cref="PfmReader"/> class.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        internal PfmReader(string filePath)
        {
            // Used only in Read, to build a fallback font name from the file name.
            this.filePath = filePath;
        }

        /// <summary>
        /// Parses the font metrics file.
        /// </summary>
        /// <param name="stream">The stream.</param>
        internal Type1FontMetrics Read(Stream stream)
        {
            LittleEndianReader rdr = new LittleEndianReader(stream);
            // This must run first because it reads from the current position; every later helper
            // seeks to its own offset.
            PfmHeader tt = ReadHeader(rdr);
            PfmExtTextMetrics extMetrics = ReadExtTextMetrics(rdr, (long)tt.extMetricsOffset);
            //Font name     
            string fontBaseName = ReadFontName(rdr, (long)tt.driverInfo);
            // An empty name falls back to the text between the last backslash and the last dot, so
            // "C:\fonts\abc.pfm" gives "abc". Forward slashes are not treated as separators.
            if (fontBaseName == "")
            {
                int lastIndexOfSlash = filePath.LastIndexOf("\\");
                lastIndexOfSlash = (lastIndexOfSlash == -1) ? 0 : (lastIndexOfSlash + 1);
                int lastIndexOfDot = filePath.LastIndexOf(".");
                lastIndexOfDot = (lastIndexOfDot == -1) ? filePath.Length : lastIndexOfDot;
                fontBaseName = filePath.Substring(lastIndexOfSlash, lastIndexOfDot - lastIndexOfSlash);
            }
            int[] charWidths = ReadWidths(rdr, (long)tt.extentTable, tt.firstChar, tt.lastChar);

            Type1FontMetrics fnt = new Type1FontMetrics();
            fnt.FontName = fontBaseName;
            // Fixed pitch is set when the low bit of pitchAndFamily is clear or when the average
            // and maximum widths are equal; 0x31 with widths of 500 and 1000 counts as
            // proportional.
            fnt.IsFixedPitch = ((tt.pitchAndFamily & 0x01) == 0x00) || (tt.avgWidth == tt.maxWidth);
            fnt.Ascender = tt.ascent;
            fnt.CapHeight = extMetrics.capHeight;
            fnt.Descender = -extMetrics.lowerCaseDescent;
            // Pads the bounding box from the metrics. A fixed-pitch font with descent 200,
            // maxWidth 600 and ascent 800 gives [-20, -205, 610, 805].
            fnt.FontBBox = new double[] { (fnt.IsFixedPitch ? -20 : -100), (-(extMetrics.lowerCaseDescent + 5)), (tt.maxWidth + 10), (tt.ascent + 5) };
            fnt.ItalicAngle = (extMetrics.slant / 10.0f);
            // A constant value, not taken from the file.
            fnt.StdVW = 80;
            fnt.XHeight = extMetrics.xHeight;
            fnt.FirstChar = tt.firstChar;
            fnt.LastChar = tt.lastChar;
            double w = 0;
            // Fills Widths from firstChar through lastChar inclusive. The space width comes from
            // code 32 and stays 0 when 32 is outside that range.
            for (int i = tt.firstChar; i <= tt.lastChar; i++)
            {
                fnt.Widths[i] = charWidths[i - tt.firstChar];
                if (i == 32)
                {
                    w = charWidths[i - tt.firstChar];
                }
            }
            fnt.SpaceWidth = w;
            return fnt;
        }


        private PfmHeader ReadHeader(EndianReader reader)
        {
            PfmHeader tt = new PfmHeader();
            tt.version = reader.ReadUInt16();
            tt.size = reader.ReadUInt32();
            tt.copyright = reader.ReadBytes(60);
            tt.type = reader.ReadUInt16();
            tt.points = reader.ReadUInt16();
            tt.vertRes = reader.ReadUInt16();
            tt.horizRes = reader.ReadUInt16();
            tt.ascent = reader.ReadUInt16();
            tt.internalLeading = reader.ReadUInt16();
            tt.externalLeading = reader.ReadUInt16();
            tt.italic = (byte)reader.ReadByte();//sizeof(byte)
            tt.underline = (byte)reader.ReadByte();//sizeof(byte)
            tt.strikeOut = (byte)reader.ReadByte();//sizeof(byte)
            tt.weight = reader.ReadUInt16();
            tt.charSet = (byte)reader.ReadByte();//sizeof(byte)
            tt.pixWidth = reader.ReadUInt16();
            tt.pixHeight = reader.ReadUInt16();
            tt.pitchAndFamily = (byte)reader.ReadByte();//sizeof(byte)
            tt.avgWidth = reader.ReadUInt16();
            tt.maxWidth = reader.ReadUInt16();
            tt.firstChar = (byte)reader.ReadByte();//sizeof(byte)
            tt.lastChar = (byte)reader.ReadByte();//sizeof(byte)
            tt.defaultChar = (byte)reader.ReadByte();//sizeof(byte)
            tt.breakChar = (byte)reader.ReadByte();//sizeof(byte)
            tt.widthBytes = reader.ReadUInt16();
            tt.device = reader.ReadUInt32();
            tt.face = reader.ReadUInt32();
            tt.bitsPointer = reader.ReadUInt32();
            tt.bitsOffset = reader.ReadUInt32();
            tt.sizeFields = reader.ReadUInt16();
            tt.extMetricsOffset = reader.ReadUInt32();
            tt.extentTable = reader.ReadUInt32();
            tt.originTable = reader.ReadUInt32();
            tt.pairKernTable = reader.ReadUInt32();
            tt.trackKernTable = reader.ReadUInt32();
            tt.driverInfo = reader.ReadUInt32();
            return tt;
        }

        private PfmExtTextMetrics ReadExtTextMetrics(EndianReader reader, long extMetricsOffset)
        {
            long lastCheck = reader.BaseStream.Seek(extMetricsOffset, SeekOrigin.Begin);
            PfmExtTextMetrics nt = new PfmExtTextMetrics();
            nt.size = reader.ReadUInt16();
            // Takes these 12 bytes as raw data so that the fields after them line up.
            nt.scaleData = reader.ReadBytes(12);
            nt.capHeight = reader.ReadUInt16();
            nt.xHeight = reader.ReadUInt16();
            nt.lowerCaseAscent = reader.ReadUInt16();
            nt.lowerCaseDescent = reader.ReadUInt16();
            nt.slant = reader.ReadInt16();
            nt.superScript = reader.ReadInt16();
            nt.subScript = reader.ReadInt16();
            nt.superScriptSize = reader.ReadInt16();
            nt.subScriptSize = reader.ReadInt16();
            nt.underlineOffset = reader.ReadInt16();
            nt.underlineWidth = reader.ReadInt16();
            return nt;
        }

        /// <summary>
        /// Reads a fixed 256-byte block and decodes it up to the first zero byte, or all 256 bytes
        /// if there is none. A leading zero gives "", which triggers the file-name fallback in
        /// Read.
        /// </summary>
        private string ReadFontName(EndianReader reader, long offset)
        {
            long lastCheck = reader.BaseStream.Seek(offset, SeekOrigin.Begin);

            byte[] buffer = reader.ReadBytes(256);

            int length = 0;
            for (; length < 256; length++)
            {
                if (buffer[length] == 0)
                {
                    break;
                }
            }
            return CodePageEncoding.Shared.Decode(buffer, 0, length);
        }

        /// <summary>
        /// Reads one 16-bit width per code from startIndex through endIndex inclusive, so codes 32
        /// to 126 give 95 entries, with entry 0 belonging to startIndex.
        /// </summary>
        private int[] ReadWidths(EndianReader reader, long offset, byte startIndex, byte endIndex)
        {
            int[] glyphOffsets = new int[(endIndex - startIndex) + 1];
            long lastCheck = reader.BaseStream.Seek(offset, SeekOrigin.Begin);
            for (int i = 0; i < glyphOffsets.Length; i++)
            {
                glyphOffsets[i] = reader.ReadUInt16();
            }
            return glyphOffsets;
        }
    }
}
