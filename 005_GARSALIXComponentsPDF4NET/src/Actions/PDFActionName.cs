namespace GARSALIX.Components.PDF4NET.Actions
{
	/// <summary>Written from its uses in this library (no part holds it).</summary>
	public enum PDFActionName
	{
		NextPage,
		FirstPage,
		LastPage,
		PrevPage,
		Print
	}
}
