using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using App.Graphics;
using App.Primitives;
using Compression.Filters;
using PathOperations;

namespace Fonts.Parsing
{
	/// <summary>
	/// A CFF font program as a font face: the CFF parser reads it and the Type 2 charstring
	/// interpreter builds the glyphs, which are scaled by the font matrix to a one-unit em.
	/// </summary>
	internal class CffFont : Fonts.Parsing.FontProgram
	{
		private App.PdfUtilities.FontProgram program;

		private App.Primitives.CffGlyphSource interpreter;

		internal void LoadCffProgram(Stream stream, bool isEmbedded)
		{
			this.program = new App.PdfUtilities.FontProgram(stream, 1000.0);
			this.program.Read();
			this.interpreter = new App.Primitives.CffGlyphSource(this.program);
			this.charNameTable = this.program.Encoding;
			this.emUnits = 1000;
			this.NumberOfGlyphs = this.program.GlyphCount;
			this.fontType = FilterKind.Horizontal;
		}

		internal override int GetGlyphIdByName(string glyphName)
		{
			int glyphId = this.program.GetGlyphId(glyphName);
			return glyphId < 0 ? 0 : glyphId;
		}

		/// <summary>The charstring's advance width of a glyph, in thousandths of an em.</summary>
		internal double GetAdvanceWidth(int glyphId)
		{
			return this.program.GetGlyphWidth(glyphId);
		}

		protected override GlyphOutline CreateGlyph(int glyphId, double size)
		{
			GlyphOutline outline = new GlyphOutline();
			PathBuilder glyph = glyphId > 0 && glyphId < this.program.GlyphCount ? this.interpreter.GetGlyphOutline(this.program.GetGlyphName(glyphId), -1) : null;
			if (glyph == null)
			{
				return outline;
			}
			Contour contour = new Contour(new PathElement { ItemCommand = 1, Points = new double[2] });
			using (GraphicsPath path = glyph.ToGraphicsPath())
			{
				PointF[] points = path.PointCount > 0 ? path.PathPoints : new PointF[0];
				byte[] types = path.PointCount > 0 ? path.PathTypes : new byte[0];
				for (int i = 0; i < points.Length; i++)
				{
					int type = types[i] & 7;
					if (type == 0)
					{
						contour.MoveTo(points[i].X, points[i].Y);
					}
					else if (type == 1)
					{
						contour.LineTo(points[i].X, points[i].Y);
					}
					else if (i + 2 < points.Length)
					{
						contour.CurveTo(points[i].X, points[i].Y, points[i + 1].X, points[i + 1].Y, points[i + 2].X, points[i + 2].Y);
						i += 2;
					}
					if ((types[i] & 0x80) != 0)
					{
						contour.ClosePath();
					}
				}
			}
			contour.Transform(new App.Primitives.AffineMatrix(this.program.FontMatrixScaleX, 0.0, 0.0, this.program.FontMatrixScaleY, 0.0, 0.0));
			outline.Contours.Add(contour);
			return outline;
		}
	}
}
