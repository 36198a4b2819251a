namespace GARSALIX.Components.PDF4NET
{
	/// <summary>Written from its uses in this library (no part holds it).</summary>
	public enum PDFPrintScaling
	{
		AppDefault,
		None
	}
}
