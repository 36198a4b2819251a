/*
 * Eight named values numbered zero through seven; wrapperSet is the default.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public enum ViewQueue
	{
		wrapperSet = 0,
		colorInitialized = 1,
		childCaption = 2,
		idInstance = 3,
		currentCategory = 4,
		containerHandle = 5,
		outputInitialized = 6,
		rootName = 7,
	}
}
