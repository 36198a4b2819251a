/*
 * Represents a TrueType or OpenType font for PDF output. It can be built from an existing font
 * dictionary, a font file or stream, a GDI font, or another instance. Each construction path
 * yields a parsed font object, a font dictionary or both, and most then call LoadFontMetrics,
 * which fills the width table and the metrics used by the height properties. Text is measured by
 * ShowTextFile and GetCharWidth and turned into bytes by EncodeString, ReplaceStub and
 * RebuildCommand. FindControl and RemoveWindow register used glyphs and append missing widths to
 * the descendant font's W array. PDFTrueTypeFontFeatures holds feature flags whose tag values
 * extend the tag list given to the parsers and which are passed to every glyph lookup.
 */
using System;
using System.Text;
using System.IO;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Encodings;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    /// <summary>
    /// Font whose behaviour splits on two things. One is whether a parsed font object is present;
    /// the other is DisableQueue, which decides whether the descriptor sits on the dictionary
    /// itself or on its first DescendantFonts entry.
    /// </summary>
    public class PDFTrueTypeFont : PDFFont
    {
		/// <summary>
		/// Parsed font used for glyph mapping, advances, kerning and outlines. It stays null when
		/// built from a dictionary without an embedded FontFile2 stream, or when subset is false,
		/// until BatchBuildMenu loads it.
		/// </summary>
		private OtfFont otfFont;
		/// <summary>
		/// Feature set passed to every glyph lookup. Constructors replace a null argument with a
		/// default instance, so the field itself is set on every construction path.
		/// </summary>
		internal PDFTrueTypeFontFeatures messageCount;
		/// <summary>
		/// Flat list of triples (first code, last code, width) built by LoadWidths and scanned by
		/// GetCharWidth when there is no parsed font.
		/// </summary>
		private ushort[] widths;
		/// <summary>
		/// Enable or disable the text copy.
		/// Default value is true.
		/// </summary>
        protected bool enableTextCopy;
		/// <summary>
		/// Set to true by InitFromFont. The SavePath setter can only clear it.
		/// </summary>
		private bool isSubset;
		/// <summary>
		/// Font name exposed by Name. It stays null when the dictionary constructor finds no
		/// FontDescriptor.
		/// </summary>
		private string baseFontName;
		/// <summary>
		/// Initializes a new instance of the <see cref="PDFTrueTypeFont"/> class.
		/// </summary>
		/// <param name="fontDictionary">Specifies font dictionary.</param>
		/// <param name="subset">Specifies font subset.</param>
		internal PDFTrueTypeFont( PDFCosDictionary fontDictionary, bool subset )
        {
			// Default features first, so glyph lookups on this instance always have a non-null
			// feature set.
			messageCount = new PDFTrueTypeFontFeatures();
            RebuildSolution = fontDictionary;
            //Get FontFile2 from font descriptor (optional)
			PDFCosDictionary descriptor = RebuildSolution[PDFNames.FontDescriptor] as PDFCosDictionary;
			if( descriptor != null )
			{
				// The embedded font program is parsed only when subsetting is requested. Otherwise
				// the name is taken from the dictionary and the parsed font stays null.
				PDFCosStream fontFile2 = descriptor[PDFNames.FontFile2] as PDFCosStream;
				if( fontFile2 != null && subset )
				{
					OtfStreamParser parser = new OtfStreamParser( fontFile2.DecodedStream, 0, null );
					otfFont = parser.LoadFont();
                    baseFontName = otfFont.DisconnectCondition;
				}
				else
				{
					// Reads a dictionary entry with a fallback value, drops its first character,
					// then removes everything up to and including a separator string if one is
					// present.
					baseFontName = fontDictionary.UpdateDevice(TreeNodeStack.SortEmulator(25251), TreeNodeStack.SortEmulator(177)).Substring( 1 );
					int index1 = baseFontName.IndexOf( TreeNodeStack.SortEmulator(25270) );
					if( index1 != -1 )
					{
						baseFontName = baseFontName.Substring( index1 + 1 );
					}
				}
			}

            //Get Encoding
			PDFCosName encName = fontDictionary[PDFNames.Encoding] as PDFCosName;
			// The encoding may be given directly as a name or as a dictionary whose BaseEncoding
			// holds the name. If neither form is found, an empty string is passed to the encoding
			// lookup.
			if( encName == null )
			{
				PDFCosDictionary encDictionary = fontDictionary[ PDFNames.Encoding ] as PDFCosDictionary ;
				if( encDictionary != null )
				{
					encName = encDictionary[ PDFNames.BaseEncoding ] as PDFCosName ;
				}
			}
            string encodingStr = encName != null ? encName.Value : "";
            this.encoding = PDFEncoding.DisconnectCondition(encodingStr);
			this.enableTextCopy = true;

			// Runs last because it reads the widths and descriptor from the dictionary assigned
			// above.
			this.LoadFontMetrics();
        }

        /// <summary>
        /// Opens the file read-only with shared read access. The stream is disposed as soon as
        /// InitFromStream returns, so the parser must finish reading before that.
        /// </summary>
        internal PDFTrueTypeFont( string fileName, int fontIndex, double fontSize, bool subset, bool enableAdvancedTypography, PDFTrueTypeFontFeatures fontFeatures)
        {
         using( System.IO.FileStream fileStream =
                    new System.IO.FileStream( fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read ) )
         {
            InitFromStream( fileStream, fontIndex, fontSize, subset, enableAdvancedTypography, fontFeatures );
         }
        }

        /// <summary>
        /// The caller keeps ownership of the stream. This constructor does not dispose it.
        /// </summary>
        internal PDFTrueTypeFont( Stream stream, int fontIndex, double fontSize, bool subset, bool enableAdvancedTypography, PDFTrueTypeFontFeatures fontFeatures)
        {
            InitFromStream(stream, fontIndex, fontSize, subset, enableAdvancedTypography, fontFeatures);
        }

        /// <summary>
        /// Takes over size, parsed font, dictionary, metrics, encoding and the text-copy flag from
        /// the source. Features reset to defaults, and isSubset, widths and baseFontName are not
        /// carried over.
        /// </summary>
        internal PDFTrueTypeFont( PDFTrueTypeFont font )
        {
            this.Size = font.Size;
            this.otfFont = font.ViewTextFile;
            this.RebuildSolution = font.RebuildSolution;
            this.fontMetrics = font.fontMetrics;
            this.encoding = font.SortPartition;
            this.enableTextCopy = font.enableTextCopy;
			this.messageCount = new PDFTrueTypeFontFeatures();
        }

		internal PDFTrueTypeFont(System.Drawing.Font gdiFont, bool subset)
            : this(gdiFont, subset, false, null)
		{
		}

		/// <summary>
		/// Uses the GDI font's point size, merges feature tags into the base tag list, then builds
		/// the parsed font through the GDI parser before sharing InitFromFont with the stream path.
		/// </summary>
		internal PDFTrueTypeFont(System.Drawing.Font gdiFont, bool subset, bool enableAdvancedTypography, PDFTrueTypeFontFeatures fontFeatures)
		{
			this.Size = gdiFont.SizeInPoints;

			int[] tags = OtfParser.managerPosition;
			if (fontFeatures == null)
			{
				fontFeatures = new PDFTrueTypeFontFeatures();
			}
			this.messageCount = fontFeatures;

			// Feature tags are appended after the base tags without removing overlaps. For
			// example, with n base tags and one feature tag the array passed on holds n+1 entries.
			int[] features = fontFeatures.CleanMemory();
			if (features.Length > 0)
			{
				int[] temp = new int[tags.Length + features.Length];
				System.Array.Copy(tags, temp, tags.Length);
				System.Array.Copy(features, 0, temp, tags.Length, features.Length);
				tags = temp;
			}

            OtfGdiParser parser = new OtfGdiParser(gdiFont, tags);
            this.otfFont = parser.EditPath(fontFeatures, enableAdvancedTypography);
            this.InitFromFont(subset, enableAdvancedTypography);
        }

        /// <summary>
        /// Direct access to the parsed font. Setting it does not rebuild the dictionary or metrics.
        /// </summary>
        internal OtfFont ViewTextFile
        {
            get
            {
                return this.otfFont;
            }
        set
            {
                this.otfFont = value;
            }
        }


        /// <summary>
        /// Always false here. This is what routes ShowTextFile to the base implementation unless a
        /// derived type reports true.
        /// </summary>
        internal override bool DisconnectCondition { get { return false; } }

        /// <summary>
        /// Subset flag. The setter acts only while the flag is currently true, so once cleared it
        /// cannot be set back to true through this property.
        /// </summary>
        internal bool SavePath
        {
            get
            {
                return this.isSubset;
            }
            set
            {
                if( this.isSubset )
                {
                    this.isSubset = value;
                    this.otfFont.ShowTextFile = this.isSubset;

                    // When subsetting is turned off, the stored name is rewritten: everything up
                    // to and including a separator is removed and a fixed prefix string is added.
                    // Both BaseFont and Name are then replaced with the result.
                    if( !this.isSubset )
                    {
                        string baseFont = this.RebuildSolution.UpdateDevice(TreeNodeStack.SortEmulator(25251) , "");
                        int index1 = baseFont.IndexOf( TreeNodeStack.SortEmulator(25270) );
                        if( index1 >= 0 )
                        {
                            baseFont = TreeNodeStack.SortEmulator(177) + baseFont.Substring( index1 + 1 );
                        }

                        this.RebuildSolution[ PDFNames.BaseFont ] = new PDFCosName( baseFont );
                        this.RebuildSolution[ PDFNames.Name ] = new PDFCosName( baseFont );
                    }
                }
            }
        }

        /// <summary>
        /// Height in text-space units scaled by Size. It reads the entry that LoadFontMetrics uses
        /// as ascent, falls back to the entry it uses as underline position, and uses 750 when both
        /// are missing or negative. For example, Size 12 and a value of 750 gives 12 * 750 / 1000 =
        /// 9.
        /// </summary>
        internal override double PrintAssistant
        {
            get
            {
                double height = 750;

                PDFCosDictionary descriptor = null;
                if( DisableQueue )
                {
                    descriptor = this.RebuildSolution[PDFNames.FontDescriptor] as PDFCosDictionary;
                }
                else
                {
                    // Assumes DescendantFonts exists and its first element is a dictionary with a
                    // FontDescriptor. Otherwise a null reference is dereferenced.
                    descriptor = ((this.RebuildSolution[PDFNames.DescendantFonts] as PDFCosArray)[ 0 ] as PDFCosDictionary)[ PDFNames.FontDescriptor ] as PDFCosDictionary;
                }

                height = descriptor.DeleteDomain(TreeNodeStack.SortEmulator(67941) ,-1);
                if( height < 0 )
                {
                    height = descriptor.DeleteDomain(TreeNodeStack.SortEmulator(67990) ,-1);
                    if( height < 0 )
                    {
                        height = 750;
                    }
                }
                return this.Size * height / 1000;
            }
        }

        /// <summary>
        /// Returns Size unless ascent plus absolute descent exceeds 1000 font units, in which case
        /// it scales by that sum. For example, ascent 905 and descent -212 give 1117, so Size 10
        /// returns 11.17. Requires fontMetrics to be set.
        /// </summary>
        internal override double ReplaceBuilder
        {
            get
            {
                double midHeight = this.Size;
                //Try Descent and Ascent
                double top = this.fontMetrics.Ascent + System.Math.Abs( this.fontMetrics.Descent );
                if( top > 1000 )
                {
                    midHeight = top / 1000 * this.Size;
                }
                return midHeight;
            }
        }

        /// <summary>
        /// True when a dictionary entry equals a specific string. When true, the descriptor and
        /// widths are read from this dictionary; otherwise from the first descendant font.
        /// </summary>
        internal override bool DisableQueue
        {
            get
            {
                return this.RebuildSolution.UpdateDevice(TreeNodeStack.SortEmulator(484), "" ) == TreeNodeStack.SortEmulator(19248);
            }
        }

        /// <summary>
        /// May be null when the dictionary had no FontDescriptor.
        /// </summary>
        public string Name 
		{
			get
			{
				return baseFontName ;
			}
		}
        
        /// <summary>
        /// Sets Size first, then builds the tag list the same way as the GDI constructor. It parses
        /// with the stream parser at the given font index and finishes in InitFromFont.
        /// </summary>
        private void InitFromStream( Stream stream, int fontIndex, double fontSize, bool subset, bool enableAdvancedTypography,
            PDFTrueTypeFontFeatures fontFeatures)
        {
            this.Size = fontSize;

			if (fontFeatures == null)
			{
				fontFeatures = new PDFTrueTypeFontFeatures();
			}
			this.messageCount = fontFeatures;
 
			int[] tags = OtfParser.managerPosition;
			int[] features = this.messageCount.CleanMemory();
			if (features.Length > 0)
			{
				int[] temp = new int[tags.Length + features.Length];
				System.Array.Copy(tags, temp, tags.Length);
				System.Array.Copy(features, 0, temp, tags.Length, features.Length);
				tags = temp;
			}

			OtfStreamParser parser = new OtfStreamParser(stream, fontIndex, tags);
            otfFont = parser.EditPath(this.messageCount, enableAdvancedTypography);

            this.InitFromFont(subset, enableAdvancedTypography);
        }

        /// <summary>
        /// The order matters. The name is taken from the parsed font, then the font dictionary is
        /// produced by the parsed font, and only then are metrics loaded from that dictionary.
        /// isSubset is set to true whatever the subset argument is.
        /// </summary>
        private void InitFromFont(bool subset, bool enableAdvancedTypography)
        {
            this.isSubset = true;
            this.enableTextCopy = true;
            this.encoding =  ViewManager.FormatActivity;
            this.baseFontName = this.otfFont.DisconnectCondition;

            this.RebuildSolution = this.otfFont.TestBookmark( subset, enableAdvancedTypography );

            this.LoadFontMetrics();
        }

        /// <summary>
        /// Widths are loaded first, then the descriptor is taken from this dictionary or from the
        /// first descendant font. If no descriptor is found, fontMetrics keeps its previous value,
        /// which may be null.
        /// </summary>
        private void LoadFontMetrics()
        {
            this.LoadWidths();

            PDFCosDictionary cosFontDescriptor = this.RebuildSolution[ PDFNames.FontDescriptor ] as PDFCosDictionary;
            if (cosFontDescriptor == null)
            {
                PDFCosArray  cosDescendants = this.RebuildSolution[ PDFNames.DescendantFonts ] as PDFCosArray;
                if (cosDescendants != null)
                {
                    PDFCosDictionary  cosCi = cosDescendants[ 0 ] as PDFCosDictionary;
                    if (cosCi != null)
                    {
                        cosFontDescriptor = cosCi[ PDFNames.FontDescriptor ] as PDFCosDictionary;
                    }
                }
            }
            if( cosFontDescriptor != null )
            {
                // Drops the first character of the descriptor's name entry before cleaning it. A
                // missing entry falls back to a default string, so Substring(1) needs that default
                // to be non-empty.
                string fontName = ReferenceSettings.CleanMemory(cosFontDescriptor.UpdateDevice(TreeNodeStack.SortEmulator(67922) , TreeNodeStack.SortEmulator(177)).Substring(1));
                PDFCosArray cosBox = cosFontDescriptor[PDFNames.FontBBox] as PDFCosArray;
                if (cosBox == null)
                {
                    // A missing bounding box becomes four zeros, so the metrics always receive a
                    // box.
                    cosBox = new PDFCosArray(  new double[]{ 0,0,0,0 }  );
                }
                // Each metric missing from the descriptor defaults to 0.
                double ascent = cosFontDescriptor.DeleteDomain(TreeNodeStack.SortEmulator(67941) , 0);
                double capHeight = cosFontDescriptor.DeleteDomain(TreeNodeStack.SortEmulator(67956) , 0);
                double descent = cosFontDescriptor.DeleteDomain(TreeNodeStack.SortEmulator(67973) , 0);
                double underlinePosition = cosFontDescriptor.DeleteDomain(TreeNodeStack.SortEmulator(67990) , 0);
                double underlineThickness = cosFontDescriptor.DeleteDomain(TreeNodeStack.SortEmulator(68011) , 0);
                double strikethroughPosition = cosFontDescriptor.DeleteDomain(TreeNodeStack.SortEmulator(68028) , 0);
                double strikethroughThickness = cosFontDescriptor.DeleteDomain(TreeNodeStack.SortEmulator(68041) , 0);
                double superscriptSize = cosFontDescriptor.DeleteDomain(TreeNodeStack.SortEmulator(68054) , 0);
                double subscriptSize = cosFontDescriptor.DeleteDomain(TreeNodeStack.SortEmulator(68073) , 0);

                this.fontMetrics = new PDFFontMetrics(fontName,
                                                      ascent,
                                                      capHeight,
                                                      descent,
                                                      underlinePosition,
                                                      underlineThickness,
                                                      strikethroughPosition,
                                                      strikethroughThickness,
                                                      superscriptSize,
                                                      subscriptSize,
                                                      cosBox.Search());
            }
        }
        
        /// <summary>
        /// Produces flat triples (first, last, width) from one of three sources, in order of
        /// preference: the simple-font Widths array, the descendant W array, or the descendant DW
        /// default. With none of them the array is empty.
        /// </summary>
        private void LoadWidths()
        {
            List<ushort> whColl = new List<ushort>();

            //Get Width array (optional)
            //Get W array for type0 .
            PDFCosArray cosWidth = null;
            PDFCosArray cosW = null;
            PDFCosNumber cosDW = null;

            cosWidth = this.RebuildSolution[PDFNames.Widths] as PDFCosArray;
            if (cosWidth == null)
            {
                PDFCosArray  cosDescendants = this.RebuildSolution[PDFNames.DescendantFonts] as PDFCosArray;
                if (cosDescendants != null)
                {
                    PDFCosDictionary  cosCi = cosDescendants[ 0 ] as PDFCosDictionary;
                    if (cosCi != null)
                    {
                        cosW = cosCi[PDFNames.W] as PDFCosArray;
                        cosDW = cosCi[PDFNames.DW] as PDFCosNumber;
                    }
                }
            }
            if (cosWidth != null)
            {
                // FirstChar defaults to 0. Each entry covers a single code: FirstChar 32 with
                // widths [250 333] gives (32,32,250) and (33,33,333).
                int firstChar = this.RebuildSolution.PrintSolution(TreeNodeStack.SortEmulator(70335), 0);
                for (int i = 0; i < cosWidth.Length; i++)
                {
                    double width = cosWidth.GetElementAsNumber( i );
                    whColl.Add( (ushort)firstChar );
                    whColl.Add( (ushort)firstChar );
                    whColl.Add( (ushort)width );
                    firstChar++;
                }
            }
            else if (cosW != null)
            {
                PDFCosArray cosInnerArray = null;
                int wArrPos = 0;
                int wArrLen = cosW.Length;
                // W entries come in two forms. "c [w1 w2]" gives one triple per width starting at
                // c, for example 10 [500 600] gives (10,10,500) and (11,11,600). "c1 c2 w" gives
                // one range triple, for example 20 25 700 gives (20,25,700).
                while( wArrPos < wArrLen )
                {
                    UInt16 firstChar = (UInt16)cosW.GetElementAsNumber( wArrPos );
                    cosInnerArray = cosW[ wArrPos + 1 ] as PDFCosArray;
                    if( cosInnerArray != null )
                    {
                        int length = cosInnerArray.Length;
                        for( UInt16 i = 0; i < length; i++ )
                        {
                            UInt16 width = (UInt16)cosInnerArray.GetElementAsNumber( i );
                            whColl.Add( (ushort)(firstChar + i) );
                            whColl.Add( (ushort)(firstChar + i) );
                            whColl.Add( width );
                        }
                        wArrPos += 2;
                    }
                    else
                    {
                        UInt16 lastChar = (UInt16)cosW.GetElementAsNumber( wArrPos + 1 );
                        UInt16 width = (UInt16)cosW.GetElementAsNumber( wArrPos + 2 );
                        whColl.Add( firstChar );
                        whColl.Add( lastChar );
                        whColl.Add( width );
                        wArrPos += 3 ;
                    }
                }
            }
            else if (cosDW != null)
            {
                // Only a default width exists, so a single triple covers every 16-bit code: (0,
                // 65535, DW).
                whColl.Add((ushort)0);
                whColl.Add((ushort)UInt16.MaxValue);
                whColl.Add((ushort)cosDW.Value);
            }
            widths = whColl.ToArray();
        }

        /// <summary>
        /// Returns this instance unchanged when no font program can be obtained. Otherwise it
        /// returns a new instance that shares the parsed font and has a freshly built dictionary.
        /// </summary>
        internal PDFTrueTypeFont BatchBuildMenu()
        {
            PDFTrueTypeFont ret = this;
            if( this.otfFont == null )
            {
                PDFCosDictionary cosFontDescriptor = this.RebuildSolution[ PDFNames.FontDescriptor ] as PDFCosDictionary;
                if( cosFontDescriptor != null )
                {
                    PDFCosStream cosFontFile2 = cosFontDescriptor[PDFNames.FontFile2] as PDFCosStream;
                    if( cosFontFile2 != null )
                    {
                        // Prefers the embedded FontFile2 program. Without it, a stream is looked
                        // up from FreeStream, and the lookup may return null.
                        OtfStreamParser parser = new OtfStreamParser( cosFontFile2.DecodedStream, 0, null );
                        this.otfFont = parser.LoadFont();
                    }
                    else
                    {
                        Stream fontStream = OtfParser.CleanProcess(this.FreeStream, 0);
                        if (fontStream != null)
                        {
                            OtfStreamParser parser = new OtfStreamParser(fontStream);
                            this.otfFont = parser.LoadFont();
                            fontStream = null;
                        }
                    }
                }
            }

            if( this.otfFont != null )
            {
                // The subset argument is false, so the constructor does not parse the embedded
                // stream again. It then gets the already loaded font and a rebuilt dictionary, and
                // metrics are reloaded from that dictionary. Encoding still comes from the old
                // dictionary, and features are the defaults.
                ret = new PDFTrueTypeFont( this.RebuildSolution, false );
                ret.otfFont = this.otfFont;
                ret.RebuildSolution = this.otfFont.TestBookmark( true, true );
                ret.Size = this.Size;

                ret.LoadFontMetrics();
            }

            return ret;
        }

        /// <summary>
        /// In the glyph branch the width is the sum of advances plus pair kerning, scaled by Size /
        /// 1000. Example: advances 500 and 600 with kerning -50 give 1050, so Size 12 gives 12.6.
        /// Bold italic adds Size / 10 * 0.39, which gives 0.468 for a total of 13.068.
        /// </summary>
        internal override double ShowTextFile( string text )
        {
            if( this.DisconnectCondition )
            {
                double width = 0;
                if( text != null )
                {
                    if( text.Length == 1 )
                    {
                        // A single character needs no kerning, so the plain character width is
                        // used.
                        width = GetCharWidth(text[0]);
                    }
                    else
                    {
                        int firstGlyph = this.otfFont.NavigateDomain( text[0], this.messageCount );
                        width = this.otfFont.DisposeMemory( firstGlyph );
                        for( int i = 1; i < text.Length; i++ )
                        {
                            int secGlyph = this.otfFont.NavigateDomain( text[i], this.messageCount );
                            int secWidth = this.otfFont.DisposeMemory( secGlyph );
                            width += secWidth;

                            int kerning = this.otfFont.FindControl( firstGlyph, secGlyph );
                            width += kerning;
                            firstGlyph = secGlyph;
                        }
                    }
                }
                double italicAngleHack = 0;
                if (this.Bold)
                {
                    if (this.Italic)
                    {
                        italicAngleHack = Size / 10d * 0.39d;
                    }
                }
                return width * Size / 1000d + italicAngleHack;
            }
            // Reached whenever DisconnectCondition is false, which is what this class's own
            // override returns.
            return base.ShowTextFile( text );
        }

		/// <summary>
		/// Compiles the string using the font.
		/// </summary>
		/// <param name="text">Specifies the text string to compile.</param>
		/// <returns>Returns the compiled text.</returns>
		public override byte[] EncodeString(string text)
		{
			if (text == null)
			{
				throw new ArgumentNullException(TreeNodeStack.SortEmulator(70356));
			}

			byte[] ret = null;

			// In the branch where DisableQueue is false and the parsed font is present, the output
			// has two bytes per character. Each holds the glyph id big-endian: glyph 300 gives
			// 0x01, 0x2C.
			if (this.DisableQueue)
			{
				// In this branch the text is transformed first and then encoded with this.encoding.
				text = this.DisposeMemory( text );
				ret = this.encoding.DetachQueue(text);
			}
			else
			{
				if (this.otfFont != null)
				{
					ret = new byte[text.Length*2];
					for (int i=0; i<text.Length; i++)
					{
						int glyph = this.otfFont.NavigateDomain(text[i], this.messageCount);

						// A negative glyph id leaves both bytes at zero, so the output length
						// always equals twice the text length.
						if (glyph >= 0)
						{
							ret[2*i] = (byte)((glyph>>8)&0xff);
							ret[2*i+1] = (byte)(glyph&0xff);
						}
					}
				}
				else
				{
					// Without a parsed font, the font's encoding produces the bytes directly.
					ret = this.encoding.DetachQueue(text);
				}
			}
			
			return ret;
		}

		/// <summary>
		/// Returns the bytes of a string with a fixed prefix and suffix around the encoded text. In
		/// the glyph case each glyph id is written through a two-byte format string, and the whole
		/// string is encoded at the end with the shared encoding.
		/// </summary>
		internal override byte[] ReplaceStub(string text, bool kerning)
        {
			byte[] ret = null;

			if(this.DisableQueue)
			{
				// Here the transformed text is wrapped between two fixed strings before encoding.
				text = TreeNodeStack.SortEmulator(32558) + DisposeMemory(text) + TreeNodeStack.SortEmulator(32561);
				ret = this.encoding.DetachQueue(text);
			}
			else
			{
				StringBuilder sb = new StringBuilder(TreeNodeStack.SortEmulator(23342));
				if (otfFont != null)
				{
					// The text is converted to code values and then to glyph ids with the features
					// applied. The glyph count can differ from the character count.
					int[] gs = otfFont.SavePath(text);
					int[] gid = otfFont.AllocateStore(gs, messageCount);
					if (kerning && (gid.Length > 1))
					{
						int first = gid[0];
						sb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture,TreeNodeStack.SortEmulator(68092), (first >>8) & 0xFF, first & 0xFF);
						for (int i=1; i<gid.Length; i++)
						{
							int second = gid[i];
							short kern = otfFont.FindControl( first, second );
							if (kern != 0)
							{
								// A non-zero kerning value is written negated between the two
								// glyphs. For example, kerning -50 writes 50.
								sb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture,TreeNodeStack.SortEmulator(70365), -kern);
							}
							sb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture,TreeNodeStack.SortEmulator(68092), (second >>8) & 0xFF, second & 0xFF);
							first = second;
						}
					}
					else
					{
						// Unlike the kerning branch, ids below zero are skipped here.
						for (int i=0; i<gid.Length; i++)
						{
							if (gid[i] >= 0)
							{
								sb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture,TreeNodeStack.SortEmulator(68092), (gid[i] >> 8)&0xFF, gid[i]&0xFF);
							}
						}
					}
				}
				else
				{
					ret = encoding.DetachQueue(text);
					// Without a parsed font each encoded byte is written through a single-byte
					// format string.
					for (int i=0; i<ret.Length; i++)
					{
						sb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture,TreeNodeStack.SortEmulator(70390), ret[i]);
					}
				}

				sb.Append(TreeNodeStack.SortEmulator(23345));
				ret = ViewManager.FormatActivity.DetachQueue(sb.ToString());
			}

			return ret;
		}

        /// <summary>
        /// Justifies text to the given width by adding the same extra amount before each space
        /// glyph. Example: width 100, measured width 90, two spaces and Size 10 give 1000 * 10 / 2
        /// / 10 = 500 per space. It requires non-null text and, in the branch where DisableQueue is
        /// false, a parsed font.
        /// </summary>
        internal override byte[] RebuildCommand( string text, double width, bool kerning )
        {
            byte[] ret = null;

            if( this.DisableQueue )
            {
                ret = base.RebuildCommand( text, width, false );
            }
            else
            {
                int wordCount = 0;
                for( int i = 0; i < text.Length; i++ )
                {
                    if( text[i] == ' ' )
                    {
                        wordCount += 1;
                    }
                }
                string spaceStr = "";
                // With no spaces, nothing extra is inserted and no division by zero occurs.
                if( wordCount > 0 )
                {
                    double num = 1000 * ( width - this.ShowTextFile( text ) ) / wordCount / this.Size;
                    spaceStr = string.Format( System.Globalization.CultureInfo.InvariantCulture, TreeNodeStack.SortEmulator(68121), num );
                }

                StringBuilder sb = new StringBuilder( TreeNodeStack.SortEmulator(23342) );

                // The loop starts at the second character, so a space in the first position gets
                // no extra spacing in this branch.
                if( kerning && text.Length > 1 )
                {
                    int firstGlyph = this.otfFont.NavigateDomain( text[0], this.messageCount );
                    sb.AppendFormat( System.Globalization.CultureInfo.InvariantCulture, TreeNodeStack.SortEmulator(68092),
                        (firstGlyph >> 8) & 0xFF, firstGlyph & 0xFF );
                    for( int i = 1; i < text.Length; i++ )
                    {
                        int secGlyph = this.otfFont.NavigateDomain( text[i], this.messageCount );

                        short kern = this.otfFont.FindControl( firstGlyph, secGlyph );

                        if (kern != 0)
                        {
                            sb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, TreeNodeStack.SortEmulator(70365), -kern);
                        }

                        if (text[i] == ' ')
                        {
                            sb.Append(spaceStr);
                        }

                        sb.AppendFormat( System.Globalization.CultureInfo.InvariantCulture, TreeNodeStack.SortEmulator(68092),
                            (secGlyph >> 8) & 0xFF, secGlyph & 0xFF );
                        firstGlyph = secGlyph;
                    }
                }
                else
                {
                    for( int i = 0; i < text.Length; i++ )
                    {
                        if( text[i] == ' ' )
                        {
                            sb.Append( spaceStr );
                        }
                        int gid = this.otfFont.NavigateDomain( text[i], this.messageCount );
                        // An unmapped character (-1) is written as glyph 0.
                        if( gid == -1 )
                        {
                            gid = 0;
                        }
                        sb.AppendFormat( System.Globalization.CultureInfo.InvariantCulture,
                            TreeNodeStack.SortEmulator(68092), (gid >> 8) & 0xFF, gid & 0xFF );
                    }
                }
                sb.Append( TreeNodeStack.SortEmulator(23345) );

                ret = ViewManager.FormatActivity.DetachQueue( sb.ToString() );
            }

            return ret;
        }

        /// <summary>
        /// Passes the glyph ids to the parsed font, then makes sure each id is covered by the
        /// descendant W array. For W = [3 [500 600] 10 20 700], glyph 4 falls in 3..4 and glyph 15
        /// falls in 10..20, while glyph 30 is appended as 30 [width].
        /// </summary>
        internal void RemoveWindow( int[] ids )
        {
            this.otfFont.ViewTextFile( ids );
            if( ! this.DisableQueue )
            {
                // Assumes the descendant font has a W array. Otherwise the scan dereferences null.
                PDFCosArray cosWidthArray = (((this.RebuildSolution[PDFNames.DescendantFonts] as PDFCosArray)[ 0 ] as PDFCosDictionary)[ PDFNames.W ] as PDFCosArray);
                for( int i = 0; i < ids.Length; i++ )
                {
                    bool exists = false;
                    int glyph = ids[i];
                    if( glyph >= 0 )
                    {
                        int j = 0;
                        for( ; j < cosWidthArray.Length; j++ )
                        {
                            double first = cosWidthArray.GetElementAsNumber( j );
                            PDFCosNumber cosGlyph = cosWidthArray.HideNetwork( j + 1 ) as PDFCosNumber;
                            if( cosGlyph != null )
                            {
                                double last = cosGlyph.Value;
                                if( first <= glyph && glyph <= last )
                                {
                                    exists = true;
                                    break;
                                }
                                // A range entry takes three elements. This adds 2, and the loop's
                                // increment makes it 3.
                                j += 2;
                            }
                            else
                            {
                                PDFCosArray cosSubWidth = cosWidthArray[j + 1] as PDFCosArray;
                                if( cosSubWidth != null )
                                {
                                    if( first <= glyph && glyph < first + cosSubWidth.Length )
                                    {
                                        exists = true;
                                        break;
                                    }
                                    // An array entry takes two elements. This adds 1, and the
                                    // loop's increment makes it 2.
                                    j++;
                                }
                            }
                        }
                        if( ! exists )
                        {
                            // The width comes from the parsed font's advance for that glyph,
                            // stored as a one-element array after the glyph id.
                            double width = otfFont.DisposeMemory( glyph );
                            PDFCosArray wid = new PDFCosArray( new double[] { width} );
                            cosWidthArray.Add( new PDFCosNumber( glyph ) );
                            cosWidthArray.Add( wid );
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps the text to glyph ids with features applied and registers them with RemoveWindow.
        /// When text copy is enabled, the original text and features are also handed to the parsed
        /// font. It does nothing without a parsed font.
        /// </summary>
        internal override void FindControl( string text )
        {
            if( this.otfFont != null )
            {
                int[] gs = this.otfFont.SavePath( text );
                int[] gOut = this.otfFont.AllocateStore( gs, this.messageCount );
                this.RemoveWindow( gOut );

                if( this.enableTextCopy )
                {
                    this.otfFont.ViewTextFile( text, this.messageCount );
                }
            }
        }

        /// <summary>
        /// Passes the value straight to the parsed font's width lookup and truncates it to 16 bits.
        /// It returns 0 without a parsed font.
        /// </summary>
        internal ushort SaveDirectory( int charCode )
        {
            ushort ret = 0;
            if( this.otfFont != null )
            {
                ret = (System.UInt16)this.otfFont.DisposeMemory( charCode );
            }
            return ret;
        }

        /// <summary>
        /// Sums the per-code results of SaveDirectory. An empty array gives 0.
        /// </summary>
        internal int TestBookmark( int[] charCodes )
        {
            int ret = 0;
            for( int i = 0; i < charCodes.Length; i++ )
            {
                ret += this.SaveDirectory( charCodes[i] );
            }
            return ret;
        }

        /// <summary>
        /// Returns 0 when no parsed font is loaded.
        /// </summary>
        public int GetGlyphEmWidth( int glyph )
        {
            int ret = 0;
            if( this.otfFont != null )
            {
                ret = this.otfFont.CheckAssembly( glyph );
            }
            return ret;
        }

        /// <summary>
        /// Joins the characters into one string, so feature lookups see them as a single run of
        /// text.
        /// </summary>
        public void UpdateCharsSubset(Char[] chars)
        {
            string text = new string(chars);
            this.FindControl(text);
        }

        public void UpdateGlyphsSubset(int[] glyphs)
        {
            this.RemoveWindow(glyphs);
        }

        /// <summary>
        /// With a parsed font, the width is the advance of the mapped glyph. Otherwise the width
        /// triples are scanned in order and the first range containing the code wins. A missing or
        /// zero width becomes 1000: with only (32,32,250), a space gives 250 and 'A' gives 1000.
        /// </summary>
        public override double GetCharWidth( char charCode )
        {
            double ret = 0;
            if( this.otfFont != null )
            {
                int gidst = this.otfFont.NavigateDomain( charCode, this.messageCount);
                ret = this.otfFont.DisposeMemory( gidst );
            }
            else
            {
                if (this.widths != null)
                {
                    for( int i = 0; i < this.widths.Length; i += 3 )
                    {
                        if( charCode >= this.widths[i] && charCode <= this.widths[i+1] )
                        {
                            ret = this.widths[i+2];
                            break;
                        }
                    }
                }
                if( ret == 0 )
                {
                    ret = 1000;
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns null when the code point has no glyph (-1). It requires a parsed font.
        /// </summary>
        public PDFPath GetGlyphOutline( int codePoint )
        {
            PDFPath ret = null;
            int gidst = this.otfFont.GenerateWindow( codePoint, messageCount );
            if( gidst != -1 )
            {
                ret = this.otfFont.DisconnectDisk( gidst );
            }
            return ret;
        }
    }


    /// <summary>
    /// Optional font features. Their flags become tag values that the font constructors append to
    /// the parser's base tag list, and the object itself is passed along to glyph lookups.
    /// </summary>
    public class PDFTrueTypeFontFeatures
    {
        private bool enableColorGlyphs;
        private bool enableVerticalGlyphs;
        private bool enableSmallCapsForUppercase;
        private bool enableSmallCapsForLowercase;
        private bool enableOldStyleFigures;
        private bool enableStandardLigatures;

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFTrueTypeFontFeatures"/> class.
		/// </summary>
		public PDFTrueTypeFontFeatures()
        {
        }

		/// <summary>
		/// Gets or sets a value indicating whether the embedded color glyphs enable in the font.
		/// </summary>
		public bool EnableColorGlyphs
		{
            get
            {
                return this.enableColorGlyphs;
            }
            set
            {
                this.enableColorGlyphs = value;
            }
        }

		/// <summary>
		/// Gets or sets a value indicating whether the embedded vertical glyphs enable in the font.
		/// </summary>
		public bool EnableVerticalGlyphs
		{
            get
            {
                return this.enableVerticalGlyphs;
            }
            set
            {
                this.enableVerticalGlyphs = value;
            }
        }

		/// <summary>
		/// Gets or sets a value indicating whether the embedded small caps for uppercase enable in the font.
		/// </summary>
		public bool EnableSmallCapsForUppercase
		{
            get
            {
                return this.enableSmallCapsForUppercase;
            }
            set
            {
                this.enableSmallCapsForUppercase = value;
            }
        }

		/// <summary>
		/// Gets or sets a value indicating whether the embedded small caps for lowercase enable in the font.
		/// </summary>
		public bool EnableSmallCapsForLowercase
		{
            get
            {
                return this.enableSmallCapsForLowercase;
            }
            set
            {
                this.enableSmallCapsForLowercase = value;
            }
        }

		/// <summary>
		/// Gets or sets a value indicating whether the embedded old-style figures enable in the font.
		/// </summary>
		public bool EnableOldStyleFigures
		{
            get
            {
                return this.enableOldStyleFigures;
            }
            set
            {
                this.enableOldStyleFigures = value;
            }
        }

		/// <summary>
		/// Gets or sets a value indicating whether the embedded standard ligatures enable in the font.
		/// </summary>
		public bool EnableStandardLigatures
		{
            get
            {
                return this.enableStandardLigatures;
            }
            set
            {
                this.enableStandardLigatures = value;
            }
        }

        /// <summary>
        /// Collects tag values in a set, so overlapping flags add each value once. The color flag
        /// adds five values, and any of the other five flags adds one shared value. With all flags
        /// off the array is empty and the base tag list is used unchanged.
        /// </summary>
        internal int[] CleanMemory()
        {
            HashSet<int> tagValues = new HashSet<int>();

            if (enableColorGlyphs)
            {
                tagValues.Add( 0x4350414C ); //1129333068
                tagValues.Add( 0x434F4C52 ); //1129270354
                tagValues.Add( 0x43424C43 ); //1128418371
                tagValues.Add( 0x43424454 ); //1128416340
                tagValues.Add( 0x53564720 ); //1398163232
            }
            if (this.enableVerticalGlyphs || this.enableSmallCapsForLowercase || this.enableSmallCapsForUppercase || this.enableOldStyleFigures || this.enableStandardLigatures)
            {
                tagValues.Add(0x47535542); //1196643650
            }
            // Order follows the set's enumeration order, not the order in which values were added.
            int[] tags = new int[tagValues.Count];
            tagValues.CopyTo(tags, 0);

            return tags;
        }
    }
}
