namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>Written from its uses in this library (no part holds it).</summary>
	public enum PDFBarcodeTextPosition
	{
		None,
		Top,
		Bottom,
		TopEmbedded,
		BottomEmbedded
	}
}
