/*
 * Builds a PDF font descriptor object from a font's metrics and, when embedding is on, a font file
 * stream object after it. AddGlyphs records the characters used. The boolean method gives the
 * descriptor its object number, writes it through ToString, and then calls WriteFontFile, which
 * takes the next number. For embedding modes 2 and 3 the font program is rebuilt from the glyph
 * map of the used characters. The @break method then writes cross-reference lines for the objects
 * written.
 */
using System.Collections;
using System.Text;
using System;
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts;
namespace GARSALIX.Components.PDF4NET.Graphics.Fonts
{
	internal sealed class FontDescriptor : PDFObject
	{
		private string baseFont;
		private int flags;
		private string fontBBox;
		private float italicAngle;
		private float ascent;
		private float descent;
		private float leading;
		private float capHeight;
		private float xHeight;
		private float stemV;
		private float stemH;
		private float avgWidth;
		private float maxWidth;
		private float missingWidth;
		/// <summary>
		/// 0 writes no font file; 1, 2 and 3 write /FontFile, /FontFile2 or /FontFile3.
		/// </summary>
		private int embedFont;
		private int fontFileObjectId;
		private int fontFileOffset;
		private string fontFile;
		/// <summary>
		/// Maps each used character code, as an int, to 1 or 2, whichever the last AddGlyphs call
		/// that saw it gave; null until AddGlyphs runs.
		/// </summary>
		private Hashtable usedChars;
		private TrueTypeFont ttFont;
		private string glyphWidths;
		private PDFDocument document;
		private System.IO.MemoryStream fontStream;
		/// <summary>
		/// Index 0 goes to /Length1; in mode 1, indexes 1 and 2 also go to /Length2 and /Length3.
		/// </summary>
		private int[] sectionLengths;
		private GARSALIX.Components.PDF4NET.Graphics.Fonts.CJKFontStyle cjkSuplemental;
		internal FontDescriptor(string name, int flags, string bBox, float italicAngle, float ascent, float descent, float leading, float capHeight, float xHeight, float stemV, float stemH, float avgWidth, float maxWidth, float missingWidth)
		{
			baseFont = name;
			this.flags = flags;
			fontBBox = bBox;
			this.italicAngle = italicAngle;
			this.ascent = ascent;
			this.descent = descent;
			this.leading = leading;
			this.capHeight = capHeight;
			this.xHeight = xHeight;
			this.stemV = stemV;
			this.stemH = stemH;
			this.avgWidth = avgWidth;
			this.maxWidth = maxWidth;
			this.missingWidth = missingWidth;
			// Document stays null until set, and an embedding write needs it because WriteFontFile
			// reads its SecurityManager.
			embedFont = 0;
			fontFile = "";
			usedChars = null;
			document = null;
		}

		internal FontDescriptor(string name, int flags, string bBox, float italicAngle, float ascent, float descent, float leading, float capHeight, float xHeight, float stemV, float stemH, float avgWidth, float maxWidth, float missingWidth, GARSALIX.Components.PDF4NET.Graphics.Fonts.CJKFontStyle cjkSuplemental)
			: this(name, flags, bBox, italicAngle, ascent, descent, leading, capHeight, xHeight, stemV, stemH, avgWidth, maxWidth, missingWidth)
		{
			this.cjkSuplemental = cjkSuplemental;
		}

		internal PDFDocument Document
		{
			get
			{
				return document;
			}
			set
			{
				document = value;
			}
		}
		internal TrueTypeFont TTFont
		{
			get
			{
				return ttFont;
			}
			set
			{
				ttFont = value;
			}
		}

		internal string GlyphWidths
		{
			get
			{
				return glyphWidths;
			}
		}

		internal string FontFile
		{
			get
			{
				return fontFile;
			}
			set
			{
				fontFile = value;
			}
		}

		public float Ascent
		{
			get
			{
				return ascent;
			}
			set
			{
				ascent = value;
			}
		}

		public float Descent
		{
			get
			{
				return descent;
			}
			set
			{
				descent = value;
			}
		}

		public float Leading
		{
			get
			{
				return leading;
			}
		}

		public string BaseFont
		{
			get
			{
				return baseFont;
			}
			set
			{
				baseFont = value;
			}
		}

		public int EmbedFont
		{
			get
			{
				return embedFont;
			}
			set
			{
				embedFont = value;
			}
		}
		public float AverageWidth
		{
			get
			{
				return avgWidth;
			}
		}
		public float MaxWidth
		{
			get
			{
				return maxWidth;
			}
		}
		public float CapHeight
		{
			get
			{
				return capHeight;
			}
		}
		public float XHeight
		{
			get
			{
				return xHeight;
			}
		}
		public float StemV
		{
			get
			{
				return stemV;
			}
		}
		public float StemH
		{
			get
			{
				return stemH;
			}
		}

		public System.IO.MemoryStream FontStream
		{
			get
			{
				return fontStream;
			}
			set
			{
				fontStream = value;
			}
		}

		public int[] SectionLengths
		{
			get
			{
				return sectionLengths;
			}
			set
			{
				sectionLengths = value;
			}
		}

		/// <summary>
		/// For "aba" with flag true, keys 97 and 98 get 2; a later call with "a" and flag false
		/// sets key 97 to 1. An empty string only creates the table.
		/// </summary>
		internal void AddGlyphs(string text, bool flag)
		{
			if (usedChars == null)
			{
				usedChars = new Hashtable();
			}
			for (int i = 0; i < text.Length; i++)
			{
				usedChars[(int)text[i]] = flag ? 2 : 1;
			}
		}

