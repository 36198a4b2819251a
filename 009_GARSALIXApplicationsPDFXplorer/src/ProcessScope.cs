/*
 * Five named values numbered zero through four, in the order they are declared.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public enum ProcessScope
	{
		wrapperSet = 0,
		colorInitialized = 1,
		childCaption = 2,
		idInstance = 3,
		currentCategory = 4,
	}
}
