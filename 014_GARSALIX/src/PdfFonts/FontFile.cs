using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using Compression.Levels;

namespace PdfFonts
{
	/// <summary>
	/// A PDF font's program as text is drawn and measured with it, in a glyph space of 1000 units
	/// to the em (so GetFontUnitsPerThousand and GetGlyphSpaceScale are 1). The glyphs come from
	/// the renderer's font program (Fonts.Parsing.FontProgram), by glyph id ("GID:n", "CID:n"),
	/// glyph name or character.
	/// </summary>
	internal class FontFile
	{
		protected Fonts.Parsing.FontProgram program;

		private PathOperations.FontDefinition definition;

		private Dictionary<int, GraphicsPath> outlines = new Dictionary<int, GraphicsPath>();

		private double glyphSize;

		private string fontName = "";

		internal FontFile(Fonts.Parsing.FontProgram program, int flags, bool embedded)
		{
			this.program = program;
			this.definition = new PathOperations.FontDefinition { Flags = flags, IsEmbedded = embedded, Horizontal = true };
		}

		internal EncodingKind Encoding { get; set; }

		/// <summary>The name the font goes by in the document.</summary>
		internal void SetFontName(string fontName)
		{
			this.fontName = fontName;
		}

		/// <summary>Glyphs are built at the font size of the text state that draws with them.</summary>
		internal void SetGlyphSize(AnnotationAppearance.GraphicsState2 state)
		{
			this.glyphSize = state.FontSize;
		}

		/// <summary>Font units per 1000 of text space.</summary>
		internal double GetFontUnitsPerThousand()
		{
			return 1.0;
		}

		/// <summary>Glyph space units per font unit.</summary>
		internal virtual double GetGlyphSpaceScale()
		{
			return 1.0;
		}

		internal GraphicsPath GetOutlineByName(string glyphName)
		{
			return this.GetOutline(this.GetGlyphId(glyphName));
		}

		internal AnnotationAppearance.FontGlyph GetGlyphByKey(string glyphKey)
		{
			GraphicsPath outline = this.GetOutline(this.GetGlyphId(glyphKey));
			return outline == null ? null : new AnnotationAppearance.FontGlyph(outline);
		}

		/// <summary>The advance of a CID (its glyph id), 0 when the program has no width for it.</summary>
		internal double GetCidAdvance(int cid)
		{
			return this.GetAdvance(cid);
		}

		internal double GetCharacterAdvance(char character)
		{
			return this.GetAdvance(this.GetCharacterGlyph(character));
		}

		internal GraphicsPath GetCharacterOutline(char character)
		{
			return this.GetOutline(this.GetCharacterGlyph(character));
		}

		internal AnnotationAppearance.FontGlyph GetCharacterFontGlyph(char character)
		{
			GraphicsPath outline = this.GetOutline(this.GetCharacterGlyph(character));
			return outline == null ? null : new AnnotationAppearance.FontGlyph(outline);
		}

		private int GetCharacterGlyph(char character)
		{
			return this.program == null ? 0 : this.program.GetCharacterGlyph(character);
		}

		/// <summary>"GID:n" and "CID:n" name the glyph id; anything else is a glyph name.</summary>
		internal int GetGlyphId(string glyphKey)
		{
			int id;
			if (glyphKey != null && (glyphKey.StartsWith("GID:") || glyphKey.StartsWith("CID:")) && int.TryParse(glyphKey.Substring(4), out id))
			{
				return id;
			}
			return this.program == null || glyphKey == null ? 0 : this.program.GetGlyphIdByName(glyphKey);
		}

		/// <summary>
		/// The program's advance width of a glyph, in thousandths of an em: hmtx for TrueType, the
		/// charstring width for CFF; 0 when the program gives none, for which the callers take the
		/// font's /Widths, /W, /DW or /MissingWidth.
		/// </summary>
		private double GetAdvance(int glyphId)
		{
			PdfAppearance.TrueTypeFont trueType = this.program as PdfAppearance.TrueTypeFont;
			if (trueType != null && trueType.HmtxTable != null && glyphId > 0)
			{
				ushort[] widths = trueType.HmtxTable.scaledAdvanceWidths;
				return widths.Length == 0 ? 0.0 : widths[Math.Min(glyphId, widths.Length - 1)];
			}
			Fonts.Parsing.CffFont cff = this.program as Fonts.Parsing.CffFont;
			return cff != null && glyphId > 0 ? cff.GetAdvanceWidth(glyphId) : 0.0;
		}

		/// <summary>The outline of a glyph in 1000 units to the em; null when there is none.</summary>
		internal GraphicsPath GetOutline(int glyphId)
		{
			if (this.program == null || glyphId <= 0)
			{
				return null;
			}
			GraphicsPath path;
			if (this.outlines.TryGetValue(glyphId, out path))
			{
				return path;
			}
			App.Primitives.GlyphOutline glyph = null;
			try
			{
				glyph = this.program.GetGlyph(glyphId, this.definition, this.glyphSize);
			}
			catch (Exception)
			{
			}
			if (glyph != null && glyph.Contours.Count > 0)
			{
				path = new GraphicsPath(FillMode.Winding);
				foreach (App.Graphics.Contour contour in glyph.Contours)
				{
					AppendContour(path, contour);
				}
				// The renderer's outlines are in ems.
				using (Matrix matrix = new Matrix(1000f, 0f, 0f, 1000f, 0f, 0f))
				{
					path.Transform(matrix);
				}
			}
			this.outlines[glyphId] = path;
			return path;
		}

		// Commands of a path step: 1 move, 2 line, 3 curve, 4 curve ending at its second control
		// point, 5 curve starting at its first control point, 6 close.
		private static void AppendContour(GraphicsPath path, Compression.Filters.PathData contour)
		{
			PointF current = PointF.Empty;
			for (App.Graphics.PathElement element = contour.Start; element != null; element = element.Next)
			{
				double[] p = element.Points ?? new double[0];
				switch (element.ItemCommand)
				{
					case 1:
						path.StartFigure();
						current = new PointF((float)p[0], (float)p[1]);
						break;
					case 2:
						path.AddLine(current, current = new PointF((float)p[0], (float)p[1]));
						break;
					case 3:
						path.AddBezier(current, new PointF((float)p[0], (float)p[1]), new PointF((float)p[2], (float)p[3]), current = new PointF((float)p[4], (float)p[5]));
						break;
					case 4:
						path.AddBezier(current, new PointF((float)p[0], (float)p[1]), new PointF((float)p[2], (float)p[3]), current = new PointF((float)p[2], (float)p[3]));
						break;
					case 5:
						path.AddBezier(current, current, new PointF((float)p[0], (float)p[1]), current = new PointF((float)p[2], (float)p[3]));
						break;
					case 6:
						path.CloseFigure();
						break;
				}
			}
		}
	}
}
