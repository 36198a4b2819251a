/*
 * Reads a binary font metrics file into the same Type1FontMetrics shape that the text reader
 * produces. PfmHeader and PfmExtTextMetrics only hold raw fields. PfmReader.Read first reads the
 * header from the stream's current position. It then seeks to the extended-metrics, font-name and
 * width tables at offsets the header supplies, and converts the results into metrics. The path
 * passed to the constructor is used only to build a font name when the file's own name comes back
 * empty.
 */
using System;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class PfmHeader
    {
        internal UInt16 wVersion;
        internal UInt64 dwSize;
        internal byte[] acCopyright;
        internal UInt16 wType;
        internal UInt16 wPoints;
        internal UInt16 wVertRes;
        internal UInt16 wHorizRes;
        internal UInt16 wAscent;
        internal UInt16 wInternalLeading;
        internal UInt16 wExternalLeading;
        internal byte bItalic;
        internal byte bUnderline;
        internal byte bStrikeOut;
        internal UInt16 wWeight;
        internal byte bCharSet;
        internal UInt16 wPixWidth;
        internal UInt16 wPixHeight;
        internal byte bPitchAndFamily;
        internal UInt16 wAvgWidth;
        internal UInt16 wMaxWidth;
        internal byte bFirstChar;
        internal byte bLastChar;
        internal byte bDefaultChar;
        internal byte bBreakChar;
        internal UInt16 wWidthBytes;
        internal UInt64 dwDevice;
        internal UInt64 dwFace;
        internal UInt64 dwBitsPointer;
        internal UInt64 dwBitsOffset;
        internal UInt16 wSizeFields;
        /// <summary>
        /// Of the offsets read into the header, Read follows only dwExtMetricsOffset, dwExtentTable
        /// and dwDriverInfo; the others are stored and never used here.
        /// </summary>
        internal UInt64 dwExtMetricsOffset;
        internal UInt64 dwExtentTable;
        internal UInt64 dwOriginTable;
        internal UInt64 dwPairKernTable;
        internal UInt64 dwTrackKernTable;
        internal UInt64 dwDriverInfo;
    }

    internal class PfmExtTextMetrics
    {
        internal UInt16 wSize;
        internal byte[] abScaling;
        internal UInt16 wCapHeight;
        internal UInt16 wXHeight;
        internal UInt16 wLowerCaseAscent;
        internal UInt16 wLowerCaseDescent;
        internal Int16 iSlant;
        internal Int16 iSuperScript;
        internal Int16 iSubScript;
        internal Int16 iSuperScriptSize;
        internal Int16 iSubScriptSize;
        internal Int16 iUnderlineOffset;
        internal Int16 iUnderlineWidth;

    }

    internal class PfmReader
    {
        protected string path;

        internal PfmReader(string path)
        {
            this.path = path;
        }

        /// <summary>
        /// The header must be read first because it supplies the offsets. Each later helper seeks
        /// before reading, so their order relative to one another does not change the result.
        /// </summary>
        internal Type1FontMetrics Read(System.IO.Stream stream)
        {
            Connection deserializer = new Connection(stream);

            PfmHeader header = ReadHeader(deserializer);
            PfmExtTextMetrics metrics = ReadExtTextMetrics(deserializer, (long)header.dwExtMetricsOffset);
            string name = ReadFontName(deserializer, (long)header.dwDriverInfo);
            // The fallback name is the text of the path after the last occurrence of one stored
            // marker, up to the last occurrence of another. It starts at 0 or ends at the path's
            // end when a marker is absent. Example: markers found at 5 and 12 give Substring(6,
            // 6).
            if (name == "")
            {
                int starting = path.LastIndexOf(TreeNodeStack.SortEmulator(70438));
                starting = starting == -1 ? 0 : starting + 1;
                int ending = path.LastIndexOf(TreeNodeStack.SortEmulator(24328));
                ending = ending == -1 ? path.Length : ending;
                name = path.Substring(starting, ending - starting);
            }

            int[] widths = ReadWidths(deserializer, (long)header.dwExtentTable, header.bFirstChar, header.bLastChar);

            Type1FontMetrics info = new Type1FontMetrics();
            info.FontName = name;
            // The font counts as fixed pitch if the low pitch bit is clear or if its average width
            // equals its maximum width.
            info.IsFixedPitch = ((header.bPitchAndFamily & 1) == 0) || (header.wAvgWidth == header.wMaxWidth);
            info.Ascender = header.wAscent;
            info.CapHeight = metrics.wCapHeight;
            info.Descender = metrics.wLowerCaseDescent;
            // The bounding box is estimated, not read. Example: fixed pitch, descent 200, max
            // width 600 and ascent 750 give {-20, -205, 610, 755}; a proportional font starts at
            // -100.
            info.FontBBox = new double[] { info.IsFixedPitch ? -20 : -100, -(metrics.wLowerCaseDescent + 5), header.wMaxWidth + 10, header.wAscent + 5 };
            // Dividing by ten: an iSlant of -120 gives -12, which then sets 0x40 in Flags.
            info.ItalicAngle = metrics.iSlant / 10.0f;
            info.StdVW = 80;
            info.XHeight = metrics.wXHeight;
            info.FirstChar = header.bFirstChar;
            info.LastChar = header.bLastChar;
            double spaceWidth = 0;
            // widths is indexed from zero at FirstChar, so code i reads widths[i - FirstChar].
            // SpaceWidth stays 0 unless code 32 is in range, and MaxWidth is never set on this
            // path.
            for (int i = header.bFirstChar; i <= header.bLastChar; i++)
            {
                info.Widths[i] = widths[i - header.bFirstChar];
                if (i == 32)
                    spaceWidth = widths[i - header.bFirstChar];
            }
            info.SpaceWidth = spaceWidth;

            return info;
        }

        /// <summary>
        /// Each call consumes the next field in sequence, so the call order is the file layout;
        /// moving one read shifts every field after it.
        /// </summary>
        private PfmHeader ReadHeader(DiskSerializer deserializer)
        {
            PfmHeader h = new PfmHeader();
            h.wVersion = deserializer.ToggleFunction();
            h.dwSize = deserializer.AddBuilder();
            h.acCopyright = deserializer.EditPath(60);
            h.wType = deserializer.ToggleFunction();
            h.wPoints = deserializer.ToggleFunction();
            h.wVertRes = deserializer.ToggleFunction();
            h.wHorizRes = deserializer.ToggleFunction();
            h.wAscent = deserializer.ToggleFunction();
            h.wInternalLeading = deserializer.ToggleFunction();
            h.wExternalLeading = deserializer.ToggleFunction();
            h.bItalic = (byte)deserializer.CleanMemory();
            h.bUnderline = (byte)deserializer.CleanMemory();
            h.bStrikeOut = (byte)deserializer.CleanMemory();
            h.wWeight = deserializer.ToggleFunction();
            h.bCharSet = (byte)deserializer.CleanMemory();
            h.wPixWidth = deserializer.ToggleFunction();
            h.wPixHeight = deserializer.ToggleFunction();
            h.bPitchAndFamily = (byte)deserializer.CleanMemory();
            h.wAvgWidth = deserializer.ToggleFunction();
            h.wMaxWidth = deserializer.ToggleFunction();
            h.bFirstChar = (byte)deserializer.CleanMemory();
            h.bLastChar = (byte)deserializer.CleanMemory();
            h.bDefaultChar = (byte)deserializer.CleanMemory();
            h.bBreakChar = (byte)deserializer.CleanMemory();
            h.wWidthBytes = deserializer.ToggleFunction();
            h.dwDevice = deserializer.AddBuilder();
            h.dwFace = deserializer.AddBuilder();
            h.dwBitsPointer = deserializer.AddBuilder();
            h.dwBitsOffset = deserializer.AddBuilder();
            h.wSizeFields = deserializer.ToggleFunction();
            h.dwExtMetricsOffset = deserializer.AddBuilder();
            h.dwExtentTable = deserializer.AddBuilder();
            h.dwOriginTable = deserializer.AddBuilder();
            h.dwPairKernTable = deserializer.AddBuilder();
            h.dwTrackKernTable = deserializer.AddBuilder();
            h.dwDriverInfo = deserializer.AddBuilder();
            return h;
        }

        private PfmExtTextMetrics ReadExtTextMetrics(DiskSerializer deserializer, long BlockID)
        {
            // The seek is absolute on the underlying stream, so this read does not depend on where
            // the header read stopped.
            deserializer.ReduceFunction.Seek(BlockID, System.IO.SeekOrigin.Begin);

            PfmExtTextMetrics h = new PfmExtTextMetrics();

            h.wSize = deserializer.ToggleFunction();
            h.abScaling = deserializer.EditPath(12);
            h.wCapHeight = deserializer.ToggleFunction();
            h.wXHeight = deserializer.ToggleFunction();
            h.wLowerCaseAscent = deserializer.ToggleFunction();
            h.wLowerCaseDescent = deserializer.ToggleFunction();
            h.iSlant = deserializer.FindProject();
            h.iSuperScript = deserializer.FindProject();
            h.iSubScript = deserializer.FindProject();
            h.iSuperScriptSize = deserializer.FindProject();
            h.iSubScriptSize = deserializer.FindProject();
            h.iUnderlineOffset = deserializer.FindProject();
            h.iUnderlineWidth = deserializer.FindProject();

            return h;
        }

        private string ReadFontName(DiskSerializer deserializer, long BlockID)
        {
            deserializer.ReduceFunction.Seek(BlockID, System.IO.SeekOrigin.Begin);

            // Always reads a fixed 256-byte block and keeps the bytes before the first zero, or
            // all 256 if there is no zero.
            byte[] name = deserializer.EditPath(256);

            int index = 0;
            for (; index < 256; index++)
            {
                if (name[index] == 0)
                    break;
            }

            return ViewManager.FormatActivity.DeleteToolbar(name, 0, index);
        }

        /// <summary>
        /// Reads max - min + 1 values in code order: min 32 and max 255 read 224 values, with index
        /// 0 holding code 32.
        /// </summary>
        private int[] ReadWidths(DiskSerializer deserializer, long blockId, byte min, byte max)
        {
            int[] map = new int[max - min + 1];

            deserializer.ReduceFunction.Seek(blockId, System.IO.SeekOrigin.Begin);

            for (int i = 0; i < map.Length; i++)
            {
                map[i] = deserializer.ToggleFunction();
            }

            return map;
        }
    }
}
