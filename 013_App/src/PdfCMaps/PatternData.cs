namespace PdfCMaps
{
	/// <summary>
	/// A tiling pattern as the renderer paints it: its cell box, steps and matrix, and the tile
	/// bitmap (32 bpp) once drawn.
	/// </summary>
	internal class PatternData
	{
		internal double[] Bbox { get; set; }

		internal double XStep { get; set; }

		internal double YStep { get; set; }

		internal App.Primitives.AffineMatrix Matrix { get; set; }

		internal byte[] TileBitmap { get; set; }

		internal int TileWidth { get; set; }

		internal int TileHeight { get; set; }

		/// <summary>
		/// The page box taken into pattern space (through the inverse pattern matrix), as the cell box
		/// to use when the pattern cell reaches beyond the page.
		/// </summary>
		internal double[] GetPageBoxInPatternSpace(App.Pdf.PageMerging.PageBox pageBox)
		{
			App.Primitives.AffineMatrix inverse = new App.Primitives.AffineMatrix(this.Matrix);
			inverse.Invert();
			return inverse.GetBoundingBox(pageBox.Left, pageBox.Bottom, pageBox.Right, pageBox.Top);
		}
	}
}
