namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Represents the MemoryConverter class.
	/// </summary>
	internal class MemoryConverter {
		/// <summary>
		/// Set only in the constructor and exposed read-only through SearchFile and RebuildToolbar.
		/// </summary>
		private uint keywordsID;
/// <summary>Represents the SearchFile property.</summary>
internal uint SearchFile => this.keywordsID;
		private TemplateLoader windowAvailable;
/// <summary>Represents the RebuildToolbar property.</summary>
internal TemplateLoader RebuildToolbar => this.windowAvailable;
/// <summary>Initializes a new instance of the <see cref="MemoryConverter"/> class.</summary>
internal MemoryConverter (
uint keywordsID, 
TemplateLoader windowAvailable) 
{
	this.keywordsID = keywordsID;
this.windowAvailable = windowAvailable;
}
}
}
