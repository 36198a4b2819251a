namespace GARSALIX.Components.PDF4NET.Annotations
{
	/// <summary>Written from its uses in this library (no part holds it).</summary>
	public enum PDFLineEndingStyle
	{
		None,
		Circle,
		ClosedArrow,
		OpenArrow,
		Square,
		Diamond,
		Butt,
		ROpenArrow,
		RClosedArrow,
		Slash
	}
}
