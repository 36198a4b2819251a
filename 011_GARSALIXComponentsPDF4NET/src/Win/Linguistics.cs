/*
 * Builds the PDF objects and metrics for a fixed set of 32 built-in composite fonts, measures and
 * encodes text for them, and provides related font helper types. DirectoryResolver maps a font
 * face to a row of the StoreSettings tables. DisableComponent assembles a Type0 font dictionary
 * with a CIDFontType2 descendant, and HideFunction reads that dictionary back to create the font
 * metrics; every constructor and the face setter run them in that order. Text is measured at 500
 * or 1000 units per character, wrapped by GetFittedTextLength, and written as two-byte codes,
 * optionally with per-space adjustments. EditorManager turns option flags into the OpenType tables
 * to load, and DomainEventArgs and TextFileInfo supply character widths from a dictionary or a
 * 256-entry array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Encodings;
using GARSALIX.Components.PDF4NET.Graphics;
using System.Globalization;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;
namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Pairs a character and an integer with a byte array. Only FindConnection computes anything
    /// from them, and ProcessFactory replaces its counting rule.
    /// </summary>
    internal class AssemblySite
    {
        /// <summary>
		/// Indicates the character.
		/// </summary>
        protected char lastTimer = (char)0;

        /// <exclude>
        /// <summary>
		/// Indicates the numeric value associated with the character.
		/// </summary>
		/// </exclude>
        protected int reasonCount;

        /// <exclude>
        /// <summary>
		/// Contains the data entries.
		/// </summary>
		/// </exclude>
        protected byte[] sessionList;

        /// <exclude>
		/// <summary>
		/// Creates a default instance of the <see cref="AssemblySite"/> object.
		/// </summary>
		/// </exclude>
        internal AssemblySite()
        {
        }

        /// <exclude>
		/// <summary>
		/// Creates a new instance of the <see cref="AssemblySite"/> object, using the values passed in.
		/// </summary>
        /// <param name="character">The character.</param>
        /// <param name="value">The numeric value.</param>
		/// <param name="data">The data entries.</param>
		/// </exclude>
        internal AssemblySite(char character, int value, byte[] data)
        {
            // The array is kept by reference, so later changes the caller makes to it show through
            // QuoteAssistant and FindConnection.
            this.lastTimer = character;
            this.reasonCount = value;
            this.sessionList = data;
        }

        /// <summary>
        /// Indicates the character.
        /// </summary>
        internal char ReduceStore
        {
            get { return this.lastTimer; }
            set { this.lastTimer = value; }
        }

        /// <summary>
        /// Indicates the numeric value associated with the character.
        /// </summary>
        internal int ListBuilder
        {
            get { return this.reasonCount; }
            set { this.reasonCount = value; }
        }

        /// <summary>
        /// Indicates the data entries.
        /// </summary>
        internal byte[] QuoteAssistant
        {
            get { return this.sessionList; }
            set { this.sessionList = value; }
        }


        /// <exclude>
        /// <summary>
        /// Computes the total length of the data entries using the given factor.
        /// </summary>
        /// <returns>The computed length.</returns>
        /// </exclude>
        internal virtual double FindConnection(double factor)
        {
            // With factor 1 the result is the plain sum of the bytes, so {1, 2, 3} gives 6. Any
            // other factor ignores how large each byte is: a byte above 1 adds factor and a byte
            // of 0 or 1 adds 1, so {1, 2, 3} with factor 0.5 gives 1 + 0.5 + 0.5 = 2. A null array
            // gives 0.
            double length = 0;
            double endcap = 1;

            if (this.sessionList != null)
            {
                // The comparison is exact, so a factor such as 0.9999 takes the second branch.
                if (factor == 1)
                {
                    for (int j = 0; j < this.sessionList.Length; j++)
                        length += this.sessionList[j];
                }
                else
                {
                    for (int j = 0; j < this.sessionList.Length; j++)
                    {
                        if (this.sessionList[j] > 1)
                            length += factor * endcap;
                        else
                            length += endcap;
                    }
                }
            }

            return length;
        }
    }

    /// <summary>
    /// Same data as AssemblySite, but the length depends only on how many entries there are, never
    /// on their values or on the factor.
    /// </summary>
    internal class ProcessFactory : AssemblySite
    {
        /// <exclude>
        /// <summary>
        /// Creates a default instance of the <see cref="ProcessFactory"/> object.
        /// </summary>
        /// </exclude>
        internal ProcessFactory()
        {
        }

        /// <exclude>
        /// <summary>
        /// Creates a new instance of the <see cref="ProcessFactory"/> object, using the values passed in.
        /// </summary>
        /// <param name="character">The character.</param>
        /// <param name="value">The numeric value.</param>
        /// <param name="data">The data entries.</param>
        /// </exclude>
        internal ProcessFactory(char character, int value, byte[] data)
            : base(character, value, data)
        {
        }


        /// <exclude>
        /// <summary>
        /// Computes the total length of the data entries.
        /// </summary>
        /// <returns>The computed length.</returns>
        /// </exclude>
        internal override double FindConnection(double factor)
        {
            // Each entry counts 2, minus 1 overall: 3 entries give 5 and one entry gives 1. An
            // empty array gives -1, while null gives 0.
            double length = 0;

            if (sessionList != null)
                length = 2 * sessionList.Length - 1;

            return length;
        }
    }

    /// <summary>
    /// PDF font for the built-in composite faces: widths are fixed per character range, and both
    /// the dictionary and the metrics come from the StoreSettings tables.
    /// </summary>
    internal class DirectoryResolver : PDFFont
    {
        /// <summary>
        /// Face number. It indexes the 32 names in StoreSettings.lastTimer directly and, divided by
        /// 4, picks one of the 8 rows of the other StoreSettings tables.
        /// </summary>
        QueueHelper fontFace;

        internal DirectoryResolver(PDFStandardFontFace standardFontFace, double size)
        {
            // The standard face values sit 100 above QueueHelper's. For example, 105 becomes face
            // 5, which reads name 5 and table row 1.
            int c = (int)standardFontFace;
            this.fontFace = (QueueHelper)(c - 100);

            this.Size = size;

            // The dictionary must exist before HideFunction runs, because HideFunction reads the
            // descriptor back out of it.
            this.OrderDrive = DisableComponent();

            HideFunction();
        }

        internal DirectoryResolver(QueueHelper fontFace, double size)
        {
            this.fontFace = fontFace;

            this.Size = size;

            this.OrderDrive = DisableComponent();

            HideFunction();
        }

        /// <summary>
        /// Takes an existing font dictionary as it is. fontFace keeps its default, so IncreaseMenu
        /// reads row 0 of the metric table whatever the dictionary holds, and Size is not set here.
        /// </summary>
        internal DirectoryResolver(PDFCosDictionary fontDictionary)
        {
            this.OrderDrive = fontDictionary;

            HideFunction();
        }

        /// <summary>
        /// Changing the face replaces the whole font dictionary and the metrics. Setting the same
        /// face again does nothing.
        /// </summary>
        internal QueueHelper JoinDrive
        {
            get
            {
                return this.fontFace;
            }

            set
            {
                // The dictionary is rebuilt only when the face changes. The metrics in fontMetrics
                // are then reloaded from it.
                if (value != this.fontFace)
                {
                    this.fontFace = value;
                    this.OrderDrive = DisableComponent();
                    HideFunction();
                }
            }
        }

        internal override double BatchBuildVector(char character)
        {
            return InsertProcess(character);
        }

        /// <summary>
        /// Widths are in thousandths of the font size: characters below 256 count as 500 and all
        /// others as 1000. At size 12, 'A' takes 6 and a character above 255 takes 12.
        /// </summary>
        internal double InsertProcess(char character)
        {
            if (character < 256)
            {
                return 500.0;
            }
            else
            {
                return 1000.0;
            }
        }

        PDFCosDictionaryContainer DisableComponent()
        {
            // Eight rows serve 32 faces. Faces 0 to 3 use row 0, faces 4 to 7 use row 1, and so
            // on, so the face must lie between 0 and 31 for the indexes below to be valid.
            int c = (int)fontFace;
            int subtypeIndex = c / 4;

            // Create the font desciptor array.
            PDFCosDictionary cosFontDescriptorArray = new PDFCosDictionary();
            // The Style dictionary carries only the Panose string from column 3 of the reasonCount
            // row.
            cosFontDescriptorArray[PDFNames.Panose] = new PDFCosString(StoreSettings.reasonCount[subtypeIndex][3]);

            PDFCosDictionaryContainer cosFontDescriptor = new PDFCosDictionaryContainer();
            cosFontDescriptor[PDFNames.Type] = PDFNames.FontDescriptor;
            cosFontDescriptor[PDFNames.FontName] = new PDFCosName(StoreSettings.lastTimer[(int)c]);
            // The lastFilter columns are read in the order of these entries: 0 ItalicAngle, 1
            // Ascent, 2 Descent, 3 Leading, 4 CapHeight, 5 XHeight, 6 StemV, 7 StemH, 8 AvgWidth,
            // 9 MaxWidth and 10 MissingWidth.
            cosFontDescriptor[PDFNames.Flags] = new PDFCosNumber(StoreSettings.handlerAvailable[subtypeIndex]);
            cosFontDescriptor[PDFNames.FontBBox] = new ServerDesigner(StoreSettings.currentData[subtypeIndex]);
            cosFontDescriptor[PDFNames.ItalicAngle] = new PDFCosNumber(StoreSettings.lastFilter[subtypeIndex][0]);
            cosFontDescriptor[PDFNames.Ascent] = new PDFCosNumber(StoreSettings.lastFilter[subtypeIndex][1]);
            cosFontDescriptor[PDFNames.Descent] = new PDFCosNumber(StoreSettings.lastFilter[subtypeIndex][2]);
            cosFontDescriptor[PDFNames.Leading] = new PDFCosNumber(StoreSettings.lastFilter[subtypeIndex][3]);
            cosFontDescriptor[PDFNames.CapHeight] = new PDFCosNumber(StoreSettings.lastFilter[subtypeIndex][4]);
            cosFontDescriptor[PDFNames.XHeight] = new PDFCosNumber(StoreSettings.lastFilter[subtypeIndex][5]);
            cosFontDescriptor[PDFNames.StemV] = new PDFCosNumber(StoreSettings.lastFilter[subtypeIndex][6]);
            cosFontDescriptor[PDFNames.StemH] = new PDFCosNumber(StoreSettings.lastFilter[subtypeIndex][7]);
            cosFontDescriptor[PDFNames.AvgWidth] = new PDFCosNumber(StoreSettings.lastFilter[subtypeIndex][8]);
            cosFontDescriptor[PDFNames.MaxWidth] = new PDFCosNumber(StoreSettings.lastFilter[subtypeIndex][9]);
            cosFontDescriptor[PDFNames.MissingWidth] = new PDFCosNumber(StoreSettings.lastFilter[subtypeIndex][10]);
            cosFontDescriptor[PDFNames.Style] = cosFontDescriptorArray;

            // Create the CIDSystemInfo.
            PDFCosDictionary cidSystemInfo = new PDFCosDictionary();
            // Columns 0 to 2 of the same reasonCount row supply Registry, Ordering and Supplement.
            // Like FontBBox and W, Supplement is built from a string through ServerDesigner rather
            // than as a number.
            cidSystemInfo[PDFNames.Registry] = new PDFCosString(StoreSettings.reasonCount[subtypeIndex][0]);
            cidSystemInfo[PDFNames.Ordering] = new PDFCosString(StoreSettings.reasonCount[subtypeIndex][1]);
            cidSystemInfo[PDFNames.Supplement] = new ServerDesigner(StoreSettings.reasonCount[subtypeIndex][2]);

            // Create the CIDFontType2 font.
            PDFCosDictionaryContainer cidFonts = new PDFCosDictionaryContainer();
            cidFonts[PDFNames.Type] = PDFNames.Font;
            cidFonts[PDFNames.Subtype] = PDFNames.CIDFontType2;
            cidFonts[PDFNames.BaseFont] = new PDFCosName(StoreSettings.lastTimer[(int)c]);
            cidFonts[PDFNames.CIDSystemInfo] = cidSystemInfo;
            cidFonts[PDFNames.FontDescriptor] = cosFontDescriptor;
            // W comes from a per-row string, and DW gives every CID not listed in W a width of
            // 1000.
            cidFonts[PDFNames.W] = new ServerDesigner(StoreSettings.categoryList[subtypeIndex]);
            cidFonts[PDFNames.DW] = new PDFCosNumber(1000.0);

            // Create the Type0 font.
            PDFCosDictionaryContainer type0Font = new PDFCosDictionaryContainer
            {
                [PDFNames.Type] = PDFNames.Font,
                [PDFNames.Subtype] = PDFNames.Type0,
                [PDFNames.Encoding] = new PDFCosName(StoreSettings.sessionList[subtypeIndex]),
                [PDFNames.BaseFont] = new PDFCosName(StoreSettings.lastTimer[(int)c])
            };
            // The descendant sits in a one-element array, and HideFunction reads its element 0.
            PDFCosArray descendant = new PDFCosArray();
            descendant.Add(cidFonts);

            type0Font[PDFNames.DescendantFonts] = descendant;

            return type0Font;
        }

        void HideFunction()
        {
            // Needs DescendantFonts to be an array whose first element is a dictionary with a
            // FontDescriptor dictionary. If any of these casts yields null, the next member access
            // throws.
            PDFCosDictionary cosFontDescriptor =
                (((this.OrderDrive[PDFNames.DescendantFonts]
                    as PDFCosArray)[0]
                ) as PDFCosDictionary)[PDFNames.FontDescriptor] as PDFCosDictionary;

            // Get the font name.
            string fontName = MemoryOptions.QuoteAssistant(cosFontDescriptor.CheckDrive(FileAttribute.DisablePackage(67966), FileAttribute.DisablePackage(177)).Substring(1));
            PDFCosArray cosFontBBox = cosFontDescriptor[PDFNames.FontBBox] as PDFCosArray;
            if (cosFontBBox == null)
            {
                // The bounding box may also be stored as a string.
                ServerDesigner cosWidths = cosFontDescriptor[PDFNames.FontBBox] as ServerDesigner;
                if (cosWidths != null)
                {
                    // The string form is split on spaces and square brackets, so "[0 -120 1000
                    // 880]" yields four parts.
                    string[] splittedWidths = cosWidths.PublishToolbar.Split(new Char[] { ' ', '[', ']' }, StringSplitOptions.RemoveEmptyEntries);
                    // Any other number of parts leaves cosFontBBox null, and the default box below
                    // is used instead.
                    if (splittedWidths.Length == 4)
                    {
                        cosFontBBox = new PDFCosArray();
                        double width = 0.0;

                        for (int i = 0; i < splittedWidths.Length; i++)
                        {
                            // TryParse sets width to 0 when a part does not parse, so a bad entry
                            // becomes 0 rather than raising an error.
                            double.TryParse(splittedWidths[i], NumberStyles.Float, CultureInfo.InvariantCulture, out width);
                            cosFontBBox.Add(new PDFCosNumber(width));
                        }
                    }

                }
            }
            if (cosFontBBox == null)
            {
                // Used when the box is missing or cannot be read.
                cosFontBBox = new PDFCosArray(new double[] { 0, 0, 1000, 1000 });
            }

            // Create the font metrics.
            this.fontMetrics = new PDFFontMetrics(fontName, 
                    cosFontDescriptor.DeleteDevice(FileAttribute.DisablePackage(67985), 0.0), 
                    cosFontDescriptor.DeleteDevice(FileAttribute.DisablePackage(68000), 0.0), 
                    cosFontDescriptor.DeleteDevice(FileAttribute.DisablePackage(68017), 0.0),
                    cosFontDescriptor.DeleteDevice(FileAttribute.DisablePackage(68034), 0.0), 
                    cosFontDescriptor.DeleteDevice(FileAttribute.DisablePackage(68055), 0.0), 
                    cosFontDescriptor.DeleteDevice(FileAttribute.DisablePackage(68072), 0.0),
                    cosFontDescriptor.DeleteDevice(FileAttribute.DisablePackage(68085), 0.0), 
                    cosFontDescriptor.DeleteDevice(FileAttribute.DisablePackage(68098), 0.0), 
                    cosFontDescriptor.DeleteDevice(FileAttribute.DisablePackage(68117), 0.0),
                    cosFontBBox.DisconnectCondition());
        }

        internal override double IncreaseMenu
        {
            get
            {
                int c = (int)this.fontFace;
                int i = c / 4;

                // This is the cap height scaled to the size, because column 4 holds CapHeight in
                // thousandths. Row 0 at size 12 gives 12 * 718 / 1000 = 8.616.
                return this.Size * StoreSettings.lastFilter[i][4] / 1000;
            }
        }

        internal override double UnregisterFile
        {
            get { return this.Size; }
        }

        internal override bool OpenPage
        {
            get { return false; }
        }

        protected internal override int GetFittedTextLength(string text, double width, PDFStringLayoutOptions slo)
        {
            // Fitting rule: characters are measured one by one until the next would pass the width
            // or a CR/LF is met. A CR/LF makes the line end just after it. Otherwise the cut falls
            // right after the last character that fits, as CJK text has no spaces to break at; when
            // not even one fits, it falls after the first space or line break, or takes the whole
            // text.
            int len = text.Length;
            int i = 0;
            int pos = 0;
            int firstSpace = 0;
            int forceBreak = -1;
            double currentWidth = 0.0;
            int fittedLength = 0;

            char[] newLine = new char[] { ' ', (char)0x0D, (char)0x0A };

            // Each pass keeps pos at the character being examined. The loop ends when text runs
            // out, at a CR or LF, or when a character would make the width pass the limit. Only in
            // the last two cases is pos left equal to i.
            while (i < len)
            {
                pos = i;

                if (text[i] == ' ')
                    firstSpace = i;

                if (text[i] == (char)0x0D || text[i] == (char)0x0A)
                {
                    forceBreak = i;
                    break;
                }

                // Uses the overridable BatchBuildVector, so the fixed 500 or 1000 widths decide
                // the fit.
                double w = this.BatchBuildVector(text[i]) * this.Size / 1000;

                if ((currentWidth + w) > width)
                    break;

                currentWidth += w;
                i++;
            }

            // forceBreak stays -1 unless the loop stopped on CR or LF, so this branch only matches
            // a line break, and the break character is kept on the line. For "ab\r\ncd", i stops
            // at 2 and 3 is returned; only the CR of a CR LF pair is included.
            if (forceBreak == i)
            {
                fittedLength = forceBreak + 1;
            }
            else if ((pos == i && i > 0) || i == len)
            {
                fittedLength = i;
            }
            else if (pos == 0)
            {
                if (firstSpace == 0)
                {
                    int bk = text.IndexOfAny(newLine, firstSpace);

                    if (bk == -1)
                        fittedLength = text.Length;
                    else
                        fittedLength = bk + 1;
                }
                else
                {
                    fittedLength = firstSpace + 1;
                }
            }
            else
            {
                // Not reached: pos equals i after every break, and the loop otherwise ends with
                // i == len. It would keep everything up to and including pos.
                fittedLength = pos + 1;
            }

            return fittedLength;
        }

        #region Basic methods

        internal override byte[] GenerateActivity(string text, bool flag)
        {
            // Each UTF-16 code unit is written as its high byte and then its low byte through the
            // format string, so U+4E2D gives 0x4E and 0x2D. This matches the two-byte codes of the
            // composite font.
            var result = new StringBuilder(FileAttribute.DisablePackage(23386));

            for (int i = 0; i < text.Length; i++)
            {
                int c = text[i];

                result.AppendFormat(CultureInfo.InvariantCulture, FileAttribute.DisablePackage(68136), (c >> 8) & 0xff, c & 0xff);
            }

            result.Append(FileAttribute.DisablePackage(23389));

            return TreeNodeTable.ReduceAction.ViewRegistry(result.ToString());
        }

        internal override byte[] ReplaceEmulator(string text, double width, bool flag)
        {
            // Only U+0020 is counted, so other spacing characters receive no adjustment.
            int spaceCount = 0;
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == (char)0x20)
                    spaceCount++;
            }

            string forceTJ = "";
            double spaceWidthFix;
            if (spaceCount > 0)
            {
                // The gap between the requested width and the width JoinPlugin reports is shared
                // equally among the spaces and expressed in thousandths of the size. Width 100,
                // measured 80, 4 spaces and size 10 give 1000 * 20 / 4 / 10 = 500.
                spaceWidthFix = 1000.0 * (width - this.JoinPlugin(text)) / spaceCount / this.Size;
                forceTJ = string.Format(CultureInfo.InvariantCulture, FileAttribute.DisablePackage(68165), spaceWidthFix);
            }

            StringBuilder result = new StringBuilder(FileAttribute.DisablePackage(23386));

            for (int i = 0; i < text.Length; i++)
            {
                // The adjustment is written just before each space's own two-byte code. With no
                // spaces, forceTJ stays empty and the output is the same as GenerateActivity's.
                if (text[i] == (char)0x20)
                    result.Append(forceTJ);

                int c = text[i];

                result.AppendFormat(CultureInfo.InvariantCulture, FileAttribute.DisablePackage(68136), (c >> 8) & 0xff, c & 0xff);
            }

            result.Append(FileAttribute.DisablePackage(23389));

            return TreeNodeTable.ReduceAction.ViewRegistry(result.ToString());
        }
        #endregion
    }

    /// <summary>
    /// Static tables for the built-in faces. lastTimer holds one font name per face (32 entries).
    /// Every other table holds one row per group of four faces (8 rows), which DirectoryResolver
    /// selects with face / 4.
    /// </summary>
    internal class StoreSettings
    {
        public StoreSettings()
        {
        
        }

        #region Standard Type font properies.
        internal static string[] lastTimer = new string[32]
            { 
                FileAttribute.DisablePackage(68196),
                FileAttribute.DisablePackage(68229),
                FileAttribute.DisablePackage(68272),
                FileAttribute.DisablePackage(68319),
                FileAttribute.DisablePackage(68374),
                FileAttribute.DisablePackage(68401),
                FileAttribute.DisablePackage(68438),
                FileAttribute.DisablePackage(68479),
                FileAttribute.DisablePackage(68528),
                FileAttribute.DisablePackage(68567),
                FileAttribute.DisablePackage(68616),
                FileAttribute.DisablePackage(68669),
                FileAttribute.DisablePackage(68730),
                FileAttribute.DisablePackage(68763),
                FileAttribute.DisablePackage(68806),
                FileAttribute.DisablePackage(68853),
                FileAttribute.DisablePackage(68908),
                FileAttribute.DisablePackage(68947),
                FileAttribute.DisablePackage(68996),
                FileAttribute.DisablePackage(69049),
                FileAttribute.DisablePackage(69110),
                FileAttribute.DisablePackage(69135),
                FileAttribute.DisablePackage(69170),
                FileAttribute.DisablePackage(69209),
                FileAttribute.DisablePackage(69256),
                FileAttribute.DisablePackage(69281),
                FileAttribute.DisablePackage(69316),
                FileAttribute.DisablePackage(69355),
                FileAttribute.DisablePackage(69402),
                FileAttribute.DisablePackage(69429),
                FileAttribute.DisablePackage(69466),
                FileAttribute.DisablePackage(69507)
            };

        /// <summary>
        /// Columns per row: 0 Registry, 1 Ordering, 2 Supplement and 3 the Panose string. Rows that
        /// share column 1 share a character collection.
        /// </summary>
        internal static string[][] reasonCount = new string[8][]
                {
                    new string[] { FileAttribute.DisablePackage(69556), FileAttribute.DisablePackage(69567), FileAttribute.DisablePackage(14224), FileAttribute.DisablePackage(69580) },
                    new string[] { FileAttribute.DisablePackage(69556), FileAttribute.DisablePackage(69567), FileAttribute.DisablePackage(14224), FileAttribute.DisablePackage(69605) },
                    new string[] { FileAttribute.DisablePackage(69556), FileAttribute.DisablePackage(69567), FileAttribute.DisablePackage(69630), FileAttribute.DisablePackage(69580) },
                    new string[] { FileAttribute.DisablePackage(69556), FileAttribute.DisablePackage(69633), FileAttribute.DisablePackage(12050), FileAttribute.DisablePackage(69580) },
                    new string[] { FileAttribute.DisablePackage(69556), FileAttribute.DisablePackage(69633), FileAttribute.DisablePackage(12050), FileAttribute.DisablePackage(69605) },
                    new string[] { FileAttribute.DisablePackage(69556), FileAttribute.DisablePackage(69646), FileAttribute.DisablePackage(32165), FileAttribute.DisablePackage(69580) },
                    new string[] { FileAttribute.DisablePackage(69556), FileAttribute.DisablePackage(69646), FileAttribute.DisablePackage(32165), FileAttribute.DisablePackage(69605) },
                    new string[] { FileAttribute.DisablePackage(69556), FileAttribute.DisablePackage(69655), FileAttribute.DisablePackage(14224), FileAttribute.DisablePackage(69605) }
                };

        /// <summary>
        /// Encoding name of the Type0 font for each row. Rows with equal entries share an encoding.
        /// </summary>
        internal static string[] sessionList = new string[8]
        {
          FileAttribute.DisablePackage(69662), FileAttribute.DisablePackage(69662), 
          FileAttribute.DisablePackage(69691), FileAttribute.DisablePackage(69722), 
          FileAttribute.DisablePackage(69722), FileAttribute.DisablePackage(69749), 
          FileAttribute.DisablePackage(69749),
          FileAttribute.DisablePackage(69778)
        };

        /// <summary>
        /// Source string for each row's W array, which DisableComponent wraps in ServerDesigner.
        /// </summary>
        internal static string[] categoryList = new string[8]
        {
          FileAttribute.DisablePackage(69805),
          FileAttribute.DisablePackage(69805),
          FileAttribute.DisablePackage(69805),
          FileAttribute.DisablePackage(69854),
          FileAttribute.DisablePackage(69854),
          FileAttribute.DisablePackage(69907),
          FileAttribute.DisablePackage(69907),
          FileAttribute.DisablePackage(69964)
        };

        /// <summary>
        /// Written unchanged as the descriptor's Flags entry for each row.
        /// </summary>
        internal static int[] handlerAvailable = new int[8]
        {
          4, 6, 34, 4, 6, 4, 6, 6
        };

        /// <summary>
        /// Source string for each row's FontBBox. HideFunction can parse this string form back into
        /// four numbers.
        /// </summary>
        internal static string[] currentData = new string[8]
        {
          FileAttribute.DisablePackage(70065),
          FileAttribute.DisablePackage(70104),
          FileAttribute.DisablePackage(70145),
          FileAttribute.DisablePackage(70188),
          FileAttribute.DisablePackage(70225),
          FileAttribute.DisablePackage(70260),
          FileAttribute.DisablePackage(70299),
          FileAttribute.DisablePackage(70340)
        };

        /// <summary>
        /// Columns follow the descriptor entries listed in DisableComponent, from ItalicAngle to
        /// MissingWidth, in thousandths of the size. Column 4 is also read by
        /// DirectoryResolver.IncreaseMenu for the scaled cap height.
        /// </summary>
        internal static double[][] lastFilter = new double[8][]
        {
          new double[] {0, 875, -125, 250, 718, 500, 93, 93, 689, 1000, 500 },
          new double[] {0, 857, -143, 250, 718, 500, 93, 93, 702, 1000, 500 },
          new double[] {0, 1317, -340, 250, 742, 501, 80, 0, 500, 1000, 500 },
          new double[] {0, 880, -120, 250, 880, 616, 93, 93, 1000, 1000, 500 },
          new double[] {0, 880, -120, 250, 880, 616, 93, 93, 1000, 1000, 500 },
          new double[] {0, 880, -120, 250, 880, 616, 93, 93, 1000, 1000, 500 },
          new double[] {0, 880, -120, 250, 880, 616, 93, 93, 1000, 1000, 500 },
          new double[] {0, 880, -120, 250, 880, 616, 93, 93, 1000, 1000, 500 }
        };
        #endregion
    }

    /// <summary>
    /// Holds option flags and turns them into the list of OpenType tables to load. It has one flag
    /// for color tables, one for kerning and eight that all lead to GSUB.
    /// </summary>
    internal class EditorManager
    {
        bool colorTables;
        bool kerning;
        bool gsubFeature1;
        bool gsubFeature2;
        bool gsubFeature3;
        bool gsubFeature4;
        bool gsubFeature5;
        bool gsubFeature6;
        bool gsubFeature7;
        bool gsubFeature8;

        public EditorManager()
        {
        }

        public bool ExtractPackage
        {
            get { return this.colorTables; }
            set { this.colorTables = value; }
        }

        public bool ViewRegistry
        {
            get { return this.kerning; }
            set { this.kerning = value; }
        }

        public bool ListPciture
        {
            get { return this.gsubFeature1; }
            set { this.gsubFeature1 = value; }
        }

        public bool LoadBookmark
        {
            get { return this.gsubFeature2; }
            set { this.gsubFeature2 = value; }
        }

        public bool CleanDrive
        {
            get { return this.gsubFeature3; }
            set { this.gsubFeature3 = value; }
        }

        public bool AddAspect
        {
            get { return this.gsubFeature4; }
            set { this.gsubFeature4 = value; }
        }

        public bool ReduceAction
        {
            get { return this.gsubFeature5; }
            set { this.gsubFeature5 = value; }
        }

        public bool QuoteSymbol
        {
            get { return this.gsubFeature6; }
            set { this.gsubFeature6 = value; }
        }

        public bool FreeComponent
        {
            get { return this.gsubFeature7; }
            set { this.gsubFeature7 = value; }
        }

        internal bool BatchBuildVector
        {
            get { return this.gsubFeature8; }
            set { this.gsubFeature8 = value; }
        }

        internal OtfTableTag[] IncreaseMenu()
        {
            // A set keeps each table once even when several flags ask for it, so all eight feature
            // flags still add a single GSUB.
            HashSet<OtfTableTag> tables = new HashSet<OtfTableTag>();
            if (this.colorTables)
            {
                tables.Add(OtfTableTag.Cpal);
                tables.Add(OtfTableTag.Colr);
                tables.Add(OtfTableTag.Cblc);
                tables.Add(OtfTableTag.Cbdt);
                tables.Add(OtfTableTag.Svg);
            }
            if (kerning)
            {
                tables.Add(OtfTableTag.Kern);
            }
            // Any one of the eight feature flags is enough to load GSUB.
            if (gsubFeature1 || gsubFeature3 || gsubFeature2 || gsubFeature4 || gsubFeature5 || gsubFeature6 || gsubFeature7 || gsubFeature8)
            {
                tables.Add(OtfTableTag.Gsub);
            }
            // With every flag false the result is an empty array. The order of entries follows the
            // set's enumeration, which is not guaranteed to match the order of the adds.
            OtfTableTag[] tablesToLoad = new OtfTableTag[tables.Count];
            tables.CopyTo(tablesToLoad, 0);
            return tablesToLoad;
        }
    }

    /// <summary>
    /// Metrics whose widths and vertical metrics are looked up by character code, with defaults for
    /// codes that are not listed.
    /// </summary>
    internal class DomainEventArgs : PDFFontMetrics
    {
        #region Fields & Properties
        /// <summary>
        /// Keyed by character code. It starts empty, so until it is filled every code falls back to
        /// defaultWidth. The widths array passed to the base constructor is not put into it.
        /// </summary>
        Dictionary<int, double> widths;

        /// <summary>
        /// Indicates the vertical metrics of the characters.
        /// </summary>
        Dictionary<int, double[]> verticalMetrics;

        // Set when the encoding uses half width default ranges.
        bool useHalfWidthRanges = false;

        PDFEncoding encoding;

        /// <summary>
        /// Indicates the default width of a character.
        /// </summary>
        private double defaultWidth;

        private double[] defaultVerticalMetrics = new double[3] { -1000.0, 500.0, 880.0 };

        internal DomainEventArgs(string postScriptName, double ascent,
            double descent, double capHeight, double xHeight, double italicAngle, double cidCapHeight,
            double cidXHeight, double cidItalicAngle, double defaultWidth, double[] widths)
            : base(postScriptName, ascent, descent, capHeight, xHeight, italicAngle,
                cidCapHeight, cidXHeight, cidItalicAngle, defaultWidth, widths)
        {
            this.widths = new Dictionary<int, double>();
        }

        /// <summary>
        /// A value indicating whether vertical metrics are defined for this font.
        /// </summary>
        internal override bool QuoteSymbol
        {
            get { return verticalMetrics != null; }
        }

        /// <summary>
        /// Gets or sets the character widths.
        /// </summary>
        internal Dictionary<int, double> IncreaseMenu
        {
            get { return this.widths; }
            set { this.widths = value; }
        }

        /// <summary>
        /// Gets or sets the vertical metrics of the characters.
        /// </summary>
        internal Dictionary<int, double[]> UnregisterFile
        {
            get { return this.verticalMetrics; }
            set { this.verticalMetrics = value; }
        }

        /// <summary>
        /// Indicates the font encoding.
        /// </summary>
        internal PDFEncoding OpenPage
        {
            get { return this.encoding; }
            set
            {
                this.encoding = value;

                // The half-width flag is refreshed only here, so it always follows the encoding
                // set through this property.
                this.useHalfWidthRanges = this.encoding is SelectionInfo;
            }
        }

        /// <summary>
        /// Indicates the default width of a character.
        /// </summary>
        internal double GenerateActivity
        {
            get { return this.defaultWidth; }
            set { this.defaultWidth = value; }
        }

        /// <summary>
        /// Gets or sets the default vertical metrics.
        /// </summary>
        internal double[] ReplaceEmulator
        {
            get { return this.defaultVerticalMetrics; }
            set { this.defaultVerticalMetrics = value; }
        }
        #endregion

        #region Basic functions
        internal override int FreeComponent(int code)
        {
            double width = 0;

            // Look up the width according to the character code. 
            if (!this.widths.TryGetValue(code, out width))
            {
                width = this.defaultWidth;

                if (useHalfWidthRanges)
                {
                    if (code < 0x80 || (code >= 0xa1 && code <= 0xdf))
                    {
                        width = width / 2;
                    }
                }
            }
            // The cast truncates toward zero, so a width of 500.7 becomes 500.
            return (int)width;
        }
        #endregion

        internal override double[] BatchBuildVector(int code)
        {
            // Gets the vertical metrics.
            double[] metrics = null;
            // verticalMetrics must be set first, because TryGetValue on a null dictionary throws;
            // QuoteSymbol reports whether it is set. A miss returns the default array itself, so
            // changing the returned values changes the default for later calls.
            if (!this.verticalMetrics.TryGetValue(code, out metrics))
                metrics = this.defaultVerticalMetrics;

            return metrics;
        }
    }

    /// <summary>
    /// Metrics whose widths come from a plain array indexed by character code.
    /// </summary>
    internal class TextFileInfo : PDFFontMetrics
    {
        int[] widths;

        internal TextFileInfo(string postScriptName, double ascent, double descent,
            double capHeight, double xHeight, double italicAngle,
            double cidCapHeight, double cidXHeight, double cidItalicAngle, double defaultWidth,
            double[] widths)
            : base(postScriptName, ascent, descent, capHeight, xHeight,
                italicAngle, cidCapHeight, cidXHeight, cidItalicAngle, defaultWidth, widths)
        {

            // Starts as 256 zeros. IncreaseMenu can replace it with an array of any length.
            this.widths = new int[256];
        }

        /// <summary>
        /// Gets the width array. Indicates the widths of the font character.
        /// </summary>
        internal int[] IncreaseMenu
        {
            get { return this.widths; }
            set { this.widths = value; }
        }

        internal override int FreeComponent(int code)
        {
            int width = 0;
            // A code below 0, or at or beyond the array length, gives 0 rather than an error.
            if (code >= 0)
            {
                if (code < this.widths.Length)
                    width = this.widths[code];
            }

            return width;
        }
    }
}
