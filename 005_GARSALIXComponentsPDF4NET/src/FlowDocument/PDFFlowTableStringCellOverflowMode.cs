namespace GARSALIX.Components.PDF4NET.FlowDocument
{
	/// <summary>Written from its uses in this library (no part holds it).</summary>
	public enum PDFFlowTableStringCellOverflowMode
	{
		NoOverflow,
		OverflowToNextPage
	}
}
