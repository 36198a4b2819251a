namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// A simple font whose program is embedded in the file: the branch of OptionsTree.PublishImage
	/// (OptionsTree.cs) that is neither a standard font (FileDesigner) nor a TrueType font. It
	/// keeps the font dictionary; its metrics are OptionsTree's defaults.
	/// </summary>
	internal class Type1Font : OptionsTree
	{
		internal Type1Font(PdfDictionary keywordsID)
		{
			activePropStore = keywordsID;
		}
	}
}
