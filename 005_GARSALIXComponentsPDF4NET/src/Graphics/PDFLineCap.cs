namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>Written from its uses in this library (no part holds it).</summary>
	public enum PDFLineCap
	{
		Flat = 0,
		Round = 1,
		Square = 2
	}
}
