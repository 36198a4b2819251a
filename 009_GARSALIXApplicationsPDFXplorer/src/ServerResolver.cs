/*
 * Five named values numbered zero through four; wrapperSet is the default.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public enum ServerResolver
	{
		wrapperSet = 0,
		colorInitialized = 1,
		childCaption = 2,
		idInstance = 3,
		currentCategory = 4,
	}
}
