/*
 * Six named values numbered zero through five; wrapperSet is the default.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public enum Server
	{
		wrapperSet = 0,
		colorInitialized = 1,
		childCaption = 2,
		idInstance = 3,
		currentCategory = 4,
		containerHandle = 5,
	}
}
