namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>Written from its uses in this library (no part holds it).</summary>
	public enum PDFHatchBrushStyle
	{
		Cross,
		DiagonalCross,
		ForwardDiagonal,
		BackwardDiagonal,
		Horizontal,
		Vertical,
		CheckerBoard,
		LargeDiamond,
		SmallDiamond,
		LargeDisc,
		SmallDisc,
		LargeCircle,
		SmallCircle
	}
}
