namespace GARSALIX.Components.PDF4NET.Content
{
	/// <summary>Written from its uses in this library (no part holds it).</summary>
	[System.Flags]
	public enum PDFTextSearchOptions
	{
		CaseInsensitiveSearch = 0,
		CaseSensitiveSearch = 1,
		WholeWordSearch = 2,
		RegExSearch = 4,
		IgnoreNewLineSpace = 8
	}
}
