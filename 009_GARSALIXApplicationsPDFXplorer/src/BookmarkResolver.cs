namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Base of the in-memory image ActivatorFactory, as the image writers (AssemblyEventArgs,
	/// GroupSettings, StoreDictionary) take it; they call no member of it.
	/// </summary>
	public abstract class BookmarkResolver
	{
	}
}
