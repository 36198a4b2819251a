/*
 * Reads font data into Type1FontMetrics objects used elsewhere in the library, or copies binary
 * font segments into a PDFBlockStream. Type1FontMetrics holds the metric values, starts with
 * defaults for anything the input leaves out, and computes a flag word from them. AfmReader fills
 * one from a text stream in a single forward pass over three ordered sections: key/value header
 * lines, one line per character width, then a closing section. It throws if the stream ends before
 * any section's end marker. PfbReader checks and concatenates three binary segments, and the
 * readers share no state.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Plain holder: every property passes straight through to its field except Widths, which is
    /// get-only but hands out the live dictionary so readers fill it in place.
    /// </summary>
    internal class Type1FontMetrics
    {
        private string fontName;

        internal string FontName
        {
            get { return fontName; }
            set { fontName = value; }
        }
        private string fullName;

        internal string FullName
        {
            get { return fullName; }
            set { fullName = value; }
        }
        private string familyName;

        internal string FamilyName
        {
            get { return familyName; }
            set { familyName = value; }
        }
        private string weight;

        internal string Weight
        {
            get { return weight; }
            set { weight = value; }
        }
        private double italicAngle;

        internal double ItalicAngle
        {
            get { return italicAngle; }
            set { italicAngle = value; }
        }
        private bool isFixedPitch;

        internal bool IsFixedPitch
        {
            get { return isFixedPitch; }
            set { isFixedPitch = value; }
        }
        private string characterSet;

        internal string CharacterSet
        {
            get { return characterSet; }
            set { characterSet = value; }
        }
        private double[] fontBBox;

        internal double[] FontBBox
        {
            get { return fontBBox; }
            set { fontBBox = value; }
        }
        private double underlinePosition;

        internal double UnderlinePosition
        {
            get { return underlinePosition; }
            set { underlinePosition = value; }
        }
        private double underlineThickness;

        internal double UnderlineThickness
        {
            get { return underlineThickness; }
            set { underlineThickness = value; }
        }
        private string encodingScheme;

        internal string EncodingScheme
        {
            get { return encodingScheme; }
            set { encodingScheme = value; }
        }
        private double capHeight;

        internal double CapHeight
        {
            get { return capHeight; }
            set { capHeight = value; }
        }
        private double xHeight;

        internal double XHeight
        {
            get { return xHeight; }
            set { xHeight = value; }
        }
        private double ascender;

        internal double Ascender
        {
            get { return ascender; }
            set { ascender = value; }
        }
        private double descender;

        internal double Descender
        {
            get { return descender; }
            set { descender = value; }
        }
        private double stdHW;

        internal double StdHW
        {
            get { return stdHW; }
            set { stdHW = value; }
        }
        private double stdVW;

        internal double StdVW
        {
            get { return stdVW; }
            set { stdVW = value; }
        }
        /// <summary>
        /// Maps character code to width; codes need not be contiguous, and storing a code a second
        /// time overwrites its earlier width.
        /// </summary>
        private Dictionary<int, double> widths;

        internal Dictionary<int, double> Widths
        {
            get { return widths; }
        }

        /// <summary>
        /// These values survive for any field the input never sets, because AfmReader overwrites
        /// only the keys it finds; Widths starts empty.
        /// </summary>
        internal Type1FontMetrics()
        {
            fontName = "";
            fullName = "";
            familyName = "";
            weight = "";
            italicAngle = 0;
            isFixedPitch = false;
            characterSet = "";
            fontBBox = new double[] { -50, -200, 1000, 900 };
            underlinePosition = -100;
            underlineThickness = 50;
            encodingScheme = TreeNodeStack.SortEmulator(74097);
            capHeight = 700;
            xHeight = 480;
            ascender = 800;
            descender = -200;
            stdHW = 0;
            stdVW = 80;
            widths = new Dictionary<int, double>();
        }

        /// <summary>
        /// Recomputed from the current properties on every read. 0x1 follows IsFixedPitch; exactly
        /// one of 0x20 and 0x4 is set, 0x20 when EncodingScheme equals either of two stored
        /// strings; 0x40 marks a negative ItalicAngle; the last two bits test FontName and Weight
        /// against stored strings. Example: fixed pitch, non-matching encoding, angle -12 and no
        /// name or weight match gives 0x1 | 0x4 | 0x40 = 0x45.
        /// </summary>
        internal int Flags
        {
            get
            {
                int flags = 0;
                if (this.IsFixedPitch)
                    flags |= 0x1;
                if (this.EncodingScheme == TreeNodeStack.SortEmulator(74003) || this.EncodingScheme == TreeNodeStack.SortEmulator(74046))
                    flags |= 0x20;
                else
                    flags |= 0x4;
                if (this.ItalicAngle < 0)
                    flags |= 0x40;
                if (this.FontName.IndexOf(TreeNodeStack.SortEmulator(74079)) >= 0 || this.FontName.EndsWith(TreeNodeStack.SortEmulator(34099)))
                    flags |= 0x20000;
                if (this.Weight == TreeNodeStack.SortEmulator(74088))
                    flags |= 0x40000;

                return flags;
            }
        }
        private double spaceWidth;

        internal double SpaceWidth
        {
            get { return spaceWidth; }
            set { spaceWidth = value; }
        }
        private double maxWidth;

        internal double MaxWidth
        {
            get { return maxWidth; }
            set { maxWidth = value; }
        }
        private int firstChar;

        internal int FirstChar
        {
            get { return firstChar; }
            set { firstChar = value; }
        }
        private int lastChar;

        internal int LastChar
        {
            get { return lastChar; }
            set { lastChar = value; }
        }

    }

    internal class AfmReader
    {
        public AfmReader() { }

        /// <summary>
        /// Reads UTF-8 text line by line and returns a new metrics object. It throws if the stream
        /// is empty, if the first line lacks the expected prefix, or if any section runs out of
        /// lines before its marker. The StreamReader is never disposed here, so the stream stays
        /// open for the caller.
        /// </summary>
        internal static Type1FontMetrics Read(System.IO.Stream stream)
        {
            System.IO.StreamReader reader = new System.IO.StreamReader(stream, Encoding.UTF8);
            string line = reader.ReadLine();
            if (line == null)
                throw new Exception(TreeNodeStack.SortEmulator(74122));

            if (!line.StartsWith(TreeNodeStack.SortEmulator(74171)))
                throw new Exception(TreeNodeStack.SortEmulator(74204));

            Type1FontMetrics info = new Type1FontMetrics();

            bool done = false;

            //read font description
            do
            {
                line = reader.ReadLine();
                if (line == null)
                    break;

                // Splitting on spaces with empty entries removed lets any run of spaces separate a
                // key from its value. Lines with fewer than two tokens are skipped, and
                // unrecognized keys are ignored.
                string[] parts = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length > 1)
                {
                    string key = parts[0];
                    // Numbers are parsed with the invariant culture, so '.' is the decimal
                    // separator on every machine. Text values keep only the second token, so a
                    // value containing spaces is cut at its first space.
                    if (key == TreeNodeStack.SortEmulator(74368))
                        info.FontName = parts[1];
                    else if (key == TreeNodeStack.SortEmulator(71927))
                        info.FontBBox = new double[] { double.Parse(parts[1], CultureInfo.InvariantCulture), double.Parse(parts[2], CultureInfo.InvariantCulture), double.Parse(parts[3], CultureInfo.InvariantCulture), double.Parse(parts[4], CultureInfo.InvariantCulture) };
                    else if (key == TreeNodeStack.SortEmulator(74385))
                        info.FullName = parts[1];
                    else if (key == TreeNodeStack.SortEmulator(74402))
                        info.Ascender = double.Parse(parts[1], CultureInfo.InvariantCulture);
                    else if (key == TreeNodeStack.SortEmulator(74482))
                        info.CharacterSet = parts[1];
                    else if (key == TreeNodeStack.SortEmulator(74507))
                        info.IsFixedPitch = parts[1] == TreeNodeStack.SortEmulator(74735);
                    else if (key == TreeNodeStack.SortEmulator(74532))
                        info.CapHeight = double.Parse(parts[1], CultureInfo.InvariantCulture);
                    else if (key == TreeNodeStack.SortEmulator(74551))
                        info.Descender = double.Parse(parts[1], CultureInfo.InvariantCulture);
                    else if (key == TreeNodeStack.SortEmulator(74585))
                        info.StdHW = double.Parse(parts[1], CultureInfo.InvariantCulture);
                    else if (key == TreeNodeStack.SortEmulator(74596))
                        info.StdVW = double.Parse(parts[1], CultureInfo.InvariantCulture);
                    else if (key == TreeNodeStack.SortEmulator(74419))
                        info.FamilyName = parts[1];
                    else if (key == TreeNodeStack.SortEmulator(74440))
                        info.Weight = parts[1];
                    else if (key == TreeNodeStack.SortEmulator(74453))
                        info.EncodingScheme = parts[1];
                    else if (key == TreeNodeStack.SortEmulator(74570))
                        info.XHeight = double.Parse(parts[1], CultureInfo.InvariantCulture);
                    else if (key == TreeNodeStack.SortEmulator(74607))
                        info.UnderlinePosition = double.Parse(parts[1], CultureInfo.InvariantCulture);
                    else if (key == TreeNodeStack.SortEmulator(74642))
                        info.UnderlineThickness = double.Parse(parts[1], CultureInfo.InvariantCulture);
                    else if (key == TreeNodeStack.SortEmulator(74679))
                        info.ItalicAngle = double.Parse(parts[1], CultureInfo.InvariantCulture);
                    else if (key == TreeNodeStack.SortEmulator(74702))
                        done = true;
                }
            } while (!done);

            // A header section with no terminating key reaches end of stream with done still false
            // and is rejected here.
            if (!done)
                throw new Exception(TreeNodeStack.SortEmulator(74744));


            // Because min starts at 999 and max at 0, the first code read replaces both; if no
            // width lines follow, FirstChar stays 999 and LastChar 0.
            done = false;
            double spaceWidth = 0;
            double maxWidth = 0;
            int min = 999, max = 0;
            //processing character widths
            do
            {
                line = reader.ReadLine();
                if (line == null)
                    break;

                // Only this marker sets done, so a width section that runs out of lines throws
                // once the summaries are stored.
                if (line.StartsWith(TreeNodeStack.SortEmulator(74853)))
                {
                    done = true;
                    break;
                }

                // Splitting on both spaces and semicolons flattens a width line into tokens where
                // each marker is followed by its value. Example: tokens [A, 65, B, 722, ...], with
                // A and B the two stored markers, store width 722 for code 65. Scanning stops at
                // the width, so later fields on the line are not read.
                string[] items = line.Split(new char[] { ' ', ';' }, StringSplitOptions.RemoveEmptyEntries);

                int index = 0;
                for (int i = 0; i < items.Length; i++)
                {
                    if (items[i] == TreeNodeStack.SortEmulator(31891))
                    {
                        index = int.Parse(items[i + 1]);
                    }
                    else if (items[i] == TreeNodeStack.SortEmulator(74882))
                    {
                        info.Widths[index] = double.Parse(items[i + 1], CultureInfo.InvariantCulture);
                        break;
                    }
                }

                // Updates the running summaries from the width just stored. Example: codes 32
                // (250), 65 (722) and 126 (584) give FirstChar 32, LastChar 126, MaxWidth 722 and
                // SpaceWidth 250.
                if (index != -1)
                {
                    if (index == 32)
                        spaceWidth = info.Widths[index];

                    if (index < min)
                        min = index;
                    if (index > max)
                        max = index;
                    if (info.Widths[index] > maxWidth)
                        maxWidth = info.Widths[index];
                }
            } while (true);

            info.FirstChar = min;
            info.LastChar = max;
            info.SpaceWidth = spaceWidth;
            info.MaxWidth = maxWidth;
            if (!done)
                throw new Exception(TreeNodeStack.SortEmulator(74887));

            // Everything after the width section is skipped unparsed; the read needs only the
            // closing marker.
            done = false;
            while ((line = reader.ReadLine()) != null)
            {
                if (line.StartsWith(TreeNodeStack.SortEmulator(74992)))
                {
                    done = true;
                    break;
                }
            }

            if (!done)
                throw new Exception(TreeNodeStack.SortEmulator(75021));

            return info;
        }
    }

    internal class PfbReader
    {
        /// <summary>
        /// Each of the three segments is checked in file order before its data is read: a marker
        /// byte of 128, a type byte of 1, 2, 1 in turn, then a four-byte little-endian length.
        /// segmentLengths returns the three declared lengths. Because the stream's Length and
        /// Position are used, the stream must support seeking.
        /// </summary>
        internal static GARSALIX.Components.PDF4NET.Core.PDFBlockStream Read(System.IO.Stream stream, out int[] segmentLengths)
        {
            int fileLength = (int)stream.Length;
            int length = 0;
            GARSALIX.Components.PDF4NET.Core.PDFBlockStream data = new GARSALIX.Components.PDF4NET.Core.PDFBlockStream();
            segmentLengths = new int[3];
            byte[] segmentTypes = new byte[] { 1, 2, 1 };
            for (int i = 0; i < 3; i++)
            {
                if (stream.ReadByte() != 128)
                    throw new Exception(TreeNodeStack.SortEmulator(75126) + i.ToString() + TreeNodeStack.SortEmulator(75143));

                if (stream.ReadByte() != segmentTypes[i])
                    throw new Exception(TreeNodeStack.SortEmulator(75126) + i.ToString() + TreeNodeStack.SortEmulator(75216));

                // Little-endian: bytes 0x10, 0x27, 0x00, 0x00 give 0x2710 = 10000.
                length = stream.ReadByte();
                length += stream.ReadByte() << 8;
                length += stream.ReadByte() << 16;
                length += stream.ReadByte() << 24;
                segmentLengths[i] = length;

                int count = length;
                // The third segment ignores its declared length and takes the rest of the file; 18
                // is three 6-byte headers. Example: a 5000-byte file with lengths 1000 and 3000
                // copies 5000 - 18 - 1000 - 3000 = 982 bytes.
                if (i == 2)
                    count = fileLength - 18 - segmentLengths[0] - segmentLengths[1];

                // A negative count (a length whose top byte sets the sign bit) or one beyond the
                // bytes left is rejected before the buffer is allocated.
                long remaining = fileLength - stream.Position;
                if (count < 0 || count > remaining)
                    throw new System.IO.InvalidDataException();

                byte[] buffer = new byte[count];
                stream.Read(buffer, 0, buffer.Length);
                data.Write(buffer, 0, count);
            }

            return data;
        }
    }
}
