namespace GARSALIX.Components.PDF4NET
{
	/// <summary>Written from its uses in this library (no part holds it).</summary>
	[System.Flags]
	public enum PDFOutlineItemVisualStyle
	{
		Regular = 0,
		Italic = 1,
		Bold = 2,
		BoldItalic = 3
	}
}
