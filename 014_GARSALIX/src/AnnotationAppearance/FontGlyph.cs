using System.Drawing.Drawing2D;

namespace AnnotationAppearance
{
	/// <summary>
	/// One glyph of a font program: its outline in glyph space (1000 units to the em).
	/// </summary>
	internal class FontGlyph
	{
		private GraphicsPath outline;

		internal FontGlyph(GraphicsPath outline)
		{
			this.outline = outline;
		}

		/// <summary>
		/// A copy of the outline (callers move it into place).
		/// </summary>
		internal GraphicsPath GetOutline()
		{
			return (GraphicsPath)this.outline.Clone();
		}
	}
}
