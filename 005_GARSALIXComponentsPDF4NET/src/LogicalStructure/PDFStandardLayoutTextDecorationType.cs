namespace GARSALIX.Components.PDF4NET.LogicalStructure
{
	/// <summary>Written from its uses in this library (no part holds it).</summary>
	public enum PDFStandardLayoutTextDecorationType
	{
		None,
		Underline,
		Overline,
		LineThrough
	}
}
