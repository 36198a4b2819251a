namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>Written from its uses in this library (no part holds it).</summary>
	public enum PDFImageOrientation
	{
		TopLeft = 1,
		TopRight = 2,
		BottomRight = 3,
		BottomLeft = 4,
		LeftTop = 5,
		RightTop = 6,
		RightBottom = 7,
		LeftBottom = 8
	}
}
