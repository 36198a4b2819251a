namespace App.Streams
{
	/// <summary>
	/// A shading as the renderer paints it: its dictionary, colour space, background, box and the
	/// transformation in force when it was set.
	/// </summary>
	internal class ShadingData
	{
		internal GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary CosShading { get; set; }

		internal PdfAppearance.ColorSpace ColorSpace { get; set; }

		internal double[] Background { get; set; }

		internal bool UseBackground { get; set; }

		internal double[] Bbox { get; set; }

		internal App.Primitives.AffineMatrix CTM { get; set; }
	}
}
