/*
 * Supplies the font metric, width and layout helpers used by the PDF text and font code:
 * per-character width lookup from a fixed 256-entry table or from a CID-style width array, a
 * binary reader for sfnt table directories that can also select one font out of a collection, a
 * settings holder whose defaults and flag bits describe a font, and line and word containers that
 * measure and position formatted text. StubList parses its font dictionary once, in its
 * constructor, and answers width queries from the resulting map. ClientHelper must have FontIndex
 * set before ReadFontFile runs when the stream is a collection.
 * PackageDictionary.ComputeRequiredPos depends on the line's Owner paragraph being set.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.TrueType;
using GARSALIX.Components.PDF4NET.Graphics.Fonts;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;
using System.Drawing;
using System.Drawing.Text;
using GARSALIX.Components.PDF4NET.Graphics.FormattedContent;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Width metrics backed by a fixed table indexed by character code, so lookups need no
    /// dictionary and any code outside the table gives width 0.
    /// </summary>
    internal class GroupType : PDFFontMetrics
    {
        #region Private data
        /// <summary>
        /// Starts as 256 zeros; code that fills it or swaps it through WidthArray decides which
        /// codes have nonzero widths.
        /// </summary>
        private int[] widthArray;
        #endregion

        #region Constructor
        #region GroupType

        internal GroupType(String fontName, Double italicAngle, Double isFixedPitch, Double fontWeight,
            Double flags, Double fontBBoxLeft, Double fontBBoxBottom, Double fontBBoxRight, Double fontBBoxTop,
            Double avgCharWidth, Double[] widths)
            : base(fontName, italicAngle, isFixedPitch, fontWeight, flags, fontBBoxLeft, fontBBoxBottom,
            fontBBoxRight, fontBBoxTop, avgCharWidth, widths)
        {
            widthArray = new int[256];
        }

        #endregion
        #endregion

        #region Public properties
        /// <summary>
        /// The setter may install an array of any length, and GetCharWidth bounds-checks against
        /// whatever array is current at the time of the call.
        /// </summary>
        internal int[] WidthArray
        {
            get { return widthArray; }
            set { widthArray = value; }
        }
        #endregion

        /// <summary>
        /// Returns 0 for negative codes and for codes at or past the table length, so 300 with the
        /// default table gives 0 rather than throwing.
        /// </summary>
        internal override int GetCharWidth(int charCode)
        {
            int ret = 0;
            if (charCode >= 0)
            {
                if (charCode < widthArray.Length)
                {
                    ret = (int)widthArray[charCode];
                }
            }
            return ret;
        }

    }

    /// <summary>
    /// Font whose widths come from the first descendant font's default width and width array,
    /// parsed once in the constructor into a code-to-width map.
    /// </summary>
    internal class StubList : PDFFont
    {

        #region Private data
        /// <summary>
        /// Filled by ParseCharactersProperties; a code that appears in several ranges keeps the
        /// width of the last range that set it.
        /// </summary>
        private Dictionary<int, int> characterWidthCollection;
        /// <summary>
        /// Used for every code missing from the map; 1000 until the descendant font's default width
        /// entry overrides it.
        /// </summary>
        private int defaultWidth;
        #endregion

        #region Constructor
        #region StubList

        internal StubList(PDFCosDictionary fontDict)
            : base()
        {
            dictionary = fontDict;
            characterWidthCollection = new Dictionary<int, int>();
            defaultWidth = 1000;
            // Must run after dictionary is assigned, because parsing reads the descendant font
            // through it.
            ParseCharactersProperties();
        }

        #endregion
        #endregion

        #region Public properties
        /// <summary>
        /// Reads the descent font descriptor's Ascent, falls back to Ascender, then to 750 when
        /// both are missing or negative, and scales from 1000 units to the font size; for example
        /// Size 12 with Ascent 800 gives 12 * 800 / 1000 = 9.6.
        /// </summary>
        internal override double Ascent
        {
            get
            {
                double ret = 750;
                PDFCosDictionary descriptorDict = null;

                descriptorDict = (dictionary[PDFNames.DescendantFonts] as PDFCosArray)[0] as PDFCosDictionary;
                descriptorDict = descriptorDict[PDFNames.FontDescriptor] as PDFCosDictionary;
                ret = descriptorDict.GetDouble("Ascent", -1);
                if (ret < 0)
                {
                    ret = descriptorDict.GetDouble("Ascender", -1);
                    if (ret < 0)
                    {
                        ret = 750;
                    }
                }
                return Size * ret / 1000;
            }
        }

        internal override double Descent
        {
            get { return Size; }
        }

        internal override bool IsSuitableForEvaluation
        {
            get { return false; }
        }
        #endregion

        #region Public methods
        #region ParseCharactersProperties
        /// <summary>
        /// Fills the width map and default width from the first descendant font, then builds
        /// fontMetrics from that font's descriptor; if the descendant array or its first dictionary
        /// is missing, nothing is changed and fontMetrics stays as the base left it.
        /// </summary>
        private void ParseCharactersProperties()
        {
            PDFCosDictionary fontDescriptorDict = null;
            PDFCosArray wArray = dictionary[PDFNames.DescendantFonts] as PDFCosArray;
            if (wArray != null)
            {
                PDFCosDictionary cidDict = wArray[0] as PDFCosDictionary;
                if (cidDict != null)
                {
                    defaultWidth = cidDict.GetInteger(PDFNames.DW, 1000);

                    PDFCosArray wElement = cidDict[PDFNames.W] as PDFCosArray;
                    if (wElement != null)
                    {
                        int firstChar, secondChar, commonWidth, i, t;
                        PDFCosArray doubleWArray = null;
                        t = wElement.Length;
                        // The width array mixes two entry shapes, so k advances by 2 or 3
                        // according to which shape is found at k + 1.
                        for (int k = 0; k < t; )
                        {
                            firstChar = (int)wElement.GetElementAsNumber(k);
                            doubleWArray = wElement[k + 1] as PDFCosArray;
                            // Form "first [w0 w1 ...]": consecutive codes from first get the
                            // listed widths, so 10 [500 600] maps 10 to 500 and 11 to 600.
                            if (doubleWArray != null)
                            {
                                i = doubleWArray.Length;
                                for (int m = 0; m < i; m++)
                                {
                                    commonWidth = (int)doubleWArray.GetElementAsNumber(m);
                                    characterWidthCollection[firstChar + m] = commonWidth;
                                }
                                k += 2;
                            }
                            else
                            {
                                // Form "first last width": every code in the inclusive range gets
                                // one width, so 20 25 300 maps codes 20 through 25 to 300.
                                secondChar = (int)wElement.GetElementAsNumber(k + 1);
                                commonWidth = (int)wElement.GetElementAsNumber(k + 2);
                                // Clamping to 0 and char.MaxValue keeps the loop within codes that
                                // GetCharWidth can ever be asked for.
                                i = Math.Max(firstChar, 0);
                                secondChar = Math.Min(secondChar, (int)char.MaxValue);
                                while (i <= secondChar)
                                {
                                    characterWidthCollection[i] = commonWidth;
                                    i++;
                                }
                                k += 3;
                            }
                        }
                    }

                    fontDescriptorDict = cidDict[PDFNames.FontDescriptor] as PDFCosDictionary;
                }

            }
            if (fontDescriptorDict != null)
            {
                // The descriptor name, or "Arial" when absent, has its first character dropped
                // before the family name is parsed from it.
                string fontName = PDFUtils.ParseFamilyName(fontDescriptorDict.GetName("FontName", "Arial").Substring(1));
                PDFCosArray boundingBox = fontDescriptorDict[PDFNames.FontBBox] as PDFCosArray;
                if (boundingBox == null)
                {
                    boundingBox = new PDFCosArray(new double[4]);
                }
                double italicAngle = fontDescriptorDict.GetDouble("ItalicAngle", 0);
                double isFixedPitch = fontDescriptorDict.GetDouble("IsFixedPitch", 0);
                double fontWeight = fontDescriptorDict.GetDouble("FontWeight", 0);
                double flags = fontDescriptorDict.GetDouble("Flags", 0);

                // These corner values come from separate keys and default to 0; they are read
                // independently of the FontBBox array passed as the last argument.
                double fontBBoxLeft = fontDescriptorDict.GetDouble("FontBBoxLeft", 0);
                double fontBBoxBottom = fontDescriptorDict.GetDouble("FontBBoxBottom", 0);
                double fontBBoxRight = fontDescriptorDict.GetDouble("FontBBoxRight", 0);
                double fontBBoxTop = fontDescriptorDict.GetDouble("FontBBoxTop", 0);
                double averageWidth = fontDescriptorDict.GetDouble("AverageWidth", 0);

                fontMetrics = new PDFFontMetrics(fontName, italicAngle, isFixedPitch, fontWeight, flags, fontBBoxLeft,
                    fontBBoxBottom, fontBBoxRight, fontBBoxTop, averageWidth, boundingBox.ToDoubleArray());
            }
        }
        #endregion

        #region RecognizeFontTypeByCharset
        /// <summary>
        /// Wraps the text returned by RegisterDetectedFont in square brackets and encodes the whole
        /// string with the shared font encoding.
        /// </summary>
        internal override byte[] RecognizeFontTypeByCharset(string chars)
        {
            chars = "[" + RegisterDetectedFont(chars) + "]";
            return ObjectID.FontEncoding.GetBytes(chars);
        }
        #endregion

        #region GetCharWidth
        /// <summary>
        /// Looks the code up in the parsed map and falls back to defaultWidth; the initial value is
        /// overwritten by TryGetValue, hence the explicit reset on a miss.
        /// </summary>
        internal override double GetCharWidth(char charCode)
        {
            int ret = this.defaultWidth;
            if (!characterWidthCollection.TryGetValue((int)charCode, out ret))
                ret = this.defaultWidth;
            return ret;
        }
        #endregion
        #endregion

    }

    /// <summary>
    /// Reads the offset table and directory entries of an sfnt font from a stream, picking one font
    /// by FontIndex when the stream starts with a collection header.
    /// </summary>
    internal class ClientHelper : ClientList
    {

        #region Private data
        /// <summary>
        /// Zero-based font index inside a collection; ignored for a single font stream and
        /// range-checked against the collection's font count.
        /// </summary>
        private int currentQuery;
        #endregion

        #region Public Properties
        internal int FontIndex
        {
            get { return currentQuery; }
            set { currentQuery = value; }
        }
        #endregion

        #region Constructor
        #region ClientHelper
        internal ClientHelper(Stream stream)
        {
            dataStream = stream;
        }
        #endregion
        #endregion

        #region Protected methods

        #region ReadFontFile
        /// <summary>
        /// Reads the header tag, optionally jumps to the selected font inside a collection, reads
        /// four header words and one 16-byte entry per table, then hands off to
        /// ContinueReadDispatchMessage; a null stream leaves success true, so the hand-off still
        /// runs.
        /// </summary>
        protected override void ReadFontFile()
        {
            bool success = true;

            if (dataStream != null)
            {
                reader = new BinaryReader(dataStream);
                uint ttcfIntValue = 1953658213;
                uint linuxType1IntValue = 1330926671;
                uint ttcfValue = 1953784678;
                uint fileTag = ReadDWORD(reader);
                // On a collection, the next two words are an unused value and the font count,
                // followed by one offset per font.
                if (fileTag == ttcfValue)
                {
                    // Read from ttc file
                    uint crc = ReadDWORD(reader);
                    uint num_fonts = ReadDWORD(reader);
                    if (currentQuery < 0 || currentQuery >= num_fonts)
                    {
                        throw new ArgumentOutOfRangeException("fontIndex", "fontIndex is out of range");
                    }
                    // Only offsets up to the requested index are read; for index 2 three offsets
                    // are read and the stream seeks to the third.
                    uint[] otfOffsetTable = new uint[currentQuery + 1];
                    for (int i = 0; i <= currentQuery; i++)
                    {
                        otfOffsetTable[i] = ReadDWORD(reader);
                    }
                    long lastPosition = reader.BaseStream.Seek(otfOffsetTable[currentQuery], SeekOrigin.Begin);
                    // After seeking, the selected font's own tag replaces the collection tag so
                    // the version check below applies to that font.
                    fileTag = ReadDWORD(reader);
                }
                metricsInfo = new OffsetTable();
                // The tag is read as a 16.16 fixed value, so a tag of 65536 gives version 1 and
                // passes the check.
                metricsInfo.SfntVersion = fileTag / 65536.0f;
                if (metricsInfo.SfntVersion == 1 || fileTag == ttcfIntValue || fileTag == linuxType1IntValue)
                {
                    metricsInfo.NumTables = ReadWORD(reader);
                    metricsInfo.SearchRange = ReadWORD(reader);
                    metricsInfo.EntryRange = ReadWORD(reader);
                    metricsInfo.RangeShift = ReadWORD(reader);

                    // Read directory entry
                    directories = new Dictionary<string, DirectoryEntry>();
                    for (int i = 0; i < metricsInfo.NumTables; i++)
                    {
                        DirectoryEntry directory = new DirectoryEntry();
                        directory.Tag = ReadDWORD(reader);
                        directory.CheckSum = ReadDWORD(reader);
                        directory.Offset = ReadDWORD(reader);
                        directory.Length = ReadDWORD(reader);

                        // Entries are keyed by tag name; a repeated tag keeps the later entry.
                        tableDictionaries[directory.TagName] = directory;
                    }
                }
                else
                {
                    success = false;
                }
            }
            if (success)
            {
                // Runs only when the header was accepted; an unrecognized tag skips the rest of
                // parsing and keeps the reader.
                ContinueReadDispatchMessage();
                reader = null;
            }
        }
        #endregion

        #region GetDirectoryEntry
        /// <summary>
        /// Returns null for a tag that the directory did not contain, so callers must check before
        /// reading a table.
        /// </summary>
        protected override DirectoryEntry GetDirectoryEntry(string tag)
        {
            DirectoryEntry directoryEntry = null;
            if (tableDictionaries.ContainsKey(tag))
            {
                directoryEntry = tableDictionaries[tag];
            }
            return directoryEntry;
        }
        #endregion
        #endregion
    }

    /// <summary>
    /// Property bag describing a font, with nonzero defaults for several metrics and a width map
    /// that callers fill in place.
    /// </summary>
    internal class ToolbarOptions
    {
        #region Private data
        private String fileName;
        private String directory;
        private String data;
        private String fontName;
        private double italicAngle;
        private bool bold;
        private String recipient;
        private double[] boundingBox;
        private double capHeight;
        private double underlinePosition;
        private double startThreshhold;
        private double aheadThreshhold;
        private double margin;
        private double lastIndex;
        private double fontSize;
        private String substitution;
        private double direction;
        private double subfolders;
        private Dictionary<int, double> characterWidthCollection;
        private double resolution;
        private int selectWidth;
        private int selectCompressionMethod;
        #endregion

        #region Constructor
        #region ToolbarOptions

        /// <summary>
        /// Defaults give a box of -50, -200, 1000, 900, "Arial" for StemV, and fixed values for the
        /// other metrics until a caller sets them.
        /// </summary>
        internal ToolbarOptions()
        {
            fileName = "";
            directory = "";
            data = "";
            fontName = "";
            italicAngle = 0;
            bold = false;
            recipient = "";
            boundingBox = new double[] { -50, -200, 1000, 900 };
            capHeight = -100;
            underlinePosition = 50;
            substitution = "Arial";
            startThreshhold = 700;
            aheadThreshhold = 480;
            margin = 800;
            lastIndex = -200;
            fontSize = 0;
            direction = 80;
            characterWidthCollection = new Dictionary<int,double>();
        }

        #endregion
        #endregion

        #region Public properties
        internal String FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        internal String Directory
        {
            get { return directory; }
            set { directory = value; }
        }

        internal String Path
        {
            get { return data; }
            set { data = value; }
        }

        internal String Type
        {
            get { return fontName; }
            set { fontName = value; }
        }

        internal double ItalicAngle
        {
            get { return italicAngle; }
            set { italicAngle = value; }
        }

        internal bool IsFixedPitch
        {
            get { return bold; }
            set { bold = value; }
        }

        internal String FontWeight
        {
            get { return recipient; }
            set { recipient = value; }
        }

        internal double[] FontBBox
        {
            get { return boundingBox; }
            set { boundingBox = value; }
        }

        internal double CapHeight
        {
            get { return capHeight; }
            set { capHeight = value; }
        }

        internal double UnderlinePosition
        {
            get { return underlinePosition; }
            set { underlinePosition = value; }
        }

        internal String StemV
        {
            get { return substitution; }
            set { substitution = value; }
        }

        internal double HorizontalException
        {
            get { return startThreshhold; }
            set { startThreshhold = value; }
        }

        internal double VerticalException
        {
            get { return aheadThreshhold; }
            set { aheadThreshhold = value; }
        }

        internal double AvgWidth
        {
            get { return margin; }
            set { margin = value; }
        }

        internal double MissingWidth
        {
            get { return lastIndex; }
            set { lastIndex = value; }
        }

        internal double FontSize
        {
            get { return fontSize; }
            set { fontSize = value; }
        }

        internal double Leading
        {
            get { return direction; }
            set { direction = value; }
        }

        /// <summary>
        /// Get-only: callers add widths to the returned dictionary instead of replacing it.
        /// </summary>
        internal Dictionary<int, double> CharacterWidthCollection
        {
            get { return characterWidthCollection; }
        }

        /// <summary>
        /// Combines bits from the settings: 1 when IsFixedPitch is set, 32 when StemV is "Serif" or
        /// "Roman" and 4 otherwise, 64 for a negative ItalicAngle, 131072 when FileName contains
        /// "Bold" or ends in "Bld", and 262144 when Type is "Italic"; with the defaults the result
        /// is 4.
        /// </summary>
        internal int GetFontStyle
        {
            get
            {
                int ret = 0;
                if (IsFixedPitch)
                {
                    ret |= 1;
                }
                if (StemV == "Serif" || StemV == "Roman")
                {
                    ret |= 32;
                }
                else
                {
                    ret |= 4;
                }
                if (ItalicAngle < 0)
                {
                    ret |= 64;
                }
                if (FileName.IndexOf("Bold") >= 0 || FileName.EndsWith("Bld"))
                {
                    ret |= 131072;
                }
                if (Type == "Italic")
                {
                    ret |= 262144;
                }
                return ret;
            }
        }

        internal double Gamma
        {
            get { return subfolders; }
            set { subfolders = value; }
        }

        internal double AvgCharWidth
        {
            get { return resolution; }
            set { resolution = value; }
        }

        internal int CompressionMethod
        {
            get { return selectWidth; }
            set { selectWidth = value; }
        }

        internal int NoOfHorStem
        {
            get { return selectCompressionMethod; }
            set { selectCompressionMethod = value; }
        }
        #endregion
    }

    /// <summary>
    /// One laid-out line: its blocks, their combined measurements, flags set by the layout code,
    /// and the paragraph that owns it.
    /// </summary>
    internal class PackageDictionary
    {

        #region Private data
        private PDFFormattedBlockCollection formattedGuts;
        private bool frameTable;
        private bool completeHeader;
        private bool cantRecover;
        private PDFFormattedParagraph owner;
        private double mindMap;
        private double partNumber;
        #endregion

        #region Constructor
        #region PackageDictionary
        internal PackageDictionary()
        {
            formattedGuts = new PDFFormattedBlockCollection();
        }
        #endregion
        #endregion

        #region Public properties
        internal PDFFormattedBlockCollection Guts
        {
            get { return formattedGuts; }
        }

        /// <summary>
        /// Largest MaxIndent over the blocks; starting at 0 means an empty line, or one with only
        /// negative values, gives 0.
        /// </summary>
        internal double MaxIndent
        {
            get
            {
                double ret = 0;
                int i;
                for (i = 0; i < formattedGuts.Count; i++)
                {
                    ret = Math.Max(ret, formattedGuts[i].MaxIndent);
                }
                return ret;
            }
        }

        /// <summary>
        /// Largest NormalHScale over the blocks, 0 for an empty line.
        /// </summary>
        internal double MaxHScale
        {
            get
            {
                double ret = 0;
                int i;
                for (i = 0; i < formattedGuts.Count; i++)
                {
                    ret = Math.Max(ret, formattedGuts[i].NormalHScale);
                }
                return ret;
            }
        }

        /// <summary>
        /// Sum of block widths; ComputeRequiredPos uses it to center or right-align the line.
        /// </summary>
        internal double Width
        {
            get
            {
                double ret = 0;
                int i;
                for (i = 0; i < formattedGuts.Count; i++)
                {
                    ret += formattedGuts[i].Width;
                }
                return ret;
            }
        }

        internal bool IsEmpty
        {
            get { return frameTable; }
            set { frameTable = value; }
        }

        internal bool NeedArrange
        {
            get { return completeHeader; }
            set { completeHeader = value; }
        }

        internal bool IsArranged
        {
            get { return cantRecover; }
            set { cantRecover = value; }
        }

        internal PDFFormattedParagraph Owner
        {
            get { return owner; }
            set { owner = value; }
        }

        internal double Position
        {
            get { return mindMap; }
            set { mindMap = value; }
        }

        internal double FarestPoint
        {
            get { return partNumber; }
            set { partNumber = value; }
        }
        #endregion

        /// <summary>
        /// Computes the line's starting x from its owner's indents, bullet and alignment; e.g.
        /// maxWidth 500, left 20, right 10, no bullet, NeedArrange with FirstLineIndent 15 and line
        /// width 300: txtWidth 470, start 35, and centered 35 + 85 = 120 or right-aligned 35 + 470
        /// - 300 = 205.
        /// </summary>
        internal static double ComputeRequiredPos(PackageDictionary line, double maxWidth)
        {
            double indent;
            // Lines with NeedArrange set, and lines of paragraphs without a bullet, get no bullet
            // indent.
            if (line.Owner.Bullet == null || line.NeedArrange)
            {
                indent = 0;
            }
            else
            {
                indent = line.Owner.Bullet.MaxIndent;
            }
            double txtWidth = maxWidth - line.Owner.LeftIndentation - line.Owner.RightIndentation - indent;
            double ret = line.Owner.LeftIndentation + indent;
            // A non-negative first-line indent shifts only lines with NeedArrange set, while a
            // negative one shifts the other lines right by its magnitude.
            if (line.NeedArrange)
                if (line.Owner.FirstLineIndent >= 0)
                    ret += line.Owner.FirstLineIndent;
            if (!line.NeedArrange)
                if (line.Owner.FirstLineIndent < 0)
                    ret -= line.Owner.FirstLineIndent;
            if (line.Owner.HorizontalAlign == PDFStringHorizontalAlign.Center)
            {
                ret += (txtWidth - line.Width) / 2;
            }
            else if (line.Owner.HorizontalAlign == PDFStringHorizontalAlign.Right)
            {
                ret = ret + txtWidth - line.Width;
            }
            return ret;
        }

        /// <summary>
        /// Merges neighbouring blocks that StrictEquals reports equal, so [A, A', B] becomes [AA',
        /// B]; i does not advance after a merge, so a run of any length collapses into its first
        /// block.
        /// </summary>
        internal void Box()
        {
            int i = 0, j = 1;
            while (j < formattedGuts.Count)
            {
                if (formattedGuts[i].StrictEquals(formattedGuts[j]))
                {
                    formattedGuts[i].Concat(formattedGuts[j]);
                    formattedGuts.RemoveAt(j);
                }
                else
                {
                    i++;
                    j = i + 1;
                }
            }
        }
    }

    /// <summary>
    /// Line block made of word blocks, whose text and width are those of its words in order.
    /// </summary>
    internal class ToolbarHelper : PDFFormattedBlock
    {
        #region Private data
        private List<PDFFormattedTextBlock> wordAssitant;
        #endregion

        #region Constructor
        #region ToolbarHelper

        internal ToolbarHelper()
        {
            wordAssitant = new List<PDFFormattedTextBlock>();
        }

        #endregion
        #endregion

        #region Public properties
        internal List<PDFFormattedTextBlock> Words
        {
            get { return wordAssitant; }
        }

        /// <summary>
        /// Concatenates the word texts in list order; a single word is returned directly and an
        /// empty list gives "".
        /// </summary>
        internal String LineString
        {
            get
            {
                String ret = "";
                if (wordAssitant.Count == 1)
                {
                    ret = wordAssitant[0].Text;
                }
                else
                {
                    int i;
                    for (i = 0; i < wordAssitant.Count; i++)
                    {
                        ret += wordAssitant[i].Text;
                    }
                }
                return ret;
            }
        }

        /// <summary>
        /// Sum of word widths, 0 for a line with no words.
        /// </summary>
        internal override double Width
        {
            get
            {
                double ret = 0;
                int i;
                for (i = 0; i < wordAssitant.Count; i++)
                {
                    ret += wordAssitant[i].Width;
                }
                return ret;
            }
        }
        #endregion

        public override String ToString()
        {
            return LineString;
        }
    }
}
