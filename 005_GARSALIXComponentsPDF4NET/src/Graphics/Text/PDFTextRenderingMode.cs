namespace GARSALIX.Components.PDF4NET.Graphics.Text
{
	/// <summary>Written from its uses in this library (no part holds it).</summary>
	public enum PDFTextRenderingMode
	{
		Default = -1,
		FillText = 0,
		StrokeText = 1,
		FillStrokeText = 2,
		NoFillNoStrokeText = 3,
		FillAndClipText = 4,
		StrokeAndClipText = 5,
		FillStrokeAndClipText = 6,
		ClipText = 7
	}
}
