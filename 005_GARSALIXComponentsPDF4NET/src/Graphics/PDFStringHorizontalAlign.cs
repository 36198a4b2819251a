namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>Written from its uses in this library (no part holds it).</summary>
	public enum PDFStringHorizontalAlign
	{
		Left = 0,
		Center = 1,
		Right = 2,
		Justified = 3
	}
}
