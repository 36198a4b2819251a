namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Number of one of SymbolList's built-in fonts: its callers only convert it to
	/// and from int, as an index into the metric tables. The names of its values and their offset
	/// from IconSite are not in the files.
	/// </summary>
	internal enum BuiltInFontNumber
	{
	}
}
