namespace GARSALIX.Components.PDF4NET.Graphics.FormattedContent
{
	/// <summary>Written from its uses in this library (no part holds it).</summary>
	public enum PDFFormattedParagraphLineSpacing
	{
		Single,
		Exact,
		Multiple
	}
}
