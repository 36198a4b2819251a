using System;
using App.Pdf.PageMerging;
using System.Drawing;
using System.IO;
using System.Text;
using GARSALIX.Components.PDFEngine.PDFObjects;
using FontParsing;
using PdfFonts;
using PdfUtilities;

namespace GARSALIX.Components.EvmeLix.Graphics.Fonts
{
	/// <summary>
	/// This class represents a TrueType font.
	/// </summary>
	public class TrueTypeFont : PDFFontBase
	{
		#region Private Fields
		private FontTableLoader font;
		private bool embed;
        private string fontName;
		#endregion

		#region Constructors
		internal TrueTypeFont(PDFCosObject pdfcosObject, bool getName)
		{
			SetCosObject(pdfcosObject);
			// A composite font keeps its descriptor on the first descendant font rather than on
			// itself.
			PDFDictionary fontDescriptor = GetCosObject().Dictionary.GetDictionary("/FontDescriptor", null);
			if (fontDescriptor == null)
			{
				PDFArray descendantFonts = pdfcosObject.Dictionary.GetArray("/DescendantFonts", null);
				if (descendantFonts != null)
				{
					PDFDictionary descendantFont = descendantFonts.GetDictionary(0);
					fontDescriptor = descendantFont.GetDictionary("/FontDescriptor", null);
				}
			}
			fontName = this.FontName;
			if (!string.IsNullOrEmpty(fontName))
			{
				// Substring(1) strips the leading slash from the PDF name.
				fontName = fontName.Substring(1);
			}
			if (fontDescriptor != null)
			{
				PDFCosObject fontFile = fontDescriptor.GetCosObject("/FontFile2", null);
				// With getName set, the name is read from the parsed font program instead of the
				// dictionary, either from the embedded /FontFile2 or from a stream found by font
				// name.
				if (getName)
				{
					if (fontFile != null)
					{
						MemoryStream stream = new MemoryStream(fontFile.DecodedStream);
						font = new StreamFontTableLoader(stream);
						font.Parse();
						fontName = font.GetFontName();
						stream.Close();
					}
					else
					{
						Stream stream = App.Fonts.GlyphListTable.GetStandardFontStream(FontName, 0);
						font = new StreamFontTableLoader(stream);
						font.Parse();
						fontName = font.GetFontName();
						stream = null;
					}
				}
			}
			string baseFont = GetCosObject().Dictionary.GetText("/BaseFont", "");
			// /ResName mirrors /BaseFont.
			GetCosObject().Dictionary.SetNameEntry("/ResName", baseFont);
            UpdateFontDescriptor();		
		}
		/// <summary>
		/// Creates a new TrueType font instance.
		/// </summary>
		/// <param name="trueTypeFontFile">The name of the font file with complete path. 
		/// This file should be a TrueType font(*.ttf) file.</param>
		/// <param name="size">The font size</param>
		/// <param name="embed">This indicates whether the font should be embedded into the PDF document. 
		/// To make text extraction and complex script support work in Reader,
		/// set it as true to embed full font program.</param>
		public TrueTypeFont(string trueTypeFontFile, double size, bool embed) 
			: this(trueTypeFontFile,size,embed,false)
		{
		}

		/// <summary>
		/// Creates a new TrueType font instance.
		/// </summary>
		/// <param name="trueTypeFontFile">The name of the font file with complete path
		/// This file should be a TrueType font(*.ttf) file or a Microsoft Open Type(*.ttf, *otf) file.</param>
		/// <param name="size">The font size.</param>
		/// <param name="embed">Whether the font should be embedded into the PDF document 
		/// To make text extraction and complex script support work in Reader, 
		/// set it as true to embed full font program.</param>
		/// <param name="unicode">It indicates whether to create a unicode font. 
		/// This is only meaningful for a Microsoft Open Type font.
		/// If this is true, A unicode font(Identity-H encoding) will be created.
		/// Let this be true if the PDF document contents Far East language, 
		/// such as Chinese, Japanese, Korean language.</param>
		public TrueTypeFont(string trueTypeFontFile, double size, bool embed, bool unicode) 
		{
			// The file is closed when this block ends, so parsing and building the font object
			// happen inside it.
			using (FileStream file = new FileStream(trueTypeFontFile,FileMode.Open,FileAccess.Read,FileShare.Read))
			{
				this.Size = size;
				this.font = new StreamFontTableLoader(file);
				CreateFontObject(embed,unicode);
			}
		}
			
