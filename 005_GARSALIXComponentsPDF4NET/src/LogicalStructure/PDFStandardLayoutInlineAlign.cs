namespace GARSALIX.Components.PDF4NET.LogicalStructure
{
	/// <summary>Written from its uses in this library (no part holds it).</summary>
	public enum PDFStandardLayoutInlineAlign
	{
		Start,
		Center,
		End
	}
}
