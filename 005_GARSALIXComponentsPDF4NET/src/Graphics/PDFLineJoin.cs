namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>Written from its uses in this library (no part holds it).</summary>
	public enum PDFLineJoin
	{
		Miter = 0,
		Round = 1,
		Bevel = 2
	}
}