		/// <summary>
		/// Creates a new TrueType font instance from truetype collection font(*.ttc)
		/// </summary>
		/// <param name="trueTypeCollectionFile">The name of the font file with complete path
		/// The file can be a TrueType collection font(*.ttc) file.</param>
		/// <param name="fontIndex">The font index of the font want to use</param>
		/// <param name="size">The font size.</param>
		/// <param name="embed">Whether the font should be embedded into the PDF document 
		/// To make text extraction and complex script support work in Reader, 
		/// set it as true to embed full font program.</param>
		/// <param name="unicode">It indicates whether to create a unicode font. 
		/// This is only meaningful for a Microsoft Open Type font.
		/// If this is true, A unicode font(Identity-H encoding) will be created.
		/// Let this be true if the PDF document contents Far East language, 
		/// such as Chinese, Japanese, Korean language.</param>
		public TrueTypeFont(string trueTypeCollectionFile, int fontIndex, double size, bool embed, bool unicode) 
		{
			using (FileStream file = new FileStream(trueTypeCollectionFile, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				this.Size = size;
				this.font = new StreamFontTableLoader(file);
				((StreamFontTableLoader)this.font).SetFontIndex(fontIndex);
				CreateFontObject(embed, unicode);
			}
		}

		/// <summary>
		/// Creates a new TrueType font instance.
		/// </summary>
		/// <param name="trueTypeFontStream">The font stream. This file should 
		/// be a TrueType font(*.ttf) file,</param>
		/// <param name="size">The font size.</param>
		/// <param name="embed">Whether the font should be embedded into the PDF document 
		/// To make text extraction and complex script support work in Reader, 
		/// set it as true to embed full font program.</param>
		public TrueTypeFont(Stream trueTypeFontStream, double size, bool embed) 
			: this(trueTypeFontStream,size,embed,false)
		{
		}
		
		/// <summary>
		/// Creates a new TrueType font instance.
		/// </summary>
		/// <param name="trueTypeFontStream">The font stream. This file should 
		/// be a TrueType font(*.ttf) file or an Open Type font(*.otf) file.</param>
		/// <param name="size">The font size.</param>
		/// <param name="embed">Whether the font should be embedded into the PDF document 
		/// To make text extraction and complex script support work in Reader, 
		/// set it as true to embed full font program.</param>
		/// <param name="unicode">It indicates whether to create a unicode font. 
		/// This is only meaningful for a Microsoft Open Type font.
		/// If this is true, A unicode font(Identity-H encoding) will be created.
		/// Let this be true if the PDF document contents Far East language, 
		/// such as Chinese, Japanese, Korean language.</param>
		public TrueTypeFont(Stream trueTypeFontStream, double size, bool embed, bool unicode) 
		{
			this.Size = size;
			this.font = new StreamFontTableLoader(trueTypeFontStream);
			CreateFontObject(embed,unicode);
		}
		
		/// <summary>
		/// Creates a new TrueType font instance.
		/// </summary>
		/// <param name="trueTypeCollectionStream">The font stream. This file should 
		/// be a TrueType collection font(*.ttc) file.</param>
		/// <param name="fontIndex">The font index of the font want to use.</param>
		/// <param name="size">The font size.</param>
		/// <param name="embed">Whether the font should be embedded into the PDF document 
		/// To make text extraction and complex script support work in Reader, 
		/// set it as true to embed full font program.</param>
		/// <param name="unicode">It indicates whether to create a unicode font. 
		/// This is only meaningful for a Microsoft Open Type font.
		/// If this is true, A unicode font(Identity-H encoding) will be created.
		/// Let this be true if the PDF document contents Far East language, 
		/// such as Chinese, Japanese, Korean language.</param>
		public TrueTypeFont(Stream trueTypeCollectionStream, int fontIndex, double size, bool embed, bool unicode) 
		{
			this.Size = size;
			this.font = new StreamFontTableLoader(trueTypeCollectionStream);
			((StreamFontTableLoader)this.font).SetFontIndex(fontIndex);
			CreateFontObject(embed, unicode);
		}
			
		/// <summary>
		/// Creates a new instance based on a Font instance.
		/// It create a TrueType font to PDF document dictionary with font in system.
		/// </summary>
		/// <param name="font">Font in system will been used to create the truetype font in PDF dictionary.
		/// Generally if the font type isn't truetype then It will be change to the similarly truetype font</param>
		/// <param name="embed">Whether the font should be embedded into the PDF document 
		/// To make text extraction work in Reader, set it as true to embed full font program</param>
		public TrueTypeFont(Font font, bool embed) :
			this(font, embed, false)
		{
		}

		/// <summary>
		/// Creates a new instance based on a Font instance.
		/// It create a TrueType font to PDF document dictionary with font in system.
		/// </summary>
		/// <param name="font">Font in system will been used to create the truetype font in PDF dictionary.
		/// Generally if the font type isn't truetype then It will be change to the similarly truetype font</param>
		/// <param name="embed">Whether the font should be embedded into the PDF document 
		/// To make text extraction work in Reader, set it as true to embed full font program</param>
		/// <param name="unicode">It indicates whether to create a unicode font. 
		/// This is only meaningful for a Microsoft Open Type font.
		/// If this is true, A unicode font(Identity-H encoding) will be created.
		/// Let this be true if the PDF document contents Far East language, 
		/// such as Chinese, Japanese, Korean language.</param>
		public TrueTypeFont(Font font, bool embed,bool unicode)
		{
			// The size is taken in points, whatever unit the Font was created with.
			this.Size  = font.SizeInPoints;
			this.font  = new GdiFontTableLoader(font);
            CreateFontObject(embed, unicode);			 
		}
			
		/// <summary>
		/// Creates a new TrueType font instance.
		/// </summary>
		/// <param name="font">The base font instance. </param>
		/// <param name="size">The font size. </param>
		public TrueTypeFont(TrueTypeFont font, double size) 
		{
		
			this.Size = size;
			// The new instance shares the source font's dictionary and font program; only the size
			// differs.
			SetCosObject(font.GetCosObject());
			this.font = font.GetFontProgram();
			this.fontName = font.Name;
            UpdateFontDescriptor(); 		}
			
		#endregion

		#region Private Internal Properties
		internal FontTableLoader GetFontProgram()
		{
                return font; 
		}

		internal void SetFontProgram(FontTableLoader value)
		{
                font = value; 
		}

		internal void SetSubset(bool value)
		{
				// Subsetting can only be turned off, never back on: once embed is false, this
				// method does nothing.
				if (embed == true)
				{
					embed = value;
					font.SetSubset(embed);
					if (embed == false)
					{
						string baseFont = GetCosObject().Dictionary.GetText("/BaseFont", "");
						// Turning subsetting off removes everything up to and including the plus
						// sign from /BaseFont, so "/ABCDEF+Arial" becomes "/Arial". A name without
						// a plus sign is written back unchanged.
						int index = baseFont.IndexOf("+");
						if (index >= 0)
						{
							baseFont = "/" + baseFont.Substring(index + 1);
						}
						GetCosObject().Dictionary.SetNameEntry("/BaseFont", baseFont);
					}
				}
		}
		#endregion

		#region PDFFontBase Overridden Internal Properties
        internal override double GetAscent()
		{
				double val = 750;
				PDFDictionary desc = null;
				if (this.HasUnicodeMap())
				{
					// When HasUnicodeMap is true the descriptor sits on the font dictionary
					// itself; otherwise it is on the first descendant font.
					desc = GetCosObject().Dictionary.GetDictionary("/FontDescriptor", null);
				}
				else
				{
					PDFArray fonts = GetCosObject().Dictionary.GetArray("/DescendantFonts", null);
					PDFCosObject font = fonts.GetCosObject(0);
					desc = font.Dictionary.GetDictionary("/FontDescriptor", null);
				}
				// /CapHeight is preferred, then /Ascent. Values under 100, including a missing key
				// read as -1, fall back to 750. Example: size 12 with CapHeight 700 gives 12 * 700
				// / 1000 = 8.4.
				val = desc.GetNumber("/CapHeight", -1);
				if (val < 100)
				{
					val = desc.GetNumber("/Ascent", -1);
					if (val < 100)
					{
						val = 750;
					}
				}
				return Size * val / 1000;
		}

		internal override bool HasUnicodeMap()
		{
				return (GetCosObject().Dictionary.GetText("/Subtype", "") == "/TrueType");
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// Gets font name.
		/// </summary>
		public string Name
		{
			get {
                return fontName; 
            }
		}
		#endregion

		#region Private Methods
		
		/// <summary>
		/// This function implement self invoke code done in the constructure function
		/// and some ohter private functions.
		/// </summary>
		/// <param name="embed">Embed font program or not.</param>
		/// <param name="unicode">For truetype collection font, if this is true use the unicode encoding, if this is false use win ansi encoding.</param>
		private void CreateFontObject(bool embed, bool unicode) 
		{
			this.embed = true;
			// Parse must run before the name is read and before the font object is built from the
			// tables.
			font.Parse();
			fontName = font.GetFontName();
			SetCosObject(font.BuildFontObject(embed,unicode));
			string baseFont = GetCosObject().Dictionary.GetText("/BaseFont","");
			// The resource name is kept equal to /BaseFont.
			GetCosObject().Dictionary.SetNameEntry("/ResName",baseFont);
            UpdateFontDescriptor(); 		  
		}

		/// <summary>
		/// This function will make a copy for this font intance.
		/// WARNING: Copied font intance may not embeded the font program.
		/// </summary>
		/// <param name="unicode">If create a unicode font object.</param>
		/// <returns>A font intance which are copied from this font</returns>
		internal TrueTypeFont CreateSubset(bool unicode)
		{
			//Copy font object
			TrueTypeFont font = new TrueTypeFont(this.GetCosObject(), false);
		
			//Check Embedded font
			if (this.font == null) 
			{			
				// Only the font's own /FontDescriptor is checked here. If it has no /FontFile2,
				// the program is looked up by font name.
				PDFDictionary fontDescriptor = GetCosObject().Dictionary.GetDictionary("/FontDescriptor", null);
				if (fontDescriptor != null)
				{
					PDFCosObject fontFile = fontDescriptor.GetCosObject("/FontFile2", null);
					if (fontFile != null)
					{
						MemoryStream stream = new MemoryStream(fontFile.DecodedStream);
						this.font = new StreamFontTableLoader(stream);
						this.font.Parse();
						stream = null;
					}else
					{
						Stream stream = App.Fonts.GlyphListTable.GetStandardFontStream(FontName,0);
						this.font = new StreamFontTableLoader(stream);
						this.font.Parse();
						stream = null;
					}
				}
			}
			if (this.font != null) 
			{
				//Embeded the font program
				font.SetFontProgram(this.font);	
				// The copy always gets a freshly built, embedded font object, replacing the
				// dictionary it was created with.
				font.SetCosObject(this.font.BuildFontObject(true,unicode));
				font.Size = this.Size;
                font.UpdateFontDescriptor(); 				
				string baseFont = font.GetCosObject().Dictionary.GetText("/BaseFont","");
				font.GetCosObject().Dictionary.SetNameEntry("/ResName",baseFont);
			}
			return font;
		}
		#endregion
	
		#region PDFFontBase Overriden Private Methods

        private void UpdateFontDescriptor()
        {
            // The descriptor is looked up the same way as in the internal constructor: first on
            // the font itself, then on the first descendant font.
            PDFDictionary fontDescriptor = GetCosObject().Dictionary.GetDictionary("/FontDescriptor", null);
            if (fontDescriptor == null)
            {
                PDFArray descendantFonts = GetCosObject().Dictionary.GetArray("/DescendantFonts", null);
                if (descendantFonts != null)
                {
                    PDFDictionary descendantFont = descendantFonts.GetDictionary(0);
                    if (descendantFont != null)
                    {
                        fontDescriptor = descendantFont.GetDictionary("/FontDescriptor", null);
                    }
                }
            }
            if (fontDescriptor != null)
            {
                string strName = fontDescriptor.GetText("/FontName", "/").Substring(1);
                FilterHelpers.UnescapeName(strName);
                fontDescriptor.GetText("/FontBBox", "[0 0 0 0]");
                fontDescriptor.GetNumber("/Ascent", 0);
                fontDescriptor.GetNumber("/Descent", 0);
                fontDescriptor.GetNumber("/Leading", 0);
                fontDescriptor.GetNumber("/CapHeight", 0);
                fontDescriptor.GetNumber("/XHeight", 0);
                fontDescriptor.GetNumber("/StemV", 0);
                fontDescriptor.GetNumber("/StemH", 0);
                fontDescriptor.GetNumber("/AvgWidth", 0);
                fontDescriptor.GetNumber("/MaxWidth", 0);
            }
        }		
        
        internal override bool CanDisplay(string text)
        {
            bool containsAll = true;
            if (!string.IsNullOrEmpty(text) && font != null)
            {
                for (int i = 0; i < text.Length; i++)
                {
                    int code = font.GetGlyphId(text[i]);
                    // A space counts as displayable even when the font has no glyph for it. Empty
                    // or null text, or no loaded font program, also gives true.
                    if (code < 0 && text[i] != ' ')
                    {
                        containsAll = false;
                        break;
                    }
                }
            }
            return containsAll;
        }
		
        internal override byte[] EncodeText(string text)
		{
			byte[] buffer = null;
			if(this.HasUnicodeMap())
			{
				// A simple font gets a literal string in parentheses, with its bytes taken from
				// code page 1252.
				text = "(" + EscapeString(text) + ")";
				Encoding encoding = Encoding.GetEncoding(1252);
				buffer = encoding.GetBytes(text);
					
				string baseEncoding = "";
				PDFDictionary encodingDict = GetCosObject().Dictionary.GetDictionary("/Encoding", null);
				if (encodingDict != null)
				{
					baseEncoding = encodingDict.GetText("/BaseEncoding", "");
				}else {
					baseEncoding = GetCosObject().Dictionary.GetText("/Encoding", "");
				}
			}else {
				StringBuilder builder = new StringBuilder("<");
				for (int j = 0; j < text.Length; j++)
				{
					int glylpphxID = font.GetGlyphId(text[j]); 
					if (glylpphxID >= 0) 
					{													
						// Each glyph ID is written as two bytes in hex, high byte first; glyph 36
						// becomes "0024". Characters with no glyph (ID below zero) are left out of
						// the output.
						builder.AppendFormat(
							System.Globalization.CultureInfo.InvariantCulture, 
							"{0:X02}{1:X02}", 
							(glylpphxID>> 8) & 0xff, 
							(glylpphxID & 0xff));
					}
				}
				builder.Append(">");
				buffer = Encoding.ASCII.GetBytes(builder.ToString());
			}				
			return buffer;
		}

        internal override void RegisterText(string text) 
		{
			if (font != null) 	
			{
				font.AddUsedText(text);			
			}
            if (!HasUnicodeMap()) 
			{
				PDFArray descendantFonts = GetCosObject().Dictionary.GetArray("/DescendantFonts", null);
				PDFCosObject descendantFont = descendantFonts.GetCosObject(0);
				PDFArray widths = descendantFont.Dictionary.GetArray("/W", null);
				for (int j = 0;j<text.Length;j++)
				{
					bool exist = false;
					int gid = font.GetGlyphId(text[j]);					
					if (gid >= 0)
					{
						for (int i = 0;i<widths.Length;i++)
						{
							double id = widths.GetDouble(i);
							PDFNumber start = widths.GetObject(i+1) as PDFNumber;
							if (start != null)
							{
								double end = start.Value;
								if (id <= gid && gid <= end)
								{						
									exist = true;
									break;
								}
								// In the /W array a range entry is three items (first, last,
								// width), so skipping two more plus the loop's own step lands on
								// the next entry's first glyph ID.
								i+=2;
							}else {
								PDFArray array =  widths.GetArray(i+1);
								if (array != null) 
								{
									// Array entries cover first up to first + count - 1, which is
									// why the upper bound is exclusive here but inclusive for
									// range entries.
									if (id <= gid && gid < id + array.Length)
									{				
										exist = true;
										break;
									}
									// An array entry is two items (first, [w1 w2 ...]), so one
									// extra step plus the loop's step moves past it. For example,
									// 3 [500 600] covers glyph IDs 3 and 4.
									i++;
								}
							}
						}
						// A glyph not covered by any entry is appended as a one-width array entry,
						// gid [width]. Repeated characters find this entry on later calls and are
						// not added twice.
						if (!exist)
						{
							double gw = font.GetGlyphWidth(gid);
							PDFArray tw = new PDFArray(new double[] { gw });
							widths.Add(new PDFNumber(gid));
							widths.Add(tw);
						}
					}
				}
			}
		}

        /// <summary>
        /// Gets width of given character.
        /// </summary>
        /// <param name="charCode">Character to check width.</param>
        /// <returns>Width of the specified character.</returns>
        public override double GetCharWidth(char charCode)
        {
            double width = 0;
            if (font != null) 
            {                
                int glyphID = font.GetGlyphId(charCode);
                width = font.GetGlyphWidth(glyphID);    
            }else 
            {
                int first = GetCosObject().Dictionary.GetInt("/FirstChar",0);
                PDFArray widths = GetCosObject().Dictionary["/Widths"] as PDFArray;
                if (widths != null) 
                {
                    // Without a font program, widths come from /Widths, indexed by character code
                    // minus /FirstChar. With FirstChar 32, 'A' (65) reads index 33, and codes
                    // outside the array give 0.
                    int offset = (charCode) - first;
                    if(offset >= 0 && offset < widths.Length)
                    {
                        width = widths.GetDouble(offset);
                    }else 
                    {
                        width = 0;
                    }
                }
            }
            return width;
        }
		#endregion

		#region Internal Static Methods
		internal static void EmbedPendingFonts(PDFDictionary resources)
		{
			PDFDictionary fonts = resources.GetDictionary("/Font",null);	
			if (fonts != null) 
			{
				string[] keys = fonts.Keys;
				for (int j=0;j<keys.Length; j++)
				{
					PDFDictionary font = fonts.GetDictionary(keys[j], null);
					if (font != null)
					{
						// The custom entry holds the font program whose data is written out here;
						// fonts without it are left untouched.
						PDFCustomObject customObj = font["/EVMELIX:TTP"] as PDFCustomObject;
						if (customObj != null)
						{
							FontTableLoader property = customObj.Value as FontTableLoader;																
							byte[] byData      = property.GetFontData();
							bool Embed        = property.IsSubset();
							byte[]  byDataHmtx = property.GetCidSetData();
				
							//Update font name.
							string fontName = font.GetText("/BaseFont", "");
							//check subset prefix	
							if (!Embed)
							{ 
								//Remove prefix, this is not a subset font.
								fontName = "/" + fontName.Substring(8);
								//Update font prefix.
								font.SetNameEntry("/BaseFont", fontName);
							}															
					
							PDFDictionary fontDescriptor = font.GetDictionary("/FontDescriptor", null);
							if (fontDescriptor == null)
							{
								PDFArray descendantFonts = font.GetArray("/DescendantFonts", null);
								if (descendantFonts != null)
								{
									PDFDictionary descendantFont = descendantFonts.GetDictionary(0);
									if (descendantFont != null)
									{
										fontDescriptor = descendantFont.GetDictionary("/FontDescriptor", null);
									}
								}
							}
							if (fontDescriptor != null)
							{
								//Update font name.
								fontDescriptor.SetNameEntry("/FontName", fontName);
						
								PDFCosObject fontFile = new PDFCosObject();						
								// The font program is stored Flate-compressed, and /Length1
								// records the uncompressed byte count.
								fontFile.Stream = FilterHelpers.Compress(byData);
								fontFile.Dictionary.SetNameEntry("/Filter", "/FlateDecode");
								fontFile.Dictionary.SetInt("/Length1", byData.Length);								
								fontDescriptor.SetCosObject("/FontFile2", fontFile);							
								//CID set, if present
								if (fontDescriptor["/CIDSet"]!=null)
								{
									PDFCosObject fontHmtx = new PDFCosObject();
									fontHmtx.Stream = FilterHelpers.Compress(byDataHmtx);
									fontHmtx.Dictionary.SetNameEntry("/Filter", "/FlateDecode");
									fontDescriptor["/CIDSet"] = fontHmtx;
								}
							}
							// Removing the entry marks this font as done, so a later call finds
							// nothing pending for it.
							font["/EVMELIX:TTP"] = null;
						}						
					}
				}
			}
			//Process fonts used by form XObjects.
			PDFDictionary xObjs = resources.GetDictionary("/XObject",null);
			if (xObjs != null) 
			{
				string[] keys = xObjs.Keys;
				for (int j=0;j<keys.Length; j++)
				{
					PDFDictionary xObj = xObjs.GetDictionary(keys[j],null);
					if (xObj != null) 
					{
						string type = xObj.GetText("/Subtype", "");
						if (type == "/Form") 
						{
							resources = xObj.GetDictionary("/Resources",null);
							if (resources != null)
							{
								// Fonts used only inside form XObjects live in the form's own
								// /Resources, so each one is processed recursively.
								TrueTypeFont.EmbedPendingFonts(resources);
							}	
						}
					}		
				}
			}
		}
		#endregion
	}
}
