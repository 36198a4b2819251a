using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using GARSALIX.Components.PDFEngine.PDFObjects;

namespace PdfFonts
{
	/// <summary>
	/// Reads a font program's data (Type 1, CFF, TrueType or OpenType) into the renderer's font
	/// program (Fonts.Parsing.FontProgram.LoadFont).
	/// </summary>
	internal class FontProgramParser
	{
		private Stream stream;

		private string fontName;

		private string subtype;

		internal Fonts.Parsing.FontProgram Program;

		internal FontProgramParser(Stream stream, string fontName, string subtype)
		{
			this.stream = stream;
			this.fontName = fontName ?? "";
			this.subtype = subtype;
		}

		protected void Load()
		{
			this.Program = Fonts.Parsing.FontProgram.LoadFont(this.stream, this.subtype, this.fontName, 0, false, true);
		}

		/// <summary>The program's built-in encoding (256 glyph names), else the standard encoding.</summary>
		internal string[] Encoding
		{
			get
			{
				string[] names = this.Program != null ? this.Program.CharNames : null;
				return names != null && names.Length == 256 ? (string[])names.Clone() : App.Fonts.GlyphListTable.GetEncodingNames(Compression.Levels.EncodingKind.Standard);
			}
		}
	}

	internal class Type1Parser : FontProgramParser
	{
		internal Type1Parser(Stream stream) : base(stream, "", "/Type1")
		{
		}

		internal void Parse()
		{
			this.Load();
		}
	}

	internal class CffParser : FontProgramParser
	{
		internal CffParser(Stream stream, bool symbolic) : base(stream, "", "/Type1C")
		{
		}

		internal CffParser(Fonts.Parsing.FontProgram program) : base(null, "", "/Type1C")
		{
			this.Program = program;
		}

		internal void Parse()
		{
			this.Load();
		}
	}

	/// <summary>
	/// A TrueType or OpenType program: embedded data, a font file, or a standard face of the
	/// machine's fonts named by FindSubstituteFont.
	/// </summary>
	internal class OpenTypeParser : FontProgramParser
	{
		internal OpenTypeParser(Stream stream, string fontName) : base(stream, fontName, "/OpenType")
		{
		}

		internal OpenTypeParser(Stream stream, string fontFile, Compression.Options.OptionFlags options)
			: base(stream ?? App.Fonts.GlyphListTable.GetStandardFontStream(fontFile, 0), fontFile, "/OpenType")
		{
		}

		internal void Parse()
		{
			this.Load();
		}

		/// <summary>Whether the outlines are CFF (an OpenType font rather than a TrueType one).</summary>
		internal bool HasCffOutlines()
		{
			return this.Program is Fonts.Parsing.CffFont;
		}

		internal CffParser CreateCffParser()
		{
			return new CffParser(this.Program);
		}

		/// <summary>The advance width of a glyph, in thousandths of an em.</summary>
		internal double GetGlyphAdvance(int glyphId)
		{
			return new FontFile(this.Program, 0, false).GetCidAdvance(glyphId);
		}

		/// <summary>The glyph id of a glyph name, -1 when the program lacks it.</summary>
		internal int FindGlyphId(string glyphName)
		{
			int id = this.Program == null || glyphName == null ? 0 : this.Program.GetGlyphIdByName(glyphName);
			return id > 0 ? id : -1;
		}
	}

	internal class Type1Font : FontFile
	{
		internal Type1Font(Type1Parser parser) : base(parser.Program, 0, true)
		{
		}
	}

	internal class CffFont : FontFile
	{
		internal CffFont(CffParser parser) : base(parser.Program, 0, true)
		{
		}
	}

	internal class OpenTypeFont : FontFile
	{
		private int flags;

		internal OpenTypeFont(OpenTypeParser parser, int flags) : base(parser.Program, flags, true)
		{
			this.flags = flags;
		}

		/// <summary>Whether codes go straight to glyphs ("CID:n"): a symbolic font (flag 4).</summary>
		internal bool IsSymbolic()
		{
			return (this.flags & 4) == 4;
		}
	}

	internal class TrueTypeFont2 : OpenTypeFont
	{
		private string[] glyphNames;

		internal TrueTypeFont2(OpenTypeParser parser, int flags) : base(parser, flags)
		{
		}

		/// <summary>Glyph names per code ("CID:n" keys then find the glyph through them).</summary>
		internal void SetGlyphNames(string[] glyphNames)
		{
			this.glyphNames = glyphNames;
		}
	}

	/// <summary>
	/// A Type 3 font: each glyph is a content stream (/CharProcs) drawn in the glyph space that
	/// the font matrix maps to text space.
	/// </summary>
	internal class Type3Font : FontFile
	{
		private PDFDictionary charProcs;

		private PDFDictionary resources;

		private double[] fontBBox;

		private double[] fontMatrix;

		internal Type3Font(PDFDictionary charProcs, PDFDictionary resources, double[] fontBBox, double[] fontMatrix) : base(null, 0, true)
		{
			this.charProcs = charProcs;
			this.resources = resources;
			this.fontBBox = fontBBox;
			this.fontMatrix = fontMatrix;
		}

		/// <summary>Glyph space units per text space unit.</summary>
		internal override double GetGlyphSpaceScale()
		{
			return this.fontMatrix[0] != 0.0 ? 1.0 / this.fontMatrix[0] : 1000.0;
		}

		internal double[] GetFontBBox()
		{
			return this.fontBBox;
		}

		internal double[] GetFontMatrix()
		{
			return this.fontMatrix;
		}

		/// <summary>The glyph's content stream, null when the font has none of that name.</summary>
		internal PDFCosObject GetCharProc(string glyphName)
		{
			return this.charProcs != null && glyphName != null ? this.charProcs["/" + glyphName.TrimStart('/')] as PDFCosObject : null;
		}

		/// <summary>
		/// The glyph drawn into a bitmap over the font box (at most 256 pixels a side), null when
		/// the font has no such glyph.
		/// </summary>
		internal Bitmap DrawGlyphBitmap(string glyphName)
		{
			PDFCosObject glyph = this.GetCharProc(glyphName);
			double width = this.fontBBox[2] - this.fontBBox[0], height = this.fontBBox[3] - this.fontBBox[1];
			if (glyph == null || width <= 0.0 || height <= 0.0)
			{
				return null;
			}
			double scale = 256.0 / Math.Max(width, height);
			Bitmap bitmap = new Bitmap(Math.Max(1, (int)(width * scale)), Math.Max(1, (int)(height * scale)), System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
			{
				graphics.Transform = new Matrix((float)scale, 0f, 0f, (float)-scale, (float)(-this.fontBBox[0] * scale), (float)(this.fontBBox[3] * scale));
				byte[] content = App.Pdf.PageMerging.FilterHelpers.ApplyFilters(glyph.Stream, glyph.Dictionary.GetText("/Filter", ""));
				new AnnotationAppearance.PageRenderer(content, this.resources, new Hashtable(), graphics, 1.0, 0.0, false, false).Execute();
			}
			return bitmap;
		}
	}
}