		internal System.Collections.Hashtable GetGlyphMap()
		{
			// Needs TTFont set; passes null if AddGlyphs never ran.
			return ttFont.@abstract(usedChars);
		}

		public GARSALIX.Components.PDF4NET.Graphics.Fonts.CJKFontStyle CJKSuplemental
		{
			get
			{
				return cjkSuplemental;
			}
			set
			{
				cjkSuplemental = value;
			}
		}

		public override string ToString()
		{
			string fontFileEntry = "";

			// The reference is ObjectID+1 because boolean passes WriteFontFile the counter it has
			// already incremented, so with ObjectID 7 this writes /FontFile2 8 0 R.
			switch (embedFont)
			{
				case 1:
					fontFileEntry = "/FontFile " + (base.ObjectID+1) + " 0 R\n";
					break;
				case 2:
					fontFileEntry = "/FontFile2 " + (base.ObjectID+1) + " 0 R\n";
					break;
				case 3:
					fontFileEntry = "/FontFile3 " + (base.ObjectID+1) + " 0 R\n";
					break;
			}
			string styleEntry = "";
			if (cjkSuplemental != null)
			{
				styleEntry = "/Style << " + cjkSuplemental.Style + " >>\n";
			}
			System.Text.StringBuilder builder = new System.Text.StringBuilder(128);
			// Metrics use four decimals, so an ascent of 718 becomes 718.0000; the separator
			// is always a period.
			builder.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "{0} 0 obj\n<<\n/Type /FontDescriptor\n/FontName /{1}\n/Flags {2}\n/FontBBox {3}\n/ItalicAngle {4:0.0000}\n/Ascent {5:0.0000}\n/Descent {6:0.0000}\n/Leading {7:0.0000}\n/CapHeight {8:0.0000}\n/XHeight {9:0.0000}\n/StemV {10:0.0000}\n/StemH {11:0.0000}\n/AvgWidth {12:0.0000}\n/MaxWidth {13:0.0000}\n/MissingWidth {14:0.0000}\n{15}{16}>>\nendobj\n", base.ObjectID, baseFont, flags, fontBBox, italicAngle, ascent, descent, leading, capHeight, xHeight, stemV, stemH, avgWidth, maxWidth, missingWidth, fontFileEntry, styleEntry);
			return builder.ToString();
		}

		internal override void boolean(System.IO.Stream output, ref int objectNumber)
		{
			// ToString reads ObjectID, so it is set first, and the offset is taken before writing
			// so that it points at the obj line. A counter of 7 on entry ends at 9 when a font
			// file follows, otherwise at 8.
			base.ObjectID = objectNumber;
			objectNumber = objectNumber + 1;
			base.InStreamOffset = output.Position;
			writeStringToStream(output, ToString());
			if (embedFont > 0)
			{
				WriteFontFile(output, ref objectNumber);
			}
			if (ttFont != null)
			{
				// GlyphWidths stays null until this runs with a TrueType font attached.
				glyphWidths = ttFont.bbc(usedChars);
			}
		}

		internal void WriteFontFile(System.IO.Stream output, ref int objectNumber)
		{
			fontFileObjectId = objectNumber;
			objectNumber = objectNumber + 1;
			fontFileOffset = (int)output.Position;
			System.Text.StringBuilder builder = new System.Text.StringBuilder(256);
			// The font source is the FontFile path when the TrueType parser holds no font data,
			// otherwise that data; mode 3 asks for compact output. Mode 1 writes whatever
			// FontStream and SectionLengths were set to beforehand.
			if (embedFont >= 2)
			{
				bool compactFont = embedFont == 3 ? true : false;
				System.Collections.Hashtable glyphMap = ttFont.@abstract(usedChars);
				if(ttFont.TTFP.Font==null)
					fontStream = global::@default.@abstract.ij(fontFile, glyphMap, compactFont, out sectionLengths);
				else
					fontStream = global::@default.@abstract.ij(ttFont.TTFP.Font, glyphMap, compactFont, out sectionLengths);

			}
			builder.AppendFormat("{0} 0 obj\n<<\n/Length {1}\n/Filter /FlateDecode\n/Length1 {2}\n", fontFileObjectId, fontStream.Length, sectionLengths[0]);
			if (embedFont == 1)
			{
				builder.AppendFormat("/Length2 {0}\n/Length3 {1}", sectionLengths[1], sectionLengths[2]);
			}
			if (embedFont == 3)
			{
				builder.Append("/Subtype /Type1C\n");
			}
			builder.Append(">>\nstream\n");
			writeStringToStream(output, builder.ToString());


            byte[] stream = fontStream.ToArray();
            // The key comes from this object's number and generation 0 and goes to the manager
            // before the bytes are transformed in place, so each stream depends on its own object
            // number.
            if (document.SecurityManager != null)
			{
				byte[] key = document.SecurityManager.@abstract(fontFileObjectId, 0);
				document.SecurityManager.@abstract(key, 0, key.Length);
				document.SecurityManager.@abstract(stream, 0, stream.Length, stream);
			}
			output.Write(stream, 0, stream.Length);
			writeStringToStream(output, "\nendstream\nendobj\n");
		}

		internal override void @break(System.IO.Stream output)
		{
			System.Text.StringBuilder entries = new System.Text.StringBuilder(20);
			// Each line is a fixed-width cross-reference entry: offset 1234 becomes 0000001234
			// 00000 n. A second line follows only when a font file was written.
			entries.AppendFormat("{0:0000000000} 00000 n \n", ((PDFObject)this).InStreamOffset);
			if (embedFont > 0)
			{
				entries.AppendFormat("{0:0000000000} 00000 n \n", fontFileOffset);
			}
			writeStringToStream(output, entries.ToString());
		}
	}
}
