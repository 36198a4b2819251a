namespace GARSALIX.Components.PDF4NET.Actions
{
	/// <summary>Written from its uses in this library (no part holds it).</summary>
	public enum PDFSubmitDataFormat
	{
		FDF,
		PDF,
		XFDF,
		HTML
	}
}
